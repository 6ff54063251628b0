namespace magazyn.Forms.Reports {
    
    
    public partial class frmEmptySheetsReport : global::magazyn.Forms.Base.SelvaRioReportForm {
        
        /// <summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        ///Clean up any resources being used.
        ///</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmptySheetsReport));
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.chkUseLocations = new System.Windows.Forms.ToolStripButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblWarehouse = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.tblMain.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.mnuResults.SuspendLayout();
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
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(1115, 643);
            this.tblMain.TabIndex = 1;
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.grdResults);
            this.grpWyniki.Controls.Add(this.mnuResults);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(3, 39);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(1109, 601);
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
            this.grdResults.HiddenColumnsThreshold = 13;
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
            this.grdResults.Session = new magazyn.DalnoZa.Utils.Session() {
                    Key = "_DynamicGridCtrl",
                    KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong,
                    UserID = -1
                };
            this.grdResults.SettingsLoaded = false;
            this.grdResults.ShowCloseButton = false;
            this.grdResults.Size = new System.Drawing.Size(1103, 557);
            this.grdResults.SortAscending = true;
            this.grdResults.SortedColumn = null;
            this.grdResults.SqlParameters = null;
            this.grdResults.SqlQuery = null;
            this.grdResults.TabIndex = 1;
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
            this.mnuResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkUseLocations});
            this.mnuResults.Location = new System.Drawing.Point(3, 16);
            this.mnuResults.Name = "mnuResults";
            this.mnuResults.ShowBtnAddRow = false;
            this.mnuResults.ShowBtnDeleteRow = false;
            this.mnuResults.ShowBtnDropDownPrint = false;
            this.mnuResults.ShowBtnEditRow = false;
            this.mnuResults.ShowBtnExportToExcel = true;
            this.mnuResults.ShowBtnHistory = false;
            this.mnuResults.ShowBtnOpen = false;
            this.mnuResults.ShowBtnPrint = false;
            this.mnuResults.Size = new System.Drawing.Size(1103, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            // 
            // chkUseLocations
            // 
            this.chkUseLocations.CheckOnClick = true;
            this.chkUseLocations.Image = global::magazyn.Properties.Resources.WarehouseLocations;
            this.chkUseLocations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chkUseLocations.Name = "chkUseLocations";
            this.chkUseLocations.Size = new System.Drawing.Size(132, 22);
            this.chkUseLocations.Text = "Rozbij na lokalizacje";
            this.chkUseLocations.Click += new System.EventHandler(this.chkUseLocations_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblWarehouse);
            this.pnlTop.Controls.Add(this.cmbGroup);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1109, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // lblWarehouse
            // 
            this.lblWarehouse.Location = new System.Drawing.Point(39, 9);
            this.lblWarehouse.Name = "lblWarehouse";
            this.lblWarehouse.Size = new System.Drawing.Size(107, 13);
            this.lblWarehouse.TabIndex = 115;
            this.lblWarehouse.Text = "Grupa towarów:";
            this.lblWarehouse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(152, 6);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(165, 21);
            this.cmbGroup.TabIndex = 114;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // frmEmptySheetsReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 643);
            this.Controls.Add(this.tblMain);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEmptySheetsReport";
            this.ReportName = "Pusty arkusz spisowy";
            this.Text = "Puste Arkusze Spisowe";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmEmptySheetsReport_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEmptySheetsReport_FormClosed);
            this.Load += new System.EventHandler(this.frmEmptySheetsReport_Load);
            this.tblMain.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.mnuResults.ResumeLayout(false);
            this.mnuResults.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #endregion
        
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grpWyniki;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.Label lblWarehouse;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ToolStripButton chkUseLocations;
    }
}
