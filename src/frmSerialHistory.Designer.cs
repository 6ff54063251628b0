namespace magazyn
{
    partial class frmSerialHistory
    {
        /// <summary>
        /// Kontener komponentów.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        /// <param name="disposing">Czy zwalniać zasoby zarządzane.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSerialHistory));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lormenexSearch = new magazyn.HintTextBoxNS.HintTextBox();
            this.dgcResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.lblSerach = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.gridToolbarCtrl1 = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tblMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pnlTop, 0, 0);
            this.tblMain.Controls.Add(this.toolStripContainer1, 0, 1);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.Size = new System.Drawing.Size(792, 323);
            this.tblMain.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lormenexSearch);
            this.pnlTop.Controls.Add(this.lblSerach);
            this.pnlTop.Controls.Add(this.txtSerial);
            this.pnlTop.Controls.Add(this.lblSerial);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(786, 26);
            this.pnlTop.TabIndex = 0;
            // 
            // lormenexSearch
            // 
            this.lormenexSearch.AutoLinkItemAndAccountColumns = false;
            this.lormenexSearch.BindIfNotEnabled = true;
            this.lormenexSearch.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSearch.CustomBinder = null;
            this.lormenexSearch.DynamicGrid = this.dgcResults;
            this.lormenexSearch.FiltersTable = "Filters";
            this.lormenexSearch.GridSettingsTable = "GridSettings";
            this.lormenexSearch.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.Normal;
            this.lormenexSearch.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSearch.IdColumn = "IDSerialNumber";
            this.lormenexSearch.Location = new System.Drawing.Point(364, 2);
            this.lormenexSearch.Mandatory = false;
            this.lormenexSearch.Name = "lormenexSearch";
            this.lormenexSearch.NameColumn = "Nazwa Towaru";
            this.lormenexSearch.ReadOnly = false;
            this.lormenexSearch.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSearch.SelectedID = int.MinValue;
            this.lormenexSearch.Size = new System.Drawing.Size(115, 20);
            this.lormenexSearch.SqlConnectionString = null;
            this.lormenexSearch.SqlParameters = null;
            this.lormenexSearch.SqlQuery = null;
            this.lormenexSearch.TabIndex = 3;
            // 
            // dgcResults
            // 
            this.dgcResults.AllowDescriptionRows = false;
            this.dgcResults.AllowUpDownItemsOrdering = false;
            this.dgcResults.AutoLinkItemAndAccountColumns = true;
            this.dgcResults.BackColor = System.Drawing.SystemColors.Window;
            this.dgcResults.BlockDataReloading = false;
            this.dgcResults.BlockRowManipulation = false;
            this.dgcResults.BlockSaveSettings = false;
            this.dgcResults.BoldColumn = null;
            this.dgcResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcResults.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcResults.ColumnsToHide")));
            this.dgcResults.ConnectionString = null;
            this.dgcResults.DescRowNrColumn = null;
            this.dgcResults.DescRowsNullColumn = null;
            this.dgcResults.DescRowTextColumn = null;
            this.dgcResults.DescRowTextMaxLength = 100;
            this.dgcResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcResults.FiltersTable = "Filters";
            this.dgcResults.GridSettingsTable = "GridSettings";
            this.dgcResults.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcResults.HeavyColumns")));
            this.dgcResults.HiddenColumnsThreshold = 10;
            this.dgcResults.IsBinded = false;
            this.dgcResults.IsWarehouseIndependent = false;
            this.dgcResults.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcResults.LinkAccountNameColumn = "Kontrahent";
            this.dgcResults.LinkItemIdColumn = "IDTowaru";
            this.dgcResults.LinkItemNameColumn = "Nazwa";
            this.dgcResults.Location = new System.Drawing.Point(0, 0);
            this.dgcResults.MultiSelect = false;
            this.dgcResults.Name = "dgcResults";
            this.dgcResults.NoLock = false;
            this.dgcResults.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcResults.NoSelectionAtFirstLoad = false;
            this.dgcResults.PagingMode = true;
            this.dgcResults.PagingModeSwithingEnabled = true;
            this.dgcResults.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcResults.Session = session1;
            this.dgcResults.SettingsLoaded = false;
            this.dgcResults.ShowCloseButton = false;
            this.dgcResults.Size = new System.Drawing.Size(786, 260);
            this.dgcResults.SortAscending = true;
            this.dgcResults.SortedColumn = null;
            this.dgcResults.SqlParameters = null;
            this.dgcResults.SqlQuery = null;
            this.dgcResults.TabIndex = 1;
            this.dgcResults.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcResults_CellMouseDoubleClick);
            // 
            // lblSerach
            // 
            this.lblSerach.Location = new System.Drawing.Point(270, 4);
            this.lblSerach.Name = "lblSerach";
            this.lblSerach.Size = new System.Drawing.Size(88, 13);
            this.lblSerach.TabIndex = 2;
            this.lblSerach.Text = "Wyszukiwanie";
            this.lblSerach.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(93, 1);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(150, 20);
            this.txtSerial.TabIndex = 1;
            this.txtSerial.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSerial_KeyUp);
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(3, 4);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(84, 13);
            this.lblSerial.TabIndex = 0;
            this.lblSerial.Text = "Numer seryjny";
            this.lblSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgcResults);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(786, 260);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 35);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(786, 285);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbarCtrl1);
            // 
            // gridToolbarCtrl1
            // 
            this.gridToolbarCtrl1.BtnAddRowName = "&Dodaj";
            this.gridToolbarCtrl1.BtnDeleteRowRowName = "&Usuń";
            this.gridToolbarCtrl1.BtnEditRowName = "&Edytuj";
            this.gridToolbarCtrl1.BtnExportToExcelName = "Eksport do E&xcela";
            this.gridToolbarCtrl1.BtnHistoryName = "&Historia";
            this.gridToolbarCtrl1.BtnOpenName = "&Otwórz";
            this.gridToolbarCtrl1.BtnPrintName = "D&rukuj";
            this.gridToolbarCtrl1.ClipboardSupport = false;
            this.gridToolbarCtrl1.DeleteRowDelegateMethod = null;
            this.gridToolbarCtrl1.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbarCtrl1.DynamicGrid = this.dgcResults;
            this.gridToolbarCtrl1.EditOnDblClick = true;
            this.gridToolbarCtrl1.IsPermissionsDesignMode = false;
            this.gridToolbarCtrl1.Location = new System.Drawing.Point(3, 0);
            this.gridToolbarCtrl1.Name = "gridToolbarCtrl1";
            this.gridToolbarCtrl1.ShowBtnAddRow = false;
            this.gridToolbarCtrl1.ShowBtnDeleteRow = false;
            this.gridToolbarCtrl1.ShowBtnDropDownPrint = false;
            this.gridToolbarCtrl1.ShowBtnEditRow = false;
            this.gridToolbarCtrl1.ShowBtnExportToExcel = true;
            this.gridToolbarCtrl1.ShowBtnHistory = false;
            this.gridToolbarCtrl1.ShowBtnOpen = false;
            this.gridToolbarCtrl1.ShowBtnPrint = true;
            this.gridToolbarCtrl1.Size = new System.Drawing.Size(193, 25);
            this.gridToolbarCtrl1.TabIndex = 0;
            // 
            // frmSerialHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 323);
            this.Controls.Add(this.tblMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSerialHistory";
            this.Text = "Historia  numerów seryjnych";
            this.tblMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblSerial;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcResults;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSearch;
        private System.Windows.Forms.Label lblSerach;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbarCtrl1;
    }
}
