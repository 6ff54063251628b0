namespace magazyn
{
    partial class frmEdycjaElementuPrzesunieciaMM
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblKodKreskowy;
            System.Windows.Forms.Label lblTowar;
            System.Windows.Forms.Label lblIlosc;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEdycjaElementuPrzesunieciaMM));
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblDoMagazynu = new System.Windows.Forms.Label();
            this.lblZMagazynu = new System.Windows.Forms.Label();
            this.lblUwagi = new System.Windows.Forms.Label();
            this.grpTowar = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnWybierzTowar = new System.Windows.Forms.Button();
            this.txtKodKreskowy = new System.Windows.Forms.TextBox();
            this.lblJM = new System.Windows.Forms.Label();
            this.txtIlosc = new magazyn.Controls.LMTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.uxDeliveries = new magazyn.Controls.DocUtils.ucDeliveries();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtPrice = new magazyn.Controls.LMTextBox();
            this.lblMinStock = new System.Windows.Forms.Label();
            this.txtUwagi = new System.Windows.Forms.RichTextBox();
            this.lormenexDstWarehouse = new magazyn.HintTextBoxNS.HintTextBox();
            this.lormenexSrcWarehouse = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnAddLocation = new System.Windows.Forms.Button();
            this.lormenexLocation = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSaveAndPrint = new System.Windows.Forms.Button();
            this.btnSerials = new System.Windows.Forms.Button();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            lblKodKreskowy = new System.Windows.Forms.Label();
            lblTowar = new System.Windows.Forms.Label();
            lblIlosc = new System.Windows.Forms.Label();
            this.grpTowar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblKodKreskowy
            // 
            lblKodKreskowy.Location = new System.Drawing.Point(6, 51);
            lblKodKreskowy.Name = "lblKodKreskowy";
            lblKodKreskowy.Size = new System.Drawing.Size(77, 13);
            lblKodKreskowy.TabIndex = 50;
            lblKodKreskowy.Text = "&Kod kreskowy:";
            lblKodKreskowy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTowar
            // 
            lblTowar.Location = new System.Drawing.Point(6, 19);
            lblTowar.Name = "lblTowar";
            lblTowar.Size = new System.Drawing.Size(77, 13);
            lblTowar.TabIndex = 20;
            lblTowar.Text = "&Towar:";
            lblTowar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIlosc
            // 
            lblIlosc.Location = new System.Drawing.Point(6, 22);
            lblIlosc.Name = "lblIlosc";
            lblIlosc.Size = new System.Drawing.Size(77, 13);
            lblIlosc.TabIndex = 80;
            lblIlosc.Text = "&Ilość:";
            lblIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(201, 22);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(44, 13);
            this.lblPrice.TabIndex = 182;
            this.lblPrice.Text = "&Cena:";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDoMagazynu
            // 
            this.lblDoMagazynu.Location = new System.Drawing.Point(6, 81);
            this.lblDoMagazynu.Name = "lblDoMagazynu";
            this.lblDoMagazynu.Size = new System.Drawing.Size(77, 13);
            this.lblDoMagazynu.TabIndex = 120;
            this.lblDoMagazynu.Text = "&Do magazynu:";
            this.lblDoMagazynu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblZMagazynu
            // 
            this.lblZMagazynu.Location = new System.Drawing.Point(6, 51);
            this.lblZMagazynu.Name = "lblZMagazynu";
            this.lblZMagazynu.Size = new System.Drawing.Size(77, 13);
            this.lblZMagazynu.TabIndex = 100;
            this.lblZMagazynu.Text = "&Z magazynu:";
            this.lblZMagazynu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUwagi
            // 
            this.lblUwagi.AutoSize = true;
            this.lblUwagi.Location = new System.Drawing.Point(9, 127);
            this.lblUwagi.Name = "lblUwagi";
            this.lblUwagi.Size = new System.Drawing.Size(40, 13);
            this.lblUwagi.TabIndex = 170;
            this.lblUwagi.Text = "&Uwagi:";
            // 
            // grpTowar
            // 
            this.grpTowar.Controls.Add(this.lormenexArticles);
            this.grpTowar.Controls.Add(this.btnWybierzTowar);
            this.grpTowar.Controls.Add(lblKodKreskowy);
            this.grpTowar.Controls.Add(lblTowar);
            this.grpTowar.Controls.Add(this.txtKodKreskowy);
            this.grpTowar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTowar.Location = new System.Drawing.Point(3, 3);
            this.grpTowar.Name = "grpTowar";
            this.grpTowar.Size = new System.Drawing.Size(361, 79);
            this.grpTowar.TabIndex = 20;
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
            this.lormenexArticles.Location = new System.Drawing.Point(89, 16);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(218, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 30;
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // btnWybierzTowar
            // 
            this.btnWybierzTowar.Location = new System.Drawing.Point(313, 14);
            this.btnWybierzTowar.Name = "btnWybierzTowar";
            this.btnWybierzTowar.Size = new System.Drawing.Size(29, 23);
            this.btnWybierzTowar.TabIndex = 40;
            this.btnWybierzTowar.Text = "...";
            this.btnWybierzTowar.UseVisualStyleBackColor = true;
            this.btnWybierzTowar.Click += new System.EventHandler(this.btnWybierzTowar_Click);
            // 
            // txtKodKreskowy
            // 
            this.txtKodKreskowy.Location = new System.Drawing.Point(89, 48);
            this.txtKodKreskowy.Name = "txtKodKreskowy";
            this.txtKodKreskowy.Size = new System.Drawing.Size(218, 20);
            this.txtKodKreskowy.TabIndex = 60;
            this.txtKodKreskowy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKodKreskowy_KeyPress);
            this.txtKodKreskowy.Leave += new System.EventHandler(this.txtKodKreskowy_Leave);
            // 
            // lblJM
            // 
            this.lblJM.AutoSize = true;
            this.lblJM.Location = new System.Drawing.Point(163, 22);
            this.lblJM.Name = "lblJM";
            this.lblJM.Size = new System.Drawing.Size(0, 13);
            this.lblJM.TabIndex = 90;
            // 
            // txtIlosc
            // 
            this.txtIlosc.BackColor = System.Drawing.SystemColors.Window;
            this.txtIlosc.BindIfNotEnabled = true;
            this.txtIlosc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtIlosc.CustomBinder = null;
            this.txtIlosc.FormatError = false;
            this.txtIlosc.Location = new System.Drawing.Point(89, 19);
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
            this.txtIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIlosc.ToolTip = null;
            this.txtIlosc.ToolTipDuration = 3000;
            this.txtIlosc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtIlosc.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtIlosc.TextChanged += new System.EventHandler(this.txtIlosc_TextChanged);
            this.txtIlosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(282, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 250;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(201, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 240;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorP
            // 
            this.errorP.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorP.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.uxDeliveries, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.grpTowar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.uxDedicatedFields, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(367, 452);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // uxDeliveries
            // 
            this.uxDeliveries.Amount = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.uxDeliveries.Date = new System.DateTime(2019, 8, 18, 14, 27, 46, 445);
            this.uxDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDeliveries.Location = new System.Drawing.Point(3, 309);
            this.uxDeliveries.Name = "uxDeliveries";
            this.uxDeliveries.RecalculateWindowsHeight = true;
            this.uxDeliveries.ShowDeliveriesExclamation = false;
            this.uxDeliveries.Size = new System.Drawing.Size(361, 108);
            this.uxDeliveries.TabIndex = 201;
            this.uxDeliveries.Title = "Podgląd i wybór dostaw";
            this.uxDeliveries.AmountChanged += new System.EventHandler<System.EventArgs>(this.uxDeliveries_AmountChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Controls.Add(this.txtPrice);
            this.groupBox1.Controls.Add(this.lblMinStock);
            this.groupBox1.Controls.Add(this.txtUwagi);
            this.groupBox1.Controls.Add(this.lormenexDstWarehouse);
            this.groupBox1.Controls.Add(this.lormenexSrcWarehouse);
            this.groupBox1.Controls.Add(this.btnAddLocation);
            this.groupBox1.Controls.Add(this.lormenexLocation);
            this.groupBox1.Controls.Add(this.lblLocation);
            this.groupBox1.Controls.Add(lblIlosc);
            this.groupBox1.Controls.Add(this.lblUwagi);
            this.groupBox1.Controls.Add(this.txtIlosc);
            this.groupBox1.Controls.Add(this.lblDoMagazynu);
            this.groupBox1.Controls.Add(this.lblJM);
            this.groupBox1.Controls.Add(this.lblZMagazynu);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(361, 207);
            this.groupBox1.TabIndex = 70;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wybór ilości i magazynów";
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrice.BindIfNotEnabled = true;
            this.txtPrice.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtPrice.CustomBinder = null;
            this.txtPrice.FormatError = false;
            this.txtPrice.Location = new System.Drawing.Point(251, 19);
            this.txtPrice.Mandatory = false;
            this.txtPrice.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtPrice.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Precision = 0;
            this.txtPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtPrice.Size = new System.Drawing.Size(68, 20);
            this.txtPrice.TabIndex = 183;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrice.ToolTip = null;
            this.txtPrice.ToolTipDuration = 3000;
            this.txtPrice.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblMinStock
            // 
            this.lblMinStock.AutoSize = true;
            this.lblMinStock.BackColor = System.Drawing.Color.Red;
            this.lblMinStock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMinStock.Location = new System.Drawing.Point(153, 1);
            this.lblMinStock.Name = "lblMinStock";
            this.lblMinStock.Size = new System.Drawing.Size(194, 15);
            this.lblMinStock.TabIndex = 181;
            this.lblMinStock.Text = "UWAGA: Przekroczony stan minimalny!";
            this.lblMinStock.Visible = false;
            // 
            // txtUwagi
            // 
            this.txtUwagi.Location = new System.Drawing.Point(9, 145);
            this.txtUwagi.Name = "txtUwagi";
            this.txtUwagi.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtUwagi.Size = new System.Drawing.Size(310, 56);
            this.txtUwagi.TabIndex = 180;
            this.txtUwagi.Tag = "Uwagi";
            this.txtUwagi.Text = "";
            // 
            // lormenexDstWarehouse
            // 
            this.lormenexDstWarehouse.AutoLinkItemAndAccountColumns = false;
            this.lormenexDstWarehouse.BindIfNotEnabled = true;
            this.lormenexDstWarehouse.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDstWarehouse.CustomBinder = null;
            this.lormenexDstWarehouse.DynamicGrid = null;
            this.lormenexDstWarehouse.FiltersTable = "Filters";
            this.lormenexDstWarehouse.GridSettingsTable = "GridSettings";
            this.lormenexDstWarehouse.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDstWarehouse.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDstWarehouse.IdColumn = null;
            this.lormenexDstWarehouse.Location = new System.Drawing.Point(89, 78);
            this.lormenexDstWarehouse.Mandatory = false;
            this.lormenexDstWarehouse.Name = "lormenexDstWarehouse";
            this.lormenexDstWarehouse.NameColumn = null;
            this.lormenexDstWarehouse.ReadOnly = false;
            this.lormenexDstWarehouse.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDstWarehouse.SelectedID = int.MinValue;
            this.lormenexDstWarehouse.Size = new System.Drawing.Size(230, 20);
            this.lormenexDstWarehouse.SqlConnectionString = null;
            this.lormenexDstWarehouse.SqlParameters = null;
            this.lormenexDstWarehouse.SqlQuery = null;
            this.lormenexDstWarehouse.TabIndex = 130;
            this.lormenexDstWarehouse.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.cmbDoMagazynu_SelectedIndexChanged);
            // 
            // lormenexSrcWarehouse
            // 
            this.lormenexSrcWarehouse.AutoLinkItemAndAccountColumns = false;
            this.lormenexSrcWarehouse.BindIfNotEnabled = true;
            this.lormenexSrcWarehouse.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexSrcWarehouse.CustomBinder = null;
            this.lormenexSrcWarehouse.DynamicGrid = null;
            this.lormenexSrcWarehouse.FiltersTable = "Filters";
            this.lormenexSrcWarehouse.GridSettingsTable = "GridSettings";
            this.lormenexSrcWarehouse.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexSrcWarehouse.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexSrcWarehouse.IdColumn = null;
            this.lormenexSrcWarehouse.Location = new System.Drawing.Point(89, 48);
            this.lormenexSrcWarehouse.Mandatory = false;
            this.lormenexSrcWarehouse.Name = "lormenexSrcWarehouse";
            this.lormenexSrcWarehouse.NameColumn = null;
            this.lormenexSrcWarehouse.ReadOnly = false;
            this.lormenexSrcWarehouse.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexSrcWarehouse.SelectedID = int.MinValue;
            this.lormenexSrcWarehouse.Size = new System.Drawing.Size(230, 20);
            this.lormenexSrcWarehouse.SqlConnectionString = null;
            this.lormenexSrcWarehouse.SqlParameters = null;
            this.lormenexSrcWarehouse.SqlQuery = null;
            this.lormenexSrcWarehouse.TabIndex = 110;
            this.lormenexSrcWarehouse.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.cmbZmagazynu_SelectedIndexChanged);
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.Image = global::magazyn.Properties.Resources.Dodaj;
            this.btnAddLocation.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddLocation.Location = new System.Drawing.Point(325, 108);
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.Size = new System.Drawing.Size(25, 25);
            this.btnAddLocation.TabIndex = 160;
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
            this.lormenexLocation.Location = new System.Drawing.Point(122, 109);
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
            this.lormenexLocation.TabIndex = 150;
            this.lormenexLocation.Tag = "";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(9, 113);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(107, 13);
            this.lblLocation.TabIndex = 140;
            this.lblLocation.Text = "Docelowa lokalizacja";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSaveAndPrint);
            this.pnlButtons.Controls.Add(this.btnSerials);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 423);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(361, 26);
            this.pnlButtons.TabIndex = 220;
            // 
            // btnSaveAndPrint
            // 
            this.btnSaveAndPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrint.Location = new System.Drawing.Point(100, 3);
            this.btnSaveAndPrint.Name = "btnSaveAndPrint";
            this.btnSaveAndPrint.Size = new System.Drawing.Size(95, 23);
            this.btnSaveAndPrint.TabIndex = 1002;
            this.btnSaveAndPrint.Text = "Zapisz i drukuj";
            this.btnSaveAndPrint.UseVisualStyleBackColor = true;
            this.btnSaveAndPrint.Click += new System.EventHandler(this.btnSaveAndPrint_Click);
            // 
            // btnSerials
            // 
            this.btnSerials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSerials.Location = new System.Drawing.Point(3, 2);
            this.btnSerials.Name = "btnSerials";
            this.btnSerials.Size = new System.Drawing.Size(91, 23);
            this.btnSerials.TabIndex = 230;
            this.btnSerials.Text = "Numery Seryjne";
            this.btnSerials.UseVisualStyleBackColor = true;
            this.btnSerials.Click += new System.EventHandler(this.btnSerials_Click);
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
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 301);
            this.uxDedicatedFields.MinLabelWidth = 76;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(361, 2);
            this.uxDedicatedFields.TabIndex = 221;
            this.uxDedicatedFields.Table = "ElementRuchuMagazynowego";
            this.uxDedicatedFields.UseTableLayout = false;
            // 
            // frmEdycjaElementuPrzesunieciaMM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(367, 452);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DefaultButton = this.btnSaveAndPrint;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEdycjaElementuPrzesunieciaMM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "ElementRuchuMagazynowego";
            this.Load += new System.EventHandler(this.frmEdycjaElementuPrzesunieciaMM_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEdycjaElementuPrzesunieciaMM_KeyUp);
            this.grpTowar.ResumeLayout(false);
            this.grpTowar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTowar;
        private System.Windows.Forms.Button btnWybierzTowar;
        private System.Windows.Forms.TextBox txtKodKreskowy;
        private System.Windows.Forms.Label lblJM;
        private magazyn.Controls.LMTextBox txtIlosc;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlButtons;
        protected HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Button btnSerials;
        protected System.Windows.Forms.RichTextBox txtUwagi;
        private System.Windows.Forms.Button btnSaveAndPrint;
        private Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private System.Windows.Forms.Label lblMinStock;
        protected System.Windows.Forms.Label lblDoMagazynu;
        protected System.Windows.Forms.Label lblZMagazynu;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Button btnAddLocation;
        protected HintTextBoxNS.HintTextBox lormenexLocation;
        protected System.Windows.Forms.Label lblLocation;
        protected HintTextBoxNS.HintTextBox lormenexDstWarehouse;
        protected HintTextBoxNS.HintTextBox lormenexSrcWarehouse;
        protected System.Windows.Forms.Label lblUwagi;
        private Controls.DocUtils.ucDeliveries uxDeliveries;
        private Controls.LMTextBox txtPrice;
        private System.Windows.Forms.Label lblPrice;
    }
}
