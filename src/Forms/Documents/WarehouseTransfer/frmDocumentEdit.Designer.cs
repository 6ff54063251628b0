namespace magazyn.Forms.Documents.WarehouseTransfer
{
    partial class frmDocumentEdit
    {
        #region Windows Forms Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblNumber;
            System.Windows.Forms.Label lblDate;
            System.Windows.Forms.Label lblComment;
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentEdit));
            this.lblRelatedDoc = new System.Windows.Forms.Label();
            this.chkSumDocuments = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.lblTransportKind = new System.Windows.Forms.Label();
            this.cmbTransportKind = new System.Windows.Forms.ComboBox();
            this.lblGroupOfCosts = new System.Windows.Forms.Label();
            this.txtNumber = new magazyn.Controls.LMTextBox();
            lblNumber = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            this.btnAddContractor = new System.Windows.Forms.Button();
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.btnCreateDocumentCopy = new System.Windows.Forms.Button();
            this.btnAccountHistory = new System.Windows.Forms.Button();
            this.btnAccountEdit = new System.Windows.Forms.Button();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.btnLabel = new System.Windows.Forms.Button();
            this.cmbContractor = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblContractor = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.pnlExtra = new System.Windows.Forms.Panel();
            this.cmbGroupOfCosts = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblTransportNumber = new System.Windows.Forms.Label();
            this.txtTransportNumber = new System.Windows.Forms.TextBox();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.btnTemplates = new System.Windows.Forms.Button();
            this.cmbPayment = new magazyn.Controls.LMComboBox();
            this.btnPayments = new System.Windows.Forms.Button();
            this.lblPayment = new System.Windows.Forms.Label();
            this.btnOpenRelatedDoc = new System.Windows.Forms.Button();
            this.txtRelatedDoc = new System.Windows.Forms.TextBox();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.plnButtons = new System.Windows.Forms.Panel();
            this.pbtnGenerate = new magazyn.Controls.PopupButton();
            this.ctxMenuGenerate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxApproveInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxApproveOB = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnCollector = new System.Windows.Forms.ToolStripButton();
            this.btnMIRALIO = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLabelsAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelsSelectedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelsItemsAmount1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelsSN = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnDocumentRelations = new System.Windows.Forms.ToolStripButton();
            this.btnAddSN = new System.Windows.Forms.ToolStripButton();
            this.btnAddAll = new System.Windows.Forms.ToolStripButton();
            this.btnItemCompose = new System.Windows.Forms.ToolStripButton();
            this.btnEditItem = new System.Windows.Forms.ToolStripButton();
            this.mnuChange = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuChangeItemProp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangePurchasePrice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeRemarks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeDiscountedValue = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCost = new System.Windows.Forms.ToolStripButton();
            this.panelDG = new System.Windows.Forms.Panel();
            this.grpImport = new System.Windows.Forms.GroupBox();
            this.proImport = new System.Windows.Forms.ProgressBar();
            this.ucDedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.pnlCurrencies = new System.Windows.Forms.Panel();
            this.pbtnRecalculatePrices = new magazyn.Controls.PopupButton();
            this.ctxRecalculate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRecalculateForeignToBase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRecalculateBaseToForeign = new System.Windows.Forms.ToolStripMenuItem();
            this.pbtnNBP = new magazyn.Controls.PopupButton();
            this.ctxNBP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNBPCurrentDay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNBPPrevDay = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCurrencies = new System.Windows.Forms.Button();
            this.btnCurrencyRates = new magazyn.Controls.LMButton();
            this.lblCurrencyRates = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cmbCurrencyRates = new magazyn.Controls.LMComboBox();
            this.cmbCurrencies = new magazyn.Controls.LMComboBox();
            this.btnDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mnuDeleteAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxLabels = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxLabelsSelectedItemsWithAmount1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxLabelsSelectedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxLabelsAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxLabelsSN = new System.Windows.Forms.ToolStripMenuItem();
            this.docStatusStrip = new magazyn.Controls.StatusStrips.DocStatusStrip();
            this.strpDocStatusBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnBlockade = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuUnblock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBlock = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCustomer.SuspendLayout();
            this.pnlExtra.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.plnButtons.SuspendLayout();
            this.ctxMenuGenerate.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.panelDG.SuspendLayout();
            this.grpImport.SuspendLayout();
            this.pnlCurrencies.SuspendLayout();
            this.ctxRecalculate.SuspendLayout();
            this.ctxNBP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.ctxLabels.SuspendLayout();
            this.strpDocStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRelatedDoc
            // 
            this.lblRelatedDoc.Location = new System.Drawing.Point(7, 30);
            this.lblRelatedDoc.Name = "lblRelatedDoc";
            this.lblRelatedDoc.Size = new System.Drawing.Size(192, 13);
            this.lblRelatedDoc.TabIndex = 73;
            this.lblRelatedDoc.Text = "Numer dokumentu powiązanego";
            this.lblRelatedDoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSumDocuments
            // 
            this.chkSumDocuments.AutoSize = true;
            this.chkSumDocuments.Location = new System.Drawing.Point(3, 5);
            this.chkSumDocuments.Name = "chkSumDocuments";
            this.chkSumDocuments.Size = new System.Drawing.Size(81, 17);
            this.chkSumDocuments.TabIndex = 181;
            this.chkSumDocuments.Text = "Sumuj ilości";
            this.chkSumDocuments.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::magazyn.Properties.Resources.Usun;
            this.btnCancel.Location = new System.Drawing.Point(660, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 24);
            this.btnCancel.TabIndex = 180;
            this.btnCancel.Text = "&Anuluj i zamknij";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnCancel, "Anuluj i zamknij");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = global::magazyn.Properties.Resources.PrinterSettings;
            this.btnSettings.Location = new System.Drawing.Point(345, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(PnlDateLowHeight, 24);
            this.btnSettings.TabIndex = 160;
            this.toolTip1.SetToolTip(this.btnSettings, "Edytor szablonów");
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::magazyn.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(539, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 24);
            this.btnSave.TabIndex = 170;
            this.btnSave.Text = "&Zapisz i zamknij";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnSave, "Zapisz i zamknij");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = global::magazyn.Properties.Resources.pdf;
            this.btnPDF.Location = new System.Drawing.Point(107, 0);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(113, 24);
            this.btnPDF.TabIndex = 140;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnPDF, "Zapisz jako PDF");
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // lblTransportKind
            // 
            this.lblTransportKind.Location = new System.Drawing.Point(297, 6);
            this.lblTransportKind.Name = "lblTransportKind";
            this.lblTransportKind.Size = new System.Drawing.Size(91, 13);
            this.lblTransportKind.TabIndex = 100;
            this.lblTransportKind.Text = "Transport";
            this.lblTransportKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTransportKind
            // 
            this.cmbTransportKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransportKind.FormattingEnabled = true;
            this.cmbTransportKind.Location = new System.Drawing.Point(394, 3);
            this.cmbTransportKind.Name = "cmbTransportKind";
            this.cmbTransportKind.Size = new System.Drawing.Size(152, 21);
            this.cmbTransportKind.TabIndex = 110;
            this.cmbTransportKind.Tag = "IDRodzajuTransportu";
            // 
            // lblGroupOfCosts
            // 
            this.lblGroupOfCosts.Location = new System.Drawing.Point(3, 6);
            this.lblGroupOfCosts.Name = "lblGroupOfCosts";
            this.lblGroupOfCosts.Size = new System.Drawing.Size(98, 13);
            this.lblGroupOfCosts.TabIndex = 80;
            this.lblGroupOfCosts.Text = "Grupa kosztów";
            this.lblGroupOfCosts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumber
            // 
            this.txtNumber.BackColor = System.Drawing.Color.MistyRose;
            this.txtNumber.BindIfNotEnabled = true;
            this.txtNumber.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNumber.CustomBinder = null;
            this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtNumber.FormatError = false;
            this.txtNumber.Location = new System.Drawing.Point(394, 2);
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
            this.txtNumber.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtNumber.Size = new System.Drawing.Size(152, 20);
            this.txtNumber.TabIndex = 70;
            this.txtNumber.Tag = "NrDokumentu";
            this.txtNumber.ToolTip = null;
            this.txtNumber.ToolTipDuration = 3000;
            this.txtNumber.Value = null;
            this.txtNumber.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // lblNumber
            // 
            lblNumber.Location = new System.Drawing.Point(300, 5);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(88, 13);
            lblNumber.TabIndex = 60;
            lblNumber.Text = "Nr dokumentu";
            lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            lblDate.Location = new System.Drawing.Point(6, 5);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(95, 13);
            lblDate.TabIndex = 40;
            lblDate.Text = "Data";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAddContractor
            // 
            this.btnAddContractor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddContractor.Image = global::magazyn.Properties.Resources.Dodaj;
            this.btnAddContractor.Location = new System.Drawing.Point(421, 1);
            this.btnAddContractor.Name = "btnAddContractor";
            this.btnAddContractor.Size = new System.Drawing.Size(24, 24);
            this.btnAddContractor.TabIndex = 30;
            this.btnAddContractor.Tag = "";
            this.toolTip1.SetToolTip(this.btnAddContractor, "Nowy kontrahent");
            this.btnAddContractor.UseVisualStyleBackColor = true;
            this.btnAddContractor.Click += new System.EventHandler(this.btnAddContractor_Click);
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.Controls.Add(this.btnCreateDocumentCopy);
            this.pnlCustomer.Controls.Add(this.btnAccountHistory);
            this.pnlCustomer.Controls.Add(this.btnAccountEdit);
            this.pnlCustomer.Controls.Add(this.cmbCompany);
            this.pnlCustomer.Controls.Add(this.lblCompany);
            this.pnlCustomer.Controls.Add(this.btnLabel);
            this.pnlCustomer.Controls.Add(this.cmbContractor);
            this.pnlCustomer.Controls.Add(this.btnAddContractor);
            this.pnlCustomer.Controls.Add(this.lblContractor);
            this.pnlCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCustomer.Location = new System.Drawing.Point(1, 1);
            this.pnlCustomer.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(789, PnlDateLowHeight);
            this.pnlCustomer.TabIndex = 0;
            // 
            // btnCreateDocumentCopy
            // 
            this.btnCreateDocumentCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateDocumentCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCreateDocumentCopy.Image = global::magazyn.Properties.Resources.Copy;
            this.btnCreateDocumentCopy.Location = new System.Drawing.Point(528, 1);
            this.btnCreateDocumentCopy.Name = "btnCreateDocumentCopy";
            this.btnCreateDocumentCopy.Size = new System.Drawing.Size(24, 24);
            this.btnCreateDocumentCopy.TabIndex = 196;
            this.toolTip1.SetToolTip(this.btnCreateDocumentCopy, "Kopiuj dokument");
            this.btnCreateDocumentCopy.UseVisualStyleBackColor = true;
            this.btnCreateDocumentCopy.Click += new System.EventHandler(this.btnCreateDocumentCopy_Click);
            // 
            // btnAccountHistory
            // 
            this.btnAccountHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccountHistory.Image = global::magazyn.Properties.Resources.History;
            this.btnAccountHistory.Location = new System.Drawing.Point(502, 1);
            this.btnAccountHistory.Name = "btnAccountHistory";
            this.btnAccountHistory.Size = new System.Drawing.Size(24, 24);
            this.btnAccountHistory.TabIndex = 195;
            this.toolTip1.SetToolTip(this.btnAccountHistory, "Historia kontrahenta");
            this.btnAccountHistory.UseVisualStyleBackColor = true;
            this.btnAccountHistory.Click += new System.EventHandler(this.btnAccountHistory_Click);
            // 
            // btnAccountEdit
            // 
            this.btnAccountEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccountEdit.Image = global::magazyn.Properties.Resources.Edit;
            this.btnAccountEdit.Location = new System.Drawing.Point(475, 1);
            this.btnAccountEdit.Name = "btnAccountEdit";
            this.btnAccountEdit.Size = new System.Drawing.Size(24, 24);
            this.btnAccountEdit.TabIndex = 194;
            this.btnAccountEdit.UseVisualStyleBackColor = true;
            this.btnAccountEdit.Click += new System.EventHandler(this.btnAccountEdit_Click);
            // 
            // cmbCompany
            // 
            this.cmbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.Location = new System.Drawing.Point(602, 2);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(181, 21);
            this.cmbCompany.TabIndex = 74;
            this.cmbCompany.Tag = "IDCompany";
            this.cmbCompany.SelectedValueChanged += new System.EventHandler(this.cmbCompany_SelectedValueChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompany.Location = new System.Drawing.Point(552, 6);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(44, 13);
            this.lblCompany.TabIndex = 73;
            this.lblCompany.Text = "Firma:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLabel
            // 
            this.btnLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLabel.Image = global::magazyn.Properties.Resources.letter;
            this.btnLabel.Location = new System.Drawing.Point(448, 1);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(24, 24);
            this.btnLabel.TabIndex = 31;
            this.toolTip1.SetToolTip(this.btnLabel, "Etykieta adresowa");
            this.btnLabel.UseVisualStyleBackColor = true;
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // cmbContractor
            // 
            this.cmbContractor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbContractor.AutoLinkItemAndAccountColumns = false;
            this.cmbContractor.BindIfNotEnabled = true;
            this.cmbContractor.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbContractor.CustomBinder = null;
            this.cmbContractor.DynamicGrid = null;
            this.cmbContractor.FiltersTable = "Filters";
            this.cmbContractor.GridSettingsTable = "GridSettings";
            this.cmbContractor.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.cmbContractor.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.cmbContractor.IdColumn = null;
            this.cmbContractor.Location = new System.Drawing.Point(107, 3);
            this.cmbContractor.Mandatory = false;
            this.cmbContractor.Name = "cmbContractor";
            this.cmbContractor.NameColumn = null;
            this.cmbContractor.ReadOnly = false;
            this.cmbContractor.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.cmbContractor.SelectedID = -2147483648;
            this.cmbContractor.Size = new System.Drawing.Size(310, 20);
            this.cmbContractor.SqlConnectionString = null;
            this.cmbContractor.SqlParameters = null;
            this.cmbContractor.SqlQuery = null;
            this.cmbContractor.TabIndex = 20;
            this.cmbContractor.Tag = "IDKontrahenta";
            this.cmbContractor.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.cmbContractor_SelectedItemChanged);
            this.cmbContractor.FocusLeave += new System.EventHandler<System.EventArgs>(this.cmbContractor_FocusLeave);
            // 
            // lblContractor
            // 
            this.lblContractor.Location = new System.Drawing.Point(6, 6);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.Size = new System.Drawing.Size(95, 13);
            this.lblContractor.TabIndex = 10;
            this.lblContractor.Text = "Kontrahent";
            this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(107, 2);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(189, 20);
            this.dtpDate.TabIndex = 50;
            this.dtpDate.Tag = "Data";
            this.dtpDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDate.Leave += new System.EventHandler(this.dtpDate_Leave);
            // 
            // pnlExtra
            // 
            this.pnlExtra.Controls.Add(this.cmbGroupOfCosts);
            this.pnlExtra.Controls.Add(this.lblTransportNumber);
            this.pnlExtra.Controls.Add(this.txtTransportNumber);
            this.pnlExtra.Controls.Add(this.lblTransportKind);
            this.pnlExtra.Controls.Add(this.cmbTransportKind);
            this.pnlExtra.Controls.Add(this.lblGroupOfCosts);
            this.pnlExtra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExtra.Location = new System.Drawing.Point(1, 80);
            this.pnlExtra.Margin = new System.Windows.Forms.Padding(1);
            this.pnlExtra.Name = "pnlExtra";
            this.pnlExtra.Size = new System.Drawing.Size(789, PnlDateLowHeight);
            this.pnlExtra.TabIndex = 2;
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
            this.cmbGroupOfCosts.Location = new System.Drawing.Point(107, 2);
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
            this.cmbGroupOfCosts.TabIndex = 114;
            this.cmbGroupOfCosts.Tag = "IDGrupyKosztow";
            // 
            // lblTransportNumber
            // 
            this.lblTransportNumber.Location = new System.Drawing.Point(555, 6);
            this.lblTransportNumber.Name = "lblTransportNumber";
            this.lblTransportNumber.Size = new System.Drawing.Size(41, 13);
            this.lblTransportNumber.TabIndex = 113;
            this.lblTransportNumber.Text = "Nr";
            this.lblTransportNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTransportNumber
            // 
            this.txtTransportNumber.Location = new System.Drawing.Point(602, 2);
            this.txtTransportNumber.Name = "txtTransportNumber";
            this.txtTransportNumber.Size = new System.Drawing.Size(181, 20);
            this.txtTransportNumber.TabIndex = 112;
            this.txtTransportNumber.Tag = "TransportNumber";
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.btnTemplates);
            this.pnlDate.Controls.Add(this.cmbPayment);
            this.pnlDate.Controls.Add(this.btnPayments);
            this.pnlDate.Controls.Add(this.lblPayment);
            this.pnlDate.Controls.Add(this.btnOpenRelatedDoc);
            this.pnlDate.Controls.Add(this.txtRelatedDoc);
            this.pnlDate.Controls.Add(this.lblRelatedDoc);
            this.pnlDate.Controls.Add(this.cmbTemplate);
            this.pnlDate.Controls.Add(this.lblTemplate);
            this.pnlDate.Controls.Add(this.txtNumber);
            this.pnlDate.Controls.Add(lblNumber);
            this.pnlDate.Controls.Add(lblDate);
            this.pnlDate.Controls.Add(this.dtpDate);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDate.Location = new System.Drawing.Point(1, 28);
            this.pnlDate.Margin = new System.Windows.Forms.Padding(1);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(789, 50);
            this.pnlDate.TabIndex = 1;
            // 
            // btnTemplates
            // 
            this.btnTemplates.Image = global::magazyn.Properties.Resources.szablony;
            this.btnTemplates.Location = new System.Drawing.Point(755, 3);
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Size = new System.Drawing.Size(28, 21);
            this.btnTemplates.TabIndex = 93;
            this.btnTemplates.UseVisualStyleBackColor = true;
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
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
            this.cmbPayment.Location = new System.Drawing.Point(568, 26);
            this.cmbPayment.Mandatory = false;
            this.cmbPayment.Name = "cmbPayment";
            this.cmbPayment.OldValue = null;
            this.cmbPayment.Permitted = true;
            this.cmbPayment.Size = new System.Drawing.Size(181, 21);
            this.cmbPayment.TabIndex = 90;
            this.cmbPayment.Tag = "IDPaymentType";
            this.cmbPayment.SelectedIndexChanged += new System.EventHandler(this.cmbPayment_SelectedIndexChanged);
            // 
            // btnPayments
            // 
            this.btnPayments.Image = global::magazyn.Properties.Resources.platnosc_161;
            this.btnPayments.Location = new System.Drawing.Point(755, PnlDateLowHeight);
            this.btnPayments.Name = "btnPayments";
            this.btnPayments.Size = new System.Drawing.Size(28, 21);
            this.btnPayments.TabIndex = 91;
            this.btnPayments.UseVisualStyleBackColor = true;
            this.btnPayments.Click += new System.EventHandler(this.btnPayments_Click);
            // 
            // lblPayment
            // 
            this.lblPayment.Location = new System.Drawing.Point(448, 30);
            this.lblPayment.Name = "lblPayment";
            this.lblPayment.Size = new System.Drawing.Size(114, 13);
            this.lblPayment.TabIndex = 92;
            this.lblPayment.Text = "Rodzaj płatności";
            this.lblPayment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPayment.Click += new System.EventHandler(this.lblPayment_Click);
            // 
            // btnOpenRelatedDoc
            // 
            this.btnOpenRelatedDoc.Location = new System.Drawing.Point(366, 27);
            this.btnOpenRelatedDoc.Name = "btnOpenRelatedDoc";
            this.btnOpenRelatedDoc.Size = new System.Drawing.Size(57, 23);
            this.btnOpenRelatedDoc.TabIndex = 89;
            this.btnOpenRelatedDoc.Text = "Otwórz";
            this.btnOpenRelatedDoc.UseVisualStyleBackColor = true;
            this.btnOpenRelatedDoc.Click += new System.EventHandler(this.btnOpenRelatedDoc_Click);
            // 
            // txtRelatedDoc
            // 
            this.txtRelatedDoc.Location = new System.Drawing.Point(205, 27);
            this.txtRelatedDoc.Name = "txtRelatedDoc";
            this.txtRelatedDoc.ReadOnly = true;
            this.txtRelatedDoc.Size = new System.Drawing.Size(152, 20);
            this.txtRelatedDoc.TabIndex = 74;
            this.txtRelatedDoc.Tag = "";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(602, 2);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(147, 21);
            this.cmbTemplate.TabIndex = 72;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(552, 6);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(44, 13);
            this.lblTemplate.TabIndex = 71;
            this.lblTemplate.Text = "Wydruk";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.plnButtons, 0, 6);
            this.tblMain.Controls.Add(this.pnlRemarks, 0, 3);
            this.tblMain.Controls.Add(this.pnlExtra, 0, 2);
            this.tblMain.Controls.Add(this.pnlDate, 0, 1);
            this.tblMain.Controls.Add(this.pnlCustomer, 0, 0);
            this.tblMain.Controls.Add(this.gridToolbar, 0, 7);
            this.tblMain.Controls.Add(this.panelDG, 0, 8);
            this.tblMain.Controls.Add(this.ucDedFields, 0, 5);
            this.tblMain.Controls.Add(this.pnlCurrencies, 0, 4);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 22);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 9;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(791, 529);
            this.tblMain.TabIndex = 203;
            // 
            // plnButtons
            // 
            this.plnButtons.Controls.Add(this.pbtnGenerate);
            this.plnButtons.Controls.Add(this.btnEmail);
            this.plnButtons.Controls.Add(this.chkSumDocuments);
            this.plnButtons.Controls.Add(this.btnCancel);
            this.plnButtons.Controls.Add(this.btnSettings);
            this.plnButtons.Controls.Add(this.btnSave);
            this.plnButtons.Controls.Add(this.btnPDF);
            this.plnButtons.Controls.Add(this.btnPrint);
            this.plnButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plnButtons.Location = new System.Drawing.Point(1, 178);
            this.plnButtons.Margin = new System.Windows.Forms.Padding(1);
            this.plnButtons.Name = "plnButtons";
            this.plnButtons.Size = new System.Drawing.Size(789, PnlDateLowHeight);
            this.plnButtons.TabIndex = 6;
            // 
            // pbtnGenerate
            // 
            this.pbtnGenerate.ButtonText = "Generuj";
            this.pbtnGenerate.ButtonTextAlwaysVisisble = false;
            this.pbtnGenerate.ContextMenuStrip = this.ctxMenuGenerate;
            this.errorProvider.SetIconAlignment(this.pbtnGenerate, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.pbtnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("pbtnGenerate.Image")));
            this.pbtnGenerate.IsTextVisible = true;
            this.pbtnGenerate.Location = new System.Drawing.Point(407, 0);
            this.pbtnGenerate.Name = "pbtnGenerate";
            this.pbtnGenerate.Permitted = true;
            this.pbtnGenerate.PersistLastSelectedItem = true;
            this.pbtnGenerate.Size = new System.Drawing.Size(126, 23);
            this.pbtnGenerate.TabIndex = 184;
            // 
            // ctxMenuGenerate
            // 
            this.ctxMenuGenerate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxApproveInventory,
            this.ctxApproveOB});
            this.ctxMenuGenerate.Name = "contextMenuStrip1";
            this.ctxMenuGenerate.Size = new System.Drawing.Size(180, 48);
            // 
            // ctxApproveInventory
            // 
            this.ctxApproveInventory.Checked = true;
            this.ctxApproveInventory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ctxApproveInventory.Name = "ctxApproveInventory";
            this.ctxApproveInventory.Size = new System.Drawing.Size(179, 22);
            this.ctxApproveInventory.Tag = "Zatwierdź remanent";
            this.ctxApproveInventory.Text = "Zatwierdź remanent";
            this.ctxApproveInventory.Click += new System.EventHandler(this.ctxApproveInventory_Click);
            // 
            // ctxApproveOB
            // 
            this.ctxApproveOB.Name = "ctxApproveOB";
            this.ctxApproveOB.Size = new System.Drawing.Size(179, 22);
            this.ctxApproveOB.Tag = "Zatwierdź BO";
            this.ctxApproveOB.Text = "Zatwierdź BO";
            this.ctxApproveOB.Click += new System.EventHandler(this.ctxApproveOB_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Image = global::magazyn.Properties.Resources.email20;
            this.btnEmail.Location = new System.Drawing.Point(376, 0);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(PnlDateLowHeight, 24);
            this.btnEmail.TabIndex = 183;
            this.toolTip1.SetToolTip(this.btnEmail, "Wysyłanie dokumentu PDF na adres email kontrahenta");
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::magazyn.Properties.Resources.printer;
            this.btnPrint.Location = new System.Drawing.Point(225, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(114, 24);
            this.btnPrint.TabIndex = 150;
            this.btnPrint.Text = "Drukuj d&okument";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnPrint, "Drukuj dokument [Ctrl+P]");
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtComment);
            this.pnlRemarks.Controls.Add(lblComment);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(1, 107);
            this.pnlRemarks.Margin = new System.Windows.Forms.Padding(1);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(789, 33);
            this.pnlRemarks.TabIndex = 3;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(109, 1);
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(677, 31);
            this.txtComment.TabIndex = 134;
            this.txtComment.Tag = "Uwagi";
            this.txtComment.Text = "";
            this.txtComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComment_KeyPress);
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(3, 1);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(98, 13);
            lblComment.TabIndex = 120;
            lblComment.Text = "Uwagi";
            lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.btnCopy,
            this.btnCollector,
            this.btnMIRALIO,
            this.btnImport,
            this.btnDocumentRelations,
            this.btnAddSN,
            this.btnAddAll,
            this.btnItemCompose,
            this.btnEditItem,
            this.mnuChange,
            this.btnAddCost});
            this.gridToolbar.Location = new System.Drawing.Point(0, 204);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = true;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(791, PnlDateLowHeight);
            this.gridToolbar.TabIndex = 7;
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
            this.dgElements.Size = new System.Drawing.Size(785, 294);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.DataLoaded += new System.EventHandler(this.dgElements_DataLoaded);
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // btnCopy
            // 
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(61, 22);
            this.btnCopy.Text = "&Kopiuj";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCollector
            // 
            this.btnCollector.Image = global::magazyn.Properties.Resources.Barcode;
            this.btnCollector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCollector.Name = "btnCollector";
            this.btnCollector.Size = new System.Drawing.Size(71, 22);
            this.btnCollector.Text = "K&olektor";
            this.btnCollector.Click += new System.EventHandler(this.btnCollector_Click);
            // 
            // btnMIRALIO
            // 
            this.btnMIRALIO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLabelsAllItems,
            this.mnuLabelsSelectedItems,
            this.mnuLabelsItemsAmount1,
            this.mnuLabelsSN});
            this.btnMIRALIO.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnMIRALIO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMIRALIO.Name = "btnMIRALIO";
            this.btnMIRALIO.Size = new System.Drawing.Size(77, 22);
            this.btnMIRALIO.Text = "E&tykiety";
            // 
            // mnuLabelsAllItems
            // 
            this.mnuLabelsAllItems.Name = "mnuLabelsAllItems";
            this.mnuLabelsAllItems.Size = new System.Drawing.Size(340, 22);
            this.mnuLabelsAllItems.Text = "Towary - wszystkie linie dokumentu";
            this.mnuLabelsAllItems.Click += new System.EventHandler(this.mnuLabelsAllItems_Click);
            // 
            // mnuLabelsSelectedItems
            // 
            this.mnuLabelsSelectedItems.Name = "mnuLabelsSelectedItems";
            this.mnuLabelsSelectedItems.Size = new System.Drawing.Size(340, 22);
            this.mnuLabelsSelectedItems.Text = "Towary - zaznaczone linie dokumentu";
            this.mnuLabelsSelectedItems.Click += new System.EventHandler(this.mnuLabelsSelectedItems_Click);
            // 
            // mnuLabelsItemsAmount1
            // 
            this.mnuLabelsItemsAmount1.Name = "mnuLabelsItemsAmount1";
            this.mnuLabelsItemsAmount1.Size = new System.Drawing.Size(340, 22);
            this.mnuLabelsItemsAmount1.Text = "Towary - zaznaczone linie dokumentu z ilościami 1";
            this.mnuLabelsItemsAmount1.Click += new System.EventHandler(this.mnuLabelsItemsAmount1_Click);
            // 
            // mnuLabelsSN
            // 
            this.mnuLabelsSN.Name = "mnuLabelsSN";
            this.mnuLabelsSN.Size = new System.Drawing.Size(340, 22);
            this.mnuLabelsSN.Text = "Numery seryjne";
            this.mnuLabelsSN.Click += new System.EventHandler(this.mnuLabelsSN_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "&Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnDocumentRelations
            // 
            this.btnDocumentRelations.Image = global::magazyn.Properties.Resources.link;
            this.btnDocumentRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDocumentRelations.Name = "btnDocumentRelations";
            this.btnDocumentRelations.Size = new System.Drawing.Size(86, 22);
            this.btnDocumentRelations.Text = "Powiązania";
            this.btnDocumentRelations.Click += new System.EventHandler(this.btnDocumentRelations_Click);
            // 
            // btnAddSN
            // 
            this.btnAddSN.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddSN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSN.Name = "btnAddSN";
            this.btnAddSN.Size = new System.Drawing.Size(81, 20);
            this.btnAddSN.Text = "Dodaj &S/N";
            this.btnAddSN.Visible = false;
            this.btnAddSN.Click += new System.EventHandler(this.btnAddSN_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(110, 22);
            this.btnAddAll.Text = "Dodaj wszystkie";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnItemCompose
            // 
            this.btnItemCompose.Image = global::magazyn.Properties.Resources.MenuKM_en;
            this.btnItemCompose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItemCompose.Name = "btnItemCompose";
            this.btnItemCompose.Size = new System.Drawing.Size(57, 22);
            this.btnItemCompose.Text = "Scalaj";
            this.btnItemCompose.Click += new System.EventHandler(this.btnItemCompose_Click);
            // 
            // btnEditItem
            // 
            this.btnEditItem.Image = global::magazyn.Properties.Resources.MenuTowary;
            this.btnEditItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditItem.Name = "btnEditItem";
            this.btnEditItem.Size = new System.Drawing.Size(93, 22);
            this.btnEditItem.Text = "Edytuj towar";
            this.btnEditItem.ToolTipText = "Edycja towaru";
            this.btnEditItem.Click += new System.EventHandler(this.btnEditItem_Click);
            // 
            // mnuChange
            // 
            this.mnuChange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChangeItemProp,
            this.mnuChangePurchasePrice,
            this.mnuChangeLocation,
            this.mnuChangeRemarks,
            this.mnuChangeDiscountedValue});
            this.mnuChange.Image = global::magazyn.Properties.Resources.discount;
            this.mnuChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuChange.Name = "mnuChange";
            this.mnuChange.Size = new System.Drawing.Size(76, 22);
            this.mnuChange.Text = "Zmiana";
            // 
            // mnuChangeItemProp
            // 
            this.mnuChangeItemProp.Name = "mnuChangeItemProp";
            this.mnuChangeItemProp.Size = new System.Drawing.Size(187, 22);
            this.mnuChangeItemProp.Text = "Właściwości towarów";
            this.mnuChangeItemProp.Click += new System.EventHandler(this.btnItemChange_Click);
            // 
            // mnuChangePurchasePrice
            // 
            this.mnuChangePurchasePrice.Name = "mnuChangePurchasePrice";
            this.mnuChangePurchasePrice.Size = new System.Drawing.Size(187, 22);
            this.mnuChangePurchasePrice.Text = "Ceny zakupu";
            this.mnuChangePurchasePrice.Click += new System.EventHandler(this.btnPriceChange_Click);
            // 
            // mnuChangeLocation
            // 
            this.mnuChangeLocation.Name = "mnuChangeLocation";
            this.mnuChangeLocation.Size = new System.Drawing.Size(187, 22);
            this.mnuChangeLocation.Text = "Lokalizacji";
            this.mnuChangeLocation.Click += new System.EventHandler(this.btnSetLocation_Click);
            // 
            // mnuChangeRemarks
            // 
            this.mnuChangeRemarks.Name = "mnuChangeRemarks";
            this.mnuChangeRemarks.Size = new System.Drawing.Size(187, 22);
            this.mnuChangeRemarks.Text = "Uwag";
            this.mnuChangeRemarks.Click += new System.EventHandler(this.mnuChangeRemarks_Click);
            // 
            // mnuChangeDiscountedValue
            // 
            this.mnuChangeDiscountedValue.Name = "mnuChangeDiscountedValue";
            this.mnuChangeDiscountedValue.Size = new System.Drawing.Size(187, 22);
            this.mnuChangeDiscountedValue.Text = "Wartość przeceniona";
            this.mnuChangeDiscountedValue.Click += new System.EventHandler(this.mnuChangeDiscountedValue_Click);
            // 
            // btnAddCost
            // 
            this.btnAddCost.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddCost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddCost.Name = "btnAddCost";
            this.btnAddCost.Size = new System.Drawing.Size(88, 22);
            this.btnAddCost.Text = "Dodaj koszt";
            this.btnAddCost.ToolTipText = "Dodaj koszt proporcjonalnie";
            this.btnAddCost.Click += new System.EventHandler(this.btnAddCost_Click);
            // 
            // panelDG
            // 
            this.panelDG.Controls.Add(this.grpImport);
            this.panelDG.Controls.Add(this.dgElements);
            this.panelDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDG.Location = new System.Drawing.Point(3, 232);
            this.panelDG.Name = "panelDG";
            this.panelDG.Size = new System.Drawing.Size(785, 294);
            this.panelDG.TabIndex = 9;
            // 
            // grpImport
            // 
            this.grpImport.Controls.Add(this.proImport);
            this.grpImport.Location = new System.Drawing.Point(9, 3);
            this.grpImport.Name = "grpImport";
            this.grpImport.Size = new System.Drawing.Size(766, 42);
            this.grpImport.TabIndex = 9;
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
            // ucDedFields
            // 
            this.ucDedFields.AllowMoveToTab = false;
            this.ucDedFields.AllowResizeParentWindow = false;
            this.ucDedFields.AutoLayoutParentForm = true;
            this.ucDedFields.AutoScrollLayoutPanel = false;
            this.ucDedFields.AutoSpan = false;
            this.ucDedFields.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ucDedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDedFields.DocumentType = null;
            this.ucDedFields.IsDedFieldsTabbed = false;
            this.ucDedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.ucDedFields.ItemGroup = null;
            this.ucDedFields.Label = null;
            this.ucDedFields.Location = new System.Drawing.Point(3, 171);
            this.ucDedFields.MinLabelWidth = 100;
            this.ucDedFields.Name = "ucDedFields";
            this.ucDedFields.RowID = -1;
            this.ucDedFields.Size = new System.Drawing.Size(785, 3);
            this.ucDedFields.TabIndex = 5;
            this.ucDedFields.Table = "RuchMagazynowy";
            this.ucDedFields.UseTableLayout = false;
            this.ucDedFields.DedicatedColumnValueChanged += new System.EventHandler<magazyn.Controls.DedicatedColumns.DedicatedColumnValueChangedEventArgs>(this.ucDedFields_DedicatedColumnValueChanged);
            // 
            // pnlCurrencies
            // 
            this.pnlCurrencies.Controls.Add(this.pbtnRecalculatePrices);
            this.pnlCurrencies.Controls.Add(this.pbtnNBP);
            this.pnlCurrencies.Controls.Add(this.btnCurrencies);
            this.pnlCurrencies.Controls.Add(this.btnCurrencyRates);
            this.pnlCurrencies.Controls.Add(this.lblCurrencyRates);
            this.pnlCurrencies.Controls.Add(this.lblCurrency);
            this.pnlCurrencies.Controls.Add(this.cmbCurrencyRates);
            this.pnlCurrencies.Controls.Add(this.cmbCurrencies);
            this.pnlCurrencies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurrencies.Location = new System.Drawing.Point(1, 142);
            this.pnlCurrencies.Margin = new System.Windows.Forms.Padding(1);
            this.pnlCurrencies.Name = "pnlCurrencies";
            this.pnlCurrencies.Size = new System.Drawing.Size(789, PnlDateLowHeight);
            this.pnlCurrencies.TabIndex = 4;
            // 
            // pbtnRecalculatePrices
            // 
            this.pbtnRecalculatePrices.ButtonText = "Przelicz";
            this.pbtnRecalculatePrices.ButtonTextAlwaysVisisble = false;
            this.pbtnRecalculatePrices.ContextMenuStrip = this.ctxRecalculate;
            this.pbtnRecalculatePrices.Enabled = false;
            this.pbtnRecalculatePrices.Image = null;
            this.pbtnRecalculatePrices.IsTextVisible = true;
            this.pbtnRecalculatePrices.Location = new System.Drawing.Point(706, 3);
            this.pbtnRecalculatePrices.Name = "pbtnRecalculatePrices";
            this.pbtnRecalculatePrices.Permitted = true;
            this.pbtnRecalculatePrices.PersistLastSelectedItem = true;
            this.pbtnRecalculatePrices.Size = new System.Drawing.Size(68, 23);
            this.pbtnRecalculatePrices.TabIndex = 96;
            // 
            // ctxRecalculate
            // 
            this.ctxRecalculate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRecalculateForeignToBase,
            this.mnuRecalculateBaseToForeign});
            this.ctxRecalculate.Name = "ctxRecalculate";
            this.ctxRecalculate.Size = new System.Drawing.Size(162, 48);
            // 
            // mnuRecalculateForeignToBase
            // 
            this.mnuRecalculateForeignToBase.Checked = true;
            this.mnuRecalculateForeignToBase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuRecalculateForeignToBase.Name = "mnuRecalculateForeignToBase";
            this.mnuRecalculateForeignToBase.Size = new System.Drawing.Size(161, 22);
            this.mnuRecalculateForeignToBase.Tag = "Przelicz";
            this.mnuRecalculateForeignToBase.Text = "Obca -> Bazowa";
            this.mnuRecalculateForeignToBase.Click += new System.EventHandler(this.mnuRecalculateForeignToBase_Click);
            // 
            // mnuRecalculateBaseToForeign
            // 
            this.mnuRecalculateBaseToForeign.Name = "mnuRecalculateBaseToForeign";
            this.mnuRecalculateBaseToForeign.Size = new System.Drawing.Size(161, 22);
            this.mnuRecalculateBaseToForeign.Tag = "Przelicz";
            this.mnuRecalculateBaseToForeign.Text = "Bazowa -> Obca";
            this.mnuRecalculateBaseToForeign.Click += new System.EventHandler(this.mnuRecalculateBaseToForeign_Click);
            // 
            // pbtnNBP
            // 
            this.pbtnNBP.ButtonText = "";
            this.pbtnNBP.ButtonTextAlwaysVisisble = false;
            this.pbtnNBP.ContextMenuStrip = this.ctxNBP;
            this.pbtnNBP.Image = ((System.Drawing.Image)(resources.GetObject("pbtnNBP.Image")));
            this.pbtnNBP.IsTextVisible = false;
            this.pbtnNBP.Location = new System.Drawing.Point(660, 4);
            this.pbtnNBP.Name = "pbtnNBP";
            this.pbtnNBP.Permitted = true;
            this.pbtnNBP.PersistLastSelectedItem = false;
            this.pbtnNBP.Size = new System.Drawing.Size(41, 21);
            this.pbtnNBP.TabIndex = 4;
            // 
            // ctxNBP
            // 
            this.ctxNBP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNBPCurrentDay,
            this.mnuNBPPrevDay});
            this.ctxNBP.Name = "ctxNBP";
            this.ctxNBP.Size = new System.Drawing.Size(282, 48);
            // 
            // mnuNBPCurrentDay
            // 
            this.mnuNBPCurrentDay.Checked = true;
            this.mnuNBPCurrentDay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuNBPCurrentDay.Name = "mnuNBPCurrentDay";
            this.mnuNBPCurrentDay.Size = new System.Drawing.Size(281, 22);
            this.mnuNBPCurrentDay.Text = "Aktualny kurs";
            this.mnuNBPCurrentDay.Click += new System.EventHandler(this.mnuNBPCurrentDay_Click);
            // 
            // mnuNBPPrevDay
            // 
            this.mnuNBPPrevDay.Name = "mnuNBPPrevDay";
            this.mnuNBPPrevDay.Size = new System.Drawing.Size(281, 22);
            this.mnuNBPPrevDay.Text = "Kurs z dnia poprzedzającego dokument";
            this.mnuNBPPrevDay.Click += new System.EventHandler(this.mnuNBPPrevDay_Click);
            // 
            // btnCurrencies
            // 
            this.btnCurrencies.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrencies.Image")));
            this.btnCurrencies.Location = new System.Drawing.Point(196, 4);
            this.btnCurrencies.Name = "btnCurrencies";
            this.btnCurrencies.Size = new System.Drawing.Size(24, 21);
            this.btnCurrencies.TabIndex = 1;
            this.btnCurrencies.UseVisualStyleBackColor = true;
            this.btnCurrencies.Click += new System.EventHandler(this.btnCurrencies_Click);
            // 
            // btnCurrencyRates
            // 
            this.btnCurrencyRates.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrencyRates.Image")));
            this.btnCurrencyRates.Location = new System.Drawing.Point(630, 4);
            this.btnCurrencyRates.Name = "btnCurrencyRates";
            this.btnCurrencyRates.Permitted = true;
            this.btnCurrencyRates.Size = new System.Drawing.Size(24, 21);
            this.btnCurrencyRates.TabIndex = 3;
            this.btnCurrencyRates.UseVisualStyleBackColor = true;
            this.btnCurrencyRates.Click += new System.EventHandler(this.btnCurrencyRates_Click);
            // 
            // lblCurrencyRates
            // 
            this.lblCurrencyRates.Location = new System.Drawing.Point(297, 7);
            this.lblCurrencyRates.Name = "lblCurrencyRates";
            this.lblCurrencyRates.Size = new System.Drawing.Size(91, 13);
            this.lblCurrencyRates.TabIndex = 82;
            this.lblCurrencyRates.Text = "Kurs waluty";
            this.lblCurrencyRates.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrency
            // 
            this.lblCurrency.Location = new System.Drawing.Point(33, 7);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(68, 13);
            this.lblCurrency.TabIndex = 81;
            this.lblCurrency.Text = "Waluta";
            this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrencyRates
            // 
            this.cmbCurrencyRates.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCurrencyRates.BindIfNotEnabled = true;
            this.cmbCurrencyRates.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbCurrencyRates.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbCurrencyRates.CustomBinder = null;
            this.cmbCurrencyRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencyRates.FormattingEnabled = true;
            this.cmbCurrencyRates.Location = new System.Drawing.Point(394, 4);
            this.cmbCurrencyRates.Mandatory = false;
            this.cmbCurrencyRates.Name = "cmbCurrencyRates";
            this.cmbCurrencyRates.OldValue = null;
            this.cmbCurrencyRates.Permitted = true;
            this.cmbCurrencyRates.Size = new System.Drawing.Size(230, 21);
            this.cmbCurrencyRates.TabIndex = 2;
            this.cmbCurrencyRates.Tag = "IDCurrencyRate";
            this.cmbCurrencyRates.SelectedIndexChanged += new System.EventHandler(this.cmbCurrencyRates_SelectedIndexChanged);
            // 
            // cmbCurrencies
            // 
            this.cmbCurrencies.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCurrencies.BindIfNotEnabled = true;
            this.cmbCurrencies.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbCurrencies.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbCurrencies.CustomBinder = null;
            this.cmbCurrencies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencies.FormattingEnabled = true;
            this.cmbCurrencies.Location = new System.Drawing.Point(107, 4);
            this.cmbCurrencies.Mandatory = false;
            this.cmbCurrencies.Name = "cmbCurrencies";
            this.cmbCurrencies.OldValue = null;
            this.cmbCurrencies.Permitted = true;
            this.cmbCurrencies.Size = new System.Drawing.Size(83, 21);
            this.cmbCurrencies.TabIndex = 0;
            this.cmbCurrencies.Tag = "IDCurrency";
            this.cmbCurrencies.SelectedIndexChanged += new System.EventHandler(this.cmbCurrencies_SelectedIndexChanged);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Image = global::magazyn.Properties.Resources.Delete;
            this.btnDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(106, 20);
            this.btnDeleteAll.Text = "Usuń wszystkie";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // mnuDeleteAllItems
            // 
            this.mnuDeleteAllItems.Name = "mnuDeleteAllItems";
            this.mnuDeleteAllItems.Size = new System.Drawing.Size(232, 22);
            this.mnuDeleteAllItems.Text = "Usuń wszystkie";
            // 
            // ctxLabels
            // 
            this.ctxLabels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxLabelsSelectedItemsWithAmount1,
            this.ctxLabelsSelectedItems,
            this.ctxLabelsAllItems,
            this.ctxLabelsSN});
            this.ctxLabels.Name = "ctxLabels";
            this.ctxLabels.Size = new System.Drawing.Size(272, 92);
            // 
            // ctxLabelsSelectedItemsWithAmount1
            // 
            this.ctxLabelsSelectedItemsWithAmount1.Name = "ctxLabelsSelectedItemsWithAmount1";
            this.ctxLabelsSelectedItemsWithAmount1.Size = new System.Drawing.Size(271, 22);
            this.ctxLabelsSelectedItemsWithAmount1.Text = "Tylko zaznaczone towary z ilościami 1";
            // 
            // ctxLabelsSelectedItems
            // 
            this.ctxLabelsSelectedItems.Name = "ctxLabelsSelectedItems";
            this.ctxLabelsSelectedItems.Size = new System.Drawing.Size(271, 22);
            this.ctxLabelsSelectedItems.Text = "Tylko zaznaczone towary";
            // 
            // ctxLabelsAllItems
            // 
            this.ctxLabelsAllItems.Name = "ctxLabelsAllItems";
            this.ctxLabelsAllItems.Size = new System.Drawing.Size(271, 22);
            this.ctxLabelsAllItems.Text = "Wszystkie towary";
            // 
            // ctxLabelsSN
            // 
            this.ctxLabelsSN.Name = "ctxLabelsSN";
            this.ctxLabelsSN.Size = new System.Drawing.Size(271, 22);
            this.ctxLabelsSN.Text = "Numery seryjne";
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
            this.docStatusStrip.Size = new System.Drawing.Size(791, 22);
            this.docStatusStrip.SizingGrip = false;
            this.docStatusStrip.TabIndex = 204;
            this.docStatusStrip.AcceptDocumentEventHandler += new System.EventHandler<System.EventArgs>(this.docStatusStrip_AcceptDocumentEventHandler);
            this.docStatusStrip.RollbackDocumentEventHandler += new System.EventHandler<System.EventArgs>(this.docStatusStrip_RollbackDocumentEventHandler);
            // 
            // strpDocStatusBar
            // 
            this.strpDocStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.btnBlockade});
            this.strpDocStatusBar.Location = new System.Drawing.Point(0, 551);
            this.strpDocStatusBar.Name = "strpDocStatusBar";
            this.strpDocStatusBar.Size = new System.Drawing.Size(791, 22);
            this.strpDocStatusBar.TabIndex = 205;
            this.strpDocStatusBar.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(114, 17);
            this.toolStripStatusLabel1.Text = "Blokada dokumentu";
            // 
            // btnBlockade
            // 
            this.btnBlockade.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUnblock,
            this.mnuBlock});
            this.btnBlockade.Image = ((System.Drawing.Image)(resources.GetObject("btnBlockade.Image")));
            this.btnBlockade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBlockade.Name = "btnBlockade";
            this.btnBlockade.Size = new System.Drawing.Size(29, 20);
            // 
            // mnuUnblock
            // 
            this.mnuUnblock.Name = "mnuUnblock";
            this.mnuUnblock.Size = new System.Drawing.Size(123, 22);
            this.mnuUnblock.Text = "Odblokuj";
            this.mnuUnblock.Click += new System.EventHandler(this.mnuUnblock_Click);
            // 
            // mnuBlock
            // 
            this.mnuBlock.Name = "mnuBlock";
            this.mnuBlock.Size = new System.Drawing.Size(123, 22);
            this.mnuBlock.Text = "Zablokuj";
            this.mnuBlock.Click += new System.EventHandler(this.mnuBlock_Click);
            // 
            // frmDocumentEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 573);
            this.Controls.Add(this.tblMain);
            this.Controls.Add(this.docStatusStrip);
            this.Controls.Add(this.strpDocStatusBar);
            this.Grid = this.dgElements;
            this.KeyPreview = true;
            this.Name = "frmDocumentEdit";
            this.Tag = "RuchMagazynowy";
            this.Toolbar = this.gridToolbar;
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmDocumentEdit_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocumentEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocumentEdit_FormClosed);
            this.Load += new System.EventHandler(this.frmDocumentEdit_Load);
            this.SizeChanged += new System.EventHandler(this.frmDocumentEdit_SizeChanged);
            this.pnlCustomer.ResumeLayout(false);
            this.pnlExtra.ResumeLayout(false);
            this.pnlExtra.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.plnButtons.ResumeLayout(false);
            this.plnButtons.PerformLayout();
            this.ctxMenuGenerate.ResumeLayout(false);
            this.pnlRemarks.ResumeLayout(false);
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.panelDG.ResumeLayout(false);
            this.grpImport.ResumeLayout(false);
            this.pnlCurrencies.ResumeLayout(false);
            this.ctxRecalculate.ResumeLayout(false);
            this.ctxNBP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ctxLabels.ResumeLayout(false);
            this.strpDocStatusBar.ResumeLayout(false);
            this.strpDocStatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
