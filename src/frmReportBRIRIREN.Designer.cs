namespace magazyn
{
    partial class frmReportBRIRIREN
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grpWyniki;
        private System.Windows.Forms.ComboBox cmbCompare;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.ComboBox cmbDest;
        private System.Windows.Forms.ComboBox cmbSource;
        private System.Windows.Forms.Button btnGo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label lblDest;
            System.Windows.Forms.Label lblSource;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(magazyn.frmReportBRIRIREN));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnGo = new System.Windows.Forms.Button();
            this.cmbDest = new System.Windows.Forms.ComboBox();
            this.cmbSource = new System.Windows.Forms.ComboBox();
            this.cmbCompare = new System.Windows.Forms.ComboBox();
            lblDest = new System.Windows.Forms.Label();
            lblSource = new System.Windows.Forms.Label();
            this.tblMain.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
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
            this.grdResults.HiddenColumnsThreshold = 14;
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
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.grdResults.Session = session1;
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
            this.mnuResults.ShowBtnHistory = true;
            this.mnuResults.ShowBtnOpen = false;
            this.mnuResults.ShowBtnPrint = true;
            this.mnuResults.Size = new System.Drawing.Size(1103, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            this.mnuResults.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuResults_BtnHistoryClicked);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnGo);
            this.pnlTop.Controls.Add(this.cmbDest);
            this.pnlTop.Controls.Add(this.cmbSource);
            this.pnlTop.Controls.Add(this.cmbCompare);
            this.pnlTop.Controls.Add(lblDest);
            this.pnlTop.Controls.Add(lblSource);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1109, 24);
            this.pnlTop.TabIndex = 0;
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(794, 2);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(75, 21);
            this.btnGo.TabIndex = 7;
            this.btnGo.Text = "Uruchom";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // cmbDest
            // 
            this.cmbDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDest.FormattingEnabled = true;
            this.cmbDest.Location = new System.Drawing.Point(550, 2);
            this.cmbDest.Name = "cmbDest";
            this.cmbDest.Size = new System.Drawing.Size(238, 21);
            this.cmbDest.TabIndex = 6;
            // 
            // cmbSource
            // 
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.FormattingEnabled = true;
            this.cmbSource.Location = new System.Drawing.Point(73, 2);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(236, 21);
            this.cmbSource.TabIndex = 3;
            // 
            // cmbCompare
            // 
            this.cmbCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompare.FormattingEnabled = true;
            this.cmbCompare.Location = new System.Drawing.Point(315, 2);
            this.cmbCompare.Name = "cmbCompare";
            this.cmbCompare.Size = new System.Drawing.Size(163, 21);
            this.cmbCompare.TabIndex = 4;
            // 
            // lblDest
            // 
            lblDest.AutoSize = true;
            lblDest.Location = new System.Drawing.Point(484, 6);
            lblDest.Name = "lblDest";
            lblDest.Size = new System.Drawing.Size(63, 13);
            lblDest.TabIndex = 5;
            lblDest.Text = "Magazyn B:";
            // 
            // lblSource
            // 
            lblSource.AutoSize = true;
            lblSource.Location = new System.Drawing.Point(7, 7);
            lblSource.Name = "lblSource";
            lblSource.Size = new System.Drawing.Size(63, 13);
            lblSource.TabIndex = 2;
            lblSource.Text = "Magazyn A:";
            // 
            // frmReportBRIRIREN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 643);
            this.Controls.Add(this.tblMain);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReportBRIRIREN";
            this.ReportName = "Raport BRIRIREN";
            this.Text = "Raport BRIRIREN";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmStanSzczegolowo_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStanSzczegolowo_FormClosed);
            this.Load += new System.EventHandler(this.frmStanSzczegolowo_Load);
            this.tblMain.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
