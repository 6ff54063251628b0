namespace magazyn.Forms.JPK
{
	partial class frmJPKInvoicesWizard
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJPKInvoicesWizard));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlParent = new System.Windows.Forms.Panel();
			this.pnlInvoiceTypeSelect = new System.Windows.Forms.Panel();
			this.chkExportCurrencyInvoicesInPLN = new System.Windows.Forms.CheckBox();
			this.rbPurchaseInvoices = new System.Windows.Forms.RadioButton();
			this.chkOmitInvoicesWithReceipts = new System.Windows.Forms.CheckBox();
			this.rbInvoicesWholeWorld = new System.Windows.Forms.RadioButton();
			this.rbInvoicesUE = new System.Windows.Forms.RadioButton();
			this.rbInvoicesPL = new System.Windows.Forms.RadioButton();
			this.label28 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.label29 = new System.Windows.Forms.Label();
			this.pnlMapping = new System.Windows.Forms.Panel();
			this.dgvMapping = new System.Windows.Forms.DataGridView();
			this.colJPKField = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDocumentField = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label25 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.label26 = new System.Windows.Forms.Label();
			this.pnlFirmData = new System.Windows.Forms.Panel();
			this.grpAddress = new System.Windows.Forms.GroupBox();
			this.txtCountryCode = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtPost = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.txtNrDomu = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtNrLokalu = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtStreet = new System.Windows.Forms.TextBox();
			this.txtPostcode = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtMiejscowosc = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtGmina = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtWojewodztwo = new System.Windows.Forms.TextBox();
			this.txtPowiat = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtRegon = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtNIP = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.lblTitle4 = new System.Windows.Forms.Label();
			this.pnlUSAndDir = new System.Windows.Forms.Panel();
			this.btnSelectDir = new System.Windows.Forms.Button();
			this.txtDstDirectory = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtUScode = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbUS = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlTitle3 = new System.Windows.Forms.Panel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblTitle3 = new System.Windows.Forms.Label();
			this.pnlWarehouses = new System.Windows.Forms.Panel();
			this.btnUnselectAllWarehouses = new System.Windows.Forms.Button();
			this.btnSelectAllWarehouses = new System.Windows.Forms.Button();
			this.chklbWarehouses = new System.Windows.Forms.CheckedListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblTitle2 = new System.Windows.Forms.Label();
			this.pnlSelectDates = new System.Windows.Forms.Panel();
			this.chkCompany = new System.Windows.Forms.CheckBox();
			this.cmbCompany = new System.Windows.Forms.ComboBox();
			this.chkKorektaJPK = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.lblQuestion2 = new System.Windows.Forms.Label();
			this.panel11 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblTitle1 = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnBreak = new System.Windows.Forms.Button();
			this.prgImport = new System.Windows.Forms.ProgressBar();
			this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlParent.SuspendLayout();
			this.pnlInvoiceTypeSelect.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			this.pnlMapping.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).BeginInit();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.pnlFirmData.SuspendLayout();
			this.grpAddress.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.pnlUSAndDir.SuspendLayout();
			this.pnlTitle3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.pnlWarehouses.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.pnlSelectDates.SuspendLayout();
			this.panel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 420);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// pnlParent
			// 
			this.pnlParent.Controls.Add(this.pnlInvoiceTypeSelect);
			this.pnlParent.Controls.Add(this.pnlMapping);
			this.pnlParent.Controls.Add(this.pnlFirmData);
			this.pnlParent.Controls.Add(this.pnlUSAndDir);
			this.pnlParent.Controls.Add(this.pnlWarehouses);
			this.pnlParent.Controls.Add(this.pnlSelectDates);
			this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlParent.Location = new System.Drawing.Point(3, 3);
			this.pnlParent.Name = "pnlParent";
			this.pnlParent.Size = new System.Drawing.Size(574, 373);
			this.pnlParent.TabIndex = 1;
			// 
			// pnlInvoiceTypeSelect
			// 
			this.pnlInvoiceTypeSelect.Controls.Add(this.chkExportCurrencyInvoicesInPLN);
			this.pnlInvoiceTypeSelect.Controls.Add(this.rbPurchaseInvoices);
			this.pnlInvoiceTypeSelect.Controls.Add(this.chkOmitInvoicesWithReceipts);
			this.pnlInvoiceTypeSelect.Controls.Add(this.rbInvoicesWholeWorld);
			this.pnlInvoiceTypeSelect.Controls.Add(this.rbInvoicesUE);
			this.pnlInvoiceTypeSelect.Controls.Add(this.rbInvoicesPL);
			this.pnlInvoiceTypeSelect.Controls.Add(this.label28);
			this.pnlInvoiceTypeSelect.Controls.Add(this.panel5);
			this.pnlInvoiceTypeSelect.Location = new System.Drawing.Point(1000, 1000);
			this.pnlInvoiceTypeSelect.Name = "pnlInvoiceTypeSelect";
			this.pnlInvoiceTypeSelect.Size = new System.Drawing.Size(574, 373);
			this.pnlInvoiceTypeSelect.TabIndex = 11;
			// 
			// chkExportCurrencyInvoicesInPLN
			// 
			this.chkExportCurrencyInvoicesInPLN.AutoSize = true;
			this.chkExportCurrencyInvoicesInPLN.Location = new System.Drawing.Point(112, 328);
			this.chkExportCurrencyInvoicesInPLN.Name = "chkExportCurrencyInvoicesInPLN";
			this.chkExportCurrencyInvoicesInPLN.Size = new System.Drawing.Size(297, 17);
			this.chkExportCurrencyInvoicesInPLN.TabIndex = 7;
			this.chkExportCurrencyInvoicesInPLN.Text = "Eksportuj faktury walutowe w PLN (tylko dla księgowości)";
			this.chkExportCurrencyInvoicesInPLN.UseVisualStyleBackColor = true;
			this.chkExportCurrencyInvoicesInPLN.CheckedChanged += new System.EventHandler(this.chkExportCurrencyInvoicesInPLN_CheckedChanged);
			// 
			// rbPurchaseInvoices
			// 
			this.rbPurchaseInvoices.AutoSize = true;
			this.rbPurchaseInvoices.Location = new System.Drawing.Point(112, 236);
			this.rbPurchaseInvoices.Name = "rbPurchaseInvoices";
			this.rbPurchaseInvoices.Size = new System.Drawing.Size(265, 17);
			this.rbPurchaseInvoices.TabIndex = 6;
			this.rbPurchaseInvoices.Text = "Eksportuj faktury zakupowe (tylko dla księgowości)";
			this.rbPurchaseInvoices.UseVisualStyleBackColor = true;
			// 
			// chkOmitInvoicesWithReceipts
			// 
			this.chkOmitInvoicesWithReceipts.AutoSize = true;
			this.chkOmitInvoicesWithReceipts.Location = new System.Drawing.Point(112, 305);
			this.chkOmitInvoicesWithReceipts.Name = "chkOmitInvoicesWithReceipts";
			this.chkOmitInvoicesWithReceipts.Size = new System.Drawing.Size(334, 17);
			this.chkOmitInvoicesWithReceipts.TabIndex = 5;
			this.chkOmitInvoicesWithReceipts.Text = "Nie uwzględniaj faktur dla których wydrukowano paragon fiskalny";
			this.chkOmitInvoicesWithReceipts.UseVisualStyleBackColor = true;
			// 
			// rbInvoicesWholeWorld
			// 
			this.rbInvoicesWholeWorld.AutoSize = true;
			this.rbInvoicesWholeWorld.Location = new System.Drawing.Point(112, 213);
			this.rbInvoicesWholeWorld.Name = "rbInvoicesWholeWorld";
			this.rbInvoicesWholeWorld.Size = new System.Drawing.Size(277, 17);
			this.rbInvoicesWholeWorld.TabIndex = 4;
			this.rbInvoicesWholeWorld.Text = "Eksportuj również faktury dla kontrahentów spoza UE";
			this.rbInvoicesWholeWorld.UseVisualStyleBackColor = true;
			// 
			// rbInvoicesUE
			// 
			this.rbInvoicesUE.AutoSize = true;
			this.rbInvoicesUE.Location = new System.Drawing.Point(112, 190);
			this.rbInvoicesUE.Name = "rbInvoicesUE";
			this.rbInvoicesUE.Size = new System.Drawing.Size(298, 17);
			this.rbInvoicesUE.TabIndex = 3;
			this.rbInvoicesUE.Text = "Eksportuj faktury do UE (polskie + wewnątrzwspólnotowe)";
			this.rbInvoicesUE.UseVisualStyleBackColor = true;
			// 
			// rbInvoicesPL
			// 
			this.rbInvoicesPL.AutoSize = true;
			this.rbInvoicesPL.Checked = true;
			this.rbInvoicesPL.Location = new System.Drawing.Point(112, 166);
			this.rbInvoicesPL.Name = "rbInvoicesPL";
			this.rbInvoicesPL.Size = new System.Drawing.Size(294, 17);
			this.rbInvoicesPL.TabIndex = 2;
			this.rbInvoicesPL.TabStop = true;
			this.rbInvoicesPL.Text = "Eksportuj faktury do polskich kontrahentów (ZALECANE)";
			this.rbInvoicesPL.UseVisualStyleBackColor = true;
			// 
			// label28
			// 
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label28.Location = new System.Drawing.Point(12, 80);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(506, 40);
			this.label28.TabIndex = 1;
			this.label28.Text = "Proszę zaznaczyć jakie faktury mają zostać uwzględniowe w pliku JPK:";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.Controls.Add(this.pictureBox6);
			this.panel5.Controls.Add(this.label29);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(574, 62);
			this.panel5.TabIndex = 0;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox6.BackgroundImage = global::magazyn.Properties.Resources.logo3;
			this.pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox6.Location = new System.Drawing.Point(474, 0);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(100, 62);
			this.pictureBox6.TabIndex = 1;
			this.pictureBox6.TabStop = false;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label29.Location = new System.Drawing.Point(12, 23);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(297, 18);
			this.label29.TabIndex = 0;
			this.label29.Text = "Generowanie JPK-Faktury - krok 2 z 6";
			// 
			// pnlMapping
			// 
			this.pnlMapping.Controls.Add(this.dgvMapping);
			this.pnlMapping.Controls.Add(this.label25);
			this.pnlMapping.Controls.Add(this.panel4);
			this.pnlMapping.Location = new System.Drawing.Point(1000, 1000);
			this.pnlMapping.Name = "pnlMapping";
			this.pnlMapping.Size = new System.Drawing.Size(574, 373);
			this.pnlMapping.TabIndex = 10;
			// 
			// dgvMapping
			// 
			this.dgvMapping.AllowUserToAddRows = false;
			this.dgvMapping.AllowUserToDeleteRows = false;
			this.dgvMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colJPKField,
            this.colDocumentField,
            this.colDesc});
			this.dgvMapping.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dgvMapping.Location = new System.Drawing.Point(15, 112);
			this.dgvMapping.Name = "dgvMapping";
			this.dgvMapping.RowHeadersVisible = false;
			this.dgvMapping.Size = new System.Drawing.Size(559, 258);
			this.dgvMapping.TabIndex = 2;
			this.dgvMapping.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dgvMapping_CellParsing);
			this.dgvMapping.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMapping_CellValidating);
			this.dgvMapping.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMapping_EditingControlShowing);
			// 
			// colJPKField
			// 
			this.colJPKField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colJPKField.DataPropertyName = "DisplayName";
			this.colJPKField.HeaderText = "Pole w JPK";
			this.colJPKField.Name = "colJPKField";
			this.colJPKField.ReadOnly = true;
			this.colJPKField.Width = 86;
			// 
			// colDocumentField
			// 
			this.colDocumentField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colDocumentField.DataPropertyName = "RelatedItem";
			this.colDocumentField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.colDocumentField.HeaderText = "Pole dokumentu SelvaRio";
			this.colDocumentField.Name = "colDocumentField";
			this.colDocumentField.Width = 126;
			// 
			// colDesc
			// 
			this.colDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colDesc.DataPropertyName = "Description";
			this.colDesc.HeaderText = "Opis";
			this.colDesc.Name = "colDesc";
			this.colDesc.ReadOnly = true;
			this.colDesc.Width = 53;
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label25.Location = new System.Drawing.Point(12, 80);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(506, 40);
			this.label25.TabIndex = 1;
			this.label25.Text = "Niektóre wartości występujace w pliku JPK nie mają swoich odpowiedników w aplikacji SelvaRio. Poniżej można dostosować mapowanie tych wartości:";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.pictureBox5);
			this.panel4.Controls.Add(this.label26);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(574, 62);
			this.panel4.TabIndex = 0;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox5.BackgroundImage = global::magazyn.Properties.Resources.logo3;
			this.pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox5.Location = new System.Drawing.Point(474, 0);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(100, 62);
			this.pictureBox5.TabIndex = 1;
			this.pictureBox5.TabStop = false;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label26.Location = new System.Drawing.Point(12, 23);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(297, 18);
			this.label26.TabIndex = 0;
			this.label26.Text = "Generowanie JPK-Faktury - krok 4 z 6";
			// 
			// pnlFirmData
			// 
			this.pnlFirmData.AutoScroll = true;
			this.pnlFirmData.Controls.Add(this.grpAddress);
			this.pnlFirmData.Controls.Add(this.txtRegon);
			this.pnlFirmData.Controls.Add(this.label9);
			this.pnlFirmData.Controls.Add(this.txtNIP);
			this.pnlFirmData.Controls.Add(this.label8);
			this.pnlFirmData.Controls.Add(this.txtName);
			this.pnlFirmData.Controls.Add(this.label10);
			this.pnlFirmData.Controls.Add(this.label11);
			this.pnlFirmData.Controls.Add(this.panel3);
			this.pnlFirmData.Location = new System.Drawing.Point(1000, 1000);
			this.pnlFirmData.Name = "pnlFirmData";
			this.pnlFirmData.Size = new System.Drawing.Size(574, 373);
			this.pnlFirmData.TabIndex = 9;
			// 
			// grpAddress
			// 
			this.grpAddress.Controls.Add(this.txtCountryCode);
			this.grpAddress.Controls.Add(this.label21);
			this.grpAddress.Controls.Add(this.txtPost);
			this.grpAddress.Controls.Add(this.label20);
			this.grpAddress.Controls.Add(this.label19);
			this.grpAddress.Controls.Add(this.txtNrDomu);
			this.grpAddress.Controls.Add(this.label18);
			this.grpAddress.Controls.Add(this.txtNrLokalu);
			this.grpAddress.Controls.Add(this.label17);
			this.grpAddress.Controls.Add(this.txtStreet);
			this.grpAddress.Controls.Add(this.txtPostcode);
			this.grpAddress.Controls.Add(this.label16);
			this.grpAddress.Controls.Add(this.txtMiejscowosc);
			this.grpAddress.Controls.Add(this.label15);
			this.grpAddress.Controls.Add(this.txtGmina);
			this.grpAddress.Controls.Add(this.label14);
			this.grpAddress.Controls.Add(this.txtWojewodztwo);
			this.grpAddress.Controls.Add(this.txtPowiat);
			this.grpAddress.Controls.Add(this.label12);
			this.grpAddress.Controls.Add(this.label13);
			this.grpAddress.Location = new System.Drawing.Point(15, 191);
			this.grpAddress.Name = "grpAddress";
			this.grpAddress.Size = new System.Drawing.Size(520, 160);
			this.grpAddress.TabIndex = 14;
			this.grpAddress.TabStop = false;
			this.grpAddress.Text = "Adres firmy";
			// 
			// txtCountryCode
			// 
			this.txtCountryCode.Location = new System.Drawing.Point(192, 19);
			this.txtCountryCode.MaxLength = 2;
			this.txtCountryCode.Name = "txtCountryCode";
			this.txtCountryCode.Size = new System.Drawing.Size(58, 20);
			this.txtCountryCode.TabIndex = 0;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(0, 22);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(55, 13);
			this.label21.TabIndex = 28;
			this.label21.Text = "Kod kraju:";
			// 
			// txtPost
			// 
			this.txtPost.Location = new System.Drawing.Point(355, 45);
			this.txtPost.MaxLength = 255;
			this.txtPost.Name = "txtPost";
			this.txtPost.Size = new System.Drawing.Size(148, 20);
			this.txtPost.TabIndex = 6;
			this.txtPost.Visible = false;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(272, 48);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(43, 13);
			this.label20.TabIndex = 26;
			this.label20.Text = "Poczta:";
			this.label20.Visible = false;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(272, 100);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(70, 13);
			this.label19.TabIndex = 25;
			this.label19.Text = "Numer domu:";
			// 
			// txtNrDomu
			// 
			this.txtNrDomu.Location = new System.Drawing.Point(443, 97);
			this.txtNrDomu.MaxLength = 10;
			this.txtNrDomu.Name = "txtNrDomu";
			this.txtNrDomu.Size = new System.Drawing.Size(60, 20);
			this.txtNrDomu.TabIndex = 8;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(272, 126);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 13);
			this.label18.TabIndex = 23;
			this.label18.Text = "Numer lokalu:";
			// 
			// txtNrLokalu
			// 
			this.txtNrLokalu.Location = new System.Drawing.Point(443, 123);
			this.txtNrLokalu.MaxLength = 10;
			this.txtNrLokalu.Name = "txtNrLokalu";
			this.txtNrLokalu.Size = new System.Drawing.Size(60, 20);
			this.txtNrLokalu.TabIndex = 9;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(272, 74);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(34, 13);
			this.label17.TabIndex = 21;
			this.label17.Text = "Ulica:";
			// 
			// txtStreet
			// 
			this.txtStreet.Location = new System.Drawing.Point(355, 71);
			this.txtStreet.MaxLength = 255;
			this.txtStreet.Name = "txtStreet";
			this.txtStreet.Size = new System.Drawing.Size(148, 20);
			this.txtStreet.TabIndex = 7;
			// 
			// txtPostcode
			// 
			this.txtPostcode.Location = new System.Drawing.Point(355, 19);
			this.txtPostcode.MaxLength = 6;
			this.txtPostcode.Name = "txtPostcode";
			this.txtPostcode.Size = new System.Drawing.Size(148, 20);
			this.txtPostcode.TabIndex = 5;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(272, 22);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(77, 13);
			this.label16.TabIndex = 18;
			this.label16.Text = "Kod pocztowy:";
			// 
			// txtMiejscowosc
			// 
			this.txtMiejscowosc.Location = new System.Drawing.Point(83, 123);
			this.txtMiejscowosc.MaxLength = 255;
			this.txtMiejscowosc.Name = "txtMiejscowosc";
			this.txtMiejscowosc.Size = new System.Drawing.Size(167, 20);
			this.txtMiejscowosc.TabIndex = 4;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(1, 126);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(71, 13);
			this.label15.TabIndex = 16;
			this.label15.Text = "Miejscowość:";
			// 
			// txtGmina
			// 
			this.txtGmina.Location = new System.Drawing.Point(83, 97);
			this.txtGmina.MaxLength = 255;
			this.txtGmina.Name = "txtGmina";
			this.txtGmina.Size = new System.Drawing.Size(167, 20);
			this.txtGmina.TabIndex = 3;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(1, 100);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(40, 13);
			this.label14.TabIndex = 14;
			this.label14.Text = "Gmina:";
			// 
			// txtWojewodztwo
			// 
			this.txtWojewodztwo.Location = new System.Drawing.Point(83, 45);
			this.txtWojewodztwo.MaxLength = 255;
			this.txtWojewodztwo.Name = "txtWojewodztwo";
			this.txtWojewodztwo.Size = new System.Drawing.Size(167, 20);
			this.txtWojewodztwo.TabIndex = 1;
			// 
			// txtPowiat
			// 
			this.txtPowiat.Location = new System.Drawing.Point(83, 71);
			this.txtPowiat.MaxLength = 255;
			this.txtPowiat.Name = "txtPowiat";
			this.txtPowiat.Size = new System.Drawing.Size(167, 20);
			this.txtPowiat.TabIndex = 2;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(0, 48);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(77, 13);
			this.label12.TabIndex = 10;
			this.label12.Text = "Województwo:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(1, 74);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(42, 13);
			this.label13.TabIndex = 12;
			this.label13.Text = "Powiat:";
			// 
			// txtRegon
			// 
			this.txtRegon.Location = new System.Drawing.Point(98, 165);
			this.txtRegon.MaxLength = 20;
			this.txtRegon.Name = "txtRegon";
			this.txtRegon.Size = new System.Drawing.Size(122, 20);
			this.txtRegon.TabIndex = 2;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(29, 168);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(49, 13);
			this.label9.TabIndex = 8;
			this.label9.Text = "REGON:";
			// 
			// txtNIP
			// 
			this.txtNIP.Location = new System.Drawing.Point(98, 139);
			this.txtNIP.MaxLength = 20;
			this.txtNIP.Name = "txtNIP";
			this.txtNIP.Size = new System.Drawing.Size(122, 20);
			this.txtNIP.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(29, 142);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(28, 13);
			this.label8.TabIndex = 6;
			this.label8.Text = "NIP:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(98, 113);
			this.txtName.MaxLength = 240;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(420, 20);
			this.txtName.TabIndex = 0;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(29, 116);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(43, 13);
			this.label10.TabIndex = 3;
			this.label10.Text = "Nazwa:";
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label11.Location = new System.Drawing.Point(12, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(506, 40);
			this.label11.TabIndex = 1;
			this.label11.Text = "Proszę uzupełnić dane identyfikacyjne swojej firmy:";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.pictureBox4);
			this.panel3.Controls.Add(this.lblTitle4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(574, 62);
			this.panel3.TabIndex = 0;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox4.BackgroundImage = global::magazyn.Properties.Resources.logo3;
			this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox4.Location = new System.Drawing.Point(474, 0);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(100, 62);
			this.pictureBox4.TabIndex = 1;
			this.pictureBox4.TabStop = false;
			// 
			// lblTitle4
			// 
			this.lblTitle4.AutoSize = true;
			this.lblTitle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblTitle4.Location = new System.Drawing.Point(12, 23);
			this.lblTitle4.Name = "lblTitle4";
			this.lblTitle4.Size = new System.Drawing.Size(297, 18);
			this.lblTitle4.TabIndex = 0;
			this.lblTitle4.Text = "Generowanie JPK-Faktury - krok 6 z 6";
			// 
			// pnlUSAndDir
			// 
			this.pnlUSAndDir.Controls.Add(this.btnSelectDir);
			this.pnlUSAndDir.Controls.Add(this.txtDstDirectory);
			this.pnlUSAndDir.Controls.Add(this.label7);
			this.pnlUSAndDir.Controls.Add(this.txtUScode);
			this.pnlUSAndDir.Controls.Add(this.label6);
			this.pnlUSAndDir.Controls.Add(this.label1);
			this.pnlUSAndDir.Controls.Add(this.cmbUS);
			this.pnlUSAndDir.Controls.Add(this.label3);
			this.pnlUSAndDir.Controls.Add(this.pnlTitle3);
			this.pnlUSAndDir.Location = new System.Drawing.Point(1000, 1000);
			this.pnlUSAndDir.Name = "pnlUSAndDir";
			this.pnlUSAndDir.Size = new System.Drawing.Size(574, 373);
			this.pnlUSAndDir.TabIndex = 8;
			// 
			// btnSelectDir
			// 
			this.btnSelectDir.Location = new System.Drawing.Point(524, 219);
			this.btnSelectDir.Name = "btnSelectDir";
			this.btnSelectDir.Size = new System.Drawing.Size(30, 23);
			this.btnSelectDir.TabIndex = 8;
			this.btnSelectDir.Text = "...";
			this.btnSelectDir.UseVisualStyleBackColor = true;
			this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
			// 
			// txtDstDirectory
			// 
			this.txtDstDirectory.Location = new System.Drawing.Point(173, 219);
			this.txtDstDirectory.Multiline = true;
			this.txtDstDirectory.Name = "txtDstDirectory";
			this.txtDstDirectory.Size = new System.Drawing.Size(345, 52);
			this.txtDstDirectory.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(29, 222);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(133, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "Katalog docelowy dla JPK:";
			// 
			// txtUScode
			// 
			this.txtUScode.Location = new System.Drawing.Point(173, 160);
			this.txtUScode.MaxLength = 4;
			this.txtUScode.Name = "txtUScode";
			this.txtUScode.Size = new System.Drawing.Size(100, 20);
			this.txtUScode.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(29, 163);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(125, 13);
			this.label6.TabIndex = 4;
			this.label6.Text = "Kod urzędu skarbowego:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(29, 136);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Urząd skarbowy:";
			// 
			// cmbUS
			// 
			this.cmbUS.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbUS.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbUS.FormattingEnabled = true;
			this.cmbUS.Location = new System.Drawing.Point(173, 133);
			this.cmbUS.Name = "cmbUS";
			this.cmbUS.Size = new System.Drawing.Size(259, 21);
			this.cmbUS.TabIndex = 2;
			this.cmbUS.SelectedIndexChanged += new System.EventHandler(this.cmbUS_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label3.Location = new System.Drawing.Point(12, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(506, 40);
			this.label3.TabIndex = 1;
			this.label3.Text = "Proszę wybrać Urząd Skarbowy dla którego generowany jest plik kontrolny oraz katalog docelowy generowania plików:";
			// 
			// pnlTitle3
			// 
			this.pnlTitle3.BackColor = System.Drawing.Color.White;
			this.pnlTitle3.Controls.Add(this.pictureBox3);
			this.pnlTitle3.Controls.Add(this.lblTitle3);
			this.pnlTitle3.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle3.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle3.Name = "pnlTitle3";
			this.pnlTitle3.Size = new System.Drawing.Size(574, 62);
			this.pnlTitle3.TabIndex = 0;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox3.BackgroundImage = global::magazyn.Properties.Resources.logo3;
			this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox3.Location = new System.Drawing.Point(474, 0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(100, 62);
			this.pictureBox3.TabIndex = 1;
			this.pictureBox3.TabStop = false;
			// 
			// lblTitle3
			// 
			this.lblTitle3.AutoSize = true;
			this.lblTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblTitle3.Location = new System.Drawing.Point(12, 23);
			this.lblTitle3.Name = "lblTitle3";
			this.lblTitle3.Size = new System.Drawing.Size(297, 18);
			this.lblTitle3.TabIndex = 0;
			this.lblTitle3.Text = "Generowanie JPK-Faktury - krok 5 z 6";
			// 
			// pnlWarehouses
			// 
			this.pnlWarehouses.Controls.Add(this.btnUnselectAllWarehouses);
			this.pnlWarehouses.Controls.Add(this.btnSelectAllWarehouses);
			this.pnlWarehouses.Controls.Add(this.chklbWarehouses);
			this.pnlWarehouses.Controls.Add(this.label5);
			this.pnlWarehouses.Controls.Add(this.panel2);
			this.pnlWarehouses.Location = new System.Drawing.Point(1000, 1000);
			this.pnlWarehouses.Name = "pnlWarehouses";
			this.pnlWarehouses.Size = new System.Drawing.Size(574, 373);
			this.pnlWarehouses.TabIndex = 7;
			// 
			// btnUnselectAllWarehouses
			// 
			this.btnUnselectAllWarehouses.Location = new System.Drawing.Point(337, 328);
			this.btnUnselectAllWarehouses.Name = "btnUnselectAllWarehouses";
			this.btnUnselectAllWarehouses.Size = new System.Drawing.Size(129, 23);
			this.btnUnselectAllWarehouses.TabIndex = 4;
			this.btnUnselectAllWarehouses.Text = "Odznacz wszystkie";
			this.btnUnselectAllWarehouses.UseVisualStyleBackColor = true;
			this.btnUnselectAllWarehouses.Click += new System.EventHandler(this.btnUnselectAllWarehouses_Click);
			// 
			// btnSelectAllWarehouses
			// 
			this.btnSelectAllWarehouses.Location = new System.Drawing.Point(77, 328);
			this.btnSelectAllWarehouses.Name = "btnSelectAllWarehouses";
			this.btnSelectAllWarehouses.Size = new System.Drawing.Size(116, 23);
			this.btnSelectAllWarehouses.TabIndex = 3;
			this.btnSelectAllWarehouses.Text = "Zaznacz wszystkie";
			this.btnSelectAllWarehouses.UseVisualStyleBackColor = true;
			this.btnSelectAllWarehouses.Click += new System.EventHandler(this.btnSelectAllWarehouses_Click);
			// 
			// chklbWarehouses
			// 
			this.chklbWarehouses.CheckOnClick = true;
			this.chklbWarehouses.FormattingEnabled = true;
			this.chklbWarehouses.Location = new System.Drawing.Point(77, 123);
			this.chklbWarehouses.Name = "chklbWarehouses";
			this.chklbWarehouses.Size = new System.Drawing.Size(389, 199);
			this.chklbWarehouses.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label5.Location = new System.Drawing.Point(12, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(506, 40);
			this.label5.TabIndex = 1;
			this.label5.Text = "Proszę wybrać magazyny z których ma zostac wygenerowany plik kontrolny:";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.pictureBox2);
			this.panel2.Controls.Add(this.lblTitle2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(574, 62);
			this.panel2.TabIndex = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.BackgroundImage = global::magazyn.Properties.Resources.logo3;
			this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox2.Location = new System.Drawing.Point(474, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(100, 62);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// lblTitle2
			// 
			this.lblTitle2.AutoSize = true;
			this.lblTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblTitle2.Location = new System.Drawing.Point(12, 23);
			this.lblTitle2.Name = "lblTitle2";
			this.lblTitle2.Size = new System.Drawing.Size(297, 18);
			this.lblTitle2.TabIndex = 0;
			this.lblTitle2.Text = "Generowanie JPK-Faktury - krok 3 z 6";
			// 
			// pnlSelectDates
			// 
			this.pnlSelectDates.Controls.Add(this.chkCompany);
			this.pnlSelectDates.Controls.Add(this.cmbCompany);
			this.pnlSelectDates.Controls.Add(this.chkKorektaJPK);
			this.pnlSelectDates.Controls.Add(this.label4);
			this.pnlSelectDates.Controls.Add(this.label2);
			this.pnlSelectDates.Controls.Add(this.dtpEndDate);
			this.pnlSelectDates.Controls.Add(this.dtpStartDate);
			this.pnlSelectDates.Controls.Add(this.lblQuestion2);
			this.pnlSelectDates.Controls.Add(this.panel11);
			this.pnlSelectDates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSelectDates.Location = new System.Drawing.Point(0, 0);
			this.pnlSelectDates.Name = "pnlSelectDates";
			this.pnlSelectDates.Size = new System.Drawing.Size(574, 373);
			this.pnlSelectDates.TabIndex = 2;
			// 
			// chkCompany
			// 
			this.chkCompany.AutoSize = true;
			this.chkCompany.Location = new System.Drawing.Point(131, 263);
			this.chkCompany.Name = "chkCompany";
			this.chkCompany.Size = new System.Drawing.Size(338, 17);
			this.chkCompany.TabIndex = 8;
			this.chkCompany.Text = "Eksportuj tylko te faktury które są przypisane do konta firmowego: ";
			this.chkCompany.UseVisualStyleBackColor = true;
			this.chkCompany.CheckedChanged += new System.EventHandler(this.chkCompany_CheckedChanged);
			// 
			// cmbCompany
			// 
			this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCompany.Enabled = false;
			this.cmbCompany.FormattingEnabled = true;
			this.cmbCompany.Location = new System.Drawing.Point(197, 286);
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Size = new System.Drawing.Size(200, 21);
			this.cmbCompany.TabIndex = 7;
			// 
			// chkKorektaJPK
			// 
			this.chkKorektaJPK.AutoSize = true;
			this.chkKorektaJPK.Location = new System.Drawing.Point(224, 331);
			this.chkKorektaJPK.Name = "chkKorektaJPK";
			this.chkKorektaJPK.Size = new System.Drawing.Size(85, 17);
			this.chkKorektaJPK.TabIndex = 6;
			this.chkKorektaJPK.Text = "Korekta JPK";
			this.chkKorektaJPK.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(119, 213);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 5;
			this.label4.Text = "Data do:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(119, 169);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "Data od:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpEndDate
			// 
			this.dtpEndDate.Location = new System.Drawing.Point(197, 213);
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.Size = new System.Drawing.Size(200, 20);
			this.dtpEndDate.TabIndex = 3;
			// 
			// dtpStartDate
			// 
			this.dtpStartDate.Location = new System.Drawing.Point(197, 169);
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.Size = new System.Drawing.Size(200, 20);
			this.dtpStartDate.TabIndex = 2;
			// 
			// lblQuestion2
			// 
			this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblQuestion2.Location = new System.Drawing.Point(12, 80);
			this.lblQuestion2.Name = "lblQuestion2";
			this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
			this.lblQuestion2.TabIndex = 1;
			this.lblQuestion2.Text = "Proszę wybrać zakres dat czasookresu dla którego ma zostać wygenerowany plik kontrolny:";
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.White;
			this.panel11.Controls.Add(this.pictureBox1);
			this.panel11.Controls.Add(this.lblTitle1);
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(0, 0);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(574, 62);
			this.panel11.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox1.Location = new System.Drawing.Point(474, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(100, 62);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// lblTitle1
			// 
			this.lblTitle1.AutoSize = true;
			this.lblTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblTitle1.Location = new System.Drawing.Point(12, 23);
			this.lblTitle1.Name = "lblTitle1";
			this.lblTitle1.Size = new System.Drawing.Size(297, 18);
			this.lblTitle1.TabIndex = 0;
			this.lblTitle1.Text = "Generowanie JPK-Faktury - krok 1 z 6";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnBreak);
			this.pnlButtons.Controls.Add(this.prgImport);
			this.pnlButtons.Controls.Add(this.ucWizard1);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlButtons.Location = new System.Drawing.Point(3, 382);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(574, 35);
			this.pnlButtons.TabIndex = 2;
			// 
			// btnBreak
			// 
			this.btnBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnBreak.Image = global::magazyn.Properties.Resources.Delete;
			this.btnBreak.Location = new System.Drawing.Point(173, 7);
			this.btnBreak.Name = "btnBreak";
			this.btnBreak.Size = new System.Drawing.Size(25, 23);
			this.btnBreak.TabIndex = 2;
			this.btnBreak.UseVisualStyleBackColor = true;
			this.btnBreak.Visible = false;
			this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
			// 
			// prgImport
			// 
			this.prgImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.prgImport.Location = new System.Drawing.Point(3, 10);
			this.prgImport.Name = "prgImport";
			this.prgImport.Size = new System.Drawing.Size(167, 16);
			this.prgImport.TabIndex = 1;
			this.prgImport.Visible = false;
			// 
			// ucWizard1
			// 
			this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucWizard1.BtnFinishAlwaysEnabled = false;
			this.ucWizard1.FinishButtonText = "Generuj";
			this.ucWizard1.Location = new System.Drawing.Point(205, 4);
			this.ucWizard1.Name = "ucWizard1";
			this.ucWizard1.NrKroku = 1;
			this.ucWizard1.Panel1 = this.pnlSelectDates;
			this.ucWizard1.Panel2 = this.pnlInvoiceTypeSelect;
			this.ucWizard1.Panel3 = this.pnlWarehouses;
			this.ucWizard1.Panel4 = this.pnlMapping;
			this.ucWizard1.Panel5 = this.pnlUSAndDir;
			this.ucWizard1.Panel6 = this.pnlFirmData;
			this.ucWizard1.Panel7 = null;
			this.ucWizard1.Panel8 = null;
			this.ucWizard1.Panel9 = null;
			this.ucWizard1.Size = new System.Drawing.Size(366, 30);
			this.ucWizard1.TabIndex = 0;
			this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
			this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
			this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
			this.ucWizard1.ZmienionoNrKroku += new System.EventHandler(this.ucWizard1_ZmienionoNrKroku);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// frmJPKInvoicesWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(580, 420);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmJPKInvoicesWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generowanie JPK-Faktury";
			this.Load += new System.EventHandler(this.frmJPKInvoicesWizard_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.pnlParent.ResumeLayout(false);
			this.pnlInvoiceTypeSelect.ResumeLayout(false);
			this.pnlInvoiceTypeSelect.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			this.pnlMapping.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.pnlFirmData.ResumeLayout(false);
			this.pnlFirmData.PerformLayout();
			this.grpAddress.ResumeLayout(false);
			this.grpAddress.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.pnlUSAndDir.ResumeLayout(false);
			this.pnlUSAndDir.PerformLayout();
			this.pnlTitle3.ResumeLayout(false);
			this.pnlTitle3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.pnlWarehouses.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.pnlSelectDates.ResumeLayout(false);
			this.pnlSelectDates.PerformLayout();
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private magazyn.Forms.Wizard.ucWizard ucWizard1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel pnlSelectDates;
		private System.Windows.Forms.Label lblQuestion2;
		private System.Windows.Forms.Panel pnlParent;
		private System.Windows.Forms.Panel pnlWarehouses;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblTitle2;
		private System.Windows.Forms.Panel pnlUSAndDir;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlTitle3;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label lblTitle3;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblTitle1;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.ProgressBar prgImport;
		private System.Windows.Forms.Button btnBreak;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpEndDate;
		private System.Windows.Forms.DateTimePicker dtpStartDate;
		private System.Windows.Forms.Button btnUnselectAllWarehouses;
		private System.Windows.Forms.Button btnSelectAllWarehouses;
		private System.Windows.Forms.CheckedListBox chklbWarehouses;
		private System.Windows.Forms.Button btnSelectDir;
		private System.Windows.Forms.TextBox txtDstDirectory;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtUScode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbUS;
		private System.Windows.Forms.Panel pnlFirmData;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Label lblTitle4;
		private System.Windows.Forms.TextBox txtRegon;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtNIP;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox grpAddress;
		private System.Windows.Forms.TextBox txtWojewodztwo;
		private System.Windows.Forms.TextBox txtPowiat;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtPostcode;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtMiejscowosc;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtGmina;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtNrDomu;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtNrLokalu;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtStreet;
		private System.Windows.Forms.TextBox txtCountryCode;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtPost;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Panel pnlMapping;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.DataGridView dgvMapping;
		private System.Windows.Forms.DataGridViewTextBoxColumn colJPKField;
		private System.Windows.Forms.DataGridViewComboBoxColumn colDocumentField;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
		private System.Windows.Forms.CheckBox chkKorektaJPK;
		private System.Windows.Forms.Panel pnlInvoiceTypeSelect;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.RadioButton rbInvoicesPL;
		private System.Windows.Forms.RadioButton rbInvoicesWholeWorld;
		private System.Windows.Forms.RadioButton rbInvoicesUE;
		private System.Windows.Forms.CheckBox chkOmitInvoicesWithReceipts;
		private System.Windows.Forms.RadioButton rbPurchaseInvoices;
		private System.Windows.Forms.CheckBox chkExportCurrencyInvoicesInPLN;
		private System.Windows.Forms.ComboBox cmbCompany;
		private System.Windows.Forms.CheckBox chkCompany;
	}
}
