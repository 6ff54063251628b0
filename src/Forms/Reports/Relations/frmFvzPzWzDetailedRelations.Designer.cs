namespace magazyn.Forms.Reports.Relations
{
    partial class frmFvzPzWzDetailedRelations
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
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFvzPzWzDetailedRelations));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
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
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.treDates, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.toolStripContainer1, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 39);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(988, 494);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // treDates
            // 
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2025, 6, 30, 23, 59, 59, 997);
            this.treDates.DataOd = new System.DateTime(2025, 6, 1, 0, 0, 0, 0);
            this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDates.Location = new System.Drawing.Point(3, 3);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(170, 488);
            this.treDates.TabIndex = 0;
            this.treDates.WybranoDaty += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(806, 463);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(179, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(806, 488);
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
            this.dgElements.Size = new System.Drawing.Size(806, 463);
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
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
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
            this.gridToolbar.ShowBtnOpen = true;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(257, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbGroup);
            this.panel1.Controls.Add(this.lblItem);
            this.panel1.Controls.Add(this.lormenexItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(988, 30);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(485, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Grupa towarów:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(631, 3);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(236, 21);
            this.cmbGroup.TabIndex = 12;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // lblItem
            // 
            this.lblItem.Location = new System.Drawing.Point(27, 6);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(92, 13);
            this.lblItem.TabIndex = 11;
            this.lblItem.Text = "Towar:";
            this.lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexItem
            // 
            this.lormenexItem.AutoLinkItemAndAccountColumns = false;
            this.lormenexItem.BindIfNotEnabled = true;
            this.lormenexItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexItem.CustomBinder = null;
            this.lormenexItem.DynamicGrid = null;
            this.lormenexItem.FiltersTable = "Filters";
            this.lormenexItem.GridSettingsTable = "GridSettings";
            this.lormenexItem.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexItem.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexItem.IdColumn = null;
            this.lormenexItem.Location = new System.Drawing.Point(122, 3);
            this.lormenexItem.Mandatory = false;
            this.lormenexItem.Name = "lormenexItem";
            this.lormenexItem.NameColumn = null;
            this.lormenexItem.ReadOnly = false;
            this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItem.SelectedID = int.MinValue;
            this.lormenexItem.Size = new System.Drawing.Size(353, 20);
            this.lormenexItem.SqlConnectionString = null;
            this.lormenexItem.SqlParameters = null;
            this.lormenexItem.SqlQuery = null;
            this.lormenexItem.TabIndex = 10;
            this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
            // 
            // frmFvzPzWzDetailedRelations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 536);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.dgElements;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFvzPzWzDetailedRelations";
            this.ReportName = "Powiązania FVZ - PZ - WZ";
            this.Text = "Powiązania FVZ - PZ - WZ";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmFvzPzWzDetailedRelations_RefreshView);
            this.Load += new System.EventHandler(this.frmFvzPzWzDetailedRelations_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.Label lblItem;
        private HintTextBoxNS.HintTextBox lormenexItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbGroup;
    }
}
