namespace magazyn.Forms.Reports
{
    partial class frmSerialNumbersReport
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

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(magazyn.Forms.Reports.frmSerialNumbersReport));
            magazyn.DalnoZa.Utils.Session session2 = new magazyn.DalnoZa.Utils.Session();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pnlLeftFilters = new System.Windows.Forms.Panel();
            this.cmbGrupyKosztow = new System.Windows.Forms.ComboBox();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.cmbDocumentTypes = new System.Windows.Forms.ComboBox();
            this.pnlFilters = new System.Windows.Forms.Panel();
            this.txtDocNo = new System.Windows.Forms.TextBox();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lormenexCustomers = new magazyn.HintTextBoxNS.HintTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lormenexSerials = new magazyn.HintTextBoxNS.HintTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblIndex = new System.Windows.Forms.Label();
            this.txtIndex = new System.Windows.Forms.TextBox();
            this.cmbWarehouses = new System.Windows.Forms.ComboBox();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.dynamicGrid = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuSerialNumbersReport = new magazyn.GridToolbar.GridToolbarCtrl();
            this.treDates = new magazyn.Forms.Reports.ucDrzewoDat();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLeftFilters.SuspendLayout();
            this.pnlFilters.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnRefresh.Location = new System.Drawing.Point(604, 36);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(24, 24);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // pnlLeftFilters
            // 
            this.pnlLeftFilters.Controls.Add(this.cmbGrupyKosztow);
            this.pnlLeftFilters.Controls.Add(this.cmbGrupa);
            this.pnlLeftFilters.Controls.Add(this.cmbDocumentTypes);
            this.pnlLeftFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftFilters.Location = new System.Drawing.Point(3, 3);
            this.pnlLeftFilters.Name = "pnlLeftFilters";
            this.pnlLeftFilters.Size = new System.Drawing.Size(169, 80);
            this.pnlLeftFilters.TabIndex = 15;
            // 
            // cmbGrupyKosztow
            // 
            this.cmbGrupyKosztow.FormattingEnabled = true;
            this.cmbGrupyKosztow.Location = new System.Drawing.Point(0, 49);
            this.cmbGrupyKosztow.Name = "cmbGrupyKosztow";
            this.cmbGrupyKosztow.Size = new System.Drawing.Size(169, 21);
            this.cmbGrupyKosztow.TabIndex = 11;
            this.cmbGrupyKosztow.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(0, 25);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(169, 21);
            this.cmbGrupa.TabIndex = 10;
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // cmbDocumentTypes
            // 
            this.cmbDocumentTypes.FormattingEnabled = true;
            this.cmbDocumentTypes.Location = new System.Drawing.Point(0, 0);
            this.cmbDocumentTypes.Name = "cmbDocumentTypes";
            this.cmbDocumentTypes.Size = new System.Drawing.Size(169, 21);
            this.cmbDocumentTypes.TabIndex = 9;
            this.cmbDocumentTypes.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // pnlFilters
            // 
            this.pnlFilters.Controls.Add(this.txtDocNo);
            this.pnlFilters.Controls.Add(this.lblDocNo);
            this.pnlFilters.Controls.Add(this.lormenexCustomers);
            this.pnlFilters.Controls.Add(this.label3);
            this.pnlFilters.Controls.Add(this.lormenexArticles);
            this.pnlFilters.Controls.Add(this.label2);
            this.pnlFilters.Controls.Add(this.lormenexSerials);
            this.pnlFilters.Controls.Add(this.label1);
            this.pnlFilters.Controls.Add(this.btnRefresh);
            this.pnlFilters.Controls.Add(this.lblIndex);
            this.pnlFilters.Controls.Add(this.txtIndex);
            this.pnlFilters.Controls.Add(this.cmbWarehouses);
            this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilters.Location = new System.Drawing.Point(178, 3);
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Size = new System.Drawing.Size(631, 80);
            this.pnlFilters.TabIndex = 14;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Location = new System.Drawing.Point(451, 52);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.Size = new System.Drawing.Size(147, 20);
            this.txtDocNo.TabIndex = 27;
            // 
            // lblDocNo
            // 
            this.lblDocNo.Location = new System.Drawing.Point(366, 55);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(81, 13);
            this.lblDocNo.TabIndex = 26;
            this.lblDocNo.Text = "Nr dokumentu";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexCustomers
            // 
            this.lormenexCustomers.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexCustomers.DynamicGrid = null;
            this.lormenexCustomers.FiltersTable = "Filters";
            this.lormenexCustomers.GridSettingsTable = "GridSettings";
            this.lormenexCustomers.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexCustomers.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexCustomers.IdColumn = null;
            this.lormenexCustomers.Location = new System.Drawing.Point(88, 1);
            this.lormenexCustomers.Mandatory = false;
            this.lormenexCustomers.Name = "lormenexCustomers";
            this.lormenexCustomers.NameColumn = null;
            this.lormenexCustomers.ReadOnly = false;
            this.lormenexCustomers.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexCustomers.SelectedID = int.MinValue;
            this.lormenexCustomers.Size = new System.Drawing.Size(275, 20);
            this.lormenexCustomers.SqlConnectionString = null;
            this.lormenexCustomers.SqlParameters = null;
            this.lormenexCustomers.SqlQuery = null;
            this.lormenexCustomers.TabIndex = 25;
            this.lormenexCustomers.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
            this.lormenexCustomers.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Kontrahent";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(88, 26);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(275, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 23;
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
            this.lormenexArticles.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Towar";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexSerials
            // 
            this.lormenexSerials.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSerials.DynamicGrid = null;
            this.lormenexSerials.FiltersTable = "Filters";
            this.lormenexSerials.GridSettingsTable = "GridSettings";
            this.lormenexSerials.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexSerials.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSerials.IdColumn = null;
            this.lormenexSerials.Location = new System.Drawing.Point(88, 52);
            this.lormenexSerials.Mandatory = false;
            this.lormenexSerials.Name = "lormenexSerials";
            this.lormenexSerials.NameColumn = null;
            this.lormenexSerials.ReadOnly = false;
            this.lormenexSerials.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSerials.SelectedID = int.MinValue;
            this.lormenexSerials.Size = new System.Drawing.Size(275, 20);
            this.lormenexSerials.SqlConnectionString = null;
            this.lormenexSerials.SqlParameters = null;
            this.lormenexSerials.SqlQuery = null;
            this.lormenexSerials.TabIndex = 21;
            this.lormenexSerials.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
            this.lormenexSerials.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Numer seryjny";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIndex
            // 
            this.lblIndex.Location = new System.Drawing.Point(369, 30);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(78, 13);
            this.lblIndex.TabIndex = 17;
            this.lblIndex.Text = "Kod kreskowy";
            this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.cmbWarehouses.FormattingEnabled = true;
            this.cmbWarehouses.Location = new System.Drawing.Point(369, 0);
            this.cmbWarehouses.Name = "cmbWarehouses";
            this.cmbWarehouses.Size = new System.Drawing.Size(259, 21);
            this.cmbWarehouses.TabIndex = 8;
            this.cmbWarehouses.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.dynamicGrid);
            this.grpWyniki.Controls.Add(this.mnuSerialNumbersReport);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(178, 89);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(631, 481);
            this.grpWyniki.TabIndex = 17;
            this.grpWyniki.TabStop = false;
            this.grpWyniki.Text = "Wyniki:";
            // 
            // dynamicGrid
            // 
            this.dynamicGrid.BackColor = System.Drawing.SystemColors.Window;
            this.dynamicGrid.BlockDataReloading = false;
            this.dynamicGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dynamicGrid.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dynamicGrid.ColumnsToHide")));
            this.dynamicGrid.ConnectionString = null;
            this.dynamicGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicGrid.FiltersTable = "Filters";
            this.dynamicGrid.GridSettingsTable = "GridSettings";
            this.dynamicGrid.HiddenColumnsThreshold = ((byte)(10));
            this.dynamicGrid.IsBinded = false;
            this.dynamicGrid.Location = new System.Drawing.Point(3, 41);
            this.dynamicGrid.MultiSelect = false;
            this.dynamicGrid.Name = "dynamicGrid";
            this.dynamicGrid.PagingMode = false;
            this.dynamicGrid.PagingModeSwithingEnabled = true;
            this.dynamicGrid.ResizeAllRows = true;
            session2.Key = "_DynamicGridCtrl";
            session2.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Standard;
            session2.UserID = -1;
            this.dynamicGrid.Session = session2;
            this.dynamicGrid.ShowCloseButton = false;
            this.dynamicGrid.Size = new System.Drawing.Size(625, 437);
            this.dynamicGrid.SortAscending = true;
            this.dynamicGrid.SortedColumn = null;
            this.dynamicGrid.SqlParameters = null;
            this.dynamicGrid.SqlQuery = null;
            this.dynamicGrid.TabIndex = 1;
            this.dynamicGrid.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dynamicGrid_SelvaRioExceptionEventHandler);
            this.dynamicGrid.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dynamicGrid_CellMouseDoubleClick);
            // 
            // mnuSerialNumbersReport
            // 
            this.mnuSerialNumbersReport.DynamicGrid = this.dynamicGrid;
            this.mnuSerialNumbersReport.EditOnDblClick = true;
            this.mnuSerialNumbersReport.Location = new System.Drawing.Point(3, 16);
            this.mnuSerialNumbersReport.Name = "mnuSerialNumbersReport";
            this.mnuSerialNumbersReport.ShowBtnAddRow = false;
            this.mnuSerialNumbersReport.ShowBtnDeleteRow = false;
            this.mnuSerialNumbersReport.ShowBtnEditRow = false;
            this.mnuSerialNumbersReport.ShowBtnExportToExcel = true;
            this.mnuSerialNumbersReport.ShowBtnHistory = false;
            this.mnuSerialNumbersReport.ShowBtnOpen = false;
            this.mnuSerialNumbersReport.ShowBtnPrint = true;
            this.mnuSerialNumbersReport.Size = new System.Drawing.Size(625, 25);
            this.mnuSerialNumbersReport.TabIndex = 0;
            this.mnuSerialNumbersReport.Text = "gridToolbarCtrl1";
            // 
            // treDates
            // 
            this.treDates.DataDo = new System.DateTime(2015, 4, 30, 23, 59, 59, 991);
            this.treDates.DataOd = new System.DateTime(2015, 4, 1, 0, 0, 0, 1);
            this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDates.Location = new System.Drawing.Point(3, 89);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(169, 481);
            this.treDates.TabIndex = 16;
            this.treDates.WybranoDaty += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // pnlLayout
            // 
            this.pnlLayout.ColumnCount = 2;
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlLayout.Controls.Add(this.grpWyniki, 1, 1);
            this.pnlLayout.Controls.Add(this.treDates, 0, 1);
            this.pnlLayout.Controls.Add(this.pnlFilters, 1, 0);
            this.pnlLayout.Controls.Add(this.pnlLeftFilters, 0, 0);
            this.pnlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.RowCount = 2;
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlLayout.Size = new System.Drawing.Size(812, 573);
            this.pnlLayout.TabIndex = 3;
            // 
            // frmSerialNumbersReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 573);
            this.Controls.Add(this.pnlLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmSerialNumbersReport";
            this.Text = "Szczegółowy raport numerów seryjnych";
            this.Load += new System.EventHandler(this.frmSerialNumbersReport_Load);
            this.RefreshView += new System.EventHandler<System.EventArgs>(this.frmSerialNumbersReport_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSerialNumbersReport_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSerialNumbersReport_KeyUp);
            this.pnlLeftFilters.ResumeLayout(false);
            this.pnlFilters.ResumeLayout(false);
            this.pnlFilters.PerformLayout();
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.pnlLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel pnlLeftFilters;
        private System.Windows.Forms.ComboBox cmbGrupyKosztow;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.ComboBox cmbDocumentTypes;
        private System.Windows.Forms.Panel pnlFilters;
        private System.Windows.Forms.Label lblIndex;
        private System.Windows.Forms.TextBox txtIndex;
        private System.Windows.Forms.ComboBox cmbWarehouses;
        private System.Windows.Forms.GroupBox grpWyniki;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dynamicGrid;
        private GridToolbar.GridToolbarCtrl mnuSerialNumbersReport;
        private ucDrzewoDat treDates;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSerials;
        private System.Windows.Forms.Label label1;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label label2;
        private magazyn.HintTextBoxNS.HintTextBox lormenexCustomers;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDocNo;
        private System.Windows.Forms.Label lblDocNo;
    }
}
