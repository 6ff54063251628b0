namespace magazyn.Forms.Documents.Orders {
    partial class frmOrderToSupplierWizard {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana dla obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrderToSupplierWizard));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDates = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.pnlAccounts = new System.Windows.Forms.Panel();
            this.btnDeselectAllAccounts = new System.Windows.Forms.Button();
            this.btnSelectAllAccounts = new System.Windows.Forms.Button();
            this.lbAccounts = new System.Windows.Forms.CheckedListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.pnlDocuments = new System.Windows.Forms.Panel();
            this.lvDocuments = new System.Windows.Forms.ListView();
            this.colNr = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.btnDeselectAllDocs = new System.Windows.Forms.Button();
            this.btnSelectAllDocs = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTitle3 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.pnlSuppliers = new System.Windows.Forms.Panel();
            this.chkGroupByRemarks = new System.Windows.Forms.CheckBox();
            this.btnDeselectAllSupp = new System.Windows.Forms.Button();
            this.btnSelectAllSupp = new System.Windows.Forms.Button();
            this.lbSuppliers = new System.Windows.Forms.CheckedListBox();
            this.rbMultipleDocs = new System.Windows.Forms.RadioButton();
            this.rbSingleDoc = new System.Windows.Forms.RadioButton();
            this.lblInfo4 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblTitle4 = new System.Windows.Forms.Label();
            this.pnlAmounts = new System.Windows.Forms.Panel();
            this.cmbAmountRounding = new System.Windows.Forms.ComboBox();
            this.chkAmountRounding = new System.Windows.Forms.CheckBox();
            this.rbAmountsOnStockWithMinimal = new System.Windows.Forms.RadioButton();
            this.rbAmountsOnStock = new System.Windows.Forms.RadioButton();
            this.rbAmountsSummed = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblTitle5 = new System.Windows.Forms.Label();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDates.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlAccounts.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlDocuments.SuspendLayout();
            this.pnlTitle3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlSuppliers.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pnlAmounts.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ucWizard1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 0);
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
            // pnlDates
            // 
            this.pnlDates.Controls.Add(this.label2);
            this.pnlDates.Controls.Add(this.label1);
            this.pnlDates.Controls.Add(this.dtpTo);
            this.pnlDates.Controls.Add(this.dtpFrom);
            this.pnlDates.Controls.Add(this.lblQuestion2);
            this.pnlDates.Controls.Add(this.panel11);
            this.pnlDates.Location = new System.Drawing.Point(1000, 1000);
            this.pnlDates.Name = "pnlDates";
            this.pnlDates.Size = new System.Drawing.Size(5, 5);
            this.pnlDates.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(85, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "Data do:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(85, 182);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Data od:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(191, 208);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(187, 20);
            this.dtpTo.TabIndex = 3;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(191, 182);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(187, 20);
            this.dtpFrom.TabIndex = 2;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(12, 80);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 1;
            this.lblQuestion2.Text = "Proszę podać zakres dat, z których będą pochodzić źródłowe dokumenty ZO:";
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.Controls.Add(this.pictureBox1);
            this.panel11.Controls.Add(this.lblTitle1);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(5, 62);
            this.panel11.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(-95, 0);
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
            this.lblTitle1.Size = new System.Drawing.Size(355, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Generowanie Zamówienia do Dostawcy - krok";
            // 
            // pnlAccounts
            // 
            this.pnlAccounts.Controls.Add(this.btnDeselectAllAccounts);
            this.pnlAccounts.Controls.Add(this.btnSelectAllAccounts);
            this.pnlAccounts.Controls.Add(this.lbAccounts);
            this.pnlAccounts.Controls.Add(this.label5);
            this.pnlAccounts.Controls.Add(this.panel2);
            this.pnlAccounts.Location = new System.Drawing.Point(1000, 1000);
            this.pnlAccounts.Name = "pnlAccounts";
            this.pnlAccounts.Size = new System.Drawing.Size(574, 377);
            this.pnlAccounts.TabIndex = 7;
            // 
            // btnDeselectAllAccounts
            // 
            this.btnDeselectAllAccounts.Location = new System.Drawing.Point(289, 310);
            this.btnDeselectAllAccounts.Name = "btnDeselectAllAccounts";
            this.btnDeselectAllAccounts.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAllAccounts.TabIndex = 4;
            this.btnDeselectAllAccounts.Text = "Odznacz wszystkie";
            this.btnDeselectAllAccounts.UseVisualStyleBackColor = true;
            this.btnDeselectAllAccounts.Click += new System.EventHandler(this.btnDeselectAllAccounts_Click);
            // 
            // btnSelectAllAccounts
            // 
            this.btnSelectAllAccounts.Location = new System.Drawing.Point(63, 310);
            this.btnSelectAllAccounts.Name = "btnSelectAllAccounts";
            this.btnSelectAllAccounts.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAllAccounts.TabIndex = 3;
            this.btnSelectAllAccounts.Text = "Zaznacz wszystkie";
            this.btnSelectAllAccounts.UseVisualStyleBackColor = true;
            this.btnSelectAllAccounts.Click += new System.EventHandler(this.btnSelectAllAccounts_Click);
            // 
            // lbAccounts
            // 
            this.lbAccounts.CheckOnClick = true;
            this.lbAccounts.FormattingEnabled = true;
            this.lbAccounts.Location = new System.Drawing.Point(63, 135);
            this.lbAccounts.Name = "lbAccounts";
            this.lbAccounts.Size = new System.Drawing.Size(356, 169);
            this.lbAccounts.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(12, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 40);
            this.label5.TabIndex = 1;
            this.label5.Text = "Proszę wybrać kontrahentów od których pochodzić będą źródłowe ZO:";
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
            this.lblTitle2.Size = new System.Drawing.Size(355, 18);
            this.lblTitle2.TabIndex = 0;
            this.lblTitle2.Text = "Generowanie Zamówienia do Dostawcy - krok";
            // 
            // pnlDocuments
            // 
            this.pnlDocuments.Controls.Add(this.lvDocuments);
            this.pnlDocuments.Controls.Add(this.btnDeselectAllDocs);
            this.pnlDocuments.Controls.Add(this.btnSelectAllDocs);
            this.pnlDocuments.Controls.Add(this.label3);
            this.pnlDocuments.Controls.Add(this.pnlTitle3);
            this.pnlDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocuments.Location = new System.Drawing.Point(0, 0);
            this.pnlDocuments.Name = "pnlDocuments";
            this.pnlDocuments.Size = new System.Drawing.Size(574, 377);
            this.pnlDocuments.TabIndex = 8;
            // 
            // lvDocuments
            // 
            this.lvDocuments.CheckBoxes = true;
            this.lvDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNr,
            this.colStatus});
            this.lvDocuments.FullRowSelect = true;
            this.lvDocuments.HideSelection = false;
            this.lvDocuments.Location = new System.Drawing.Point(63, 133);
            this.lvDocuments.Name = "lvDocuments";
            this.lvDocuments.Size = new System.Drawing.Size(356, 171);
            this.lvDocuments.TabIndex = 5;
            this.lvDocuments.UseCompatibleStateImageBehavior = false;
            this.lvDocuments.View = System.Windows.Forms.View.Details;
            // 
            // colNr
            // 
            this.colNr.Text = "Numer";
            this.colNr.Width = 200;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 150;
            // 
            // btnDeselectAllDocs
            // 
            this.btnDeselectAllDocs.Location = new System.Drawing.Point(289, 310);
            this.btnDeselectAllDocs.Name = "btnDeselectAllDocs";
            this.btnDeselectAllDocs.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAllDocs.TabIndex = 4;
            this.btnDeselectAllDocs.Text = "Odznacz wszystkie";
            this.btnDeselectAllDocs.UseVisualStyleBackColor = true;
            this.btnDeselectAllDocs.Click += new System.EventHandler(this.btnDeselectAllDocs_Click);
            // 
            // btnSelectAllDocs
            // 
            this.btnSelectAllDocs.Location = new System.Drawing.Point(63, 310);
            this.btnSelectAllDocs.Name = "btnSelectAllDocs";
            this.btnSelectAllDocs.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAllDocs.TabIndex = 3;
            this.btnSelectAllDocs.Text = "Zaznacz wszystkie";
            this.btnSelectAllDocs.UseVisualStyleBackColor = true;
            this.btnSelectAllDocs.Click += new System.EventHandler(this.btnSelectAllDocs_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(506, 40);
            this.label3.TabIndex = 1;
            this.label3.Text = "Proszę wybrać dokumenty ZO z których będzie wygenerowany dokument Zamówienia do Dos" +
    "tawcy:";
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
            this.lblTitle3.Size = new System.Drawing.Size(355, 18);
            this.lblTitle3.TabIndex = 0;
            this.lblTitle3.Text = "Generowanie Zamówienia do Dostawcy - krok";
            // 
            // pnlSuppliers
            // 
            this.pnlSuppliers.Controls.Add(this.chkGroupByRemarks);
            this.pnlSuppliers.Controls.Add(this.btnDeselectAllSupp);
            this.pnlSuppliers.Controls.Add(this.btnSelectAllSupp);
            this.pnlSuppliers.Controls.Add(this.lbSuppliers);
            this.pnlSuppliers.Controls.Add(this.rbMultipleDocs);
            this.pnlSuppliers.Controls.Add(this.rbSingleDoc);
            this.pnlSuppliers.Controls.Add(this.lblInfo4);
            this.pnlSuppliers.Controls.Add(this.panel4);
            this.pnlSuppliers.Location = new System.Drawing.Point(1000, 1000);
            this.pnlSuppliers.Name = "pnlSuppliers";
            this.pnlSuppliers.Size = new System.Drawing.Size(5, 5);
            this.pnlSuppliers.TabIndex = 9;
            // 
            // chkGroupByRemarks
            // 
            this.chkGroupByRemarks.AutoSize = true;
            this.chkGroupByRemarks.Location = new System.Drawing.Point(81, 348);
            this.chkGroupByRemarks.Name = "chkGroupByRemarks";
            this.chkGroupByRemarks.Size = new System.Drawing.Size(166, 17);
            this.chkGroupByRemarks.TabIndex = 7;
            this.chkGroupByRemarks.Text = "Grupuj towary po polu \'Uwagi\'";
            this.chkGroupByRemarks.UseVisualStyleBackColor = true;
            // 
            // btnDeselectAllSupp
            // 
            this.btnDeselectAllSupp.Location = new System.Drawing.Point(327, 319);
            this.btnDeselectAllSupp.Name = "btnDeselectAllSupp";
            this.btnDeselectAllSupp.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAllSupp.TabIndex = 6;
            this.btnDeselectAllSupp.Text = "Odznacz wszystkie";
            this.btnDeselectAllSupp.UseVisualStyleBackColor = true;
            this.btnDeselectAllSupp.Click += new System.EventHandler(this.btnDeselectAllSupp_Click);
            // 
            // btnSelectAllSupp
            // 
            this.btnSelectAllSupp.Location = new System.Drawing.Point(81, 319);
            this.btnSelectAllSupp.Name = "btnSelectAllSupp";
            this.btnSelectAllSupp.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAllSupp.TabIndex = 5;
            this.btnSelectAllSupp.Text = "Zaznacz wszystkie";
            this.btnSelectAllSupp.UseVisualStyleBackColor = true;
            this.btnSelectAllSupp.Click += new System.EventHandler(this.btnSelectAllSupp_Click);
            // 
            // lbSuppliers
            // 
            this.lbSuppliers.CheckOnClick = true;
            this.lbSuppliers.FormattingEnabled = true;
            this.lbSuppliers.Location = new System.Drawing.Point(81, 159);
            this.lbSuppliers.Name = "lbSuppliers";
            this.lbSuppliers.Size = new System.Drawing.Size(376, 154);
            this.lbSuppliers.TabIndex = 4;
            // 
            // rbMultipleDocs
            // 
            this.rbMultipleDocs.AutoSize = true;
            this.rbMultipleDocs.Location = new System.Drawing.Point(81, 136);
            this.rbMultipleDocs.Name = "rbMultipleDocs";
            this.rbMultipleDocs.Size = new System.Drawing.Size(359, 17);
            this.rbMultipleDocs.TabIndex = 3;
            this.rbMultipleDocs.TabStop = true;
            this.rbMultipleDocs.Text = "Generuj wiele dokumentów ZD - osobne dla każdego dostawcy towaru";
            this.rbMultipleDocs.UseVisualStyleBackColor = true;
            this.rbMultipleDocs.CheckedChanged += new System.EventHandler(this.rbZDmode_CheckedChanged);
            // 
            // rbSingleDoc
            // 
            this.rbSingleDoc.AutoSize = true;
            this.rbSingleDoc.Location = new System.Drawing.Point(81, 113);
            this.rbSingleDoc.Name = "rbSingleDoc";
            this.rbSingleDoc.Size = new System.Drawing.Size(200, 17);
            this.rbSingleDoc.TabIndex = 2;
            this.rbSingleDoc.TabStop = true;
            this.rbSingleDoc.Text = "Generuj jeden zbiorczy dokument ZD";
            this.rbSingleDoc.UseVisualStyleBackColor = true;
            this.rbSingleDoc.CheckedChanged += new System.EventHandler(this.rbZDmode_CheckedChanged);
            // 
            // lblInfo4
            // 
            this.lblInfo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo4.Location = new System.Drawing.Point(12, 80);
            this.lblInfo4.Name = "lblInfo4";
            this.lblInfo4.Size = new System.Drawing.Size(506, 30);
            this.lblInfo4.TabIndex = 1;
            this.lblInfo4.Text = "Proszę wybrać tryb generowania dokumentów ZD:";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.pictureBox4);
            this.panel4.Controls.Add(this.lblTitle4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(5, 62);
            this.panel4.TabIndex = 0;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox4.Location = new System.Drawing.Point(-95, 0);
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
            this.lblTitle4.Size = new System.Drawing.Size(355, 18);
            this.lblTitle4.TabIndex = 0;
            this.lblTitle4.Text = "Generowanie Zamówienia do Dostawcy - krok";
            // 
            // pnlAmounts
            // 
            this.pnlAmounts.Controls.Add(this.cmbAmountRounding);
            this.pnlAmounts.Controls.Add(this.chkAmountRounding);
            this.pnlAmounts.Controls.Add(this.rbAmountsOnStockWithMinimal);
            this.pnlAmounts.Controls.Add(this.rbAmountsOnStock);
            this.pnlAmounts.Controls.Add(this.rbAmountsSummed);
            this.pnlAmounts.Controls.Add(this.label9);
            this.pnlAmounts.Controls.Add(this.panel6);
            this.pnlAmounts.Location = new System.Drawing.Point(1000, 1000);
            this.pnlAmounts.Name = "pnlAmounts";
            this.pnlAmounts.Size = new System.Drawing.Size(574, 377);
            this.pnlAmounts.TabIndex = 10;
            // 
            // cmbAmountRounding
            // 
            this.cmbAmountRounding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmountRounding.FormattingEnabled = true;
            this.cmbAmountRounding.Location = new System.Drawing.Point(311, 295);
            this.cmbAmountRounding.Name = "cmbAmountRounding";
            this.cmbAmountRounding.Size = new System.Drawing.Size(207, 21);
            this.cmbAmountRounding.TabIndex = 6;
            // 
            // chkAmountRounding
            // 
            this.chkAmountRounding.AutoSize = true;
            this.chkAmountRounding.Location = new System.Drawing.Point(81, 297);
            this.chkAmountRounding.Name = "chkAmountRounding";
            this.chkAmountRounding.Size = new System.Drawing.Size(210, 17);
            this.chkAmountRounding.TabIndex = 5;
            this.chkAmountRounding.Text = "Zaokrąglaj wynikową ilość do pełnych:";
            this.chkAmountRounding.UseVisualStyleBackColor = true;
            this.chkAmountRounding.CheckedChanged += new System.EventHandler(this.chkAmountRounding_CheckedChanged);
            // 
            // rbAmountsOnStockWithMinimal
            // 
            this.rbAmountsOnStockWithMinimal.Location = new System.Drawing.Point(81, 172);
            this.rbAmountsOnStockWithMinimal.Name = "rbAmountsOnStockWithMinimal";
            this.rbAmountsOnStockWithMinimal.Size = new System.Drawing.Size(403, 48);
            this.rbAmountsOnStockWithMinimal.TabIndex = 4;
            this.rbAmountsOnStockWithMinimal.Text = "Uwzględnij stany aktualne oraz minimalne i oblicz ilości tak by zrealizować zamówi" +
    "enia z zachowaniem stanów minimalnych.";
            this.rbAmountsOnStockWithMinimal.UseVisualStyleBackColor = true;
            // 
            // rbAmountsOnStock
            // 
            this.rbAmountsOnStock.AutoSize = true;
            this.rbAmountsOnStock.Location = new System.Drawing.Point(81, 150);
            this.rbAmountsOnStock.Name = "rbAmountsOnStock";
            this.rbAmountsOnStock.Size = new System.Drawing.Size(403, 17);
            this.rbAmountsOnStock.TabIndex = 3;
            this.rbAmountsOnStock.Text = "Uwzględnij aktualne stany i oblicz brakujące ilości do pełnej realizacji zamówień" +
    ".";
            this.rbAmountsOnStock.UseVisualStyleBackColor = true;
            // 
            // rbAmountsSummed
            // 
            this.rbAmountsSummed.AutoSize = true;
            this.rbAmountsSummed.Checked = true;
            this.rbAmountsSummed.Location = new System.Drawing.Point(81, 113);
            this.rbAmountsSummed.Name = "rbAmountsSummed";
            this.rbAmountsSummed.Size = new System.Drawing.Size(229, 17);
            this.rbAmountsSummed.TabIndex = 2;
            this.rbAmountsSummed.TabStop = true;
            this.rbAmountsSummed.Text = "Tylko sumuj ilości z zamówień od odbiorów.";
            this.rbAmountsSummed.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.Location = new System.Drawing.Point(12, 80);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(506, 30);
            this.label9.TabIndex = 1;
            this.label9.Text = "Proszę wybrać tryb generowania ilości na dokumentach ZD:";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Controls.Add(this.pictureBox6);
            this.panel6.Controls.Add(this.lblTitle5);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(574, 62);
            this.panel6.TabIndex = 0;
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
            // lblTitle5
            // 
            this.lblTitle5.AutoSize = true;
            this.lblTitle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle5.Location = new System.Drawing.Point(12, 23);
            this.lblTitle5.Name = "lblTitle5";
            this.lblTitle5.Size = new System.Drawing.Size(355, 18);
            this.lblTitle5.TabIndex = 0;
            this.lblTitle5.Text = "Generowanie Zamówienia do Dostawcy - krok";
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.pnlAmounts);
            this.pnlParent.Controls.Add(this.pnlSuppliers);
            this.pnlParent.Controls.Add(this.pnlDocuments);
            this.pnlParent.Controls.Add(this.pnlAccounts);
            this.pnlParent.Controls.Add(this.pnlDates);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 3);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(574, 377);
            this.pnlParent.TabIndex = 1;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Generuj dokument";
            this.ucWizard1.Location = new System.Drawing.Point(211, 386);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlDates;
            this.ucWizard1.Panel2 = this.pnlAccounts;
            this.ucWizard1.Panel3 = this.pnlDocuments;
            this.ucWizard1.Panel4 = this.pnlSuppliers;
            this.ucWizard1.Panel5 = this.pnlAmounts;
            this.ucWizard1.Panel6 = null;
            this.ucWizard1.Panel7 = null;
            this.ucWizard1.Panel8 = null;
            this.ucWizard1.Panel9 = null;
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 0;
            this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            this.ucWizard1.ZmienionoNrKroku += new System.EventHandler(this.ucWizard1_ZmienionoNrKroku);
            // 
            // frmOrderToSupplierWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 420);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOrderToSupplierWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kreator ZD";
            this.Load += new System.EventHandler(this.frmOrderToSupplierWizard_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlDates.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlAccounts.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlDocuments.ResumeLayout(false);
            this.pnlTitle3.ResumeLayout(false);
            this.pnlTitle3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlSuppliers.ResumeLayout(false);
            this.pnlSuppliers.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pnlAmounts.ResumeLayout(false);
            this.pnlAmounts.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Wizard.ucWizard ucWizard1;
        private System.Windows.Forms.Panel pnlDates;
        private System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Panel pnlAccounts;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Button btnDeselectAllAccounts;
        private System.Windows.Forms.Button btnSelectAllAccounts;
        private System.Windows.Forms.CheckedListBox lbAccounts;
        private System.Windows.Forms.Panel pnlDocuments;
        private System.Windows.Forms.Button btnDeselectAllDocs;
        private System.Windows.Forms.Button btnSelectAllDocs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlTitle3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Panel pnlSuppliers;
        private System.Windows.Forms.Label lblInfo4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblTitle4;
        private System.Windows.Forms.RadioButton rbMultipleDocs;
        private System.Windows.Forms.RadioButton rbSingleDoc;
        private System.Windows.Forms.Button btnDeselectAllSupp;
        private System.Windows.Forms.Button btnSelectAllSupp;
        private System.Windows.Forms.CheckedListBox lbSuppliers;
        private System.Windows.Forms.CheckBox chkGroupByRemarks;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.Panel pnlAmounts;
        private System.Windows.Forms.RadioButton rbAmountsOnStock;
        private System.Windows.Forms.RadioButton rbAmountsSummed;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label lblTitle5;
        private System.Windows.Forms.RadioButton rbAmountsOnStockWithMinimal;
        private System.Windows.Forms.CheckBox chkAmountRounding;
        private System.Windows.Forms.ComboBox cmbAmountRounding;
        private System.Windows.Forms.ListView lvDocuments;
        private System.Windows.Forms.ColumnHeader colNr;
        private System.Windows.Forms.ColumnHeader colStatus;
    }
}
