namespace magazyn.Forms.DedicatedReports
{
    partial class frmDedicatedReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDedicatedReport));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.uxDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.mnuEtykiety = new System.Windows.Forms.ToolStripButton();
            this.flpFields = new System.Windows.Forms.FlowLayoutPanel();
            this.flwFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.tlpMain.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpBottom, 0, 1);
            this.tlpMain.Controls.Add(this.flpFields, 0, 0);
            this.tlpMain.Controls.Add(this.flwFooter, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(843, 526);
            this.tlpMain.TabIndex = 0;
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 2;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Controls.Add(this.uxDates, 0, 0);
            this.tlpBottom.Controls.Add(this.toolStripContainer1, 1, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.Location = new System.Drawing.Point(3, 59);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(837, 428);
            this.tlpBottom.TabIndex = 1;
            // 
            // uxDates
            // 
            this.uxDates.CenturyNodeVisible = true;
            this.uxDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.uxDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.uxDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDates.Location = new System.Drawing.Point(3, 3);
            this.uxDates.Name = "uxDates";
            this.uxDates.Size = new System.Drawing.Size(180, 422);
            this.uxDates.TabIndex = 0;
            this.uxDates.WybranoDaty += new System.EventHandler(this.uxDates_WybranoDaty);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(645, 397);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(189, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(645, 422);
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
            this.dgElements.Size = new System.Drawing.Size(645, 397);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 1;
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
            this.mnuEtykiety});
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
            this.gridToolbar.Size = new System.Drawing.Size(326, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnHistoryClicked);
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            // 
            // mnuEtykiety
            // 
            this.mnuEtykiety.Image = global::magazyn.Properties.Resources.etykiety;
            this.mnuEtykiety.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuEtykiety.Name = "mnuEtykiety";
            this.mnuEtykiety.Size = new System.Drawing.Size(68, 22);
            this.mnuEtykiety.Text = "Etykiety";
            this.mnuEtykiety.Click += new System.EventHandler(this.mnuEtykiety_Click);
            // 
            // flpFields
            // 
            this.flpFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpFields.Location = new System.Drawing.Point(3, 3);
            this.flpFields.Name = "flpFields";
            this.flpFields.Size = new System.Drawing.Size(837, 50);
            this.flpFields.TabIndex = 2;
            // 
            // flwFooter
            // 
            this.flwFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flwFooter.Location = new System.Drawing.Point(3, 493);
            this.flwFooter.Name = "flwFooter";
            this.flwFooter.Size = new System.Drawing.Size(837, 30);
            this.flwFooter.TabIndex = 3;
            // 
            // frmDedicatedReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 526);
            this.Controls.Add(this.tlpMain);
            this.DynamicGrid = this.dgElements;
            this.Name = "frmDedicatedReport";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmDedicatedReport_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDedicatedReport_FormClosed);
            this.Load += new System.EventHandler(this.frmDedicatedReport_Load);
            this.ResizeEnd += new System.EventHandler(this.frmDedicatedReport_ResizeEnd);
            this.tlpMain.ResumeLayout(false);
            this.tlpBottom.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat uxDates;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.FlowLayoutPanel flpFields;
        private System.Windows.Forms.FlowLayoutPanel flwFooter;
        private System.Windows.Forms.ToolStripButton mnuEtykiety;
    }
}
