using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Reports {
	partial class frmWarehouseValueReport {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWarehouseValueReport));
			Session session1 = new Session();
			this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
			this.toolStripContainer1 = new ToolStripContainer();
			this.dgElements = new DynamicGridCtrl();
			this.gridToolbar = new GridToolbarCtrl();
			this.lblEndValue = new Label();
			this.txtEndValue = new TextBox();
			this.txtStartValue = new TextBox();
			this.lblStartValue = new Label();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treDates
			// 
			this.treDates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.treDates.CenturyNodeVisible = true;
			this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
			this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
			this.treDates.Location = new System.Drawing.Point(12, 12);
			this.treDates.Name = "treDates";
			this.treDates.Size = new System.Drawing.Size(170, 512);
			this.treDates.TabIndex = 0;
			this.treDates.WybranoDaty += new System.EventHandler(this.ctrl_ValueChanged);
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(794, 373);
			this.toolStripContainer1.Location = new System.Drawing.Point(188, 38);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(794, 398);
			this.toolStripContainer1.TabIndex = 1;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
			// 
			// dgElements
			// 
			this.dgElements.AllowDescriptionRows = false;
			this.dgElements.AllowUpDownItemsOrdering = false;
			this.dgElements.AutoLinkItemAndAccountColumns = true;
			this.dgElements.BackColor = System.Drawing.SystemColors.Window;
			this.dgElements.BlockDataReloading = false;
			this.dgElements.BlockRowManipulation = false;
			this.dgElements.BlockSaveSettings = false;
			this.dgElements.BoldColumn = null;
			this.dgElements.BorderStyle = BorderStyle.FixedSingle;
			this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
			this.dgElements.ConnectionString = null;
			this.dgElements.DescRowNrColumn = null;
			this.dgElements.DescRowsNullColumn = null;
			this.dgElements.DescRowTextColumn = null;
			this.dgElements.DescRowTextMaxLength = 100;
			this.dgElements.Dock = DockStyle.Fill;
			this.dgElements.FiltersTable = "Filters";
			this.dgElements.GridSettingsTable = "GridSettings";
			this.dgElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.HeavyColumns")));
			this.dgElements.HiddenColumnsThreshold = 10;
			this.dgElements.IsBinded = false;
			this.dgElements.IsWarehouseIndependent = false;
			this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
			this.dgElements.LinkAccountNameColumn = "Kontrahent";
			this.dgElements.LinkItemIdColumn = "IDTowaru";
			this.dgElements.LinkItemNameColumn = "Nazwa";
			this.dgElements.Location = new System.Drawing.Point(0, 0);
			this.dgElements.MultiSelect = false;
			this.dgElements.Name = "dgElements";
			this.dgElements.NoLock = false;
			this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
			this.dgElements.NoSelectionAtFirstLoad = false;
			this.dgElements.PagingMode = true;
			this.dgElements.PagingModeSwithingEnabled = true;
			this.dgElements.ResizeAllRows = true;
			session1.Key = "_DynamicGridCtrl";
			session1.KeyMode = SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dgElements.Session = session1;
			this.dgElements.SettingsLoaded = false;
			this.dgElements.ShowCloseButton = false;
			this.dgElements.Size = new System.Drawing.Size(794, 373);
			this.dgElements.SortAscending = true;
			this.dgElements.SortedColumn = null;
			this.dgElements.SqlParameters = null;
			this.dgElements.SqlQuery = null;
			this.dgElements.TabIndex = 0;
			this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
			// 
			// gridToolbar
			// 
			this.gridToolbar.BtnAddRowName = "&Dodaj";
			this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
			this.gridToolbar.BtnEditRowName = "&Edytuj";
			this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
			this.gridToolbar.BtnHistoryName = "&Historia";
			this.gridToolbar.BtnOpenName = "&Otwórz";
			this.gridToolbar.BtnPrintName = "D&rukuj";
			this.gridToolbar.ClipboardSupport = false;
			this.gridToolbar.DeleteRowDelegateMethod = null;
			this.gridToolbar.Dock = DockStyle.None;
			this.gridToolbar.DynamicGrid = this.dgElements;
			this.gridToolbar.EditOnDblClick = true;
			this.gridToolbar.IsPermissionsDesignMode = false;
			this.gridToolbar.Location = new System.Drawing.Point(3, 0);
			this.gridToolbar.Name = "gridToolbar";
			this.gridToolbar.ShowBtnAddRow = false;
			this.gridToolbar.ShowBtnDeleteRow = false;
			this.gridToolbar.ShowBtnDropDownPrint = false;
			this.gridToolbar.ShowBtnEditRow = false;
			this.gridToolbar.ShowBtnExportToExcel = true;
			this.gridToolbar.ShowBtnHistory = false;
			this.gridToolbar.ShowBtnOpen = false;
			this.gridToolbar.ShowBtnPrint = true;
			this.gridToolbar.Size = new System.Drawing.Size(193, 25);
			this.gridToolbar.TabIndex = 0;
			// 
			// lblEndValue
			// 
			this.lblEndValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblEndValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblEndValue.Location = new System.Drawing.Point(188, 442);
			this.lblEndValue.Name = "lblEndValue";
			this.lblEndValue.Size = new System.Drawing.Size(313, 20);
			this.lblEndValue.TabIndex = 2;
			this.lblEndValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtEndValue
			// 
			this.txtEndValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.txtEndValue.BorderStyle = BorderStyle.FixedSingle;
			this.txtEndValue.Location = new System.Drawing.Point(507, 442);
			this.txtEndValue.Name = "txtEndValue";
			this.txtEndValue.ReadOnly = true;
			this.txtEndValue.Size = new System.Drawing.Size(100, 20);
			this.txtEndValue.TabIndex = 3;
			this.txtEndValue.TextAlign = HorizontalAlignment.Center;
			// 
			// txtStartValue
			// 
			this.txtStartValue.BorderStyle = BorderStyle.FixedSingle;
			this.txtStartValue.Location = new System.Drawing.Point(507, 12);
			this.txtStartValue.Name = "txtStartValue";
			this.txtStartValue.ReadOnly = true;
			this.txtStartValue.Size = new System.Drawing.Size(100, 20);
			this.txtStartValue.TabIndex = 5;
			this.txtStartValue.TextAlign = HorizontalAlignment.Center;
			// 
			// lblStartValue
			// 
			this.lblStartValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblStartValue.Location = new System.Drawing.Point(188, 12);
			this.lblStartValue.Name = "lblStartValue";
			this.lblStartValue.Size = new System.Drawing.Size(313, 20);
			this.lblStartValue.TabIndex = 4;
			this.lblStartValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmWarehouseValueReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(994, 536);
			this.Controls.Add(this.txtStartValue);
			this.Controls.Add(this.lblStartValue);
			this.Controls.Add(this.txtEndValue);
			this.Controls.Add(this.lblEndValue);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.treDates);
			this.DynamicGrid = this.dgElements;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmWarehouseValueReport";
			this.ReportName = "Zmiana wartości magazynu";
			this.Text = "Zmiana wartości magazynu";
			this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmWarehouseValueReport_RefreshView);
			this.Load += new System.EventHandler(this.frmWarehouseValueReport_Load);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
		private ToolStripContainer toolStripContainer1;
		private DynamicGridCtrl dgElements;
		private GridToolbarCtrl gridToolbar;
		private Label lblEndValue;
		private TextBox txtEndValue;
		private TextBox txtStartValue;
		private Label lblStartValue;
	}
}
