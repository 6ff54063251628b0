using System;
using System.Collections.Generic;
using System.Drawing;

namespace magazyn{
	partial class frmDatyWaznosci : magazyn.Forms.Base.SelvaRioReportForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.Label lblGrupa;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatyWaznosci));
			magazyn.DalnoZa.Utils.Session session4 = new magazyn.DalnoZa.Utils.Session();
			this.tblMain = new System.Windows.Forms.TableLayoutPanel();
			this.grpWyniki = new System.Windows.Forms.GroupBox();
			this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.txtExpiration = new System.Windows.Forms.TextBox();
			this.lblDays = new System.Windows.Forms.Label();
			this.lblExpiration = new System.Windows.Forms.Label();
			this.cmbGrupa = new System.Windows.Forms.ComboBox();
			lblGrupa = new System.Windows.Forms.Label();
			this.tblMain.SuspendLayout();
			this.grpWyniki.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblGrupa
			// 
			lblGrupa.Location = new System.Drawing.Point(323, 6);
			lblGrupa.Name = "lblGrupa";
			lblGrupa.Size = new System.Drawing.Size(82, 13);
			lblGrupa.TabIndex = 18;
			lblGrupa.Text = "Grupa towarów:";
			lblGrupa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tblMain
			// 
			this.tblMain.ColumnCount = 1;
			this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblMain.Controls.Add(this.grpWyniki, 0, 1);
			this.tblMain.Controls.Add(this.pnlTop, 0, 0);
			this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblMain.Location = new System.Drawing.Point(0, 0);
			this.tblMain.Name = "tblMain";
			this.tblMain.RowCount = 2;
			this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblMain.Size = new System.Drawing.Size(1115, 643);
			this.tblMain.TabIndex = 1;
			// 
			// grpWyniki
			// 
			this.grpWyniki.Controls.Add(this.grdResults);
			this.grpWyniki.Controls.Add(this.mnuResults);
			this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpWyniki.Location = new System.Drawing.Point(3, 33);
			this.grpWyniki.Name = "grpWyniki";
			this.grpWyniki.Size = new System.Drawing.Size(1109, 607);
			this.grpWyniki.TabIndex = 5;
			this.grpWyniki.TabStop = false;
			this.grpWyniki.Text = "Wyniki:";
			// 
			// grdResults
			// 
			this.grdResults.AllowDescriptionRows = false;
			this.grdResults.AllowUpDownItemsOrdering = false;
			this.grdResults.AutoLinkItemAndAccountColumns = true;
			this.grdResults.BackColor = System.Drawing.SystemColors.Window;
			this.grdResults.BlockDataReloading = false;
			this.grdResults.BlockRowManipulation = false;
			this.grdResults.BlockSaveSettings = false;
			this.grdResults.BoldColumn = null;
			this.grdResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdResults.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("grdResults.ColumnsToHide")));
			this.grdResults.ConnectionString = null;
			this.grdResults.DescRowNrColumn = null;
			this.grdResults.DescRowsNullColumn = null;
			this.grdResults.DescRowTextColumn = null;
			this.grdResults.DescRowTextMaxLength = 100;
			this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdResults.FiltersTable = "Filters";
			this.grdResults.GridSettingsTable = "GridSettings";
			this.grdResults.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("grdResults.HeavyColumns")));
			this.grdResults.HiddenColumnsThreshold = 10;
			this.grdResults.IsBinded = false;
			this.grdResults.IsWarehouseIndependent = false;
			this.grdResults.LinkAccountIDColumn = "IDKontrahenta";
			this.grdResults.LinkAccountNameColumn = "Kontrahent";
			this.grdResults.LinkItemIdColumn = "IDTowaru";
			this.grdResults.LinkItemNameColumn = "Nazwa";
			this.grdResults.Location = new System.Drawing.Point(3, 41);
			this.grdResults.MultiSelect = false;
			this.grdResults.Name = "grdResults";
			this.grdResults.NoLock = false;
			this.grdResults.NoRowsLabel = "Brak pasujących wierszy";
			this.grdResults.NoSelectionAtFirstLoad = false;
			this.grdResults.PagingMode = true;
			this.grdResults.PagingModeSwithingEnabled = true;
			this.grdResults.ResizeAllRows = true;
			session4.Key = "_DynamicGridCtrl";
			session4.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
			session4.UserID = -1;
			this.grdResults.Session = session4;
			this.grdResults.SettingsLoaded = false;
			this.grdResults.ShowCloseButton = false;
			this.grdResults.Size = new System.Drawing.Size(1103, 563);
			this.grdResults.SortAscending = true;
			this.grdResults.SortedColumn = null;
			this.grdResults.SqlParameters = null;
			this.grdResults.SqlQuery = null;
			this.grdResults.TabIndex = 1;
			this.grdResults.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grdResults_CellMouseDoubleClick);
			this.grdResults.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.grdResults_SelvaRioExceptionEventHandler);
			this.grdResults.Resize += new System.EventHandler(this.grdResults_Resize);
			// 
			// mnuResults
			// 
			this.mnuResults.BtnAddRowName = "&Dodaj";
			this.mnuResults.BtnDeleteRowRowName = "&Usuń";
			this.mnuResults.BtnEditRowName = "&Edytuj";
			this.mnuResults.BtnExportToExcelName = "Eksport do E&xcela";
			this.mnuResults.BtnHistoryName = "&Historia";
			this.mnuResults.BtnOpenName = "&Otwórz";
			this.mnuResults.BtnPrintName = "D&rukuj";
			this.mnuResults.ClipboardSupport = false;
			this.mnuResults.DeleteRowDelegateMethod = null;
			this.mnuResults.DynamicGrid = this.grdResults;
			this.mnuResults.EditOnDblClick = true;
			this.mnuResults.IsPermissionsDesignMode = false;
			this.mnuResults.Location = new System.Drawing.Point(3, 16);
			this.mnuResults.Name = "mnuResults";
			this.mnuResults.ShowBtnAddRow = false;
			this.mnuResults.ShowBtnDeleteRow = false;
			this.mnuResults.ShowBtnDropDownPrint = false;
			this.mnuResults.ShowBtnEditRow = false;
			this.mnuResults.ShowBtnExportToExcel = true;
			this.mnuResults.ShowBtnHistory = false;
			this.mnuResults.ShowBtnOpen = false;
			this.mnuResults.ShowBtnPrint = true;
			this.mnuResults.Size = new System.Drawing.Size(1103, 25);
			this.mnuResults.TabIndex = 0;
			this.mnuResults.Text = "gridToolbarCtrl1";
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.txtExpiration);
			this.pnlTop.Controls.Add(this.lblDays);
			this.pnlTop.Controls.Add(this.lblExpiration);
			this.pnlTop.Controls.Add(this.cmbGrupa);
			this.pnlTop.Controls.Add(lblGrupa);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(3, 3);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(1109, 24);
			this.pnlTop.TabIndex = 0;
			// 
			// txtExpiration
			// 
			this.txtExpiration.Location = new System.Drawing.Point(172, 3);
			this.txtExpiration.Name = "txtExpiration";
			this.txtExpiration.Size = new System.Drawing.Size(60, 20);
			this.txtExpiration.TabIndex = 22;
			this.txtExpiration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtExpiration.TextChanged += new System.EventHandler(this.txtExpiration_TextChanged);
			// 
			// lblDays
			// 
			this.lblDays.Location = new System.Drawing.Point(238, 6);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(59, 13);
			this.lblDays.TabIndex = 21;
			this.lblDays.Text = "dni";
			// 
			// lblExpiration
			// 
			this.lblExpiration.Location = new System.Drawing.Point(10, 6);
			this.lblExpiration.Name = "lblExpiration";
			this.lblExpiration.Size = new System.Drawing.Size(156, 13);
			this.lblExpiration.TabIndex = 20;
			this.lblExpiration.Text = "Data ważności upłynie za";
			this.lblExpiration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbGrupa
			// 
			this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGrupa.FormattingEnabled = true;
			this.cmbGrupa.Location = new System.Drawing.Point(411, 3);
			this.cmbGrupa.Name = "cmbGrupa";
			this.cmbGrupa.Size = new System.Drawing.Size(163, 21);
			this.cmbGrupa.TabIndex = 19;
			this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.cmbGrupa_SelectedIndexChanged);
			// 
			// frmDatyWaznosci
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1115, 643);
			this.Controls.Add(this.tblMain);
			this.DynamicGrid = this.grdResults;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmDatyWaznosci";
			this.ReportName = "Daty ważności";
			this.Text = "Data ważności upłynie za";
			this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmDatyWaznosci_RefreshView);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDatyWaznosci_FormClosed);
			this.Load += new System.EventHandler(this.frmDatyWaznosci_Load);
			this.tblMain.ResumeLayout(false);
			this.grpWyniki.ResumeLayout(false);
			this.grpWyniki.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tblMain;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.GroupBox grpWyniki;
		private System.Windows.Forms.ComboBox cmbGrupa;
		private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
		private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
		private System.Windows.Forms.Label lblExpiration;
		private System.Windows.Forms.TextBox txtExpiration;
		private System.Windows.Forms.Label lblDays;
	}
}
