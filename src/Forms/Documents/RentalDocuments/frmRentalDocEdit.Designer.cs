namespace magazyn.Forms.Documents.RentalDocuments
{
    partial class frmRentalDocEdit
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblNumber;
            System.Windows.Forms.Label lblDate;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label label3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRentalDocEdit));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnAddSN = new System.Windows.Forms.ToolStripButton();
            this.btnItemChange = new System.Windows.Forms.ToolStripButton();
            this.btnDocumentRelations = new System.Windows.Forms.ToolStripButton();
            this.pnlAccount = new System.Windows.Forms.Panel();
            this.btnAccountEdit = new System.Windows.Forms.Button();
            this.btnRentalHistoryForAccount = new System.Windows.Forms.Button();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.btnLabel = new System.Windows.Forms.Button();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnAddContractor = new System.Windows.Forms.Button();
            this.lblContractor = new System.Windows.Forms.Label();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.cmbPayment = new magazyn.Controls.LMComboBox();
            this.btnPayments = new System.Windows.Forms.Button();
            this.lblPayment = new System.Windows.Forms.Label();
            this.cmbGroupOfCosts = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblGroupOfCosts = new System.Windows.Forms.Label();
            this.btnTemplates = new System.Windows.Forms.Button();
            this.dtpDateTo = new magazyn.Controls.LMDateTimePicker();
            this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
            this.txtNumber = new magazyn.Controls.LMTextBox();
            this.btnStatus = new System.Windows.Forms.Button();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cmbPrintTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pbtnGenerate = new magazyn.Controls.PopupButton();
            this.ctxMenuGenerate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxGenerateRentalReturnDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlElements = new System.Windows.Forms.Panel();
            this.grpImport = new System.Windows.Forms.GroupBox();
            this.proImport = new System.Windows.Forms.ProgressBar();
            this.ucDedicatedFields1 = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.docStatusStrip = new magazyn.Controls.StatusStrips.DocStatusStrip();
            lblNumber = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.pnlAccount.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.ctxMenuGenerate.SuspendLayout();
            this.pnlElements.SuspendLayout();
            this.grpImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.Location = new System.Drawing.Point(357, 6);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(94, 13);
            lblNumber.TabIndex = 75;
            lblNumber.Text = "Numer dokumentu";
            lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            lblDate.Location = new System.Drawing.Point(10, 5);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(114, 13);
            lblDate.TabIndex = 73;
            lblDate.Text = "Data wystawienia";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(8, 6);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(98, 13);
            lblComment.TabIndex = 131;
            lblComment.Text = "Uwagi";
            lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(10, 55);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(115, 13);
            label3.TabIndex = 85;
            label3.Text = "Data zwrotu";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.Location = new System.Drawing.Point(11, 29);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(114, 13);
            this.lblDateFrom.TabIndex = 83;
            this.lblDateFrom.Text = "Data wypożyczenia";
            this.lblDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gridToolbar, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlAccount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlRemarks, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.pnlElements, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.ucDedicatedFields1, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(802, 582);
            this.tableLayoutPanel1.TabIndex = 0;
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
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport,
            this.btnAddSN,
            this.btnItemChange,
            this.btnDocumentRelations});
            this.gridToolbar.Location = new System.Drawing.Point(0, 227);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = true;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(802, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnHistoryClicked);
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.AutoLinkItemAndAccountColumns = false;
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
            this.dgElements.MultiSelect = true;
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
            this.dgElements.Size = new System.Drawing.Size(796, 324);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // btnImport
            // 
            this.btnImport.Image = magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnAddSN
            // 
            this.btnAddSN.Image = magazyn.Properties.Resources.Add;
            this.btnAddSN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSN.Name = "btnAddSN";
            this.btnAddSN.Size = new System.Drawing.Size(81, 22);
            this.btnAddSN.Text = "Dodaj S/N";
            this.btnAddSN.Click += new System.EventHandler(this.btnAddSN_Click);
            // 
            // btnItemChange
            // 
            this.btnItemChange.Image = magazyn.Properties.Resources.discount;
            this.btnItemChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItemChange.Name = "btnItemChange";
            this.btnItemChange.Size = new System.Drawing.Size(67, 22);
            this.btnItemChange.Text = "Zmiana";
            this.btnItemChange.Click += new System.EventHandler(this.btnItemChange_Click);
            // 
            // btnDocumentRelations
            // 
            this.btnDocumentRelations.Image = magazyn.Properties.Resources.link;
            this.btnDocumentRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDocumentRelations.Name = "btnDocumentRelations";
            this.btnDocumentRelations.Size = new System.Drawing.Size(86, 22);
            this.btnDocumentRelations.Text = "Powiązania";
            this.btnDocumentRelations.Click += new System.EventHandler(this.btnDocumentRelations_Click);
            // 
            // pnlAccount
            // 
            this.pnlAccount.Controls.Add(this.btnAccountEdit);
            this.pnlAccount.Controls.Add(this.btnRentalHistoryForAccount);
            this.pnlAccount.Controls.Add(this.cmbCompany);
            this.pnlAccount.Controls.Add(this.lblCompany);
            this.pnlAccount.Controls.Add(this.btnLabel);
            this.pnlAccount.Controls.Add(this.lormenexAccount);
            this.pnlAccount.Controls.Add(this.btnAddContractor);
            this.pnlAccount.Controls.Add(this.lblContractor);
            this.pnlAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccount.Location = new System.Drawing.Point(3, 3);
            this.pnlAccount.Name = "pnlAccount";
            this.pnlAccount.Size = new System.Drawing.Size(796, 28);
            this.pnlAccount.TabIndex = 2;
            // 
            // btnAccountEdit
            // 
            this.btnAccountEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccountEdit.Image = magazyn.Properties.Resources.Edit;
            this.btnAccountEdit.Location = new System.Drawing.Point(514, 1);
            this.btnAccountEdit.Name = "btnAccountEdit";
            this.btnAccountEdit.Size = new System.Drawing.Size(30, 24);
            this.btnAccountEdit.TabIndex = 81;
            this.toolTip1.SetToolTip(this.btnAccountEdit, "Edytuj kontrahenta");
            this.btnAccountEdit.UseVisualStyleBackColor = true;
            this.btnAccountEdit.Click += new System.EventHandler(this.btnAccountEdit_Click);
            // 
            // btnRentalHistoryForAccount
            // 
            this.btnRentalHistoryForAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRentalHistoryForAccount.Image = magazyn.Properties.Resources.History;
            this.btnRentalHistoryForAccount.Location = new System.Drawing.Point(478, 1);
            this.btnRentalHistoryForAccount.Name = "btnRentalHistoryForAccount";
            this.btnRentalHistoryForAccount.Size = new System.Drawing.Size(30, 24);
            this.btnRentalHistoryForAccount.TabIndex = 76;
            this.toolTip1.SetToolTip(this.btnRentalHistoryForAccount, "Historia wypożyczeń");
            this.btnRentalHistoryForAccount.UseVisualStyleBackColor = true;
            this.btnRentalHistoryForAccount.Click += new System.EventHandler(this.btnRentalHistoryForAccount_Click);
            // 
            // cmbCompany
            // 
            this.cmbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.Location = new System.Drawing.Point(607, 4);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(181, 21);
            this.cmbCompany.TabIndex = 3;
            this.cmbCompany.Tag = "";
            this.cmbCompany.SelectedValueChanged += new System.EventHandler(this.cmbCompany_SelectedValueChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompany.Location = new System.Drawing.Point(557, 8);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(44, 13);
            this.lblCompany.TabIndex = 75;
            this.lblCompany.Text = "Firma:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLabel
            // 
            this.btnLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLabel.Image = magazyn.Properties.Resources.letter;
            this.btnLabel.Location = new System.Drawing.Point(442, 1);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(30, 24);
            this.btnLabel.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnLabel, "Etykieta adresowa");
            this.btnLabel.UseVisualStyleBackColor = true;
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.lormenexAccount.Location = new System.Drawing.Point(111, 4);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = -2147483648;
            this.lormenexAccount.Size = new System.Drawing.Size(290, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 0;
            this.lormenexAccount.Tag = "";
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            this.lormenexAccount.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexAccount_FocusLeave);
            this.lormenexAccount.Load += new System.EventHandler(this.lormenexAccount_Load);
            // 
            // btnAddContractor
            // 
            this.btnAddContractor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddContractor.Image = magazyn.Properties.Resources.Dodaj;
            this.btnAddContractor.Location = new System.Drawing.Point(406, 1);
            this.btnAddContractor.Name = "btnAddContractor";
            this.btnAddContractor.Size = new System.Drawing.Size(30, 24);
            this.btnAddContractor.TabIndex = 1;
            this.btnAddContractor.Tag = "";
            this.toolTip1.SetToolTip(this.btnAddContractor, "Nowy kontrahent");
            this.btnAddContractor.UseVisualStyleBackColor = true;
            this.btnAddContractor.Click += new System.EventHandler(this.btnAddContractor_Click);
            // 
            // lblContractor
            // 
            this.lblContractor.Location = new System.Drawing.Point(10, 7);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.Size = new System.Drawing.Size(95, 13);
            this.lblContractor.TabIndex = 32;
            this.lblContractor.Text = "Kontrahent";
            this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.cmbPayment);
            this.pnlDate.Controls.Add(this.btnPayments);
            this.pnlDate.Controls.Add(this.lblPayment);
            this.pnlDate.Controls.Add(this.cmbGroupOfCosts);
            this.pnlDate.Controls.Add(this.lblGroupOfCosts);
            this.pnlDate.Controls.Add(this.btnTemplates);
            this.pnlDate.Controls.Add(label3);
            this.pnlDate.Controls.Add(this.dtpDateTo);
            this.pnlDate.Controls.Add(this.lblDateFrom);
            this.pnlDate.Controls.Add(this.dtpDateFrom);
            this.pnlDate.Controls.Add(this.txtNumber);
            this.pnlDate.Controls.Add(this.btnStatus);
            this.pnlDate.Controls.Add(this.cmbStatus);
            this.pnlDate.Controls.Add(this.lblStatus);
            this.pnlDate.Controls.Add(this.cmbPrintTemplate);
            this.pnlDate.Controls.Add(this.lblTemplate);
            this.pnlDate.Controls.Add(lblNumber);
            this.pnlDate.Controls.Add(lblDate);
            this.pnlDate.Controls.Add(this.dtpDate);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDate.Location = new System.Drawing.Point(3, 37);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(796, 100);
            this.pnlDate.TabIndex = 3;
            // 
            // cmbPayment
            // 
            this.cmbPayment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPayment.BindIfNotEnabled = true;
            this.cmbPayment.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbPayment.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbPayment.CustomBinder = null;
            this.cmbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayment.FormattingEnabled = true;
            this.cmbPayment.Location = new System.Drawing.Point(459, 76);
            this.cmbPayment.Mandatory = false;
            this.cmbPayment.Name = "cmbPayment";
            this.cmbPayment.OldValue = null;
            this.cmbPayment.Permitted = true;
            this.cmbPayment.Size = new System.Drawing.Size(181, 21);
            this.cmbPayment.TabIndex = 193;
            this.cmbPayment.Tag = "";
            // 
            // btnPayments
            // 
            this.btnPayments.Image = magazyn.Properties.Resources.platnosc_161;
            this.btnPayments.Location = new System.Drawing.Point(646, 76);
            this.btnPayments.Name = "btnPayments";
            this.btnPayments.Size = new System.Drawing.Size(28, 21);
            this.btnPayments.TabIndex = 194;
            this.btnPayments.UseVisualStyleBackColor = true;
            this.btnPayments.Click += new System.EventHandler(this.btnPayments_Click);
            // 
            // lblPayment
            // 
            this.lblPayment.Location = new System.Drawing.Point(339, 80);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.Size = new System.Drawing.Size(114, 13);
            this.lblPayment.TabIndex = 195;
            this.lblPayment.Text = "Rodzaj płatności";
            this.lblPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbGroupOfCosts
            // 
            this.cmbGroupOfCosts.AutoLinkItemAndAccountColumns = false;
            this.cmbGroupOfCosts.BindIfNotEnabled = true;
            this.cmbGroupOfCosts.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbGroupOfCosts.CustomBinder = null;
            this.cmbGroupOfCosts.DynamicGrid = null;
            this.cmbGroupOfCosts.FiltersTable = "Filters";
            this.cmbGroupOfCosts.GridSettingsTable = "GridSettings";
            this.cmbGroupOfCosts.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.cmbGroupOfCosts.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.cmbGroupOfCosts.IdColumn = null;
            this.cmbGroupOfCosts.Location = new System.Drawing.Point(130, 76);
            this.cmbGroupOfCosts.Mandatory = false;
            this.cmbGroupOfCosts.Name = "cmbGroupOfCosts";
            this.cmbGroupOfCosts.NameColumn = null;
            this.cmbGroupOfCosts.ReadOnly = false;
            this.cmbGroupOfCosts.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.cmbGroupOfCosts.SelectedID = -2147483648;
            this.cmbGroupOfCosts.Size = new System.Drawing.Size(181, 20);
            this.cmbGroupOfCosts.SqlConnectionString = null;
            this.cmbGroupOfCosts.SqlParameters = null;
            this.cmbGroupOfCosts.SqlQuery = null;
            this.cmbGroupOfCosts.TabIndex = 116;
            this.cmbGroupOfCosts.Tag = "";
            // 
            // lblGroupOfCosts
            // 
            this.lblGroupOfCosts.Location = new System.Drawing.Point(26, 80);
            this.lblGroupOfCosts.Name = "lblGroupOfCosts";
            this.lblGroupOfCosts.Size = new System.Drawing.Size(98, 13);
            this.lblGroupOfCosts.TabIndex = 115;
            this.lblGroupOfCosts.Text = "Grupa kosztów";
            this.lblGroupOfCosts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTemplates
            // 
            this.btnTemplates.Image = ((System.Drawing.Image)(resources.GetObject("btnTemplates.Image")));
            this.btnTemplates.Location = new System.Drawing.Point(646, 26);
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Size = new System.Drawing.Size(28, 21);
            this.btnTemplates.TabIndex = 192;
            this.btnTemplates.UseVisualStyleBackColor = true;
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.BindIfNotEnabled = true;
            this.dtpDateTo.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.dtpDateTo.CustomBinder = null;
            this.dtpDateTo.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.dtpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateTo.Location = new System.Drawing.Point(130, 51);
            this.dtpDateTo.Mandatory = false;
            this.dtpDateTo.Name = "dtpDateTo";
            this.dtpDateTo.NullableValue = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDateTo.Size = new System.Drawing.Size(189, 20);
            this.dtpDateTo.TabIndex = 2;
            this.dtpDateTo.Tag = "";
            this.dtpDateTo.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDateTo.Leave += new System.EventHandler(this.dtpDateTo_Leave);
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.dtpDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateFrom.Location = new System.Drawing.Point(130, 26);
            this.dtpDateFrom.Name = "dtpDateFrom";
            this.dtpDateFrom.Size = new System.Drawing.Size(189, 20);
            this.dtpDateFrom.TabIndex = 1;
            this.dtpDateFrom.Tag = "";
            this.dtpDateFrom.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDateFrom.Leave += new System.EventHandler(this.dtpDateFrom_Leave);
            // 
            // txtNumber
            // 
            this.txtNumber.BackColor = System.Drawing.Color.MistyRose;
            this.txtNumber.BindIfNotEnabled = true;
            this.txtNumber.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNumber.CustomBinder = null;
            this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtNumber.FormatError = false;
            this.txtNumber.Location = new System.Drawing.Point(459, 3);
            this.txtNumber.Mandatory = true;
            this.txtNumber.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtNumber.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Precision = 0;
            this.txtNumber.PrecisionType = magazyn.Controls.PrecisionTypes.Custom;
            this.txtNumber.Size = new System.Drawing.Size(180, 20);
            this.txtNumber.TabIndex = 3;
            this.txtNumber.Tag = "";
            this.txtNumber.ToolTip = null;
            this.txtNumber.ToolTipDuration = 3000;
            this.txtNumber.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNumber.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // btnStatus
            // 
            this.btnStatus.Image = magazyn.Properties.Resources.StatusWypożyczeń;
            this.btnStatus.Location = new System.Drawing.Point(646, 51);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(28, 23);
            this.btnStatus.TabIndex = 6;
            this.btnStatus.UseVisualStyleBackColor = true;
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(459, 51);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(181, 21);
            this.cmbStatus.TabIndex = 5;
            this.cmbStatus.Tag = "";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(391, 55);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(59, 13);
            this.lblStatus.TabIndex = 79;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPrintTemplate
            // 
            this.cmbPrintTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintTemplate.FormattingEnabled = true;
            this.cmbPrintTemplate.Location = new System.Drawing.Point(459, 26);
            this.cmbPrintTemplate.Name = "cmbPrintTemplate";
            this.cmbPrintTemplate.Size = new System.Drawing.Size(181, 21);
            this.cmbPrintTemplate.TabIndex = 4;
            this.cmbPrintTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(409, 30);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(44, 13);
            this.lblTemplate.TabIndex = 77;
            this.lblTemplate.Text = "Wydruk";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(130, 2);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(189, 20);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.Tag = "";
            this.dtpDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtComment);
            this.pnlRemarks.Controls.Add(lblComment);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(3, 143);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(796, 40);
            this.pnlRemarks.TabIndex = 5;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(112, 6);
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(675, 31);
            this.txtComment.TabIndex = 0;
            this.txtComment.Tag = "";
            this.txtComment.Text = "";
            this.txtComment.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtComment_KeyUp);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.pbtnGenerate);
            this.pnlButtons.Controls.Add(this.btnEmail);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSettings);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnPDF);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 196);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(796, 28);
            this.pnlButtons.TabIndex = 6;
            // 
            // pbtnGenerate
            // 
            this.pbtnGenerate.ButtonText = "Generuj";
            this.pbtnGenerate.ButtonTextAlwaysVisisble = false;
            this.pbtnGenerate.ContextMenuStrip = this.ctxMenuGenerate;
            this.pbtnGenerate.Image = magazyn.Properties.Resources.zestaw_161;
            this.pbtnGenerate.IsTextVisible = true;
            this.pbtnGenerate.Location = new System.Drawing.Point(411, 2);
            this.pbtnGenerate.Name = "pbtnGenerate";
            this.pbtnGenerate.Permitted = true;
            this.pbtnGenerate.PersistLastSelectedItem = true;
            this.pbtnGenerate.Size = new System.Drawing.Size(126, 23);
            this.pbtnGenerate.TabIndex = 4;
            // 
            // ctxMenuGenerate
            // 
            this.ctxMenuGenerate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxGenerateRentalReturnDoc});
            this.ctxMenuGenerate.Name = "ctxMenuGenerate";
            this.ctxMenuGenerate.Size = new System.Drawing.Size(150, 26);
            // 
            // ctxGenerateRentalReturnDoc
            // 
            this.ctxGenerateRentalReturnDoc.Checked = true;
            this.ctxGenerateRentalReturnDoc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctxGenerateRentalReturnDoc.Name = "ctxGenerateRentalReturnDoc";
            this.ctxGenerateRentalReturnDoc.Size = new System.Drawing.Size(149, 22);
            this.ctxGenerateRentalReturnDoc.Tag = "Generuj Zwrot";
            this.ctxGenerateRentalReturnDoc.Text = "Generuj Zwrot";
            this.ctxGenerateRentalReturnDoc.Click += new System.EventHandler(this.ctxGenerateRentalReturnDoc_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Image = magazyn.Properties.Resources.email20;
            this.btnEmail.Location = new System.Drawing.Point(380, 2);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(25, 24);
            this.btnEmail.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnEmail, "Wysyłanie dokumentu PDF na adres email kontrahenta");
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = magazyn.Properties.Resources.Usun;
            this.btnCancel.Location = new System.Drawing.Point(661, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Anuluj i zamknij";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = magazyn.Properties.Resources.PrinterSettings;
            this.btnSettings.Location = new System.Drawing.Point(349, 2);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 24);
            this.btnSettings.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnSettings, "Edytor szablonów");
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = magazyn.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(543, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 24);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Zapisz i zamknij";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = magazyn.Properties.Resources.pdf;
            this.btnPDF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPDF.Location = new System.Drawing.Point(111, 2);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(113, 24);
            this.btnPDF.TabIndex = 0;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = magazyn.Properties.Resources.printer;
            this.btnPrint.Location = new System.Drawing.Point(229, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(114, 24);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Drukuj d&okument";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlElements
            // 
            this.pnlElements.Controls.Add(this.grpImport);
            this.pnlElements.Controls.Add(this.dgElements);
            this.pnlElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlElements.Location = new System.Drawing.Point(3, 255);
            this.pnlElements.Name = "pnlElements";
            this.pnlElements.Size = new System.Drawing.Size(796, 324);
            this.pnlElements.TabIndex = 7;
            // 
            // grpImport
            // 
            this.grpImport.Controls.Add(this.proImport);
            this.grpImport.Location = new System.Drawing.Point(13, 3);
            this.grpImport.Name = "grpImport";
            this.grpImport.Size = new System.Drawing.Size(766, 42);
            this.grpImport.TabIndex = 10;
            this.grpImport.TabStop = false;
            this.grpImport.Text = "Import danych";
            this.grpImport.Visible = false;
            // 
            // proImport
            // 
            this.proImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proImport.Location = new System.Drawing.Point(3, 16);
            this.proImport.Name = "proImport";
            this.proImport.Size = new System.Drawing.Size(760, 23);
            this.proImport.TabIndex = 0;
            // 
            // ucDedicatedFields1
            // 
            this.ucDedicatedFields1.AllowMoveToTab = false;
            this.ucDedicatedFields1.AllowResizeParentWindow = false;
            this.ucDedicatedFields1.AutoLayoutParentForm = true;
            this.ucDedicatedFields1.AutoScrollLayoutPanel = false;
            this.ucDedicatedFields1.AutoSpan = false;
            this.ucDedicatedFields1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ucDedicatedFields1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDedicatedFields1.DocumentType = null;
            this.ucDedicatedFields1.IsDedFieldsTabbed = false;
            this.ucDedicatedFields1.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.ucDedicatedFields1.ItemGroup = null;
            this.ucDedicatedFields1.Label = null;
            this.ucDedicatedFields1.Location = new System.Drawing.Point(3, 189);
            this.ucDedicatedFields1.MinLabelWidth = 0;
            this.ucDedicatedFields1.Name = "ucDedicatedFields1";
            this.ucDedicatedFields1.RowID = -1;
            this.ucDedicatedFields1.Size = new System.Drawing.Size(796, 1);
            this.ucDedicatedFields1.TabIndex = 8;
            this.ucDedicatedFields1.Table = "RentalDocuments";
            this.ucDedicatedFields1.UseTableLayout = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // docStatusStrip
            // 
            this.docStatusStrip.AllowStatusChange = true;
            this.docStatusStrip.BtnAcceptText = "Zaakceptuj Dokument";
            this.docStatusStrip.BtnRollbackText = "Wycofaj Dokument";
            this.docStatusStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.docStatusStrip.LabelAcceptedText = "Document zaakceptowany - modyfikuje stany magazynowe.";
            this.docStatusStrip.LabelNotAcceptedText = "Document niezaakceptowany - nie zmienia stanów magazynowych.";
            this.docStatusStrip.Location = new System.Drawing.Point(0, 0);
            this.docStatusStrip.Name = "docStatusStrip";
            this.docStatusStrip.ShowBtnRollback = true;
            this.docStatusStrip.Size = new System.Drawing.Size(802, 22);
            this.docStatusStrip.SizingGrip = false;
            this.docStatusStrip.TabIndex = 201;
            this.docStatusStrip.AcceptDocumentEventHandler += new System.EventHandler<System.EventArgs>(this.docStatusStrip_AcceptDocumentEventHandler);
            this.docStatusStrip.RollbackDocumentEventHandler += new System.EventHandler<System.EventArgs>(this.docStatusStrip_RollbackDocumentEventHandler);
            // 
            // frmRentalDocEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 582);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.docStatusStrip);
            this.Grid = this.dgElements;
            this.KeyPreview = true;
            this.Name = "frmRentalDocEdit";
            this.Tag = "RentalDocuments";
            this.Toolbar = this.gridToolbar;
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmRentalDocEdit_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRentalDocEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRentalDocEdit_FormClosed);
            this.Load += new System.EventHandler(this.frmRentalDocEdit_Load);
            this.SizeChanged += new System.EventHandler(this.frmRentalDocEdit_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.pnlAccount.ResumeLayout(false);
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.pnlRemarks.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ctxMenuGenerate.ResumeLayout(false);
            this.pnlElements.ResumeLayout(false);
            this.grpImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private System.Windows.Forms.Panel pnlAccount;
        private System.Windows.Forms.Button btnLabel;
        private magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
        private System.Windows.Forms.Button btnAddContractor;
        private System.Windows.Forms.Label lblContractor;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.ComboBox cmbPrintTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Panel pnlRemarks;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnStatus;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label lblStatus;
        private magazyn.Controls.LMTextBox txtNumber;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel pnlElements;
        private System.Windows.Forms.GroupBox grpImport;
        private System.Windows.Forms.ProgressBar proImport;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields ucDedicatedFields1;
        private System.Windows.Forms.ToolStripButton btnDocumentRelations;
        private System.Windows.Forms.ToolTip toolTip1;
        private magazyn.Controls.PopupButton pbtnGenerate;
        private System.Windows.Forms.ContextMenuStrip ctxMenuGenerate;
        private System.Windows.Forms.ToolStripMenuItem ctxGenerateRentalReturnDoc;
        private System.Windows.Forms.RichTextBox txtComment;
        private System.Windows.Forms.ComboBox cmbCompany;
        private System.Windows.Forms.Label lblCompany;
        private magazyn.Controls.LMDateTimePicker dtpDateTo;
        private System.Windows.Forms.DateTimePicker dtpDateFrom;
        private System.Windows.Forms.Label lblDateFrom;
        private magazyn.HintTextBoxNS.HintTextBox cmbGroupOfCosts;
        private System.Windows.Forms.Label lblGroupOfCosts;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.Button btnTemplates;
        private System.Windows.Forms.Button btnRentalHistoryForAccount;
        private System.Windows.Forms.Button btnAccountEdit;
        private System.Windows.Forms.ToolStripButton btnAddSN;
        private System.Windows.Forms.ToolStripButton btnItemChange;
        private magazyn.Controls.StatusStrips.DocStatusStrip docStatusStrip;
        private magazyn.Controls.LMComboBox cmbPayment;
        private System.Windows.Forms.Button btnPayments;
        private System.Windows.Forms.Label lblPayment;
    }
}
