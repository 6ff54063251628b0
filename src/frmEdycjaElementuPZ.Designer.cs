namespace magazyn
{
    partial class frmEdycjaElementuPZ
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.lblStan = new System.Windows.Forms.Label();
            this.lblBaseCurr2 = new System.Windows.Forms.Label();
            this.lblBaseCurr1 = new System.Windows.Forms.Label();
            this.lblValueCurrency = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.txtKodKreskowy = new System.Windows.Forms.TextBox();
            this.grpTowar = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnWybierzTowar = new System.Windows.Forms.Button();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblStanMaksymalny = new System.Windows.Forms.Label();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtUwagi = new System.Windows.Forms.RichTextBox();
            this.txtWartosc = new magazyn.Controls.LMTextBox();
            this.lblWartosc = new System.Windows.Forms.Label();
            this.lblJM = new System.Windows.Forms.Label();
            this.txtAktualnyStan = new System.Windows.Forms.TextBox();
            this.txtIlosc = new magazyn.Controls.LMTextBox();
            this.lblCenaJednostkowa = new System.Windows.Forms.Label();
            this.txtCenaJednostkowa = new magazyn.Controls.LMTextBox();
            this.pnlOKCancel = new System.Windows.Forms.Panel();
            this.btnSaveAndPrintLabels = new System.Windows.Forms.Button();
            this.btnSaveAndPrint = new System.Windows.Forms.Button();
            this.GrpSerie = new System.Windows.Forms.GroupBox();
            this.pbtnLotNr = new magazyn.Controls.PopupButton();
            this.ctxLotNr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuLotGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLotDedCols = new System.Windows.Forms.ToolStripMenuItem();
            this.dtpExpiryDate = new magazyn.Controls.LMDateTimePicker();
            this.chkExpiryDate = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNumerSerii = new magazyn.Controls.LotNrControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.grpLocations = new System.Windows.Forms.GroupBox();
            this.btnAddLocation = new System.Windows.Forms.Button();
            this.lormenexLocation = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.grpCurrency = new System.Windows.Forms.GroupBox();
            this.txtCurrencyValue = new magazyn.Controls.LMTextBox();
            this.lblFCValue = new System.Windows.Forms.Label();
            this.txtCurrencyPrice = new magazyn.Controls.LMTextBox();
            this.lblCurrencyPrice = new System.Windows.Forms.Label();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.grpItemCreation = new System.Windows.Forms.GroupBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.grpPriceList = new System.Windows.Forms.GroupBox();
            this.cmbPriceList = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblPriceCurrency = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUwagi = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblTowar = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblKodKreskowy = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblIlosc = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.grpTowar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).BeginInit();
            this.tblMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlOKCancel.SuspendLayout();
            this.GrpSerie.SuspendLayout();
            this.ctxLotNr.SuspendLayout();
            this.grpLocations.SuspendLayout();
            this.grpCurrency.SuspendLayout();
            this.grpItemCreation.SuspendLayout();
            this.grpPriceList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUwagi
            // 
            lblUwagi.Location = new System.Drawing.Point(12, 82);
            lblUwagi.Name = "lblUwagi";
            lblUwagi.Size = new System.Drawing.Size(85, 13);
            lblUwagi.TabIndex = 180;
            lblUwagi.Text = "&Uwagi:";
            lblUwagi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTowar
            // 
            lblTowar.Location = new System.Drawing.Point(9, 19);
            lblTowar.Name = "lblTowar";
            lblTowar.Size = new System.Drawing.Size(88, 13);
            lblTowar.TabIndex = 20;
            lblTowar.Text = "&Towar:";
            lblTowar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKodKreskowy
            // 
            lblKodKreskowy.Location = new System.Drawing.Point(9, 46);
            lblKodKreskowy.Name = "lblKodKreskowy";
            lblKodKreskowy.Size = new System.Drawing.Size(88, 13);
            lblKodKreskowy.TabIndex = 50;
            lblKodKreskowy.Text = "&Kod kreskowy:";
            lblKodKreskowy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIlosc
            // 
            lblIlosc.Location = new System.Drawing.Point(6, 15);
            lblIlosc.Name = "lblIlosc";
            lblIlosc.Size = new System.Drawing.Size(91, 13);
            lblIlosc.TabIndex = 80;
            lblIlosc.Text = "&Ilość:";
            lblIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(9, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 13);
            label1.TabIndex = 61;
            label1.Text = "Towar:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(9, 43);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(88, 13);
            label3.TabIndex = 63;
            label3.Text = "&Kod kreskowy:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(213, 69);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(52, 13);
            label4.TabIndex = 68;
            label4.Text = "Grupa:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(9, 69);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(88, 13);
            label5.TabIndex = 69;
            label5.Text = "Jednostka:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(17, 12);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(80, 13);
            label6.TabIndex = 161;
            label6.Text = "Cennik:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStan
            // 
            this.lblStan.Location = new System.Drawing.Point(6, 41);
            this.lblStan.Name = "lblStan";
            this.lblStan.Size = new System.Drawing.Size(91, 13);
            this.lblStan.TabIndex = 130;
            this.lblStan.Text = "Aktualny stan:";
            this.lblStan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBaseCurr2
            // 
            this.lblBaseCurr2.Location = new System.Drawing.Point(409, 15);
            this.lblBaseCurr2.Name = "lblBaseCurr2";
            this.lblBaseCurr2.Size = new System.Drawing.Size(37, 13);
            this.lblBaseCurr2.TabIndex = 191;
            this.lblBaseCurr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBaseCurr1
            // 
            this.lblBaseCurr1.Location = new System.Drawing.Point(409, 41);
            this.lblBaseCurr1.Name = "lblBaseCurr1";
            this.lblBaseCurr1.Size = new System.Drawing.Size(40, 13);
            this.lblBaseCurr1.TabIndex = 192;
            this.lblBaseCurr1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblValueCurrency
            // 
            this.lblValueCurrency.Location = new System.Drawing.Point(409, 41);
            this.lblValueCurrency.Name = "lblValueCurrency";
            this.lblValueCurrency.Size = new System.Drawing.Size(40, 13);
            this.lblValueCurrency.TabIndex = 194;
            this.lblValueCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(266, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.TabIndex = 990;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(359, 3);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(85, 23);
            this.btnAnuluj.TabIndex = 1000;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // txtKodKreskowy
            // 
            this.txtKodKreskowy.Location = new System.Drawing.Point(103, 43);
            this.txtKodKreskowy.Name = "txtKodKreskowy";
            this.txtKodKreskowy.Size = new System.Drawing.Size(300, 20);
            this.txtKodKreskowy.TabIndex = 60;
            this.txtKodKreskowy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKodKreskowy_KeyPress);
            this.txtKodKreskowy.Leave += new System.EventHandler(this.txtKodKreskowy_Leave);
            // 
            // grpTowar
            // 
            this.grpTowar.Controls.Add(this.lormenexArticles);
            this.grpTowar.Controls.Add(this.btnWybierzTowar);
            this.grpTowar.Controls.Add(lblKodKreskowy);
            this.grpTowar.Controls.Add(lblTowar);
            this.grpTowar.Controls.Add(this.txtKodKreskowy);
            this.grpTowar.Location = new System.Drawing.Point(3, 3);
            this.grpTowar.Name = "grpTowar";
            this.grpTowar.Size = new System.Drawing.Size(444, 73);
            this.grpTowar.TabIndex = 0;
            this.grpTowar.TabStop = false;
            this.grpTowar.Text = "Wybór towaru";
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(103, 16);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(300, 21);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 30;
            this.lormenexArticles.Tag = "IDTowaru";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            this.lormenexArticles.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexArticles_FocusLeave);
            // 
            // btnWybierzTowar
            // 
            this.btnWybierzTowar.Location = new System.Drawing.Point(409, 14);
            this.btnWybierzTowar.Name = "btnWybierzTowar";
            this.btnWybierzTowar.Size = new System.Drawing.Size(29, 23);
            this.btnWybierzTowar.TabIndex = 40;
            this.btnWybierzTowar.Text = "...";
            this.btnWybierzTowar.UseVisualStyleBackColor = true;
            this.btnWybierzTowar.Click += new System.EventHandler(this.btnWybierzTowar_Click);
            // 
            // errorP
            // 
            this.errorP.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorP.ContainerControl = this;
            // 
            // lblStanMaksymalny
            // 
            this.lblStanMaksymalny.AutoSize = true;
            this.lblStanMaksymalny.BackColor = System.Drawing.Color.Red;
            this.lblStanMaksymalny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStanMaksymalny.Location = new System.Drawing.Point(9, 61);
            this.lblStanMaksymalny.Name = "lblStanMaksymalny";
            this.lblStanMaksymalny.Size = new System.Drawing.Size(206, 15);
            this.lblStanMaksymalny.TabIndex = 170;
            this.lblStanMaksymalny.Text = "UWAGA: Przekroczony stan maksymalny!";
            this.lblStanMaksymalny.Visible = false;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblMain.Controls.Add(this.groupBox1, 0, 5);
            this.tblMain.Controls.Add(this.pnlOKCancel, 0, 8);
            this.tblMain.Controls.Add(this.GrpSerie, 0, 6);
            this.tblMain.Controls.Add(this.grpTowar, 0, 0);
            this.tblMain.Controls.Add(this.grpLocations, 0, 2);
            this.tblMain.Controls.Add(this.grpCurrency, 0, 3);
            this.tblMain.Controls.Add(this.uxDedicatedFields, 0, 7);
            this.tblMain.Controls.Add(this.grpItemCreation, 0, 1);
            this.tblMain.Controls.Add(this.grpPriceList, 0, 4);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 9;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(457, 545);
            this.tblMain.TabIndex = 201;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtUwagi);
            this.groupBox1.Controls.Add(this.lblBaseCurr1);
            this.groupBox1.Controls.Add(this.lblBaseCurr2);
            this.groupBox1.Controls.Add(this.txtWartosc);
            this.groupBox1.Controls.Add(this.lblStanMaksymalny);
            this.groupBox1.Controls.Add(this.lblWartosc);
            this.groupBox1.Controls.Add(lblUwagi);
            this.groupBox1.Controls.Add(this.lblStan);
            this.groupBox1.Controls.Add(this.lblJM);
            this.groupBox1.Controls.Add(this.txtAktualnyStan);
            this.groupBox1.Controls.Add(lblIlosc);
            this.groupBox1.Controls.Add(this.txtIlosc);
            this.groupBox1.Controls.Add(this.lblCenaJednostkowa);
            this.groupBox1.Controls.Add(this.txtCenaJednostkowa);
            this.groupBox1.Location = new System.Drawing.Point(3, 333);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(444, 118);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // txtUwagi
            // 
            this.txtUwagi.Location = new System.Drawing.Point(103, 79);
            this.txtUwagi.Name = "txtUwagi";
            this.txtUwagi.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtUwagi.Size = new System.Drawing.Size(303, 35);
            this.txtUwagi.TabIndex = 190;
            this.txtUwagi.Text = "";
            this.txtUwagi.Tag = "Uwagi";
            // 
            // txtWartosc
            // 
            this.txtWartosc.BackColor = System.Drawing.SystemColors.Window;
            this.txtWartosc.BindIfNotEnabled = true;
            this.txtWartosc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtWartosc.CustomBinder = null;
            this.txtWartosc.FormatError = false;
            this.txtWartosc.Location = new System.Drawing.Point(332, 38);
            this.txtWartosc.Mandatory = false;
            this.txtWartosc.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtWartosc.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtWartosc.Name = "txtWartosc";
            this.txtWartosc.Precision = 0;
            this.txtWartosc.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtWartosc.Size = new System.Drawing.Size(71, 20);
            this.txtWartosc.TabIndex = 160;
            this.txtWartosc.Text = "0,00";
            this.txtWartosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWartosc.ToolTip = null;
            this.txtWartosc.ToolTipDuration = 3000;
            this.txtWartosc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtWartosc.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtWartosc.TextChanged += new System.EventHandler(this.WartoscTextBox_TextChanged);
            this.txtWartosc.Enter += new System.EventHandler(this.WartoscTextBox_Enter);
            this.txtWartosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWartosc_KeyPress);
            this.txtWartosc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtWartosc_KeyUp);
            // 
            // lblWartosc
            // 
            this.lblWartosc.Location = new System.Drawing.Point(249, 41);
            this.lblWartosc.Name = "lblWartosc";
            this.lblWartosc.Size = new System.Drawing.Size(78, 13);
            this.lblWartosc.TabIndex = 150;
            this.lblWartosc.Text = "&Wartość:";
            this.lblWartosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblJM
            // 
            this.lblJM.AutoSize = true;
            this.lblJM.Location = new System.Drawing.Point(175, 15);
            this.lblJM.Name = "lblJM";
            this.lblJM.Size = new System.Drawing.Size(0, 13);
            this.lblJM.TabIndex = 100;
            // 
            // txtAktualnyStan
            // 
            this.txtAktualnyStan.Location = new System.Drawing.Point(103, 38);
            this.txtAktualnyStan.Name = "txtAktualnyStan";
            this.txtAktualnyStan.ReadOnly = true;
            this.txtAktualnyStan.Size = new System.Drawing.Size(68, 20);
            this.txtAktualnyStan.TabIndex = 140;
            this.txtAktualnyStan.TabStop = false;
            this.txtAktualnyStan.Text = "0";
            this.txtAktualnyStan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIlosc
            // 
            this.txtIlosc.BackColor = System.Drawing.SystemColors.Window;
            this.txtIlosc.BindIfNotEnabled = true;
            this.txtIlosc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtIlosc.CustomBinder = null;
            this.txtIlosc.FormatError = false;
            this.txtIlosc.Location = new System.Drawing.Point(103, 12);
            this.txtIlosc.Mandatory = false;
            this.txtIlosc.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtIlosc.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtIlosc.Name = "txtIlosc";
            this.txtIlosc.Precision = 0;
            this.txtIlosc.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtIlosc.Size = new System.Drawing.Size(68, 20);
            this.txtIlosc.TabIndex = 90;
            this.txtIlosc.Tag = "Ilosc";
            this.txtIlosc.Text = "0";
            this.txtIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIlosc.ToolTip = null;
            this.txtIlosc.ToolTipDuration = 3000;
            this.txtIlosc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtIlosc.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtIlosc.TextChanged += new System.EventHandler(this.iloscTextBox_TextChanged);
            this.txtIlosc.Enter += new System.EventHandler(this.txtIlosc_Enter);
            this.txtIlosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            // 
            // lblCenaJednostkowa
            // 
            this.lblCenaJednostkowa.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCenaJednostkowa.Location = new System.Drawing.Point(246, 15);
            this.lblCenaJednostkowa.Name = "lblCenaJednostkowa";
            this.lblCenaJednostkowa.Size = new System.Drawing.Size(81, 13);
            this.lblCenaJednostkowa.TabIndex = 110;
            this.lblCenaJednostkowa.Text = "&Cena:";
            this.lblCenaJednostkowa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCenaJednostkowa
            // 
            this.txtCenaJednostkowa.BackColor = System.Drawing.SystemColors.Window;
            this.txtCenaJednostkowa.BindIfNotEnabled = true;
            this.txtCenaJednostkowa.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtCenaJednostkowa.CustomBinder = null;
            this.txtCenaJednostkowa.FormatError = false;
            this.txtCenaJednostkowa.Location = new System.Drawing.Point(332, 12);
            this.txtCenaJednostkowa.Mandatory = false;
            this.txtCenaJednostkowa.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtCenaJednostkowa.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtCenaJednostkowa.Name = "txtCenaJednostkowa";
            this.txtCenaJednostkowa.Precision = 0;
            this.txtCenaJednostkowa.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCenaJednostkowa.Size = new System.Drawing.Size(71, 20);
            this.txtCenaJednostkowa.TabIndex = 120;
            this.txtCenaJednostkowa.Tag = "CenaJednostkowa";
            this.txtCenaJednostkowa.Text = "0,00";
            this.txtCenaJednostkowa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCenaJednostkowa.ToolTip = null;
            this.txtCenaJednostkowa.ToolTipDuration = 3000;
            this.txtCenaJednostkowa.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCenaJednostkowa.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCenaJednostkowa.TextChanged += new System.EventHandler(this.cenaJednostkowaTextBox_TextChanged);
            this.txtCenaJednostkowa.Enter += new System.EventHandler(this.cenaJednostkowaTextBox_Enter);
            this.txtCenaJednostkowa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCenaJednostkowa_KeyPress);
            this.txtCenaJednostkowa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCenaJednostkowa_KeyUp);
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.Controls.Add(this.btnSaveAndPrintLabels);
            this.pnlOKCancel.Controls.Add(this.btnSaveAndPrint);
            this.pnlOKCancel.Controls.Add(this.btnOK);
            this.pnlOKCancel.Controls.Add(this.btnAnuluj);
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOKCancel.Location = new System.Drawing.Point(3, 509);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Size = new System.Drawing.Size(451, 33);
            this.pnlOKCancel.TabIndex = 7;
            // 
            // btnSaveAndPrintLabels
            // 
            this.btnSaveAndPrintLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrintLabels.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnSaveAndPrintLabels.Location = new System.Drawing.Point(56, 3);
            this.btnSaveAndPrintLabels.Name = "btnSaveAndPrintLabels";
            this.btnSaveAndPrintLabels.Size = new System.Drawing.Size(41, 23);
            this.btnSaveAndPrintLabels.TabIndex = 1002;
            this.toolTip.SetToolTip(this.btnSaveAndPrintLabels, "Zapisz i drukuj etykiety");
            this.btnSaveAndPrintLabels.UseVisualStyleBackColor = true;
            this.btnSaveAndPrintLabels.Click += new System.EventHandler(this.btnSaveAndPrintLabels_Click);
            // 
            // btnSaveAndPrint
            // 
            this.btnSaveAndPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrint.Image = global::magazyn.Properties.Resources.Print;
            this.btnSaveAndPrint.Location = new System.Drawing.Point(9, 3);
            this.btnSaveAndPrint.Name = "btnSaveAndPrint";
            this.btnSaveAndPrint.Size = new System.Drawing.Size(41, 23);
            this.btnSaveAndPrint.TabIndex = 1001;
            this.toolTip.SetToolTip(this.btnSaveAndPrint, "Zapisz i drukuj");
            this.btnSaveAndPrint.UseVisualStyleBackColor = true;
            this.btnSaveAndPrint.Click += new System.EventHandler(this.btnSaveAndPrint_Click);
            // 
            // GrpSerie
            // 
            this.GrpSerie.Controls.Add(this.pbtnLotNr);
            this.GrpSerie.Controls.Add(this.dtpExpiryDate);
            this.GrpSerie.Controls.Add(this.chkExpiryDate);
            this.GrpSerie.Controls.Add(this.label2);
            this.GrpSerie.Controls.Add(this.txtNumerSerii);
            this.GrpSerie.Location = new System.Drawing.Point(3, 457);
            this.GrpSerie.Name = "GrpSerie";
            this.GrpSerie.Size = new System.Drawing.Size(444, 38);
            this.GrpSerie.TabIndex = 5;
            this.GrpSerie.TabStop = false;
            // 
            // pbtnLotNr
            // 
            this.pbtnLotNr.ButtonText = "";
            this.pbtnLotNr.ButtonTextAlwaysVisisble = false;
            this.pbtnLotNr.ContextMenuStrip = this.ctxLotNr;
            this.pbtnLotNr.Image = null;
            this.pbtnLotNr.IsTextVisible = false;
            this.pbtnLotNr.Location = new System.Drawing.Point(407, 11);
            this.pbtnLotNr.Name = "pbtnLotNr";
            this.pbtnLotNr.Permitted = true;
            this.pbtnLotNr.PersistLastSelectedItem = true;
            this.pbtnLotNr.Size = new System.Drawing.Size(37, 21);
            this.pbtnLotNr.TabIndex = 242;
            // 
            // ctxLotNr
            // 
            this.ctxLotNr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLotGenerate,
            this.mnuLotDedCols});
            this.ctxLotNr.Name = "ctxLotNr";
            this.ctxLotNr.Size = new System.Drawing.Size(193, 48);
            // 
            // mnuLotGenerate
            // 
            this.mnuLotGenerate.Checked = true;
            this.mnuLotGenerate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuLotGenerate.Image = global::magazyn.Properties.Resources.batch16;
            this.mnuLotGenerate.Name = "mnuLotGenerate";
            this.mnuLotGenerate.Size = new System.Drawing.Size(192, 22);
            this.mnuLotGenerate.Text = "Generuj";
            this.mnuLotGenerate.Click += new System.EventHandler(this.mnuLotGenerate_Click);
            // 
            // mnuLotDedCols
            // 
            this.mnuLotDedCols.Image = global::magazyn.Properties.Resources.Edit;
            this.mnuLotDedCols.Name = "mnuLotDedCols";
            this.mnuLotDedCols.Size = new System.Drawing.Size(192, 22);
            this.mnuLotDedCols.Text = "Kolumny dedykowane";
            this.mnuLotDedCols.Click += new System.EventHandler(this.mnuLotDedCols_Click);
            // 
            // dtpExpiryDate
            // 
            this.dtpExpiryDate.BindIfNotEnabled = true;
            this.dtpExpiryDate.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.dtpExpiryDate.CustomBinder = null;
            this.dtpExpiryDate.CustomFormat = "";
            this.dtpExpiryDate.Location = new System.Drawing.Point(103, 11);
            this.dtpExpiryDate.Mandatory = false;
            this.dtpExpiryDate.Name = "dtpExpiryDate";
            this.dtpExpiryDate.NullableValue = new System.DateTime(2017, 3, 24, 17, 15, 38, 166);
            this.dtpExpiryDate.Size = new System.Drawing.Size(130, 20);
            this.dtpExpiryDate.TabIndex = 220;
            this.dtpExpiryDate.Tag = "DataWaznosci";
            this.dtpExpiryDate.Value = new System.DateTime(2017, 3, 24, 17, 15, 38, 166);
            // 
            // chkExpiryDate
            // 
            this.chkExpiryDate.AutoSize = true;
            this.chkExpiryDate.Checked = true;
            this.chkExpiryDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExpiryDate.Location = new System.Drawing.Point(6, 12);
            this.chkExpiryDate.Name = "chkExpiryDate";
            this.chkExpiryDate.Size = new System.Drawing.Size(96, 17);
            this.chkExpiryDate.TabIndex = 241;
            this.chkExpiryDate.Text = "Data ważności";
            this.chkExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExpiryDate.UseVisualStyleBackColor = true;
            this.chkExpiryDate.CheckedChanged += new System.EventHandler(this.chkExpiryDate_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(239, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 230;
            this.label2.Text = "Numer serii";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumerSerii
            // 
            this.txtNumerSerii.BindIfNotEnabled = false;
            this.txtNumerSerii.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNumerSerii.CustomBinder = this.txtNumerSerii;
            this.txtNumerSerii.Location = new System.Drawing.Point(313, 11);
            this.txtNumerSerii.Mandatory = false;
            this.txtNumerSerii.Name = "txtNumerSerii";
            this.txtNumerSerii.Size = new System.Drawing.Size(93, 21);
            this.txtNumerSerii.TabIndex = 240;
            this.txtNumerSerii.Tag = "NumerSerii";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // grpLocations
            // 
            this.grpLocations.Controls.Add(this.btnAddLocation);
            this.grpLocations.Controls.Add(this.lormenexLocation);
            this.grpLocations.Controls.Add(this.lblLocation);
            this.grpLocations.Location = new System.Drawing.Point(3, 181);
            this.grpLocations.Name = "grpLocations";
            this.grpLocations.Size = new System.Drawing.Size(444, 38);
            this.grpLocations.TabIndex = 2;
            this.grpLocations.TabStop = false;
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.Image = global::magazyn.Properties.Resources.Dodaj;
            this.btnAddLocation.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddLocation.Location = new System.Drawing.Point(381, 10);
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.Size = new System.Drawing.Size(25, 25);
            this.btnAddLocation.TabIndex = 67;
            this.btnAddLocation.Tag = "";
            this.btnAddLocation.UseVisualStyleBackColor = true;
            this.btnAddLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
            // 
            // lormenexLocation
            // 
            this.lormenexLocation.AutoLinkItemAndAccountColumns = false;
            this.lormenexLocation.BindIfNotEnabled = true;
            this.lormenexLocation.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexLocation.CustomBinder = null;
            this.lormenexLocation.DynamicGrid = null;
            this.lormenexLocation.FiltersTable = "Filters";
            this.lormenexLocation.GridSettingsTable = "GridSettings";
            this.lormenexLocation.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexLocation.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexLocation.IdColumn = null;
            this.lormenexLocation.Location = new System.Drawing.Point(174, 13);
            this.lormenexLocation.Mandatory = false;
            this.lormenexLocation.Name = "lormenexLocation";
            this.lormenexLocation.NameColumn = null;
            this.lormenexLocation.ReadOnly = false;
            this.lormenexLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexLocation.SelectedID = int.MinValue;
            this.lormenexLocation.Size = new System.Drawing.Size(197, 23);
            this.lormenexLocation.SqlConnectionString = null;
            this.lormenexLocation.SqlParameters = null;
            this.lormenexLocation.SqlQuery = null;
            this.lormenexLocation.TabIndex = 66;
            this.lormenexLocation.Tag = "IDWarehouseLocation";
            this.lormenexLocation.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexLocation_SelectedItemChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(12, 16);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(156, 13);
            this.lblLocation.TabIndex = 64;
            this.lblLocation.Text = "Lokalizacja magazynowa";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpCurrency
            // 
            this.grpCurrency.Controls.Add(this.lblPriceCurrency);
            this.grpCurrency.Controls.Add(this.txtCurrencyValue);
            this.grpCurrency.Controls.Add(this.lblFCValue);
            this.grpCurrency.Controls.Add(this.txtCurrencyPrice);
            this.grpCurrency.Controls.Add(this.lblCurrencyPrice);
            this.grpCurrency.Controls.Add(this.lblValueCurrency);
            this.grpCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCurrency.Location = new System.Drawing.Point(3, 225);
            this.grpCurrency.Name = "grpCurrency";
            this.grpCurrency.Size = new System.Drawing.Size(451, 60);
            this.grpCurrency.TabIndex = 3;
            this.grpCurrency.TabStop = false;
            this.grpCurrency.Text = "Cena i wartość w walucie obcej";
            // 
            // txtCurrencyValue
            // 
            this.txtCurrencyValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurrencyValue.BindIfNotEnabled = true;
            this.txtCurrencyValue.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtCurrencyValue.CustomBinder = null;
            this.txtCurrencyValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCurrencyValue.FormatError = false;
            this.txtCurrencyValue.Location = new System.Drawing.Point(332, 37);
            this.txtCurrencyValue.Mandatory = false;
            this.txtCurrencyValue.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtCurrencyValue.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtCurrencyValue.Name = "txtCurrencyValue";
            this.txtCurrencyValue.Precision = 0;
            this.txtCurrencyValue.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCurrencyValue.Size = new System.Drawing.Size(71, 20);
            this.txtCurrencyValue.TabIndex = 197;
            this.txtCurrencyValue.Tag = "";
            this.txtCurrencyValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrencyValue.ToolTip = null;
            this.txtCurrencyValue.ToolTipDuration = 3000;
            this.txtCurrencyValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCurrencyValue.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCurrencyValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCurrencyValue_KeyUp);
            // 
            // lblFCValue
            // 
            this.lblFCValue.Location = new System.Drawing.Point(266, 39);
            this.lblFCValue.Name = "lblFCValue";
            this.lblFCValue.Size = new System.Drawing.Size(62, 13);
            this.lblFCValue.TabIndex = 196;
            this.lblFCValue.Text = "Wartość:";
            this.lblFCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCurrencyPrice
            // 
            this.txtCurrencyPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurrencyPrice.BindIfNotEnabled = true;
            this.txtCurrencyPrice.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtCurrencyPrice.CustomBinder = null;
            this.txtCurrencyPrice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCurrencyPrice.FormatError = false;
            this.txtCurrencyPrice.Location = new System.Drawing.Point(332, 11);
            this.txtCurrencyPrice.Mandatory = false;
            this.txtCurrencyPrice.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtCurrencyPrice.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtCurrencyPrice.Name = "txtCurrencyPrice";
            this.txtCurrencyPrice.Precision = 0;
            this.txtCurrencyPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCurrencyPrice.Size = new System.Drawing.Size(71, 20);
            this.txtCurrencyPrice.TabIndex = 195;
            this.txtCurrencyPrice.Tag = "CurrencyPrice";
            this.txtCurrencyPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrencyPrice.ToolTip = null;
            this.txtCurrencyPrice.ToolTipDuration = 3000;
            this.txtCurrencyPrice.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCurrencyPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCurrencyPrice.Enter += new System.EventHandler(this.txtCurrencyPrice_Enter);
            this.txtCurrencyPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCurrencyPrice_KeyUp);
            // 
            // lblCurrencyPrice
            // 
            this.lblCurrencyPrice.Location = new System.Drawing.Point(266, 13);
            this.lblCurrencyPrice.Name = "lblCurrencyPrice";
            this.lblCurrencyPrice.Size = new System.Drawing.Size(62, 13);
            this.lblCurrencyPrice.TabIndex = 192;
            this.lblCurrencyPrice.Text = "Cena:";
            this.lblCurrencyPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxDedicatedFields
            // 
            this.uxDedicatedFields.AllowMoveToTab = false;
            this.uxDedicatedFields.AllowResizeParentWindow = true;
            this.uxDedicatedFields.AutoLayoutParentForm = true;
            this.uxDedicatedFields.AutoScroll = true;
            this.uxDedicatedFields.AutoScrollLayoutPanel = false;
            this.uxDedicatedFields.AutoSpan = true;
            this.uxDedicatedFields.BackColor = System.Drawing.SystemColors.Control;
            this.uxDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDedicatedFields.DocumentType = null;
            this.uxDedicatedFields.IsDedFieldsTabbed = false;
            this.uxDedicatedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.uxDedicatedFields.ItemGroup = null;
            this.uxDedicatedFields.Label = null;
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 501);
            this.uxDedicatedFields.MinLabelWidth = 76;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(451, 2);
            this.uxDedicatedFields.TabIndex = 6;
            this.uxDedicatedFields.Table = "ElementRuchuMagazynowego";
            this.uxDedicatedFields.UseTableLayout = false;
            // 
            // grpItemCreation
            // 
            this.grpItemCreation.Controls.Add(label5);
            this.grpItemCreation.Controls.Add(label4);
            this.grpItemCreation.Controls.Add(this.cmbGroup);
            this.grpItemCreation.Controls.Add(this.cmbUnit);
            this.grpItemCreation.Controls.Add(this.txtBarcode);
            this.grpItemCreation.Controls.Add(this.txtItemName);
            this.grpItemCreation.Controls.Add(label3);
            this.grpItemCreation.Controls.Add(label1);
            this.grpItemCreation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpItemCreation.Location = new System.Drawing.Point(3, 82);
            this.grpItemCreation.Name = "grpItemCreation";
            this.grpItemCreation.Size = new System.Drawing.Size(451, 93);
            this.grpItemCreation.TabIndex = 1;
            this.grpItemCreation.TabStop = false;
            this.grpItemCreation.Text = "Wybór towaru";
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(274, 66);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(129, 21);
            this.cmbGroup.TabIndex = 67;
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(103, 66);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(72, 21);
            this.cmbUnit.TabIndex = 66;
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(103, 40);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(300, 20);
            this.txtBarcode.TabIndex = 65;
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKodKreskowy_KeyPress);
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new System.Drawing.Point(103, 14);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(300, 20);
            this.txtItemName.TabIndex = 64;
            // 
            // grpPriceList
            // 
            this.grpPriceList.Controls.Add(this.cmbPriceList);
            this.grpPriceList.Controls.Add(label6);
            this.grpPriceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPriceList.Location = new System.Drawing.Point(3, 291);
            this.grpPriceList.Name = "grpPriceList";
            this.grpPriceList.Size = new System.Drawing.Size(451, 36);
            this.grpPriceList.TabIndex = 8;
            this.grpPriceList.TabStop = false;
            this.grpPriceList.Visible = false;
            // 
            // cmbPriceList
            // 
            this.cmbPriceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceList.FormattingEnabled = true;
            this.cmbPriceList.Location = new System.Drawing.Point(103, 10);
            this.cmbPriceList.Name = "cmbPriceList";
            this.cmbPriceList.Size = new System.Drawing.Size(300, 21);
            this.cmbPriceList.TabIndex = 162;
            this.cmbPriceList.SelectedIndexChanged += new System.EventHandler(this.cmbPriceList_SelectedIndexChanged);
            // 
            // lblPriceCurrency
            // 
            this.lblPriceCurrency.Location = new System.Drawing.Point(406, 14);
            this.lblPriceCurrency.Name = "lblPriceCurrency";
            this.lblPriceCurrency.Size = new System.Drawing.Size(40, 13);
            this.lblPriceCurrency.TabIndex = 198;
            this.lblPriceCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmEdycjaElementuPZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(457, 545);
            this.Controls.Add(this.tblMain);
            this.DefaultButton = this.btnSaveAndPrint;
            this.DefaultButton2 = this.btnSaveAndPrintLabels;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEdycjaElementuPZ";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "ElementRuchuMagazynowego";
            this.Load += new System.EventHandler(this.frmEdycjaElementuPZ_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEdycjaElementuPZ_KeyUp);
            this.grpTowar.ResumeLayout(false);
            this.grpTowar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            this.tblMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlOKCancel.ResumeLayout(false);
            this.GrpSerie.ResumeLayout(false);
            this.GrpSerie.PerformLayout();
            this.ctxLotNr.ResumeLayout(false);
            this.grpLocations.ResumeLayout(false);
            this.grpCurrency.ResumeLayout(false);
            this.grpCurrency.PerformLayout();
            this.grpItemCreation.ResumeLayout(false);
            this.grpItemCreation.PerformLayout();
            this.grpPriceList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStan;
        private System.Windows.Forms.Label lblBaseCurr2;
        private System.Windows.Forms.Label lblBaseCurr1;
        private System.Windows.Forms.Label lblValueCurrency;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.TextBox txtKodKreskowy;
        private System.Windows.Forms.GroupBox grpTowar;
        private System.Windows.Forms.Button btnWybierzTowar;
        private System.Windows.Forms.ErrorProvider errorP;
        private System.Windows.Forms.Label lblStanMaksymalny;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.GroupBox groupBox1;
        protected magazyn.Controls.LMTextBox txtWartosc;
        private System.Windows.Forms.Label lblWartosc;
        private System.Windows.Forms.Label lblJM;
        protected System.Windows.Forms.TextBox txtAktualnyStan;
        protected magazyn.Controls.LMTextBox txtIlosc;
        private System.Windows.Forms.Label lblCenaJednostkowa;
        protected magazyn.Controls.LMTextBox txtCenaJednostkowa;
        private System.Windows.Forms.Panel pnlOKCancel;
        private System.Windows.Forms.GroupBox GrpSerie;
        private magazyn.Controls.LMDateTimePicker dtpExpiryDate;
        private magazyn.Controls.LotNrControl txtNumerSerii;
        private System.Windows.Forms.Label label2;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox grpLocations;
        private magazyn.HintTextBoxNS.HintTextBox lormenexLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Button btnAddLocation;
        private magazyn.Controls.LMTextBox txtCurrencyPrice;
        private System.Windows.Forms.Label lblCurrencyPrice;
        private System.Windows.Forms.GroupBox grpCurrency;
        protected System.Windows.Forms.RichTextBox txtUwagi;
        private System.Windows.Forms.CheckBox chkExpiryDate;
        private System.Windows.Forms.Button btnSaveAndPrint;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private magazyn.Controls.LMTextBox txtCurrencyValue;
        private System.Windows.Forms.Label lblFCValue;
        private System.Windows.Forms.GroupBox grpItemCreation;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnSaveAndPrintLabels;
        private System.Windows.Forms.Label lblPriceCurrency;
        private magazyn.Controls.PopupButton pbtnLotNr;
        private System.Windows.Forms.ContextMenuStrip ctxLotNr;
        private System.Windows.Forms.ToolStripMenuItem mnuLotGenerate;
        private System.Windows.Forms.ToolStripMenuItem mnuLotDedCols;
        private System.Windows.Forms.GroupBox grpPriceList;
        private System.Windows.Forms.ComboBox cmbPriceList;
    }
}
