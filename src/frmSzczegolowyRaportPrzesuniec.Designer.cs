namespace magazyn
{
    partial class frmSzczegolowyRaportPrzesuniec
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSzczegolowyRaportPrzesuniec));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.treDaty = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.pnlFilters = new System.Windows.Forms.Panel();
            this.chkIssuesAsNegative = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblIndex = new System.Windows.Forms.Label();
            this.txtIndex = new System.Windows.Forms.TextBox();
            this.cmbWarehouses = new System.Windows.Forms.ComboBox();
            this.pnlLeftFilters = new System.Windows.Forms.Panel();
            this.cmbGrupyKosztow = new System.Windows.Forms.ComboBox();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.cmbDocumentTypes = new System.Windows.Forms.ComboBox();
            this.pnlLayout.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.pnlFilters.SuspendLayout();
            this.pnlLeftFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            this.pnlLayout.ColumnCount = 2;
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlLayout.Controls.Add(this.grpWyniki, 1, 1);
            this.pnlLayout.Controls.Add(this.treDaty, 0, 1);
            this.pnlLayout.Controls.Add(this.pnlFilters, 1, 0);
            this.pnlLayout.Controls.Add(this.pnlLeftFilters, 0, 0);
            this.pnlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.RowCount = 2;
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlLayout.Size = new System.Drawing.Size(812, 573);
            this.pnlLayout.TabIndex = 2;
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.grdResults);
            this.grpWyniki.Controls.Add(this.mnuResults);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(178, 77);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(631, 493);
            this.grpWyniki.TabIndex = 17;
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
            this.grdResults.LinkItemNameColumn = "Towar";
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
            this.grdResults.Size = new System.Drawing.Size(625, 449);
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
            this.mnuResults.Size = new System.Drawing.Size(625, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            // 
            // treDaty
            // 
            this.treDaty.CenturyNodeVisible = true;
            this.treDaty.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDaty.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDaty.Location = new System.Drawing.Point(3, 77);
            this.treDaty.Name = "treDaty";
            this.treDaty.Size = new System.Drawing.Size(169, 493);
            this.treDaty.TabIndex = 16;
            this.treDaty.WybranoDaty += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // pnlFilters
            // 
            this.pnlFilters.Controls.Add(this.chkIssuesAsNegative);
            this.pnlFilters.Controls.Add(this.label3);
            this.pnlFilters.Controls.Add(this.lormenexAccount);
            this.pnlFilters.Controls.Add(this.label2);
            this.pnlFilters.Controls.Add(this.lormenexItem);
            this.pnlFilters.Controls.Add(this.btnRefresh);
            this.pnlFilters.Controls.Add(this.lblIndex);
            this.pnlFilters.Controls.Add(this.txtIndex);
            this.pnlFilters.Controls.Add(this.cmbWarehouses);
            this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilters.Location = new System.Drawing.Point(178, 3);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new System.Drawing.Size(631, 68);
            this.pnlFilters.TabIndex = 14;
            // 
            // chkIssuesAsNegative
            // 
            this.chkIssuesAsNegative.AutoSize = true;
            this.chkIssuesAsNegative.Location = new System.Drawing.Point(104, 51);
            this.chkIssuesAsNegative.Name = "chkIssuesAsNegative";
            this.chkIssuesAsNegative.Size = new System.Drawing.Size(195, 17);
            this.chkIssuesAsNegative.TabIndex = 23;
            this.chkIssuesAsNegative.Text = "Pokazuj wydania jako liczby ujemne";
            this.chkIssuesAsNegative.UseVisualStyleBackColor = true;
            this.chkIssuesAsNegative.CheckedChanged += new System.EventHandler(this.chkIssuesAsNegative_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Kontrahent:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexAccount.BindIfNotEnabled = true;
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.CustomBinder = null;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(104, 28);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(259, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 21;
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(50, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Towar:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.lormenexItem.Location = new System.Drawing.Point(104, 3);
            this.lormenexItem.Mandatory = false;
            this.lormenexItem.Name = "lormenexItem";
            this.lormenexItem.NameColumn = null;
            this.lormenexItem.ReadOnly = false;
            this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItem.SelectedID = int.MinValue;
            this.lormenexItem.Size = new System.Drawing.Size(259, 20);
            this.lormenexItem.SqlConnectionString = null;
            this.lormenexItem.SqlParameters = null;
            this.lormenexItem.SqlQuery = null;
            this.lormenexItem.TabIndex = 19;
            this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexItem_SelectedItemChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnRefresh.Location = new System.Drawing.Point(604, 24);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(24, 24);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Location = new System.Drawing.Point(369, 30);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(76, 13);
            this.lblIndex.TabIndex = 17;
            this.lblIndex.Text = "kod kreskowy:";
            // 
            // txtIndex
            // 
            this.txtIndex.Location = new System.Drawing.Point(451, 26);
            this.txtIndex.Name = "txtIndex";
            this.txtIndex.Size = new System.Drawing.Size(147, 20);
            this.txtIndex.TabIndex = 16;
            // 
            // cmbWarehouses
            // 
            this.cmbWarehouses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWarehouses.FormattingEnabled = true;
            this.cmbWarehouses.Location = new System.Drawing.Point(369, 0);
            this.cmbWarehouses.Name = "cmbWarehouses";
            this.cmbWarehouses.Size = new System.Drawing.Size(259, 21);
            this.cmbWarehouses.TabIndex = 8;
            this.cmbWarehouses.SelectedIndexChanged += new System.EventHandler(this.cmbWarehouses_SelectedIndexChanged);
            // 
            // pnlLeftFilters
            // 
            this.pnlLeftFilters.Controls.Add(this.cmbGrupyKosztow);
            this.pnlLeftFilters.Controls.Add(this.cmbGrupa);
            this.pnlLeftFilters.Controls.Add(this.cmbDocumentTypes);
            this.pnlLeftFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftFilters.Location = new System.Drawing.Point(3, 3);
            this.pnlLeftFilters.Name = "pnlLeftFilters";
            this.pnlLeftFilters.Size = new System.Drawing.Size(169, 68);
            this.pnlLeftFilters.TabIndex = 15;
            // 
            // cmbGrupyKosztow
            // 
            this.cmbGrupyKosztow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupyKosztow.FormattingEnabled = true;
            this.cmbGrupyKosztow.Location = new System.Drawing.Point(0, 49);
            this.cmbGrupyKosztow.Name = "cmbGrupyKosztow";
            this.cmbGrupyKosztow.Size = new System.Drawing.Size(169, 21);
            this.cmbGrupyKosztow.TabIndex = 11;
            this.cmbGrupyKosztow.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(0, 25);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(169, 21);
            this.cmbGrupa.TabIndex = 10;
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // cmbDocumentTypes
            // 
            this.cmbDocumentTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocumentTypes.FormattingEnabled = true;
            this.cmbDocumentTypes.Location = new System.Drawing.Point(0, 0);
            this.cmbDocumentTypes.Name = "cmbDocumentTypes";
            this.cmbDocumentTypes.Size = new System.Drawing.Size(169, 21);
            this.cmbDocumentTypes.TabIndex = 9;
            this.cmbDocumentTypes.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // frmSzczegolowyRaportPrzesuniec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 573);
            this.Controls.Add(this.pnlLayout);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmSzczegolowyRaportPrzesuniec";
            this.ReportName = "Szczegółowy raport przesunięć";
            this.Text = "Szczegółowy raport przesunięć";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmSzczegolowyRaportPrzesuniec_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSzczegolowyRaportPrzesuniec_FormClosed);
            this.Load += new System.EventHandler(this.frmSzczegolowyRaportPrzesuniec_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSzczegolowyRaportPrzesuniec_KeyUp);
            this.pnlLayout.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.pnlFilters.ResumeLayout(false);
            this.pnlFilters.PerformLayout();
            this.pnlLeftFilters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.Panel pnlFilters;
        private System.Windows.Forms.ComboBox cmbDocumentTypes;
        private System.Windows.Forms.ComboBox cmbWarehouses;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.TextBox txtIndex;
        private System.Windows.Forms.Panel pnlLeftFilters;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private Controls.TreeDateSelectors.ucDrzewoDat treDaty;
        private System.Windows.Forms.GroupBox grpWyniki;
        private System.Windows.Forms.ComboBox cmbGrupyKosztow;
        private DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.Label label3;
        private HintTextBoxNS.HintTextBox lormenexAccount;
        private System.Windows.Forms.Label label2;
        private HintTextBoxNS.HintTextBox lormenexItem;
        private System.Windows.Forms.CheckBox chkIssuesAsNegative;


    }
}
