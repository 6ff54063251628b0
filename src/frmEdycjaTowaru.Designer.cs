namespace magazyn
{
    public partial class frmEdycjaTowaru : global::magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            magazyn.DalnoZa.Utils.Session session2 = new magazyn.DalnoZa.Utils.Session();
            magazyn.DalnoZa.Utils.Session session3 = new magazyn.DalnoZa.Utils.Session();
            magazyn.DalnoZa.Utils.Session session4 = new magazyn.DalnoZa.Utils.Session();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(magazyn.frmEdycjaTowaru));
            this.cmbOpakowanie = new System.Windows.Forms.ComboBox();
            this.lblOpakowanie = new System.Windows.Forms.Label();
            this.txtStanMinimalny = new System.Windows.Forms.TextBox();
            this.lblStanMinimalny = new System.Windows.Forms.Label();
            this.grpSugerowaneCeny = new System.Windows.Forms.GroupBox();
            this.btnItemPrices = new System.Windows.Forms.Button();
            this.lblSellPriceGross = new System.Windows.Forms.Label();
            this.lblBuyPriceGross = new System.Windows.Forms.Label();
            this.txtSellPriceGross = new magazyn.Controls.LMTextBox();
            this.txtBuyPriceGross = new magazyn.Controls.LMTextBox();
            this.lblSellPriceNet = new System.Windows.Forms.Label();
            this.lblBuyPriceNet = new System.Windows.Forms.Label();
            this.lblMarzaProc = new System.Windows.Forms.Label();
            this.lblNarzutProc = new System.Windows.Forms.Label();
            this.txtDomyslnaMarza = new magazyn.Controls.LMTextBox();
            this.lblDomyslnaMarza = new System.Windows.Forms.Label();
            this.txtDomylsnyNarzut = new magazyn.Controls.LMTextBox();
            this.lblDomyslnyNarzut = new System.Windows.Forms.Label();
            this.txtCenaSprzedazy = new magazyn.Controls.LMTextBox();
            this.lblCenaSprzedazy = new System.Windows.Forms.Label();
            this.txtCenaZakupu = new magazyn.Controls.LMTextBox();
            this.lblCenaZakupu = new System.Windows.Forms.Label();
            this.btnVAT = new System.Windows.Forms.Button();
            this.cmbVat = new System.Windows.Forms.ComboBox();
            this.cmbGrupa = new magazyn.Controls.TreeComboBox();
            this.lblGrupa = new System.Windows.Forms.Label();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnZapisz = new System.Windows.Forms.Button();
            this.lblJednostka = new System.Windows.Forms.Label();
            this.txtKod = new System.Windows.Forms.TextBox();
            this.lblKod = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.lblNazwa = new System.Windows.Forms.Label();
            this.cmbJednostka = new System.Windows.Forms.ComboBox();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.picZdjecie = new System.Windows.Forms.PictureBox();
            this.btnDodajZdjecie = new System.Windows.Forms.Button();
            this.btnUsunZdjecie = new System.Windows.Forms.Button();
            this.lblStanPoczatkowy = new System.Windows.Forms.Label();
            this.txtStanPoczatkowy = new System.Windows.Forms.TextBox();
            this.chkUsluga = new System.Windows.Forms.CheckBox();
            this.chkArchiwum = new System.Windows.Forms.CheckBox();
            this.lblCenaPoczatkowa = new System.Windows.Forms.Label();
            this.txtCenaPoczatkowa = new magazyn.Controls.LMTextBox();
            this.txtStanMaksymalny = new System.Windows.Forms.TextBox();
            this.lblStanMaksymalny = new System.Windows.Forms.Label();
            this.btnGeneruj = new System.Windows.Forms.Button();
            this.btnSerialNumbers = new System.Windows.Forms.Button();
            this.grpBO = new System.Windows.Forms.GroupBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnAddDiscount = new System.Windows.Forms.Button();
            this.btnDiscounts = new System.Windows.Forms.Button();
            this.chkIsProduct = new System.Windows.Forms.CheckBox();
            this.chkAllowItemBlocking = new System.Windows.Forms.CheckBox();
            this.chkUseSerialNumbers = new magazyn.Controls.LMCheckBox();
            this.txtDefExpiry = new magazyn.Controls.LMTextBox();
            this.lblDefExpiry = new System.Windows.Forms.Label();
            this.lblDays = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlName = new System.Windows.Forms.Panel();
            this.btnAddItemGroup = new System.Windows.Forms.Button();
            this.btnAddMeasureUnit = new System.Windows.Forms.Button();
            this.pnlStock = new System.Windows.Forms.Panel();
            this.lblMinSellPrice = new System.Windows.Forms.Label();
            this.txtMinSellPrice = new System.Windows.Forms.TextBox();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnItemComponents = new System.Windows.Forms.Button();
            this.pnlVat = new System.Windows.Forms.Panel();
            this.lblVat = new System.Windows.Forms.Label();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtRemarks = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDefaultSupplier = new System.Windows.Forms.Panel();
            this.btnAddDefaultSupplier = new System.Windows.Forms.Button();
            this.lormenexDefaultSupplier = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblDefSupplier = new System.Windows.Forms.Label();
            this.chkAllWarehouses = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.tabRental = new System.Windows.Forms.TabPage();
            this.txtRentServiceName = new magazyn.Controls.LMTextBox();
            this.lblRentServiceName = new System.Windows.Forms.Label();
            this.txtRentDepositGross = new magazyn.Controls.LMTextBox();
            this.txtRentDepositNet = new magazyn.Controls.LMTextBox();
            this.lblRentDepositGross = new System.Windows.Forms.Label();
            this.lblRentDepositNet = new System.Windows.Forms.Label();
            this.lblRentalUnit = new System.Windows.Forms.Label();
            this.cmbRentalUnit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRentPriceGross = new magazyn.Controls.LMTextBox();
            this.txtRentPriceNet = new magazyn.Controls.LMTextBox();
            this.tabPriceLists = new System.Windows.Forms.TabPage();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgPriceList = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tabMaterials = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBlockProductPriceCalculation = new System.Windows.Forms.CheckBox();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.grpMaterials = new System.Windows.Forms.GroupBox();
            this.dgMaterials = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtMaterials = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnReplacements = new System.Windows.Forms.ToolStripButton();
            this.btnLinkWithMaterialLibrary = new System.Windows.Forms.ToolStripButton();
            this.tabLibraries = new System.Windows.Forms.TabPage();
            this.toolStripContainer3 = new System.Windows.Forms.ToolStripContainer();
            this.grpLibraries = new System.Windows.Forms.GroupBox();
            this.dgLibraries = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtLibraries = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tabDeliveries = new System.Windows.Forms.TabPage();
            this.toolStripContainer4 = new System.Windows.Forms.ToolStripContainer();
            this.dgDeliveries = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtcDeliveries = new magazyn.GridToolbar.GridToolbarCtrl();
            this.grpSugerowaneCeny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZdjecie)).BeginInit();
            this.grpBO.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlStock.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlVat.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.pnlDefaultSupplier.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabRental.SuspendLayout();
            this.tabPriceLists.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabMaterials.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.grpMaterials.SuspendLayout();
            this.gtMaterials.SuspendLayout();
            this.tabLibraries.SuspendLayout();
            this.toolStripContainer3.ContentPanel.SuspendLayout();
            this.toolStripContainer3.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer3.SuspendLayout();
            this.grpLibraries.SuspendLayout();
            this.tabDeliveries.SuspendLayout();
            this.toolStripContainer4.ContentPanel.SuspendLayout();
            this.toolStripContainer4.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbOpakowanie
            // 
            this.cmbOpakowanie.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbOpakowanie.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbOpakowanie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOpakowanie.FormattingEnabled = true;
            this.cmbOpakowanie.Location = new System.Drawing.Point(120, 3);
            this.cmbOpakowanie.Name = "cmbOpakowanie";
            this.cmbOpakowanie.Size = new System.Drawing.Size(282, 21);
            this.cmbOpakowanie.TabIndex = 0;
            this.cmbOpakowanie.Tag = "IDOpakowania";
            // 
            // lblOpakowanie
            // 
            this.lblOpakowanie.Location = new System.Drawing.Point(14, 6);
            this.lblOpakowanie.Name = "lblOpakowanie";
            this.lblOpakowanie.Size = new System.Drawing.Size(100, 13);
            this.lblOpakowanie.TabIndex = 190;
            this.lblOpakowanie.Text = "Opakowanie:";
            this.lblOpakowanie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStanMinimalny
            // 
            this.txtStanMinimalny.Location = new System.Drawing.Point(120, 3);
            this.txtStanMinimalny.Name = "txtStanMinimalny";
            this.txtStanMinimalny.Size = new System.Drawing.Size(88, 20);
            this.txtStanMinimalny.TabIndex = 0;
            this.txtStanMinimalny.Tag = "StanMinimalny";
            this.txtStanMinimalny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStanMinimalny.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNazwa_KeyPress);
            // 
            // lblStanMinimalny
            // 
            this.lblStanMinimalny.Location = new System.Drawing.Point(15, 6);
            this.lblStanMinimalny.Name = "lblStanMinimalny";
            this.lblStanMinimalny.Size = new System.Drawing.Size(98, 13);
            this.lblStanMinimalny.TabIndex = 90;
            this.lblStanMinimalny.Text = "Stan minimalny:";
            this.lblStanMinimalny.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpSugerowaneCeny
            // 
            this.grpSugerowaneCeny.Controls.Add(this.btnItemPrices);
            this.grpSugerowaneCeny.Controls.Add(this.lblSellPriceGross);
            this.grpSugerowaneCeny.Controls.Add(this.lblBuyPriceGross);
            this.grpSugerowaneCeny.Controls.Add(this.txtSellPriceGross);
            this.grpSugerowaneCeny.Controls.Add(this.txtBuyPriceGross);
            this.grpSugerowaneCeny.Controls.Add(this.lblSellPriceNet);
            this.grpSugerowaneCeny.Controls.Add(this.lblBuyPriceNet);
            this.grpSugerowaneCeny.Controls.Add(this.lblMarzaProc);
            this.grpSugerowaneCeny.Controls.Add(this.lblNarzutProc);
            this.grpSugerowaneCeny.Controls.Add(this.txtDomyslnaMarza);
            this.grpSugerowaneCeny.Controls.Add(this.lblDomyslnaMarza);
            this.grpSugerowaneCeny.Controls.Add(this.txtDomylsnyNarzut);
            this.grpSugerowaneCeny.Controls.Add(this.lblDomyslnyNarzut);
            this.grpSugerowaneCeny.Controls.Add(this.txtCenaSprzedazy);
            this.grpSugerowaneCeny.Controls.Add(this.lblCenaSprzedazy);
            this.grpSugerowaneCeny.Controls.Add(this.txtCenaZakupu);
            this.grpSugerowaneCeny.Controls.Add(this.lblCenaZakupu);
            this.grpSugerowaneCeny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSugerowaneCeny.Location = new System.Drawing.Point(0, 309);
            this.grpSugerowaneCeny.Margin = new System.Windows.Forms.Padding(0);
            this.grpSugerowaneCeny.Name = "grpSugerowaneCeny";
            this.grpSugerowaneCeny.Size = new System.Drawing.Size(422, 90);
            this.grpSugerowaneCeny.TabIndex = 6;
            this.grpSugerowaneCeny.TabStop = false;
            this.grpSugerowaneCeny.Text = "Sugerowane ceny (PLN)";
            // 
            // btnItemPrices
            // 
            this.btnItemPrices.Image = global::magazyn.Properties.Resources.dollar;
            this.btnItemPrices.Location = new System.Drawing.Point(3, 15);
            this.btnItemPrices.Name = "btnItemPrices";
            this.btnItemPrices.Size = new System.Drawing.Size(27, 23);
            this.btnItemPrices.TabIndex = 317;
            this.toolTip.SetToolTip(this.btnItemPrices, "Sugerowane ceny w pozostałych walutach");
            this.btnItemPrices.UseVisualStyleBackColor = true;
            this.btnItemPrices.Click += new System.EventHandler(this.btnItemPrices_Click);
            // 
            // lblSellPriceGross
            // 
            this.lblSellPriceGross.AutoSize = true;
            this.lblSellPriceGross.Location = new System.Drawing.Point(375, 41);
            this.lblSellPriceGross.Name = "lblSellPriceGross";
            this.lblSellPriceGross.Size = new System.Drawing.Size(34, 13);
            this.lblSellPriceGross.TabIndex = 316;
            this.lblSellPriceGross.Text = "brutto";
            // 
            // lblBuyPriceGross
            // 
            this.lblBuyPriceGross.AutoSize = true;
            this.lblBuyPriceGross.Location = new System.Drawing.Point(375, 18);
            this.lblBuyPriceGross.Name = "lblBuyPriceGross";
            this.lblBuyPriceGross.Size = new System.Drawing.Size(34, 13);
            this.lblBuyPriceGross.TabIndex = 315;
            this.lblBuyPriceGross.Text = "brutto";
            // 
            // txtSellPriceGross
            // 
            this.txtSellPriceGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtSellPriceGross.BindIfNotEnabled = true;
            this.txtSellPriceGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtSellPriceGross.CustomBinder = null;
            this.txtSellPriceGross.FormatError = false;
            this.txtSellPriceGross.Location = new System.Drawing.Point(290, 38);
            this.txtSellPriceGross.Mandatory = false;
            this.txtSellPriceGross.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtSellPriceGross.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSellPriceGross.Name = "txtSellPriceGross";
            this.txtSellPriceGross.Precision = 0;
            this.txtSellPriceGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtSellPriceGross.Size = new System.Drawing.Size(83, 20);
            this.txtSellPriceGross.TabIndex = 3;
            this.txtSellPriceGross.Tag = "";
            this.txtSellPriceGross.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSellPriceGross.ToolTip = null;
            this.txtSellPriceGross.ToolTipDuration = 3000;
            this.txtSellPriceGross.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtSellPriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtSellPriceGross.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSellPriceGross_KeyUp);
            // 
            // txtBuyPriceGross
            // 
            this.txtBuyPriceGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtBuyPriceGross.BindIfNotEnabled = true;
            this.txtBuyPriceGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtBuyPriceGross.CustomBinder = null;
            this.txtBuyPriceGross.FormatError = false;
            this.txtBuyPriceGross.Location = new System.Drawing.Point(290, 15);
            this.txtBuyPriceGross.Mandatory = false;
            this.txtBuyPriceGross.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtBuyPriceGross.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtBuyPriceGross.Name = "txtBuyPriceGross";
            this.txtBuyPriceGross.Precision = 0;
            this.txtBuyPriceGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtBuyPriceGross.Size = new System.Drawing.Size(83, 20);
            this.txtBuyPriceGross.TabIndex = 1;
            this.txtBuyPriceGross.Tag = "";
            this.txtBuyPriceGross.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBuyPriceGross.ToolTip = null;
            this.txtBuyPriceGross.ToolTipDuration = 3000;
            this.txtBuyPriceGross.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtBuyPriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtBuyPriceGross.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBuyPriceGross_KeyUp);
            // 
            // lblSellPriceNet
            // 
            this.lblSellPriceNet.AutoSize = true;
            this.lblSellPriceNet.Location = new System.Drawing.Point(211, 41);
            this.lblSellPriceNet.Name = "lblSellPriceNet";
            this.lblSellPriceNet.Size = new System.Drawing.Size(31, 13);
            this.lblSellPriceNet.TabIndex = 312;
            this.lblSellPriceNet.Text = "netto";
            // 
            // lblBuyPriceNet
            // 
            this.lblBuyPriceNet.AutoSize = true;
            this.lblBuyPriceNet.Location = new System.Drawing.Point(211, 18);
            this.lblBuyPriceNet.Name = "lblBuyPriceNet";
            this.lblBuyPriceNet.Size = new System.Drawing.Size(31, 13);
            this.lblBuyPriceNet.TabIndex = 311;
            this.lblBuyPriceNet.Text = "netto";
            // 
            // lblMarzaProc
            // 
            this.lblMarzaProc.AutoSize = true;
            this.lblMarzaProc.Location = new System.Drawing.Point(397, 65);
            this.lblMarzaProc.Name = "lblMarzaProc";
            this.lblMarzaProc.Size = new System.Drawing.Size(15, 13);
            this.lblMarzaProc.TabIndex = 310;
            this.lblMarzaProc.Text = "%";
            // 
            // lblNarzutProc
            // 
            this.lblNarzutProc.AutoSize = true;
            this.lblNarzutProc.Location = new System.Drawing.Point(211, 65);
            this.lblNarzutProc.Name = "lblNarzutProc";
            this.lblNarzutProc.Size = new System.Drawing.Size(15, 13);
            this.lblNarzutProc.TabIndex = 180;
            this.lblNarzutProc.Text = "%";
            // 
            // txtDomyslnaMarza
            // 
            this.txtDomyslnaMarza.BackColor = System.Drawing.SystemColors.Window;
            this.txtDomyslnaMarza.BindIfNotEnabled = true;
            this.txtDomyslnaMarza.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDomyslnaMarza.CustomBinder = null;
            this.txtDomyslnaMarza.FormatError = false;
            this.txtDomyslnaMarza.Location = new System.Drawing.Point(314, 62);
            this.txtDomyslnaMarza.Mandatory = false;
            this.txtDomyslnaMarza.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDomyslnaMarza.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtDomyslnaMarza.Name = "txtDomyslnaMarza";
            this.txtDomyslnaMarza.Precision = 0;
            this.txtDomyslnaMarza.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtDomyslnaMarza.Size = new System.Drawing.Size(83, 20);
            this.txtDomyslnaMarza.TabIndex = 5;
            this.txtDomyslnaMarza.Tag = "";
            this.txtDomyslnaMarza.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDomyslnaMarza.ToolTip = null;
            this.txtDomyslnaMarza.ToolTipDuration = 3000;
            this.txtDomyslnaMarza.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtDomyslnaMarza.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtDomyslnaMarza.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDomyslnaMarza_KeyUp);
            // 
            // lblDomyslnaMarza
            // 
            this.lblDomyslnaMarza.Location = new System.Drawing.Point(230, 65);
            this.lblDomyslnaMarza.Name = "lblDomyslnaMarza";
            this.lblDomyslnaMarza.Size = new System.Drawing.Size(87, 13);
            this.lblDomyslnaMarza.TabIndex = 290;
            this.lblDomyslnaMarza.Text = "Domyślna marża:";
            this.lblDomyslnaMarza.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDomylsnyNarzut
            // 
            this.txtDomylsnyNarzut.BackColor = System.Drawing.SystemColors.Window;
            this.txtDomylsnyNarzut.BindIfNotEnabled = true;
            this.txtDomylsnyNarzut.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDomylsnyNarzut.CustomBinder = null;
            this.txtDomylsnyNarzut.FormatError = false;
            this.txtDomylsnyNarzut.Location = new System.Drawing.Point(120, 62);
            this.txtDomylsnyNarzut.Mandatory = false;
            this.txtDomylsnyNarzut.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDomylsnyNarzut.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtDomylsnyNarzut.Name = "txtDomylsnyNarzut";
            this.txtDomylsnyNarzut.Precision = 0;
            this.txtDomylsnyNarzut.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtDomylsnyNarzut.Size = new System.Drawing.Size(89, 20);
            this.txtDomylsnyNarzut.TabIndex = 4;
            this.txtDomylsnyNarzut.Tag = "DomyslnaMarza";
            this.txtDomylsnyNarzut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDomylsnyNarzut.ToolTip = null;
            this.txtDomylsnyNarzut.ToolTipDuration = 3000;
            this.txtDomylsnyNarzut.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtDomylsnyNarzut.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtDomylsnyNarzut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNazwa_KeyPress);
            this.txtDomylsnyNarzut.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDomylsnyNarzut_KeyUp);
            // 
            // lblDomyslnyNarzut
            // 
            this.lblDomyslnyNarzut.Location = new System.Drawing.Point(28, 65);
            this.lblDomyslnyNarzut.Name = "lblDomyslnyNarzut";
            this.lblDomyslnyNarzut.Size = new System.Drawing.Size(87, 13);
            this.lblDomyslnyNarzut.TabIndex = 260;
            this.lblDomyslnyNarzut.Text = "Domyślny narzut:";
            this.lblDomyslnyNarzut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCenaSprzedazy
            // 
            this.txtCenaSprzedazy.BackColor = System.Drawing.SystemColors.Window;
            this.txtCenaSprzedazy.BindIfNotEnabled = true;
            this.txtCenaSprzedazy.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtCenaSprzedazy.CustomBinder = null;
            this.txtCenaSprzedazy.FormatError = false;
            this.txtCenaSprzedazy.Location = new System.Drawing.Point(120, 38);
            this.txtCenaSprzedazy.Mandatory = false;
            this.txtCenaSprzedazy.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtCenaSprzedazy.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCenaSprzedazy.Name = "txtCenaSprzedazy";
            this.txtCenaSprzedazy.Precision = 0;
            this.txtCenaSprzedazy.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCenaSprzedazy.Size = new System.Drawing.Size(89, 20);
            this.txtCenaSprzedazy.TabIndex = 2;
            this.txtCenaSprzedazy.Tag = "CenaSprzedazy";
            this.txtCenaSprzedazy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCenaSprzedazy.ToolTip = null;
            this.txtCenaSprzedazy.ToolTipDuration = 3000;
            this.txtCenaSprzedazy.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCenaSprzedazy.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCenaSprzedazy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNazwa_KeyPress);
            this.txtCenaSprzedazy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCenaSprzedazy_KeyUp);
            // 
            // lblCenaSprzedazy
            // 
            this.lblCenaSprzedazy.Location = new System.Drawing.Point(27, 41);
            this.lblCenaSprzedazy.Name = "lblCenaSprzedazy";
            this.lblCenaSprzedazy.Size = new System.Drawing.Size(93, 13);
            this.lblCenaSprzedazy.TabIndex = 240;
            this.lblCenaSprzedazy.Text = "Cena sprzedaży:";
            this.lblCenaSprzedazy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCenaZakupu
            // 
            this.txtCenaZakupu.BackColor = System.Drawing.SystemColors.Window;
            this.txtCenaZakupu.BindIfNotEnabled = true;
            this.txtCenaZakupu.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.txtCenaZakupu.CustomBinder = null;
            this.txtCenaZakupu.FormatError = false;
            this.txtCenaZakupu.Location = new System.Drawing.Point(120, 15);
            this.txtCenaZakupu.Mandatory = false;
            this.txtCenaZakupu.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtCenaZakupu.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCenaZakupu.Name = "txtCenaZakupu";
            this.txtCenaZakupu.Precision = 0;
            this.txtCenaZakupu.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCenaZakupu.Size = new System.Drawing.Size(89, 20);
            this.txtCenaZakupu.TabIndex = 0;
            this.txtCenaZakupu.Tag = "CenaZakupu";
            this.txtCenaZakupu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCenaZakupu.ToolTip = null;
            this.txtCenaZakupu.ToolTipDuration = 3000;
            this.txtCenaZakupu.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCenaZakupu.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCenaZakupu.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNazwa_KeyPress);
            this.txtCenaZakupu.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCenaZakupu_KeyUp);
            // 
            // lblCenaZakupu
            // 
            this.lblCenaZakupu.Location = new System.Drawing.Point(36, 18);
            this.lblCenaZakupu.Name = "lblCenaZakupu";
            this.lblCenaZakupu.Size = new System.Drawing.Size(80, 13);
            this.lblCenaZakupu.TabIndex = 220;
            this.lblCenaZakupu.Text = "Cena zakupu:";
            this.lblCenaZakupu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnVAT
            // 
            this.btnVAT.Location = new System.Drawing.Point(326, 1);
            this.btnVAT.Name = "btnVAT";
            this.btnVAT.Size = new System.Drawing.Size(75, 23);
            this.btnVAT.TabIndex = 1038;
            this.btnVAT.Text = "Stawki VAT";
            this.btnVAT.UseVisualStyleBackColor = true;
            this.btnVAT.Click += new System.EventHandler(this.btnVAT_Click);
            // 
            // cmbVat
            // 
            this.cmbVat.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbVat.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVat.FormattingEnabled = true;
            this.cmbVat.Location = new System.Drawing.Point(120, 3);
            this.cmbVat.Name = "cmbVat";
            this.cmbVat.Size = new System.Drawing.Size(190, 21);
            this.cmbVat.TabIndex = 0;
            this.cmbVat.Tag = "IDVatRate";
            this.cmbVat.SelectedIndexChanged += new System.EventHandler(this.cmbVat_SelectedIndexChanged);
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbGrupa.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbGrupa.BackColor = System.Drawing.SystemColors.Window;
            this.cmbGrupa.BindIfNotEnabled = true;
            this.cmbGrupa.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbGrupa.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbGrupa.CustomBinder = null;
            this.cmbGrupa.DisplayMember = "IDGrupyTowarow";
            this.cmbGrupa.Location = new System.Drawing.Point(120, 56);
            this.cmbGrupa.Mandatory = false;
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.OldValue = null;
            this.cmbGrupa.Permitted = true;
            this.cmbGrupa.Size = new System.Drawing.Size(253, 21);
            this.cmbGrupa.TabIndex = 3;
            this.cmbGrupa.Tag = "IDGrupyTowarow";
            this.cmbGrupa.ValueMember = "IDGrupyTowarow";
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.cmbGrupa_SelectedIndexChanged);
            this.cmbGrupa.SelectedValueChanged += new System.EventHandler(this.cmbGrupa_SelectedValueChanged);
            // 
            // lblGrupa
            // 
            this.lblGrupa.Location = new System.Drawing.Point(14, 59);
            this.lblGrupa.Name = "lblGrupa";
            this.lblGrupa.Size = new System.Drawing.Size(100, 13);
            this.lblGrupa.TabIndex = 50;
            this.lblGrupa.Text = "Grupa towarów:";
            this.lblGrupa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(336, 563);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(80, 23);
            this.btnAnuluj.TabIndex = 7;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapisz.Location = new System.Drawing.Point(250, 563);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(80, 23);
            this.btnZapisz.TabIndex = 6;
            this.btnZapisz.Text = "&Zapisz";
            this.btnZapisz.UseVisualStyleBackColor = true;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // lblJednostka
            // 
            this.lblJednostka.Location = new System.Drawing.Point(14, 86);
            this.lblJednostka.Name = "lblJednostka";
            this.lblJednostka.Size = new System.Drawing.Size(99, 13);
            this.lblJednostka.TabIndex = 4;
            this.lblJednostka.Text = "Jednostka miary:";
            this.lblJednostka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKod
            // 
            this.txtKod.Location = new System.Drawing.Point(120, 30);
            this.txtKod.MaxLength = 100;
            this.txtKod.Name = "txtKod";
            this.txtKod.Size = new System.Drawing.Size(216, 20);
            this.txtKod.TabIndex = 1;
            this.txtKod.Tag = "KodKreskowy";
            this.txtKod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKod_KeyPress);
            // 
            // lblKod
            // 
            this.lblKod.Location = new System.Drawing.Point(13, 33);
            this.lblKod.Name = "lblKod";
            this.lblKod.Size = new System.Drawing.Size(100, 13);
            this.lblKod.TabIndex = 30;
            this.lblKod.Text = "Kod kreskowy:";
            this.lblKod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(120, 4);
            this.txtNazwa.MaxLength = 255;
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(281, 20);
            this.txtNazwa.TabIndex = 0;
            this.txtNazwa.Tag = "Nazwa";
            this.txtNazwa.TextChanged += new System.EventHandler(this.txtNazwa_TextChanged);
            this.txtNazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNazwa_KeyPress);
            // 
            // lblNazwa
            // 
            this.lblNazwa.Location = new System.Drawing.Point(13, 7);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Size = new System.Drawing.Size(101, 13);
            this.lblNazwa.TabIndex = 10;
            this.lblNazwa.Text = "Nazwa:";
            this.lblNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbJednostka
            // 
            this.cmbJednostka.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbJednostka.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbJednostka.DisplayMember = "IDJednostkiMiary";
            this.cmbJednostka.Location = new System.Drawing.Point(120, 83);
            this.cmbJednostka.Name = "cmbJednostka";
            this.cmbJednostka.Size = new System.Drawing.Size(69, 21);
            this.cmbJednostka.TabIndex = 5;
            this.cmbJednostka.Tag = "IDJednostkiMiary";
            this.cmbJednostka.ValueMember = "IDJednostkiMiary";
            // 
            // errProvider
            // 
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // picZdjecie
            // 
            this.picZdjecie.BackColor = System.Drawing.Color.White;
            this.picZdjecie.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picZdjecie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picZdjecie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picZdjecie.Location = new System.Drawing.Point(0, 0);
            this.picZdjecie.Name = "picZdjecie";
            this.picZdjecie.Size = new System.Drawing.Size(428, 341);
            this.picZdjecie.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picZdjecie.TabIndex = 1002;
            this.picZdjecie.TabStop = false;
            this.picZdjecie.Tag = "Zdjecie";
            this.picZdjecie.Click += new System.EventHandler(this.picZdjecie_Click);
            // 
            // btnDodajZdjecie
            // 
            this.btnDodajZdjecie.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDodajZdjecie.Image = global::magazyn.Properties.Resources.page_edit;
            this.btnDodajZdjecie.Location = new System.Drawing.Point(6, 39);
            this.btnDodajZdjecie.Name = "btnDodajZdjecie";
            this.btnDodajZdjecie.Size = new System.Drawing.Size(98, 23);
            this.btnDodajZdjecie.TabIndex = 3;
            this.btnDodajZdjecie.Text = "&Dodaj zdjęcie";
            this.btnDodajZdjecie.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btnDodajZdjecie, "Dodaj zdjęcie");
            this.btnDodajZdjecie.UseVisualStyleBackColor = true;
            this.btnDodajZdjecie.Click += new System.EventHandler(this.btnDodajZdjecie_Click);
            // 
            // btnUsunZdjecie
            // 
            this.btnUsunZdjecie.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnUsunZdjecie.Image = global::magazyn.Properties.Resources.Delete;
            this.btnUsunZdjecie.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUsunZdjecie.Location = new System.Drawing.Point(110, 39);
            this.btnUsunZdjecie.Name = "btnUsunZdjecie";
            this.btnUsunZdjecie.Size = new System.Drawing.Size(102, 23);
            this.btnUsunZdjecie.TabIndex = 4;
            this.btnUsunZdjecie.Text = "Usuń zdjęcie";
            this.btnUsunZdjecie.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.btnUsunZdjecie, "Usuń zdjęcie");
            this.btnUsunZdjecie.UseVisualStyleBackColor = true;
            this.btnUsunZdjecie.Click += new System.EventHandler(this.btnUsunZdjecie_Click);
            // 
            // lblStanPoczatkowy
            // 
            this.lblStanPoczatkowy.Location = new System.Drawing.Point(26, 22);
            this.lblStanPoczatkowy.Name = "lblStanPoczatkowy";
            this.lblStanPoczatkowy.Size = new System.Drawing.Size(92, 13);
            this.lblStanPoczatkowy.TabIndex = 130;
            this.lblStanPoczatkowy.Text = "Stan początkowy:";
            this.lblStanPoczatkowy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStanPoczatkowy
            // 
            this.txtStanPoczatkowy.Location = new System.Drawing.Point(120, 19);
            this.txtStanPoczatkowy.Name = "txtStanPoczatkowy";
            this.txtStanPoczatkowy.Size = new System.Drawing.Size(88, 20);
            this.txtStanPoczatkowy.TabIndex = 0;
            this.txtStanPoczatkowy.Tag = "StanPoczatkowy";
            this.txtStanPoczatkowy.Text = "0";
            this.txtStanPoczatkowy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStanPoczatkowy.TextChanged += new System.EventHandler(this.txtStanPoczatkowy_TextChanged);
            // 
            // chkUsluga
            // 
            this.chkUsluga.AutoSize = true;
            this.chkUsluga.Location = new System.Drawing.Point(8, 3);
            this.chkUsluga.Name = "chkUsluga";
            this.chkUsluga.Size = new System.Drawing.Size(61, 17);
            this.chkUsluga.TabIndex = 0;
            this.chkUsluga.Tag = "Usluga";
            this.chkUsluga.Text = "Usługa";
            this.toolTip.SetToolTip(this.chkUsluga, "Usługa (brak stanów magazynowych)");
            this.chkUsluga.UseVisualStyleBackColor = true;
            this.chkUsluga.CheckedChanged += new System.EventHandler(this.chkUsluga_CheckedChanged);
            // 
            // chkArchiwum
            // 
            this.chkArchiwum.AutoSize = true;
            this.chkArchiwum.Location = new System.Drawing.Point(165, 3);
            this.chkArchiwum.Name = "chkArchiwum";
            this.chkArchiwum.Size = new System.Drawing.Size(77, 17);
            this.chkArchiwum.TabIndex = 2;
            this.chkArchiwum.Tag = "Archiwalny";
            this.chkArchiwum.Text = "Archiwalny";
            this.toolTip.SetToolTip(this.chkArchiwum, "Towar archiwalny (nieużywany)");
            this.chkArchiwum.UseVisualStyleBackColor = true;
            // 
            // lblCenaPoczatkowa
            // 
            this.lblCenaPoczatkowa.Location = new System.Drawing.Point(211, 22);
            this.lblCenaPoczatkowa.Name = "lblCenaPoczatkowa";
            this.lblCenaPoczatkowa.Size = new System.Drawing.Size(101, 13);
            this.lblCenaPoczatkowa.TabIndex = 150;
            this.lblCenaPoczatkowa.Text = "Cena początkowa:";
            this.lblCenaPoczatkowa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCenaPoczatkowa
            // 
            this.txtCenaPoczatkowa.BackColor = System.Drawing.SystemColors.Window;
            this.txtCenaPoczatkowa.BindIfNotEnabled = true;
            this.txtCenaPoczatkowa.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtCenaPoczatkowa.CustomBinder = null;
            this.txtCenaPoczatkowa.FormatError = false;
            this.txtCenaPoczatkowa.Location = new System.Drawing.Point(314, 19);
            this.txtCenaPoczatkowa.Mandatory = false;
            this.txtCenaPoczatkowa.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtCenaPoczatkowa.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtCenaPoczatkowa.Name = "txtCenaPoczatkowa";
            this.txtCenaPoczatkowa.Precision = 0;
            this.txtCenaPoczatkowa.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCenaPoczatkowa.Size = new System.Drawing.Size(88, 20);
            this.txtCenaPoczatkowa.TabIndex = 1;
            this.txtCenaPoczatkowa.Tag = "CenaPoczatkowa";
            this.txtCenaPoczatkowa.Text = "0";
            this.txtCenaPoczatkowa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCenaPoczatkowa.ToolTip = null;
            this.txtCenaPoczatkowa.ToolTipDuration = 3000;
            this.txtCenaPoczatkowa.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtCenaPoczatkowa.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCenaPoczatkowa.Leave += new System.EventHandler(this.txtCenaPoczatkowa_Leave);
            // 
            // txtStanMaksymalny
            // 
            this.txtStanMaksymalny.Location = new System.Drawing.Point(314, 3);
            this.txtStanMaksymalny.Name = "txtStanMaksymalny";
            this.txtStanMaksymalny.Size = new System.Drawing.Size(88, 20);
            this.txtStanMaksymalny.TabIndex = 1;
            this.txtStanMaksymalny.Tag = "StanMaksymalny";
            this.txtStanMaksymalny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStanMaksymalny
            // 
            this.lblStanMaksymalny.Location = new System.Drawing.Point(216, 6);
            this.lblStanMaksymalny.Name = "lblStanMaksymalny";
            this.lblStanMaksymalny.Size = new System.Drawing.Size(92, 13);
            this.lblStanMaksymalny.TabIndex = 110;
            this.lblStanMaksymalny.Text = "Stan maksymalny:";
            this.lblStanMaksymalny.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnGeneruj
            // 
            this.btnGeneruj.Location = new System.Drawing.Point(342, 30);
            this.btnGeneruj.Name = "btnGeneruj";
            this.btnGeneruj.Size = new System.Drawing.Size(60, 22);
            this.btnGeneruj.TabIndex = 2;
            this.btnGeneruj.Text = "Generuj";
            this.btnGeneruj.UseVisualStyleBackColor = true;
            this.btnGeneruj.Click += new System.EventHandler(this.btnGeneruj_Click);
            // 
            // btnSerialNumbers
            // 
            this.btnSerialNumbers.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSerialNumbers.Image = global::magazyn.Properties.Resources.sn;
            this.btnSerialNumbers.Location = new System.Drawing.Point(216, 39);
            this.btnSerialNumbers.Name = "btnSerialNumbers";
            this.btnSerialNumbers.Size = new System.Drawing.Size(28, 23);
            this.btnSerialNumbers.TabIndex = 5;
            this.toolTip.SetToolTip(this.btnSerialNumbers, "Numery seryjne");
            this.btnSerialNumbers.UseVisualStyleBackColor = true;
            this.btnSerialNumbers.Visible = false;
            this.btnSerialNumbers.Click += new System.EventHandler(this.btnSerialNumbers_Click);
            // 
            // grpBO
            // 
            this.grpBO.Controls.Add(this.lblStanPoczatkowy);
            this.grpBO.Controls.Add(this.txtStanPoczatkowy);
            this.grpBO.Controls.Add(this.lblCenaPoczatkowa);
            this.grpBO.Controls.Add(this.txtCenaPoczatkowa);
            this.grpBO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBO.Location = new System.Drawing.Point(0, 163);
            this.grpBO.Margin = new System.Windows.Forms.Padding(0);
            this.grpBO.Name = "grpBO";
            this.grpBO.Size = new System.Drawing.Size(422, 47);
            this.grpBO.TabIndex = 2;
            this.grpBO.TabStop = false;
            this.grpBO.Text = "Bilans otwarcia - poniższe wartości zostaną dodane na dokumencie BO:";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 15000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // btnAddDiscount
            // 
            this.btnAddDiscount.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAddDiscount.Location = new System.Drawing.Point(6, 10);
            this.btnAddDiscount.Name = "btnAddDiscount";
            this.btnAddDiscount.Size = new System.Drawing.Size(98, 23);
            this.btnAddDiscount.TabIndex = 0;
            this.btnAddDiscount.Text = "Utwórz rabat";
            this.btnAddDiscount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.btnAddDiscount, "Utwórz nowy rabat");
            this.btnAddDiscount.UseVisualStyleBackColor = true;
            this.btnAddDiscount.Click += new System.EventHandler(this.btnAddDiscount_Click);
            // 
            // btnDiscounts
            // 
            this.btnDiscounts.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDiscounts.Image = global::magazyn.Properties.Resources.Delete;
            this.btnDiscounts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDiscounts.Location = new System.Drawing.Point(110, 10);
            this.btnDiscounts.Name = "btnDiscounts";
            this.btnDiscounts.Size = new System.Drawing.Size(102, 23);
            this.btnDiscounts.TabIndex = 1;
            this.btnDiscounts.Text = "Rabaty";
            this.btnDiscounts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.btnDiscounts, "Rabaty dla aktualnego towaru");
            this.btnDiscounts.UseVisualStyleBackColor = true;
            this.btnDiscounts.Click += new System.EventHandler(this.btnDiscounts_Click);
            // 
            // chkIsProduct
            // 
            this.chkIsProduct.AutoSize = true;
            this.chkIsProduct.Location = new System.Drawing.Point(326, 3);
            this.chkIsProduct.Name = "chkIsProduct";
            this.chkIsProduct.Size = new System.Drawing.Size(63, 17);
            this.chkIsProduct.TabIndex = 1;
            this.chkIsProduct.Tag = "Produkt";
            this.chkIsProduct.Text = "Produkt";
            this.toolTip.SetToolTip(this.chkIsProduct, "Ten towar powstaje jako produkt");
            this.chkIsProduct.UseVisualStyleBackColor = true;
            this.chkIsProduct.CheckedChanged += new System.EventHandler(this.chkIsProduct_CheckedChanged);
            // 
            // chkAllowItemBlocking
            // 
            this.chkAllowItemBlocking.AutoSize = true;
            this.chkAllowItemBlocking.Location = new System.Drawing.Point(165, 25);
            this.chkAllowItemBlocking.Name = "chkAllowItemBlocking";
            this.chkAllowItemBlocking.Size = new System.Drawing.Size(116, 17);
            this.chkAllowItemBlocking.TabIndex = 4;
            this.chkAllowItemBlocking.Tag = "AllowItemBlocking";
            this.chkAllowItemBlocking.Text = "Blokowanie towaru";
            this.toolTip.SetToolTip(this.chkAllowItemBlocking, "Pozwól na blokowanie towaru");
            this.chkAllowItemBlocking.UseVisualStyleBackColor = true;
            // 
            // chkUseSerialNumbers
            // 
            this.chkUseSerialNumbers.AutoSize = true;
            this.chkUseSerialNumbers.BindIfNotEnabled = true;
            this.chkUseSerialNumbers.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.chkUseSerialNumbers.CustomBinder = null;
            this.chkUseSerialNumbers.Location = new System.Drawing.Point(8, 25);
            this.chkUseSerialNumbers.Mandatory = false;
            this.chkUseSerialNumbers.Name = "chkUseSerialNumbers";
            this.chkUseSerialNumbers.Size = new System.Drawing.Size(98, 17);
            this.chkUseSerialNumbers.TabIndex = 5;
            this.chkUseSerialNumbers.Tag = "UseSerialNumbers";
            this.chkUseSerialNumbers.Text = "Numery seryjne";
            this.toolTip.SetToolTip(this.chkUseSerialNumbers, "Czy towar obsługuje numery seryjne");
            this.chkUseSerialNumbers.UseVisualStyleBackColor = true;
            this.chkUseSerialNumbers.CheckedChanged += new System.EventHandler(this.chkUserSerialNumbers_CheckedChanged);
            // 
            // txtDefExpiry
            // 
            this.txtDefExpiry.BackColor = System.Drawing.SystemColors.Window;
            this.txtDefExpiry.BindIfNotEnabled = true;
            this.txtDefExpiry.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDefExpiry.CustomBinder = null;
            this.txtDefExpiry.FormatError = false;
            this.txtDefExpiry.Location = new System.Drawing.Point(332, 84);
            this.txtDefExpiry.Mandatory = false;
            this.txtDefExpiry.MaxLength = 5;
            this.txtDefExpiry.MaxValue = new decimal(new int[] {
            36524,
            0,
            0,
            0});
            this.txtDefExpiry.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDefExpiry.Name = "txtDefExpiry";
            this.txtDefExpiry.Precision = 0;
            this.txtDefExpiry.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtDefExpiry.Size = new System.Drawing.Size(41, 20);
            this.txtDefExpiry.TabIndex = 7;
            this.txtDefExpiry.Tag = "OkresPrzydatnosci";
            this.txtDefExpiry.Text = "30";
            this.txtDefExpiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDefExpiry.ToolTip = null;
            this.txtDefExpiry.ToolTipDuration = 3000;
            this.txtDefExpiry.Value = ((object)(0));
            this.txtDefExpiry.ValueType = magazyn.Controls.ValueTypes.Int;
            // 
            // lblDefExpiry
            // 
            this.lblDefExpiry.Location = new System.Drawing.Point(221, 86);
            this.lblDefExpiry.Name = "lblDefExpiry";
            this.lblDefExpiry.Size = new System.Drawing.Size(111, 13);
            this.lblDefExpiry.TabIndex = 6;
            this.lblDefExpiry.Text = "Okres przydatności:";
            this.lblDefExpiry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(379, 87);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(37, 13);
            this.lblDays.TabIndex = 1038;
            this.lblDays.Text = "dni";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.pnlName, 0, 0);
            this.tlpMain.Controls.Add(this.pnlStock, 0, 1);
            this.tlpMain.Controls.Add(this.grpBO, 0, 2);
            this.tlpMain.Controls.Add(this.pnlOptions, 0, 3);
            this.tlpMain.Controls.Add(this.pnlContainer, 0, 4);
            this.tlpMain.Controls.Add(this.grpSugerowaneCeny, 0, 6);
            this.tlpMain.Controls.Add(this.pnlButtons, 0, 9);
            this.tlpMain.Controls.Add(this.pnlVat, 0, 7);
            this.tlpMain.Controls.Add(this.pnlRemarks, 0, 8);
            this.tlpMain.Controls.Add(this.pnlDefaultSupplier, 0, 5);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 10;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(422, 534);
            this.tlpMain.TabIndex = 1043;
            // 
            // pnlName
            // 
            this.pnlName.Controls.Add(this.btnAddItemGroup);
            this.pnlName.Controls.Add(this.btnAddMeasureUnit);
            this.pnlName.Controls.Add(this.txtNazwa);
            this.pnlName.Controls.Add(this.lblNazwa);
            this.pnlName.Controls.Add(this.lblKod);
            this.pnlName.Controls.Add(this.txtKod);
            this.pnlName.Controls.Add(this.cmbJednostka);
            this.pnlName.Controls.Add(this.lblJednostka);
            this.pnlName.Controls.Add(this.lblDays);
            this.pnlName.Controls.Add(this.lblGrupa);
            this.pnlName.Controls.Add(this.lblDefExpiry);
            this.pnlName.Controls.Add(this.cmbGrupa);
            this.pnlName.Controls.Add(this.txtDefExpiry);
            this.pnlName.Controls.Add(this.btnGeneruj);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlName.Location = new System.Drawing.Point(0, 0);
            this.pnlName.Margin = new System.Windows.Forms.Padding(0);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(422, 110);
            this.pnlName.TabIndex = 0;
            // 
            // btnAddItemGroup
            // 
            this.btnAddItemGroup.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddItemGroup.Location = new System.Drawing.Point(378, 56);
            this.btnAddItemGroup.Name = "btnAddItemGroup";
            this.btnAddItemGroup.Size = new System.Drawing.Size(23, 23);
            this.btnAddItemGroup.TabIndex = 1040;
            this.btnAddItemGroup.UseVisualStyleBackColor = true;
            this.btnAddItemGroup.Click += new System.EventHandler(this.btnAddItemGroup_Click);
            // 
            // btnAddMeasureUnit
            // 
            this.btnAddMeasureUnit.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddMeasureUnit.Location = new System.Drawing.Point(195, 82);
            this.btnAddMeasureUnit.Name = "btnAddMeasureUnit";
            this.btnAddMeasureUnit.Size = new System.Drawing.Size(23, 23);
            this.btnAddMeasureUnit.TabIndex = 1039;
            this.btnAddMeasureUnit.UseVisualStyleBackColor = true;
            this.btnAddMeasureUnit.Click += new System.EventHandler(this.btnAddMeasureUnit_Click);
            // 
            // pnlStock
            // 
            this.pnlStock.Controls.Add(this.lblMinSellPrice);
            this.pnlStock.Controls.Add(this.txtMinSellPrice);
            this.pnlStock.Controls.Add(this.txtStanMinimalny);
            this.pnlStock.Controls.Add(this.lblStanMinimalny);
            this.pnlStock.Controls.Add(this.lblStanMaksymalny);
            this.pnlStock.Controls.Add(this.txtStanMaksymalny);
            this.pnlStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStock.Location = new System.Drawing.Point(0, 110);
            this.pnlStock.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStock.Name = "pnlStock";
            this.pnlStock.Size = new System.Drawing.Size(422, 53);
            this.pnlStock.TabIndex = 1;
            // 
            // lblMinSellPrice
            // 
            this.lblMinSellPrice.Location = new System.Drawing.Point(146, 32);
            this.lblMinSellPrice.Name = "lblMinSellPrice";
            this.lblMinSellPrice.Size = new System.Drawing.Size(162, 13);
            this.lblMinSellPrice.TabIndex = 114;
            this.lblMinSellPrice.Text = "Minimalna cena sprzedaży:";
            this.lblMinSellPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMinSellPrice
            // 
            this.txtMinSellPrice.Location = new System.Drawing.Point(314, 29);
            this.txtMinSellPrice.Name = "txtMinSellPrice";
            this.txtMinSellPrice.Size = new System.Drawing.Size(88, 20);
            this.txtMinSellPrice.TabIndex = 113;
            this.txtMinSellPrice.Tag = "MinimalnaCenaSprzedazy";
            this.txtMinSellPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.chkUseSerialNumbers);
            this.pnlOptions.Controls.Add(this.chkAllowItemBlocking);
            this.pnlOptions.Controls.Add(this.chkUsluga);
            this.pnlOptions.Controls.Add(this.chkArchiwum);
            this.pnlOptions.Controls.Add(this.chkIsProduct);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 210);
            this.pnlOptions.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(422, 45);
            this.pnlOptions.TabIndex = 3;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.cmbOpakowanie);
            this.pnlContainer.Controls.Add(this.lblOpakowanie);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 255);
            this.pnlContainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(422, 26);
            this.pnlContainer.TabIndex = 4;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.btnItemComponents);
            this.pnlButtons.Controls.Add(this.btnDiscounts);
            this.pnlButtons.Controls.Add(this.btnAddDiscount);
            this.pnlButtons.Controls.Add(this.btnDodajZdjecie);
            this.pnlButtons.Controls.Add(this.btnSerialNumbers);
            this.pnlButtons.Controls.Add(this.btnUsunZdjecie);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 467);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(422, 68);
            this.pnlButtons.TabIndex = 9;
            // 
            // btnItemComponents
            // 
            this.btnItemComponents.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnItemComponents.Location = new System.Drawing.Point(283, 39);
            this.btnItemComponents.Name = "btnItemComponents";
            this.btnItemComponents.Size = new System.Drawing.Size(133, 23);
            this.btnItemComponents.TabIndex = 2;
            this.btnItemComponents.Text = "Składowe towaru";
            this.btnItemComponents.UseVisualStyleBackColor = true;
            this.btnItemComponents.Click += new System.EventHandler(this.btnItemComponents_Click);
            // 
            // pnlVat
            // 
            this.pnlVat.Controls.Add(this.lblVat);
            this.pnlVat.Controls.Add(this.cmbVat);
            this.pnlVat.Controls.Add(this.btnVAT);
            this.pnlVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVat.Location = new System.Drawing.Point(0, 399);
            this.pnlVat.Margin = new System.Windows.Forms.Padding(0);
            this.pnlVat.Name = "pnlVat";
            this.pnlVat.Size = new System.Drawing.Size(422, 30);
            this.pnlVat.TabIndex = 7;
            // 
            // lblVat
            // 
            this.lblVat.Location = new System.Drawing.Point(33, 6);
            this.lblVat.Name = "lblVat";
            this.lblVat.Size = new System.Drawing.Size(80, 13);
            this.lblVat.TabIndex = 1039;
            this.lblVat.Text = "Stawka VAT:";
            this.lblVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtRemarks);
            this.pnlRemarks.Controls.Add(this.label1);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(0, 429);
            this.pnlRemarks.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(422, 38);
            this.pnlRemarks.TabIndex = 8;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(48, 3);
            this.txtRemarks.MaxLength = 2000;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtRemarks.Size = new System.Drawing.Size(354, 32);
            this.txtRemarks.TabIndex = 12;
            this.txtRemarks.Tag = "Uwagi";
            this.txtRemarks.Text = "";
            this.txtRemarks.TextChanged += new System.EventHandler(this.txtRemarks_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Uwagi:";
            // 
            // pnlDefaultSupplier
            // 
            this.pnlDefaultSupplier.Controls.Add(this.btnAddDefaultSupplier);
            this.pnlDefaultSupplier.Controls.Add(this.lormenexDefaultSupplier);
            this.pnlDefaultSupplier.Controls.Add(this.lblDefSupplier);
            this.pnlDefaultSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDefaultSupplier.Location = new System.Drawing.Point(0, 281);
            this.pnlDefaultSupplier.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDefaultSupplier.Name = "pnlDefaultSupplier";
            this.pnlDefaultSupplier.Size = new System.Drawing.Size(422, 28);
            this.pnlDefaultSupplier.TabIndex = 5;
            // 
            // btnAddDefaultSupplier
            // 
            this.btnAddDefaultSupplier.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddDefaultSupplier.Location = new System.Drawing.Point(378, 2);
            this.btnAddDefaultSupplier.Name = "btnAddDefaultSupplier";
            this.btnAddDefaultSupplier.Size = new System.Drawing.Size(23, 23);
            this.btnAddDefaultSupplier.TabIndex = 1041;
            this.btnAddDefaultSupplier.UseVisualStyleBackColor = true;
            this.btnAddDefaultSupplier.Click += new System.EventHandler(this.btnAddDefaultSupplier_Click);
            // 
            // lormenexDefaultSupplier
            // 
            this.lormenexDefaultSupplier.AutoLinkItemAndAccountColumns = false;
            this.lormenexDefaultSupplier.BindIfNotEnabled = true;
            this.lormenexDefaultSupplier.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexDefaultSupplier.CustomBinder = null;
            this.lormenexDefaultSupplier.DynamicGrid = null;
            this.lormenexDefaultSupplier.FiltersTable = "Filters";
            this.lormenexDefaultSupplier.GridSettingsTable = "GridSettings";
            this.lormenexDefaultSupplier.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexDefaultSupplier.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexDefaultSupplier.IdColumn = null;
            this.lormenexDefaultSupplier.Location = new System.Drawing.Point(146, 4);
            this.lormenexDefaultSupplier.Mandatory = false;
            this.lormenexDefaultSupplier.Name = "lormenexDefaultSupplier";
            this.lormenexDefaultSupplier.NameColumn = null;
            this.lormenexDefaultSupplier.ReadOnly = false;
            this.lormenexDefaultSupplier.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexDefaultSupplier.SelectedID = int.MinValue;
            this.lormenexDefaultSupplier.Size = new System.Drawing.Size(227, 22);
            this.lormenexDefaultSupplier.SqlConnectionString = null;
            this.lormenexDefaultSupplier.SqlParameters = null;
            this.lormenexDefaultSupplier.SqlQuery = null;
            this.lormenexDefaultSupplier.TabIndex = 192;
            this.lormenexDefaultSupplier.Tag = "IDDostawcy";
            // 
            // lblDefSupplier
            // 
            this.lblDefSupplier.Location = new System.Drawing.Point(5, 4);
            this.lblDefSupplier.Name = "lblDefSupplier";
            this.lblDefSupplier.Size = new System.Drawing.Size(135, 22);
            this.lblDefSupplier.TabIndex = 191;
            this.lblDefSupplier.Text = "Domyślny dostawca:";
            this.lblDefSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAllWarehouses
            // 
            this.chkAllWarehouses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAllWarehouses.AutoSize = true;
            this.chkAllWarehouses.Location = new System.Drawing.Point(10, 567);
            this.chkAllWarehouses.Name = "chkAllWarehouses";
            this.chkAllWarehouses.Size = new System.Drawing.Size(193, 17);
            this.chkAllWarehouses.TabIndex = 3;
            this.chkAllWarehouses.Text = "Utwórz we wszystkich magazynach";
            this.chkAllWarehouses.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.tlpMain, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.splitContainer, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(423, 534);
            this.tableLayoutPanel2.TabIndex = 1044;
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(425, 3);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.uxDedicatedFields);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.picZdjecie);
            this.splitContainer.Size = new System.Drawing.Size(428, 528);
            this.splitContainer.SplitterDistance = 184;
            this.splitContainer.SplitterWidth = 3;
            this.splitContainer.TabIndex = 1044;
            // 
            // uxDedicatedFields
            // 
            this.uxDedicatedFields.AllowMoveToTab = false;
            this.uxDedicatedFields.AllowResizeParentWindow = true;
            this.uxDedicatedFields.AutoLayoutParentForm = false;
            this.uxDedicatedFields.AutoScrollLayoutPanel = true;
            this.uxDedicatedFields.AutoSpan = true;
            this.uxDedicatedFields.BackColor = System.Drawing.SystemColors.Control;
            this.uxDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDedicatedFields.DocumentType = null;
            this.uxDedicatedFields.IsDedFieldsTabbed = false;
            this.uxDedicatedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.uxDedicatedFields.ItemGroup = null;
            this.uxDedicatedFields.Label = "Pola dedykowane (dodatkowe cechy towaru zdefiniowane w ustawieniach)";
            this.uxDedicatedFields.Location = new System.Drawing.Point(0, 0);
            this.uxDedicatedFields.MinLabelWidth = 0;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(428, 184);
            this.uxDedicatedFields.TabIndex = 0;
            this.uxDedicatedFields.Table = "Towar";
            this.uxDedicatedFields.UseTableLayout = false;
            this.uxDedicatedFields.DedicatedColumnValueChanged += new System.EventHandler<magazyn.Controls.DedicatedColumns.DedicatedColumnValueChangedEventArgs>(this.uxDedicatedFields_DedicatedColumnValueChanged);
            this.uxDedicatedFields.RefreshControl += new System.EventHandler(this.uxDedicatedFields_RefreshControl);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabMain);
            this.tabControl.Controls.Add(this.tabRental);
            this.tabControl.Controls.Add(this.tabPriceLists);
            this.tabControl.Controls.Add(this.tabMaterials);
            this.tabControl.Controls.Add(this.tabLibraries);
            this.tabControl.Controls.Add(this.tabDeliveries);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Drawing.Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(431, 560);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tableLayoutPanel2);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(423, 534);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Właściwości towaru";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // tabRental
            // 
            this.tabRental.Controls.Add(this.txtRentServiceName);
            this.tabRental.Controls.Add(this.lblRentServiceName);
            this.tabRental.Controls.Add(this.txtRentDepositGross);
            this.tabRental.Controls.Add(this.txtRentDepositNet);
            this.tabRental.Controls.Add(this.lblRentDepositGross);
            this.tabRental.Controls.Add(this.lblRentDepositNet);
            this.tabRental.Controls.Add(this.lblRentalUnit);
            this.tabRental.Controls.Add(this.cmbRentalUnit);
            this.tabRental.Controls.Add(this.label3);
            this.tabRental.Controls.Add(this.label2);
            this.tabRental.Controls.Add(this.txtRentPriceGross);
            this.tabRental.Controls.Add(this.txtRentPriceNet);
            this.tabRental.Location = new System.Drawing.Point(4, 22);
            this.tabRental.Name = "tabRental";
            this.tabRental.Padding = new System.Windows.Forms.Padding(3);
            this.tabRental.Size = new System.Drawing.Size(423, 534);
            this.tabRental.TabIndex = 1;
            this.tabRental.Text = "Wypożyczalnia";
            this.tabRental.UseVisualStyleBackColor = true;
            // 
            // txtRentServiceName
            // 
            this.txtRentServiceName.BackColor = System.Drawing.SystemColors.Window;
            this.txtRentServiceName.BindIfNotEnabled = true;
            this.txtRentServiceName.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRentServiceName.CustomBinder = null;
            this.txtRentServiceName.FormatError = false;
            this.txtRentServiceName.Location = new System.Drawing.Point(183, 180);
            this.txtRentServiceName.Mandatory = false;
            this.txtRentServiceName.MaxLength = 255;
            this.txtRentServiceName.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtRentServiceName.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRentServiceName.Name = "txtRentServiceName";
            this.txtRentServiceName.Precision = 0;
            this.txtRentServiceName.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRentServiceName.Size = new System.Drawing.Size(211, 20);
            this.txtRentServiceName.TabIndex = 13;
            this.txtRentServiceName.Tag = "RentServiceName";
            this.txtRentServiceName.ToolTip = null;
            this.txtRentServiceName.ToolTipDuration = 3000;
            this.txtRentServiceName.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtRentServiceName.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // lblRentServiceName
            // 
            this.lblRentServiceName.Location = new System.Drawing.Point(22, 179);
            this.lblRentServiceName.Name = "lblRentServiceName";
            this.lblRentServiceName.Size = new System.Drawing.Size(155, 20);
            this.lblRentServiceName.TabIndex = 12;
            this.lblRentServiceName.Text = "Nazwa usługi na fakturze:";
            this.lblRentServiceName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRentDepositGross
            // 
            this.txtRentDepositGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtRentDepositGross.BindIfNotEnabled = true;
            this.txtRentDepositGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRentDepositGross.CustomBinder = null;
            this.txtRentDepositGross.FormatError = false;
            this.txtRentDepositGross.Location = new System.Drawing.Point(183, 145);
            this.txtRentDepositGross.Mandatory = false;
            this.txtRentDepositGross.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtRentDepositGross.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRentDepositGross.Name = "txtRentDepositGross";
            this.txtRentDepositGross.Precision = 0;
            this.txtRentDepositGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRentDepositGross.Size = new System.Drawing.Size(100, 20);
            this.txtRentDepositGross.TabIndex = 11;
            this.txtRentDepositGross.Tag = "RentDepositGross";
            this.txtRentDepositGross.ToolTip = null;
            this.txtRentDepositGross.ToolTipDuration = 3000;
            this.txtRentDepositGross.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtRentDepositGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtRentDepositGross.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRentDepositGross_KeyUp);
            // 
            // txtRentDepositNet
            // 
            this.txtRentDepositNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtRentDepositNet.BindIfNotEnabled = true;
            this.txtRentDepositNet.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRentDepositNet.CustomBinder = null;
            this.txtRentDepositNet.FormatError = false;
            this.txtRentDepositNet.Location = new System.Drawing.Point(183, 119);
            this.txtRentDepositNet.Mandatory = false;
            this.txtRentDepositNet.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtRentDepositNet.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRentDepositNet.Name = "txtRentDepositNet";
            this.txtRentDepositNet.Precision = 0;
            this.txtRentDepositNet.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRentDepositNet.Size = new System.Drawing.Size(100, 20);
            this.txtRentDepositNet.TabIndex = 10;
            this.txtRentDepositNet.Tag = "RentDepositNet";
            this.txtRentDepositNet.ToolTip = null;
            this.txtRentDepositNet.ToolTipDuration = 3000;
            this.txtRentDepositNet.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtRentDepositNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtRentDepositNet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRentDepositNet_KeyUp);
            // 
            // lblRentDepositGross
            // 
            this.lblRentDepositGross.Location = new System.Drawing.Point(44, 144);
            this.lblRentDepositGross.Name = "lblRentDepositGross";
            this.lblRentDepositGross.Size = new System.Drawing.Size(133, 20);
            this.lblRentDepositGross.TabIndex = 9;
            this.lblRentDepositGross.Text = "Domyślna kaucja brutto:";
            this.lblRentDepositGross.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRentDepositNet
            // 
            this.lblRentDepositNet.Location = new System.Drawing.Point(44, 118);
            this.lblRentDepositNet.Name = "lblRentDepositNet";
            this.lblRentDepositNet.Size = new System.Drawing.Size(133, 20);
            this.lblRentDepositNet.TabIndex = 8;
            this.lblRentDepositNet.Text = "Domyślna kaucja netto:";
            this.lblRentDepositNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRentalUnit
            // 
            this.lblRentalUnit.Location = new System.Drawing.Point(6, 26);
            this.lblRentalUnit.Name = "lblRentalUnit";
            this.lblRentalUnit.Size = new System.Drawing.Size(171, 20);
            this.lblRentalUnit.TabIndex = 5;
            this.lblRentalUnit.Text = "Domyślna jednostka rozliczeniowa:";
            this.lblRentalUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRentalUnit
            // 
            this.cmbRentalUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRentalUnit.FormattingEnabled = true;
            this.cmbRentalUnit.Location = new System.Drawing.Point(183, 27);
            this.cmbRentalUnit.Name = "cmbRentalUnit";
            this.cmbRentalUnit.Size = new System.Drawing.Size(211, 21);
            this.cmbRentalUnit.TabIndex = 4;
            this.cmbRentalUnit.Tag = "RentUnitID";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(44, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Domyślna cena brutto:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(44, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Domyślna cena netto:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRentPriceGross
            // 
            this.txtRentPriceGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtRentPriceGross.BindIfNotEnabled = true;
            this.txtRentPriceGross.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRentPriceGross.CustomBinder = null;
            this.txtRentPriceGross.FormatError = false;
            this.txtRentPriceGross.Location = new System.Drawing.Point(183, 81);
            this.txtRentPriceGross.Mandatory = false;
            this.txtRentPriceGross.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtRentPriceGross.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRentPriceGross.Name = "txtRentPriceGross";
            this.txtRentPriceGross.Precision = 0;
            this.txtRentPriceGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRentPriceGross.Size = new System.Drawing.Size(100, 20);
            this.txtRentPriceGross.TabIndex = 7;
            this.txtRentPriceGross.Tag = "RentPriceGross";
            this.txtRentPriceGross.ToolTip = null;
            this.txtRentPriceGross.ToolTipDuration = 3000;
            this.txtRentPriceGross.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtRentPriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtRentPriceGross.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRentPriceGross_KeyUp);
            // 
            // txtRentPriceNet
            // 
            this.txtRentPriceNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtRentPriceNet.BindIfNotEnabled = true;
            this.txtRentPriceNet.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRentPriceNet.CustomBinder = null;
            this.txtRentPriceNet.FormatError = false;
            this.txtRentPriceNet.Location = new System.Drawing.Point(183, 55);
            this.txtRentPriceNet.Mandatory = false;
            this.txtRentPriceNet.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.txtRentPriceNet.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRentPriceNet.Name = "txtRentPriceNet";
            this.txtRentPriceNet.Precision = 0;
            this.txtRentPriceNet.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRentPriceNet.Size = new System.Drawing.Size(100, 20);
            this.txtRentPriceNet.TabIndex = 6;
            this.txtRentPriceNet.Tag = "RentPriceNet";
            this.txtRentPriceNet.ToolTip = null;
            this.txtRentPriceNet.ToolTipDuration = 3000;
            this.txtRentPriceNet.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtRentPriceNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtRentPriceNet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRentPriceNet_KeyUp);
            // 
            // tabPriceLists
            // 
            this.tabPriceLists.Controls.Add(this.toolStripContainer1);
            this.tabPriceLists.Location = new System.Drawing.Point(4, 22);
            this.tabPriceLists.Name = "tabPriceLists";
            this.tabPriceLists.Padding = new System.Windows.Forms.Padding(3);
            this.tabPriceLists.Size = new System.Drawing.Size(423, 534);
            this.tabPriceLists.TabIndex = 2;
            this.tabPriceLists.Text = "Cenniki";
            this.tabPriceLists.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgPriceList);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(417, 503);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(417, 528);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgPriceList
            // 
            this.dgPriceList.AllowDescriptionRows = false;
            this.dgPriceList.AllowUpDownItemsOrdering = false;
            this.dgPriceList.AutoLinkItemAndAccountColumns = true;
            this.dgPriceList.BackColor = System.Drawing.SystemColors.Window;
            this.dgPriceList.BlockDataReloading = false;
            this.dgPriceList.BlockRowManipulation = false;
            this.dgPriceList.BlockSaveSettings = false;
            this.dgPriceList.BoldColumn = null;
            this.dgPriceList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgPriceList.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgPriceList.ColumnsToHide")));
            this.dgPriceList.ConnectionString = null;
            this.dgPriceList.DescRowNrColumn = null;
            this.dgPriceList.DescRowsNullColumn = null;
            this.dgPriceList.DescRowTextColumn = null;
            this.dgPriceList.DescRowTextMaxLength = 100;
            this.dgPriceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPriceList.FiltersTable = "Filters";
            this.dgPriceList.GridSettingsTable = "GridSettings";
            this.dgPriceList.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgPriceList.HeavyColumns")));
            this.dgPriceList.HiddenColumnsThreshold = 10;
            this.dgPriceList.IsBinded = false;
            this.dgPriceList.IsWarehouseIndependent = false;
            this.dgPriceList.LinkAccountIDColumn = "IDKontrahenta";
            this.dgPriceList.LinkAccountNameColumn = "Kontrahent";
            this.dgPriceList.LinkItemIdColumn = "IDTowaru";
            this.dgPriceList.LinkItemNameColumn = "Nazwa";
            this.dgPriceList.Location = new System.Drawing.Point(0, 0);
            this.dgPriceList.MultiSelect = false;
            this.dgPriceList.Name = "dgPriceList";
            this.dgPriceList.NoLock = false;
            this.dgPriceList.NoRowsLabel = "Brak pasujących wierszy";
            this.dgPriceList.NoSelectionAtFirstLoad = false;
            this.dgPriceList.PagingMode = true;
            this.dgPriceList.PagingModeSwithingEnabled = true;
            this.dgPriceList.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgPriceList.Session = session1;
            this.dgPriceList.SettingsLoaded = false;
            this.dgPriceList.ShowCloseButton = false;
            this.dgPriceList.Size = new System.Drawing.Size(417, 503);
            this.dgPriceList.SortAscending = true;
            this.dgPriceList.SortedColumn = null;
            this.dgPriceList.SqlParameters = null;
            this.dgPriceList.SqlQuery = null;
            this.dgPriceList.TabIndex = 0;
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
            this.gridToolbar.DynamicGrid = this.dgPriceList;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = false;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = true;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(316, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // tabMaterials
            // 
            this.tabMaterials.Controls.Add(this.groupBox1);
            this.tabMaterials.Controls.Add(this.toolStripContainer2);
            this.tabMaterials.Location = new System.Drawing.Point(4, 22);
            this.tabMaterials.Name = "tabMaterials";
            this.tabMaterials.Padding = new System.Windows.Forms.Padding(3);
            this.tabMaterials.Size = new System.Drawing.Size(423, 534);
            this.tabMaterials.TabIndex = 3;
            this.tabMaterials.Text = "Surowce";
            this.tabMaterials.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkBlockProductPriceCalculation);
            this.groupBox1.Location = new System.Drawing.Point(8, 486);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(407, 42);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dodatkowe opcje produktu";
            // 
            // chkBlockProductPriceCalculation
            // 
            this.chkBlockProductPriceCalculation.AutoSize = true;
            this.chkBlockProductPriceCalculation.Location = new System.Drawing.Point(6, 19);
            this.chkBlockProductPriceCalculation.Name = "chkBlockProductPriceCalculation";
            this.chkBlockProductPriceCalculation.Size = new System.Drawing.Size(299, 17);
            this.chkBlockProductPriceCalculation.TabIndex = 0;
            this.chkBlockProductPriceCalculation.Tag = "BlockProductPriceCalculation";
            this.chkBlockProductPriceCalculation.Text = "Zablokuj automatyczne przeliczanie ceny produktu na KM";
            this.chkBlockProductPriceCalculation.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.grpMaterials);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(414, 452);
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(414, 477);
            this.toolStripContainer2.TabIndex = 0;
            this.toolStripContainer2.Text = "toolStripContainer2";
            // 
            // toolStripContainer2.TopToolStripPanel
            // 
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.gtMaterials);
            // 
            // grpMaterials
            // 
            this.grpMaterials.Controls.Add(this.dgMaterials);
            this.grpMaterials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMaterials.Location = new System.Drawing.Point(0, 0);
            this.grpMaterials.Name = "grpMaterials";
            this.grpMaterials.Size = new System.Drawing.Size(414, 452);
            this.grpMaterials.TabIndex = 0;
            this.grpMaterials.TabStop = false;
            this.grpMaterials.Text = "Biblioteka surowców:";
            // 
            // dgMaterials
            // 
            this.dgMaterials.AllowDescriptionRows = false;
            this.dgMaterials.AllowUpDownItemsOrdering = false;
            this.dgMaterials.AutoLinkItemAndAccountColumns = true;
            this.dgMaterials.BackColor = System.Drawing.SystemColors.Window;
            this.dgMaterials.BlockDataReloading = false;
            this.dgMaterials.BlockRowManipulation = false;
            this.dgMaterials.BlockSaveSettings = false;
            this.dgMaterials.BoldColumn = null;
            this.dgMaterials.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgMaterials.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgMaterials.ColumnsToHide")));
            this.dgMaterials.ConnectionString = null;
            this.dgMaterials.DescRowNrColumn = null;
            this.dgMaterials.DescRowsNullColumn = null;
            this.dgMaterials.DescRowTextColumn = null;
            this.dgMaterials.DescRowTextMaxLength = 100;
            this.dgMaterials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMaterials.FiltersTable = "Filters";
            this.dgMaterials.GridSettingsTable = "GridSettings";
            this.dgMaterials.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgMaterials.HeavyColumns")));
            this.dgMaterials.HiddenColumnsThreshold = 10;
            this.dgMaterials.IsBinded = false;
            this.dgMaterials.IsWarehouseIndependent = false;
            this.dgMaterials.LinkAccountIDColumn = "IDKontrahenta";
            this.dgMaterials.LinkAccountNameColumn = "Kontrahent";
            this.dgMaterials.LinkItemIdColumn = "IDTowaru";
            this.dgMaterials.LinkItemNameColumn = "Nazwa";
            this.dgMaterials.Location = new System.Drawing.Point(3, 16);
            this.dgMaterials.MultiSelect = false;
            this.dgMaterials.Name = "dgMaterials";
            this.dgMaterials.NoLock = false;
            this.dgMaterials.NoRowsLabel = "Brak pasujących wierszy";
            this.dgMaterials.NoSelectionAtFirstLoad = false;
            this.dgMaterials.PagingMode = true;
            this.dgMaterials.PagingModeSwithingEnabled = true;
            this.dgMaterials.ResizeAllRows = true;
            session2.Key = "__DynamicGridCtrl";
            session2.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session2.UserID = -1;
            this.dgMaterials.Session = session2;
            this.dgMaterials.SettingsLoaded = false;
            this.dgMaterials.ShowCloseButton = false;
            this.dgMaterials.Size = new System.Drawing.Size(408, 433);
            this.dgMaterials.SortAscending = true;
            this.dgMaterials.SortedColumn = null;
            this.dgMaterials.SqlParameters = null;
            this.dgMaterials.SqlQuery = null;
            this.dgMaterials.TabIndex = 1;
            // 
            // gtMaterials
            // 
            this.gtMaterials.BtnAddRowName = "&Dodaj";
            this.gtMaterials.BtnDeleteRowRowName = "&Usuń";
            this.gtMaterials.BtnEditRowName = "&Edytuj";
            this.gtMaterials.BtnExportToExcelName = "Eksport do E&xcela";
            this.gtMaterials.BtnHistoryName = "&Historia";
            this.gtMaterials.BtnOpenName = "&Otwórz";
            this.gtMaterials.BtnPrintName = "D&rukuj";
            this.gtMaterials.ClipboardSupport = false;
            this.gtMaterials.DeleteRowDelegateMethod = null;
            this.gtMaterials.Dock = System.Windows.Forms.DockStyle.None;
            this.gtMaterials.DynamicGrid = this.dgMaterials;
            this.gtMaterials.EditOnDblClick = true;
            this.gtMaterials.IsPermissionsDesignMode = false;
            this.gtMaterials.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport,
            this.btnReplacements,
            this.btnLinkWithMaterialLibrary});
            this.gtMaterials.Location = new System.Drawing.Point(3, 0);
            this.gtMaterials.Name = "gtMaterials";
            this.gtMaterials.ShowBtnAddRow = true;
            this.gtMaterials.ShowBtnDeleteRow = true;
            this.gtMaterials.ShowBtnDropDownPrint = true;
            this.gtMaterials.ShowBtnEditRow = true;
            this.gtMaterials.ShowBtnExportToExcel = true;
            this.gtMaterials.ShowBtnHistory = false;
            this.gtMaterials.ShowBtnOpen = false;
            this.gtMaterials.ShowBtnPrint = false;
            this.gtMaterials.Size = new System.Drawing.Size(411, 25);
            this.gtMaterials.TabIndex = 1;
            this.gtMaterials.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtMaterials_BtnDeleteRowClicked);
            this.gtMaterials.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtMaterials_BtnEditRowClicked);
            this.gtMaterials.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtMaterials_BtnAddRowClicked);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnReplacements
            // 
            this.btnReplacements.Image = global::magazyn.Properties.Resources.Menu_grupy_towarow;
            this.btnReplacements.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReplacements.Name = "btnReplacements";
            this.btnReplacements.Size = new System.Drawing.Size(86, 22);
            this.btnReplacements.Text = "Zamienniki";
            this.btnReplacements.Click += new System.EventHandler(this.btnReplacements_Click);
            // 
            // btnLinkWithMaterialLibrary
            // 
            this.btnLinkWithMaterialLibrary.Image = global::magazyn.Properties.Resources.MenuBiblioteki;
            this.btnLinkWithMaterialLibrary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLinkWithMaterialLibrary.Name = "btnLinkWithMaterialLibrary";
            this.btnLinkWithMaterialLibrary.Size = new System.Drawing.Size(127, 22);
            this.btnLinkWithMaterialLibrary.Text = "Powiąż z biblioteką";
            this.btnLinkWithMaterialLibrary.Click += new System.EventHandler(this.btnLinkWithMaterialLibrary_Click);
            // 
            // tabLibraries
            // 
            this.tabLibraries.Controls.Add(this.toolStripContainer3);
            this.tabLibraries.Location = new System.Drawing.Point(4, 22);
            this.tabLibraries.Name = "tabLibraries";
            this.tabLibraries.Padding = new System.Windows.Forms.Padding(3);
            this.tabLibraries.Size = new System.Drawing.Size(423, 534);
            this.tabLibraries.TabIndex = 4;
            this.tabLibraries.Text = "Biblioteki";
            this.tabLibraries.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer3
            // 
            // 
            // toolStripContainer3.ContentPanel
            // 
            this.toolStripContainer3.ContentPanel.Controls.Add(this.grpLibraries);
            this.toolStripContainer3.ContentPanel.Size = new System.Drawing.Size(417, 503);
            this.toolStripContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer3.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer3.Name = "toolStripContainer3";
            this.toolStripContainer3.Size = new System.Drawing.Size(417, 528);
            this.toolStripContainer3.TabIndex = 1;
            this.toolStripContainer3.Text = "toolStripContainer3";
            // 
            // toolStripContainer3.TopToolStripPanel
            // 
            this.toolStripContainer3.TopToolStripPanel.Controls.Add(this.gtLibraries);
            // 
            // grpLibraries
            // 
            this.grpLibraries.Controls.Add(this.dgLibraries);
            this.grpLibraries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLibraries.Location = new System.Drawing.Point(0, 0);
            this.grpLibraries.Name = "grpLibraries";
            this.grpLibraries.Size = new System.Drawing.Size(417, 503);
            this.grpLibraries.TabIndex = 0;
            this.grpLibraries.TabStop = false;
            this.grpLibraries.Text = "Towar wchodzi w skład następujących bibliotek:";
            // 
            // dgLibraries
            // 
            this.dgLibraries.AllowDescriptionRows = false;
            this.dgLibraries.AllowUpDownItemsOrdering = false;
            this.dgLibraries.AutoLinkItemAndAccountColumns = true;
            this.dgLibraries.BackColor = System.Drawing.SystemColors.Window;
            this.dgLibraries.BlockDataReloading = false;
            this.dgLibraries.BlockRowManipulation = false;
            this.dgLibraries.BlockSaveSettings = false;
            this.dgLibraries.BoldColumn = null;
            this.dgLibraries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgLibraries.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgLibraries.ColumnsToHide")));
            this.dgLibraries.ConnectionString = null;
            this.dgLibraries.DescRowNrColumn = null;
            this.dgLibraries.DescRowsNullColumn = null;
            this.dgLibraries.DescRowTextColumn = null;
            this.dgLibraries.DescRowTextMaxLength = 100;
            this.dgLibraries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgLibraries.FiltersTable = "Filters";
            this.dgLibraries.GridSettingsTable = "GridSettings";
            this.dgLibraries.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgLibraries.HeavyColumns")));
            this.dgLibraries.HiddenColumnsThreshold = 10;
            this.dgLibraries.IsBinded = false;
            this.dgLibraries.IsWarehouseIndependent = false;
            this.dgLibraries.LinkAccountIDColumn = "IDKontrahenta";
            this.dgLibraries.LinkAccountNameColumn = "Kontrahent";
            this.dgLibraries.LinkItemIdColumn = "IDTowaru";
            this.dgLibraries.LinkItemNameColumn = "Nazwa";
            this.dgLibraries.Location = new System.Drawing.Point(3, 16);
            this.dgLibraries.MultiSelect = false;
            this.dgLibraries.Name = "dgLibraries";
            this.dgLibraries.NoLock = false;
            this.dgLibraries.NoRowsLabel = "Brak pasujących wierszy";
            this.dgLibraries.NoSelectionAtFirstLoad = false;
            this.dgLibraries.PagingMode = true;
            this.dgLibraries.PagingModeSwithingEnabled = true;
            this.dgLibraries.ResizeAllRows = true;
            session3.Key = "__DynamicGridCtrl";
            session3.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session3.UserID = -1;
            this.dgLibraries.Session = session3;
            this.dgLibraries.SettingsLoaded = false;
            this.dgLibraries.ShowCloseButton = false;
            this.dgLibraries.Size = new System.Drawing.Size(411, 484);
            this.dgLibraries.SortAscending = true;
            this.dgLibraries.SortedColumn = null;
            this.dgLibraries.SqlParameters = null;
            this.dgLibraries.SqlQuery = null;
            this.dgLibraries.TabIndex = 1;
            // 
            // gtLibraries
            // 
            this.gtLibraries.BtnAddRowName = "&Dodaj";
            this.gtLibraries.BtnDeleteRowRowName = "&Usuń";
            this.gtLibraries.BtnEditRowName = "&Edytuj";
            this.gtLibraries.BtnExportToExcelName = "Eksport do E&xcela";
            this.gtLibraries.BtnHistoryName = "&Historia";
            this.gtLibraries.BtnOpenName = "&Otwórz";
            this.gtLibraries.BtnPrintName = "D&rukuj";
            this.gtLibraries.ClipboardSupport = false;
            this.gtLibraries.DeleteRowDelegateMethod = null;
            this.gtLibraries.Dock = System.Windows.Forms.DockStyle.None;
            this.gtLibraries.DynamicGrid = this.dgLibraries;
            this.gtLibraries.EditOnDblClick = true;
            this.gtLibraries.IsPermissionsDesignMode = false;
            this.gtLibraries.Location = new System.Drawing.Point(3, 0);
            this.gtLibraries.Name = "gtLibraries";
            this.gtLibraries.ShowBtnAddRow = false;
            this.gtLibraries.ShowBtnDeleteRow = false;
            this.gtLibraries.ShowBtnDropDownPrint = false;
            this.gtLibraries.ShowBtnEditRow = false;
            this.gtLibraries.ShowBtnExportToExcel = true;
            this.gtLibraries.ShowBtnHistory = false;
            this.gtLibraries.ShowBtnOpen = true;
            this.gtLibraries.ShowBtnPrint = true;
            this.gtLibraries.Size = new System.Drawing.Size(258, 25);
            this.gtLibraries.TabIndex = 1;
            this.gtLibraries.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtLibraries_BtnOpenClicked);
            // 
            // tabDeliveries
            // 
            this.tabDeliveries.Controls.Add(this.toolStripContainer4);
            this.tabDeliveries.Location = new System.Drawing.Point(4, 22);
            this.tabDeliveries.Name = "tabDeliveries";
            this.tabDeliveries.Padding = new System.Windows.Forms.Padding(3);
            this.tabDeliveries.Size = new System.Drawing.Size(423, 534);
            this.tabDeliveries.TabIndex = 5;
            this.tabDeliveries.Text = "Dostawy";
            this.tabDeliveries.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer4
            // 
            // 
            // toolStripContainer4.ContentPanel
            // 
            this.toolStripContainer4.ContentPanel.Controls.Add(this.dgDeliveries);
            this.toolStripContainer4.ContentPanel.Size = new System.Drawing.Size(417, 503);
            this.toolStripContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer4.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer4.Name = "toolStripContainer4";
            this.toolStripContainer4.Size = new System.Drawing.Size(417, 528);
            this.toolStripContainer4.TabIndex = 0;
            this.toolStripContainer4.Text = "toolStripContainer4";
            // 
            // toolStripContainer4.TopToolStripPanel
            // 
            this.toolStripContainer4.TopToolStripPanel.Controls.Add(this.gtcDeliveries);
            // 
            // dgDeliveries
            // 
            this.dgDeliveries.AllowDescriptionRows = false;
            this.dgDeliveries.AllowUpDownItemsOrdering = false;
            this.dgDeliveries.AutoLinkItemAndAccountColumns = true;
            this.dgDeliveries.BackColor = System.Drawing.SystemColors.Window;
            this.dgDeliveries.BlockDataReloading = false;
            this.dgDeliveries.BlockRowManipulation = false;
            this.dgDeliveries.BlockSaveSettings = false;
            this.dgDeliveries.BoldColumn = null;
            this.dgDeliveries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgDeliveries.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDeliveries.ColumnsToHide")));
            this.dgDeliveries.ConnectionString = null;
            this.dgDeliveries.DescRowNrColumn = null;
            this.dgDeliveries.DescRowsNullColumn = null;
            this.dgDeliveries.DescRowTextColumn = null;
            this.dgDeliveries.DescRowTextMaxLength = 100;
            this.dgDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDeliveries.FiltersTable = "Filters";
            this.dgDeliveries.GridSettingsTable = "GridSettings";
            this.dgDeliveries.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDeliveries.HeavyColumns")));
            this.dgDeliveries.HiddenColumnsThreshold = 10;
            this.dgDeliveries.IsBinded = false;
            this.dgDeliveries.IsWarehouseIndependent = false;
            this.dgDeliveries.LinkAccountIDColumn = "IDKontrahenta";
            this.dgDeliveries.LinkAccountNameColumn = "Kontrahent";
            this.dgDeliveries.LinkItemIdColumn = "IDTowaru";
            this.dgDeliveries.LinkItemNameColumn = "Nazwa";
            this.dgDeliveries.Location = new System.Drawing.Point(0, 0);
            this.dgDeliveries.MultiSelect = false;
            this.dgDeliveries.Name = "dgDeliveries";
            this.dgDeliveries.NoLock = false;
            this.dgDeliveries.NoRowsLabel = "Brak pasujących wierszy";
            this.dgDeliveries.NoSelectionAtFirstLoad = false;
            this.dgDeliveries.PagingMode = true;
            this.dgDeliveries.PagingModeSwithingEnabled = true;
            this.dgDeliveries.ResizeAllRows = true;
            session4.Key = "__DynamicGridCtrl";
            session4.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session4.UserID = -1;
            this.dgDeliveries.Session = session4;
            this.dgDeliveries.SettingsLoaded = false;
            this.dgDeliveries.ShowCloseButton = false;
            this.dgDeliveries.Size = new System.Drawing.Size(417, 503);
            this.dgDeliveries.SortAscending = true;
            this.dgDeliveries.SortedColumn = null;
            this.dgDeliveries.SqlParameters = null;
            this.dgDeliveries.SqlQuery = null;
            this.dgDeliveries.TabIndex = 0;
            // 
            // gtcDeliveries
            // 
            this.gtcDeliveries.BtnAddRowName = "&Dodaj";
            this.gtcDeliveries.BtnDeleteRowRowName = "&Usuń";
            this.gtcDeliveries.BtnEditRowName = "&Edytuj";
            this.gtcDeliveries.BtnExportToExcelName = "Eksport do E&xcela";
            this.gtcDeliveries.BtnHistoryName = "&Historia";
            this.gtcDeliveries.BtnOpenName = "&Otwórz";
            this.gtcDeliveries.BtnPrintName = "D&rukuj";
            this.gtcDeliveries.ClipboardSupport = false;
            this.gtcDeliveries.DeleteRowDelegateMethod = null;
            this.gtcDeliveries.Dock = System.Windows.Forms.DockStyle.None;
            this.gtcDeliveries.DynamicGrid = this.dgDeliveries;
            this.gtcDeliveries.EditOnDblClick = true;
            this.gtcDeliveries.IsPermissionsDesignMode = false;
            this.gtcDeliveries.Location = new System.Drawing.Point(3, 0);
            this.gtcDeliveries.Name = "gtcDeliveries";
            this.gtcDeliveries.ShowBtnAddRow = false;
            this.gtcDeliveries.ShowBtnDeleteRow = false;
            this.gtcDeliveries.ShowBtnDropDownPrint = false;
            this.gtcDeliveries.ShowBtnEditRow = false;
            this.gtcDeliveries.ShowBtnExportToExcel = true;
            this.gtcDeliveries.ShowBtnHistory = false;
            this.gtcDeliveries.ShowBtnOpen = true;
            this.gtcDeliveries.ShowBtnPrint = true;
            this.gtcDeliveries.Size = new System.Drawing.Size(258, 25);
            this.gtcDeliveries.TabIndex = 0;
            this.gtcDeliveries.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtcDeliveries_BtnOpenClicked);
            // 
            // frmEdycjaTowaru
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(431, 595);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.chkAllWarehouses);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnZapisz);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEdycjaTowaru";
            this.Tag = "Towar";
            this.Text = "Dodawanie nowego towaru";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmEdycjaTowaru_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEdycjaTowaru_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEdycjaTowaru_FormClosed);
            this.Load += new System.EventHandler(this.frmEdycjaTowaru_Load);
            this.Resize += new System.EventHandler(this.frmEdycjaTowaru_Resize);
            this.grpSugerowaneCeny.ResumeLayout(false);
            this.grpSugerowaneCeny.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picZdjecie)).EndInit();
            this.grpBO.ResumeLayout(false);
            this.grpBO.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlStock.ResumeLayout(false);
            this.pnlStock.PerformLayout();
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlVat.ResumeLayout(false);
            this.pnlRemarks.ResumeLayout(false);
            this.pnlRemarks.PerformLayout();
            this.pnlDefaultSupplier.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabRental.ResumeLayout(false);
            this.tabRental.PerformLayout();
            this.tabPriceLists.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabMaterials.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.grpMaterials.ResumeLayout(false);
            this.gtMaterials.ResumeLayout(false);
            this.gtMaterials.PerformLayout();
            this.tabLibraries.ResumeLayout(false);
            this.toolStripContainer3.ContentPanel.ResumeLayout(false);
            this.toolStripContainer3.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer3.TopToolStripPanel.PerformLayout();
            this.toolStripContainer3.ResumeLayout(false);
            this.toolStripContainer3.PerformLayout();
            this.grpLibraries.ResumeLayout(false);
            this.tabDeliveries.ResumeLayout(false);
            this.toolStripContainer4.ContentPanel.ResumeLayout(false);
            this.toolStripContainer4.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer4.TopToolStripPanel.PerformLayout();
            this.toolStripContainer4.ResumeLayout(false);
            this.toolStripContainer4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
