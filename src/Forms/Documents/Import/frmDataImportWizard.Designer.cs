namespace magazyn.Forms.Documents.Import {
    partial class frmDataImportWizard {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataImportWizard));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.pnlDocTypeSelect = new System.Windows.Forms.Panel();
            this.rbImportWarehouseTransfers = new System.Windows.Forms.RadioButton();
            this.rbImportOrders = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblTitle4 = new System.Windows.Forms.Label();
            this.pnlColumns = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.clbDocColumns = new System.Windows.Forms.CheckedListBox();
            this.clbElementColumns = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lblTitle5 = new System.Windows.Forms.Label();
            this.pnlDocuments = new System.Windows.Forms.Panel();
            this.cmbDocumentType = new System.Windows.Forms.ComboBox();
            this.btnDeselectAllDocs = new System.Windows.Forms.Button();
            this.btnSelectAllDocs = new System.Windows.Forms.Button();
            this.treDates = new global::magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.lbDocuments = new System.Windows.Forms.CheckedListBox();
            this.lblInfo4 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblTitle6 = new System.Windows.Forms.Label();
            this.pnlWarehouse = new System.Windows.Forms.Panel();
            this.lbWarehouses = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTitle3 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.pnlDBConnect = new System.Windows.Forms.Panel();
            this.lblTestDBConnection = new System.Windows.Forms.Label();
            this.btnTestDBConnection = new System.Windows.Forms.Button();
            this.grpLoggingData = new System.Windows.Forms.GroupBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.lblSqlLogin = new System.Windows.Forms.Label();
            this.lblSqlPass = new System.Windows.Forms.Label();
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.lblDbName = new System.Windows.Forms.Label();
            this.txtServerInst = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.pnlImportSrcSelect = new System.Windows.Forms.Panel();
            this.lblSrcDbName = new System.Windows.Forms.Label();
            this.txtSrcDbName = new global::magazyn.Controls.LMTextBox();
            this.rbLocalDbFullImport = new System.Windows.Forms.RadioButton();
            this.rbSrcDataBase = new System.Windows.Forms.RadioButton();
            this.rbSrcWarehouse = new System.Windows.Forms.RadioButton();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnBreak = new System.Windows.Forms.Button();
            this.prgImport = new System.Windows.Forms.ProgressBar();
            this.ucWizard1 = new global::magazyn.Forms.Wizard.ucWizard();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlDocTypeSelect.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pnlColumns.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.pnlDocuments.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pnlWarehouse.SuspendLayout();
            this.pnlTitle3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlDBConnect.SuspendLayout();
            this.grpLoggingData.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlImportSrcSelect.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlButtons.SuspendLayout();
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 420);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.pnlDocTypeSelect);
            this.pnlParent.Controls.Add(this.pnlColumns);
            this.pnlParent.Controls.Add(this.pnlDocuments);
            this.pnlParent.Controls.Add(this.pnlWarehouse);
            this.pnlParent.Controls.Add(this.pnlDBConnect);
            this.pnlParent.Controls.Add(this.pnlImportSrcSelect);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 3);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(574, 373);
            this.pnlParent.TabIndex = 1;
            // 
            // pnlDocTypeSelect
            // 
            this.pnlDocTypeSelect.Controls.Add(this.rbImportWarehouseTransfers);
            this.pnlDocTypeSelect.Controls.Add(this.rbImportOrders);
            this.pnlDocTypeSelect.Controls.Add(this.panel5);
            this.pnlDocTypeSelect.Location = new System.Drawing.Point(1000, 1000);
            this.pnlDocTypeSelect.Name = "pnlDocTypeSelect";
            this.pnlDocTypeSelect.Size = new System.Drawing.Size(574, 373);
            this.pnlDocTypeSelect.TabIndex = 11;
            // 
            // rbImportWarehouseTransfers
            // 
            this.rbImportWarehouseTransfers.AutoSize = true;
            this.rbImportWarehouseTransfers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbImportWarehouseTransfers.Location = new System.Drawing.Point(90, 214);
            this.rbImportWarehouseTransfers.Name = "rbImportWarehouseTransfers";
            this.rbImportWarehouseTransfers.Size = new System.Drawing.Size(358, 17);
            this.rbImportWarehouseTransfers.TabIndex = 4;
            this.rbImportWarehouseTransfers.Text = "Import ruchów magazynowych (PZ, WZ, PW, RW, Korekty)";
            this.rbImportWarehouseTransfers.UseVisualStyleBackColor = true;
            // 
            // rbImportOrders
            // 
            this.rbImportOrders.AutoSize = true;
            this.rbImportOrders.Checked = true;
            this.rbImportOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbImportOrders.Location = new System.Drawing.Point(90, 170);
            this.rbImportOrders.Name = "rbImportOrders";
            this.rbImportOrders.Size = new System.Drawing.Size(156, 17);
            this.rbImportOrders.TabIndex = 3;
            this.rbImportOrders.TabStop = true;
            this.rbImportOrders.Text = "Import zamówień i ofert";
            this.rbImportOrders.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.pictureBox6);
            this.panel5.Controls.Add(this.lblTitle4);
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
            // lblTitle4
            // 
            this.lblTitle4.AutoSize = true;
            this.lblTitle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle4.Location = new System.Drawing.Point(12, 23);
            this.lblTitle4.Name = "lblTitle4";
            this.lblTitle4.Size = new System.Drawing.Size(114, 18);
            this.lblTitle4.TabIndex = 0;
            this.lblTitle4.Text = "Import danych";
            // 
            // pnlColumns
            // 
            this.pnlColumns.Controls.Add(this.label6);
            this.pnlColumns.Controls.Add(this.clbDocColumns);
            this.pnlColumns.Controls.Add(this.clbElementColumns);
            this.pnlColumns.Controls.Add(this.label2);
            this.pnlColumns.Controls.Add(this.panel3);
            this.pnlColumns.Location = new System.Drawing.Point(1000, 1000);
            this.pnlColumns.Name = "pnlColumns";
            this.pnlColumns.Size = new System.Drawing.Size(574, 373);
            this.pnlColumns.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(299, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(266, 40);
            this.label6.TabIndex = 10;
            this.label6.Text = "Proszę wybrać importowane kolumny elementów dokumentów:";
            // 
            // clbDocColumns
            // 
            this.clbDocColumns.CheckOnClick = true;
            this.clbDocColumns.FormattingEnabled = true;
            this.clbDocColumns.Location = new System.Drawing.Point(15, 137);
            this.clbDocColumns.Name = "clbDocColumns";
            this.clbDocColumns.Size = new System.Drawing.Size(248, 214);
            this.clbDocColumns.TabIndex = 7;
            // 
            // clbElementColumns
            // 
            this.clbElementColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbElementColumns.CheckOnClick = true;
            this.clbElementColumns.FormattingEnabled = true;
            this.clbElementColumns.Location = new System.Drawing.Point(302, 137);
            this.clbElementColumns.Name = "clbElementColumns";
            this.clbElementColumns.Size = new System.Drawing.Size(243, 214);
            this.clbElementColumns.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(12, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 40);
            this.label2.TabIndex = 1;
            this.label2.Text = "Proszę wybrać importowane kolumny dokumentów:";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.pictureBox5);
            this.panel3.Controls.Add(this.lblTitle5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(574, 62);
            this.panel3.TabIndex = 0;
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
            // lblTitle5
            // 
            this.lblTitle5.AutoSize = true;
            this.lblTitle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle5.Location = new System.Drawing.Point(12, 23);
            this.lblTitle5.Name = "lblTitle5";
            this.lblTitle5.Size = new System.Drawing.Size(114, 18);
            this.lblTitle5.TabIndex = 0;
            this.lblTitle5.Text = "Import danych";
            // 
            // pnlDocuments
            // 
            this.pnlDocuments.Controls.Add(this.cmbDocumentType);
            this.pnlDocuments.Controls.Add(this.btnDeselectAllDocs);
            this.pnlDocuments.Controls.Add(this.btnSelectAllDocs);
            this.pnlDocuments.Controls.Add(this.treDates);
            this.pnlDocuments.Controls.Add(this.lbDocuments);
            this.pnlDocuments.Controls.Add(this.lblInfo4);
            this.pnlDocuments.Controls.Add(this.panel4);
            this.pnlDocuments.Location = new System.Drawing.Point(1000, 1000);
            this.pnlDocuments.Name = "pnlDocuments";
            this.pnlDocuments.Size = new System.Drawing.Size(574, 373);
            this.pnlDocuments.TabIndex = 9;
            // 
            // cmbDocumentType
            // 
            this.cmbDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocumentType.FormattingEnabled = true;
            this.cmbDocumentType.Location = new System.Drawing.Point(208, 104);
            this.cmbDocumentType.Name = "cmbDocumentType";
            this.cmbDocumentType.Size = new System.Drawing.Size(357, 21);
            this.cmbDocumentType.TabIndex = 8;
            this.cmbDocumentType.SelectedIndexChanged += new System.EventHandler(this.cmbDocumentType_SelectedIndexChanged);
            // 
            // btnDeselectAllDocs
            // 
            this.btnDeselectAllDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeselectAllDocs.Location = new System.Drawing.Point(435, 342);
            this.btnDeselectAllDocs.Name = "btnDeselectAllDocs";
            this.btnDeselectAllDocs.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAllDocs.TabIndex = 6;
            this.btnDeselectAllDocs.Text = "Odznacz wszystkie";
            this.btnDeselectAllDocs.UseVisualStyleBackColor = true;
            this.btnDeselectAllDocs.Click += new System.EventHandler(this.btnDeselectAllDocs_Click);
            // 
            // btnSelectAllDocs
            // 
            this.btnSelectAllDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAllDocs.Location = new System.Drawing.Point(208, 342);
            this.btnSelectAllDocs.Name = "btnSelectAllDocs";
            this.btnSelectAllDocs.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAllDocs.TabIndex = 5;
            this.btnSelectAllDocs.Text = "Zaznacz wszystkie";
            this.btnSelectAllDocs.UseVisualStyleBackColor = true;
            this.btnSelectAllDocs.Click += new System.EventHandler(this.btnSelectAllDocs_Click);
            // 
            // treDates
            // 
            this.treDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2022, 11, 30, 23, 59, 59, 991);
            this.treDates.DataOd = new System.DateTime(2022, 11, 1, 0, 0, 0, 1);
            this.treDates.Location = new System.Drawing.Point(15, 104);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(181, 261);
            this.treDates.TabIndex = 7;
            this.treDates.WybranoDaty += new System.EventHandler(this.treDates_WybranoDaty);
            // 
            // lbDocuments
            // 
            this.lbDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDocuments.CheckOnClick = true;
            this.lbDocuments.FormattingEnabled = true;
            this.lbDocuments.Location = new System.Drawing.Point(208, 137);
            this.lbDocuments.Name = "lbDocuments";
            this.lbDocuments.Size = new System.Drawing.Size(357, 199);
            this.lbDocuments.TabIndex = 4;
            // 
            // lblInfo4
            // 
            this.lblInfo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo4.Location = new System.Drawing.Point(12, 80);
            this.lblInfo4.Name = "lblInfo4";
            this.lblInfo4.Size = new System.Drawing.Size(506, 21);
            this.lblInfo4.TabIndex = 1;
            this.lblInfo4.Text = "Proszę wybrać importowane dokumenty:";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.pictureBox4);
            this.panel4.Controls.Add(this.lblTitle6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(574, 62);
            this.panel4.TabIndex = 0;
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
            // lblTitle6
            // 
            this.lblTitle6.AutoSize = true;
            this.lblTitle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle6.Location = new System.Drawing.Point(12, 23);
            this.lblTitle6.Name = "lblTitle6";
            this.lblTitle6.Size = new System.Drawing.Size(114, 18);
            this.lblTitle6.TabIndex = 0;
            this.lblTitle6.Text = "Import danych";
            // 
            // pnlWarehouse
            // 
            this.pnlWarehouse.Controls.Add(this.lbWarehouses);
            this.pnlWarehouse.Controls.Add(this.label3);
            this.pnlWarehouse.Controls.Add(this.pnlTitle3);
            this.pnlWarehouse.Location = new System.Drawing.Point(1000, 1000);
            this.pnlWarehouse.Name = "pnlWarehouse";
            this.pnlWarehouse.Size = new System.Drawing.Size(574, 373);
            this.pnlWarehouse.TabIndex = 8;
            // 
            // lbWarehouses
            // 
            this.lbWarehouses.FormattingEnabled = true;
            this.lbWarehouses.Location = new System.Drawing.Point(64, 117);
            this.lbWarehouses.Name = "lbWarehouses";
            this.lbWarehouses.Size = new System.Drawing.Size(437, 186);
            this.lbWarehouses.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(506, 25);
            this.label3.TabIndex = 1;
            this.label3.Text = "Proszę wybrać magazyn z którego kopiowane będą dane:";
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
            this.lblTitle3.Size = new System.Drawing.Size(114, 18);
            this.lblTitle3.TabIndex = 0;
            this.lblTitle3.Text = "Import danych";
            // 
            // pnlDBConnect
            // 
            this.pnlDBConnect.Controls.Add(this.lblTestDBConnection);
            this.pnlDBConnect.Controls.Add(this.btnTestDBConnection);
            this.pnlDBConnect.Controls.Add(this.grpLoggingData);
            this.pnlDBConnect.Controls.Add(this.txtDbName);
            this.pnlDBConnect.Controls.Add(this.lblDbName);
            this.pnlDBConnect.Controls.Add(this.txtServerInst);
            this.pnlDBConnect.Controls.Add(this.txtServer);
            this.pnlDBConnect.Controls.Add(this.label1);
            this.pnlDBConnect.Controls.Add(this.label10);
            this.pnlDBConnect.Controls.Add(this.label5);
            this.pnlDBConnect.Controls.Add(this.panel2);
            this.pnlDBConnect.Location = new System.Drawing.Point(1000, 1000);
            this.pnlDBConnect.Name = "pnlDBConnect";
            this.pnlDBConnect.Size = new System.Drawing.Size(574, 373);
            this.pnlDBConnect.TabIndex = 7;
            // 
            // lblTestDBConnection
            // 
            this.lblTestDBConnection.AutoSize = true;
            this.lblTestDBConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTestDBConnection.Location = new System.Drawing.Point(217, 318);
            this.lblTestDBConnection.Name = "lblTestDBConnection";
            this.lblTestDBConnection.Size = new System.Drawing.Size(248, 13);
            this.lblTestDBConnection.TabIndex = 41;
            this.lblTestDBConnection.Text = "Łączenie z bazą danych. Proszę czekać...";
            this.lblTestDBConnection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTestDBConnection.Visible = false;
            // 
            // btnTestDBConnection
            // 
            this.btnTestDBConnection.Location = new System.Drawing.Point(56, 313);
            this.btnTestDBConnection.Name = "btnTestDBConnection";
            this.btnTestDBConnection.Size = new System.Drawing.Size(155, 23);
            this.btnTestDBConnection.TabIndex = 40;
            this.btnTestDBConnection.Text = "Testuj połączenie";
            this.btnTestDBConnection.UseVisualStyleBackColor = true;
            this.btnTestDBConnection.Click += new System.EventHandler(this.btnTestDBConnection_Click);
            // 
            // grpLoggingData
            // 
            this.grpLoggingData.Controls.Add(this.txtLogin);
            this.grpLoggingData.Controls.Add(this.txtPass);
            this.grpLoggingData.Controls.Add(this.lblSqlLogin);
            this.grpLoggingData.Controls.Add(this.lblSqlPass);
            this.grpLoggingData.Location = new System.Drawing.Point(56, 221);
            this.grpLoggingData.Name = "grpLoggingData";
            this.grpLoggingData.Size = new System.Drawing.Size(437, 83);
            this.grpLoggingData.TabIndex = 38;
            this.grpLoggingData.TabStop = false;
            this.grpLoggingData.Text = "Dane logowania do bazy danych";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(152, 28);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(200, 20);
            this.txtLogin.TabIndex = 34;
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(152, 54);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(200, 20);
            this.txtPass.TabIndex = 36;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // lblSqlLogin
            // 
            this.lblSqlLogin.Location = new System.Drawing.Point(55, 31);
            this.lblSqlLogin.Name = "lblSqlLogin";
            this.lblSqlLogin.Size = new System.Drawing.Size(91, 13);
            this.lblSqlLogin.TabIndex = 35;
            this.lblSqlLogin.Text = "Użytkownik:";
            this.lblSqlLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSqlPass
            // 
            this.lblSqlPass.Location = new System.Drawing.Point(73, 57);
            this.lblSqlPass.Name = "lblSqlPass";
            this.lblSqlPass.Size = new System.Drawing.Size(73, 13);
            this.lblSqlPass.TabIndex = 37;
            this.lblSqlPass.Text = "Hasło:";
            this.lblSqlPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDbName
            // 
            this.txtDbName.Location = new System.Drawing.Point(208, 181);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(200, 20);
            this.txtDbName.TabIndex = 32;
            this.txtDbName.Text = "ProgramMagazynowy";
            // 
            // lblDbName
            // 
            this.lblDbName.Location = new System.Drawing.Point(40, 184);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Size = new System.Drawing.Size(162, 13);
            this.lblDbName.TabIndex = 33;
            this.lblDbName.Text = "Nazwa bazy danych:";
            this.lblDbName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtServerInst
            // 
            this.txtServerInst.Location = new System.Drawing.Point(208, 155);
            this.txtServerInst.Name = "txtServerInst";
            this.txtServerInst.Size = new System.Drawing.Size(200, 20);
            this.txtServerInst.TabIndex = 29;
            this.txtServerInst.Text = "SQLEXPRESS";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(208, 129);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(200, 20);
            this.txtServer.TabIndex = 28;
            this.txtServer.Text = "localhost";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Nazwa instancji SQL:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(119, 132);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 13);
            this.label10.TabIndex = 30;
            this.label10.Text = "Nazwa serwera:";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(12, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 40);
            this.label5.TabIndex = 1;
            this.label5.Text = "Proszę podać dane dot. połączenia z bazą danych, z której importowane bądą dane:";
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
            this.lblTitle2.Size = new System.Drawing.Size(114, 18);
            this.lblTitle2.TabIndex = 0;
            this.lblTitle2.Text = "Import danych";
            // 
            // pnlImportSrcSelect
            // 
            this.pnlImportSrcSelect.Controls.Add(this.lblSrcDbName);
            this.pnlImportSrcSelect.Controls.Add(this.txtSrcDbName);
            this.pnlImportSrcSelect.Controls.Add(this.rbLocalDbFullImport);
            this.pnlImportSrcSelect.Controls.Add(this.rbSrcDataBase);
            this.pnlImportSrcSelect.Controls.Add(this.rbSrcWarehouse);
            this.pnlImportSrcSelect.Controls.Add(this.lblQuestion2);
            this.pnlImportSrcSelect.Controls.Add(this.panel11);
            this.pnlImportSrcSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImportSrcSelect.Location = new System.Drawing.Point(0, 0);
            this.pnlImportSrcSelect.Name = "pnlImportSrcSelect";
            this.pnlImportSrcSelect.Size = new System.Drawing.Size(574, 373);
            this.pnlImportSrcSelect.TabIndex = 2;
            // 
            // lblSrcDbName
            // 
            this.lblSrcDbName.Location = new System.Drawing.Point(135, 233);
            this.lblSrcDbName.Name = "lblSrcDbName";
            this.lblSrcDbName.Size = new System.Drawing.Size(125, 17);
            this.lblSrcDbName.TabIndex = 6;
            this.lblSrcDbName.Text = "nazwa bazy danych:";
            this.lblSrcDbName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSrcDbName
            // 
            this.txtSrcDbName.BackColor = System.Drawing.SystemColors.Window;
            this.txtSrcDbName.BindIfNotEnabled = true;
            this.txtSrcDbName.BindingMode = global::magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtSrcDbName.CustomBinder = null;
            this.txtSrcDbName.FormatError = false;
            this.txtSrcDbName.Location = new System.Drawing.Point(266, 232);
            this.txtSrcDbName.Mandatory = false;
            this.txtSrcDbName.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtSrcDbName.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtSrcDbName.Name = "txtSrcDbName";
            this.txtSrcDbName.Precision = 0;
            this.txtSrcDbName.PrecisionType = global::magazyn.Controls.PrecisionTypes.Price;
            this.txtSrcDbName.Size = new System.Drawing.Size(189, 20);
            this.txtSrcDbName.TabIndex = 5;
            this.txtSrcDbName.ToolTip = null;
            this.txtSrcDbName.ToolTipDuration = 3000;
            this.txtSrcDbName.Value = null;
            this.txtSrcDbName.ValueType = global::magazyn.Controls.ValueTypes.String;
            // 
            // rbLocalDbFullImport
            // 
            this.rbLocalDbFullImport.AutoSize = true;
            this.rbLocalDbFullImport.Location = new System.Drawing.Point(118, 207);
            this.rbLocalDbFullImport.Name = "rbLocalDbFullImport";
            this.rbLocalDbFullImport.Size = new System.Drawing.Size(265, 17);
            this.rbLocalDbFullImport.TabIndex = 4;
            this.rbLocalDbFullImport.TabStop = true;
            this.rbLocalDbFullImport.Text = "Import całej bazy danych z lokalnego serwera SQL";
            this.rbLocalDbFullImport.UseVisualStyleBackColor = true;
            this.rbLocalDbFullImport.CheckedChanged += new System.EventHandler(this.rbLocalDbFullImport_CheckedChanged);
            // 
            // rbSrcDataBase
            // 
            this.rbSrcDataBase.AutoSize = true;
            this.rbSrcDataBase.Location = new System.Drawing.Point(118, 184);
            this.rbSrcDataBase.Name = "rbSrcDataBase";
            this.rbSrcDataBase.Size = new System.Drawing.Size(110, 17);
            this.rbSrcDataBase.TabIndex = 3;
            this.rbSrcDataBase.TabStop = true;
            this.rbSrcDataBase.Text = "Inna baza danych";
            this.rbSrcDataBase.UseVisualStyleBackColor = true;
            // 
            // rbSrcWarehouse
            // 
            this.rbSrcWarehouse.AutoSize = true;
            this.rbSrcWarehouse.Location = new System.Drawing.Point(118, 161);
            this.rbSrcWarehouse.Name = "rbSrcWarehouse";
            this.rbSrcWarehouse.Size = new System.Drawing.Size(207, 17);
            this.rbSrcWarehouse.TabIndex = 2;
            this.rbSrcWarehouse.TabStop = true;
            this.rbSrcWarehouse.Text = "Inny magazyn z aktualnej bazy danych";
            this.rbSrcWarehouse.UseVisualStyleBackColor = true;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(12, 80);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 1;
            this.lblQuestion2.Text = "Proszę wybrać źródło z którego importowane będą dane:";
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
            this.lblTitle1.Size = new System.Drawing.Size(114, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Import danych";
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
            this.ucWizard1.FinishButtonText = "Importuj";
            this.ucWizard1.Location = new System.Drawing.Point(205, 4);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlImportSrcSelect;
            this.ucWizard1.Panel2 = this.pnlDBConnect;
            this.ucWizard1.Panel3 = this.pnlWarehouse;
            this.ucWizard1.Panel4 = this.pnlDocTypeSelect;
            this.ucWizard1.Panel5 = this.pnlColumns;
            this.ucWizard1.Panel6 = this.pnlDocuments;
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
            // frmDataImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 420);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDataImportWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import danych";
            this.Load += new System.EventHandler(this.frmDataImportWizard_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.pnlDocTypeSelect.ResumeLayout(false);
            this.pnlDocTypeSelect.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pnlColumns.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.pnlDocuments.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pnlWarehouse.ResumeLayout(false);
            this.pnlTitle3.ResumeLayout(false);
            this.pnlTitle3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlDBConnect.ResumeLayout(false);
            this.pnlDBConnect.PerformLayout();
            this.grpLoggingData.ResumeLayout(false);
            this.grpLoggingData.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlImportSrcSelect.ResumeLayout(false);
            this.pnlImportSrcSelect.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private global::magazyn.Forms.Wizard.ucWizard ucWizard1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlImportSrcSelect;
        private System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Panel pnlDBConnect;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Panel pnlWarehouse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlTitle3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Panel pnlDocuments;
        private System.Windows.Forms.Label lblInfo4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblTitle6;
        private System.Windows.Forms.Button btnDeselectAllDocs;
        private System.Windows.Forms.Button btnSelectAllDocs;
        private System.Windows.Forms.CheckedListBox lbDocuments;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.RadioButton rbSrcDataBase;
        private System.Windows.Forms.RadioButton rbSrcWarehouse;
        private System.Windows.Forms.TextBox txtServerInst;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDbName;
        private System.Windows.Forms.Label lblDbName;
        private System.Windows.Forms.GroupBox grpLoggingData;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Label lblSqlLogin;
        private System.Windows.Forms.Label lblSqlPass;
        private System.Windows.Forms.Button btnTestDBConnection;
        private System.Windows.Forms.Label lblTestDBConnection;
        private System.Windows.Forms.ListBox lbWarehouses;
        private System.Windows.Forms.ComboBox cmbDocumentType;
        private global::magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.ProgressBar prgImport;
        private System.Windows.Forms.Button btnBreak;
        private System.Windows.Forms.Panel pnlColumns;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckedListBox clbDocColumns;
        private System.Windows.Forms.CheckedListBox clbElementColumns;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label lblTitle5;
        private System.Windows.Forms.Panel pnlDocTypeSelect;
        private System.Windows.Forms.RadioButton rbImportWarehouseTransfers;
        private System.Windows.Forms.RadioButton rbImportOrders;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label lblTitle4;
        private System.Windows.Forms.RadioButton rbLocalDbFullImport;
        private System.Windows.Forms.Label lblSrcDbName;
        private global::magazyn.Controls.LMTextBox txtSrcDbName;
    }
}
