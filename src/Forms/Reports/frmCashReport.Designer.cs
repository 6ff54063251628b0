namespace magazyn.Forms.Reports
{
    partial class frmCashReport
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana przez Projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCashReport));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnPrintFiscalDailyReport = new System.Windows.Forms.ToolStripButton();
            this.tblLeftPanel = new System.Windows.Forms.TableLayoutPanel();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.pnlPointsOfSale = new System.Windows.Forms.Panel();
            this.chkShowAllPOS = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.clbPointsOfSale = new System.Windows.Forms.CheckedListBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEndCashStock = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBeginCashStock = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.tblLeftPanel.SuspendLayout();
            this.pnlPointsOfSale.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(994, 536);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.69919F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 81.30081F));
            this.tableLayoutPanel2.Controls.Add(this.toolStripContainer1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tblLeftPanel, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 44);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(988, 489);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(798, 458);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(187, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(798, 483);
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
            this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
            this.dgElements.ConnectionString = null;
            this.dgElements.DescRowNrColumn = null;
            this.dgElements.DescRowsNullColumn = null;
            this.dgElements.DescRowTextColumn = null;
            this.dgElements.DescRowTextMaxLength = 100;
            this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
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
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(798, 458);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgElements_CellMouseDoubleClick);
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
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrintFiscalDailyReport});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = false;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = true;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(401, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            // 
            // btnPrintFiscalDailyReport
            // 
            this.btnPrintFiscalDailyReport.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnPrintFiscalDailyReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintFiscalDailyReport.Name = "btnPrintFiscalDailyReport";
            this.btnPrintFiscalDailyReport.Size = new System.Drawing.Size(143, 22);
            this.btnPrintFiscalDailyReport.Text = "Drukuj raport dobowy";
            this.btnPrintFiscalDailyReport.Click += new System.EventHandler(this.btnPrintFiscalDailyReport_Click);
            // 
            // tblLeftPanel
            // 
            this.tblLeftPanel.ColumnCount = 1;
            this.tblLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLeftPanel.Controls.Add(this.treDates, 0, 1);
            this.tblLeftPanel.Controls.Add(this.pnlPointsOfSale, 0, 0);
            this.tblLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLeftPanel.Location = new System.Drawing.Point(3, 3);
            this.tblLeftPanel.Name = "tblLeftPanel";
            this.tblLeftPanel.RowCount = 2;
            this.tblLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLeftPanel.Size = new System.Drawing.Size(178, 483);
            this.tblLeftPanel.TabIndex = 2;
            // 
            // treDates
            // 
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDates.Location = new System.Drawing.Point(3, 189);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(172, 317);
            this.treDates.TabIndex = 0;
            this.treDates.WybranoDaty += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // pnlPointsOfSale
            // 
            this.pnlPointsOfSale.Controls.Add(this.chkShowAllPOS);
            this.pnlPointsOfSale.Controls.Add(this.label3);
            this.pnlPointsOfSale.Controls.Add(this.clbPointsOfSale);
            this.pnlPointsOfSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPointsOfSale.Location = new System.Drawing.Point(3, 3);
            this.pnlPointsOfSale.Name = "pnlPointsOfSale";
            this.pnlPointsOfSale.Size = new System.Drawing.Size(172, 180);
            this.pnlPointsOfSale.TabIndex = 1;
            // 
            // chkShowAllPOS
            // 
            this.chkShowAllPOS.AutoSize = true;
            this.chkShowAllPOS.Location = new System.Drawing.Point(6, 16);
            this.chkShowAllPOS.Name = "chkShowAllPOS";
            this.chkShowAllPOS.Size = new System.Drawing.Size(103, 17);
            this.chkShowAllPOS.TabIndex = 2;
            this.chkShowAllPOS.Text = "pokaż wszystkie";
            this.chkShowAllPOS.UseVisualStyleBackColor = true;
            this.chkShowAllPOS.CheckedChanged += new System.EventHandler(this.chkShowAllPOS_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Punkty kasowe:";
            // 
            // clbPointsOfSale
            // 
            this.clbPointsOfSale.CheckOnClick = true;
            this.clbPointsOfSale.FormattingEnabled = true;
            this.clbPointsOfSale.Location = new System.Drawing.Point(3, 38);
            this.clbPointsOfSale.Name = "clbPointsOfSale";
            this.clbPointsOfSale.Size = new System.Drawing.Size(163, 139);
            this.clbPointsOfSale.TabIndex = 1;
            this.clbPointsOfSale.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbPointsOfSale_ItemCheck);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.txtEndCashStock);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.txtBeginCashStock);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(988, 35);
            this.pnlTop.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(529, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Stan końcowy kasy:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEndCashStock
            // 
            this.txtEndCashStock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEndCashStock.Location = new System.Drawing.Point(701, 9);
            this.txtEndCashStock.Name = "txtEndCashStock";
            this.txtEndCashStock.ReadOnly = true;
            this.txtEndCashStock.Size = new System.Drawing.Size(116, 20);
            this.txtEndCashStock.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(129, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Stan początkowy kasy:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBeginCashStock
            // 
            this.txtBeginCashStock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBeginCashStock.Location = new System.Drawing.Point(301, 9);
            this.txtBeginCashStock.Name = "txtBeginCashStock";
            this.txtBeginCashStock.ReadOnly = true;
            this.txtBeginCashStock.Size = new System.Drawing.Size(116, 20);
            this.txtBeginCashStock.TabIndex = 0;
            // 
            // frmCashReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 536);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.dgElements;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCashReport";
            this.ReportName = "Powiązania WZ-FV";
            this.Text = "Raport kasowy";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmCashReport_RefreshView);
            this.Load += new System.EventHandler(this.frmCashReport_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.tblLeftPanel.ResumeLayout(false);
            this.pnlPointsOfSale.ResumeLayout(false);
            this.pnlPointsOfSale.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel pnlTop;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtEndCashStock;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBeginCashStock;
        private System.Windows.Forms.TableLayoutPanel tblLeftPanel;
        private System.Windows.Forms.CheckedListBox clbPointsOfSale;
        private System.Windows.Forms.Panel pnlPointsOfSale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkShowAllPOS;
        private System.Windows.Forms.ToolStripButton btnPrintFiscalDailyReport;
    }
}
