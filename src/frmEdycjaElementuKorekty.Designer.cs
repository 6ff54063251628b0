using magazyn.Commons.Enums;

namespace magazyn
{
    partial class frmEdycjaElementuKorekty
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">true, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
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
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEdycjaElementuKorekty));
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.txtOldAmount = new magazyn.Controls.LMTextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.txtNewAmount = new magazyn.Controls.LMTextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.grpArticle = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.btnSelectArticle = new System.Windows.Forms.Button();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpSupplies = new System.Windows.Forms.GroupBox();
            this.dgvSupplies = new System.Windows.Forms.DataGridView();
            this.lblSupplies = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblArticle = new System.Windows.Forms.Label();
            this.uwagiLabel = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSaveAndPrint = new System.Windows.Forms.Button();
            this.grpLocation = new System.Windows.Forms.GroupBox();
            this.pnlLoc = new System.Windows.Forms.Panel();
            this.btnAddLocation = new System.Windows.Forms.Button();
            this.lormenexLocation = new magazyn.HintTextBoxNS.HintTextBox();
            this.pnlSeries = new System.Windows.Forms.Panel();
            this.chkExpDate = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpExpDate = new magazyn.Controls.LMDateTimePicker();
            this.txtSeries = new magazyn.Controls.LotNrControl();
            this.pnlComment = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.lblUwagi = new System.Windows.Forms.Label();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.grpArticle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).BeginInit();
            this.grpSupplies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplies)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpLocation.SuspendLayout();
            this.pnlLoc.SuspendLayout();
            this.pnlSeries.SuspendLayout();
            this.pnlComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(15, 48);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(80, 13);
            this.lblState.TabIndex = 120;
            this.lblState.Text = "Aktualny stan:";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(15, 22);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(80, 13);
            this.lblAmount.TabIndex = 70;
            this.lblAmount.Text = "&Nowy stan:";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBarcode
            // 
            this.label1.Location = new System.Drawing.Point(18, 50);
            this.label1.Name = "lblBarcode";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "&Kod kreskowy:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArticle
            // 
            this.lblArticle.Location = new System.Drawing.Point(18, 18);
            this.lblArticle.Name = "lblArticle";
            this.lblArticle.Size = new System.Drawing.Size(77, 13);
            this.lblArticle.TabIndex = 20;
            this.lblArticle.Text = "&Towar:";
            this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uwagiLabel
            // 
            this.uwagiLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.uwagiLabel.AutoSize = true;
            this.uwagiLabel.Location = new System.Drawing.Point(43, 135);
            this.uwagiLabel.Name = "uwagiLabel";
            this.uwagiLabel.Size = new System.Drawing.Size(40, 13);
            this.uwagiLabel.TabIndex = 160;
            this.uwagiLabel.Text = "&Uwagi:";
            // 
            // lblUwagi
            // 
            this.lblUwagi.Location = new System.Drawing.Point(10, 6);
            this.lblUwagi.Name = "lblUwagi";
            this.lblUwagi.Size = new System.Drawing.Size(85, 13);
            this.lblUwagi.TabIndex = 181;
            this.lblUwagi.Text = "&Uwagi:";
            this.lblUwagi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(284, 45);
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new System.Drawing.Size(75, 20);
            this.txtValue.TabIndex = 150;
            this.txtValue.Text = "0";
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(201, 48);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(77, 13);
            this.lblValue.TabIndex = 140;
            this.lblValue.Text = "&Wartość:";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOldAmount
            // 
            this.txtOldAmount.BackColor = System.Drawing.SystemColors.Control;
            this.txtOldAmount.BindIfNotEnabled = true;
            this.txtOldAmount.BindingMode = Logika.Binding.BindingModes.ReadAndWrite;
            this.txtOldAmount.CustomBinder = null;
            this.txtOldAmount.FormatError = false;
            this.txtOldAmount.Location = new System.Drawing.Point(101, 45);
            this.txtOldAmount.Mandatory = false;
            this.txtOldAmount.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtOldAmount.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtOldAmount.Name = "txtOldAmount";
            this.txtOldAmount.Precision = 0;
            this.txtOldAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtOldAmount.ReadOnly = true;
            this.txtOldAmount.Size = new System.Drawing.Size(75, 20);
            this.txtOldAmount.TabIndex = 130;
            this.txtOldAmount.Tag = "";
            this.txtOldAmount.Text = "0";
            this.txtOldAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOldAmount.ToolTip = null;
            this.txtOldAmount.ToolTipDuration = 3000;
            this.txtOldAmount.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtOldAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(205, 22);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(73, 13);
            this.lblPrice.TabIndex = 100;
            this.lblPrice.Text = "&Cena:";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(284, 19);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.ReadOnly = true;
            this.txtPrice.Size = new System.Drawing.Size(75, 20);
            this.txtPrice.TabIndex = 110;
            this.txtPrice.Tag = "";
            this.txtPrice.Text = "0";
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrice.TextChanged += new System.EventHandler(this.txtPrice_TextChanged);
            // 
            // txtNewAmount
            // 
            this.txtNewAmount.BackColor = System.Drawing.SystemColors.Window;
            this.txtNewAmount.BindIfNotEnabled = true;
            this.txtNewAmount.BindingMode = Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNewAmount.CustomBinder = null;
            this.txtNewAmount.FormatError = false;
            this.txtNewAmount.Location = new System.Drawing.Point(101, 19);
            this.txtNewAmount.Mandatory = false;
            this.txtNewAmount.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNewAmount.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNewAmount.Name = "txtNewAmount";
            this.txtNewAmount.Precision = 0;
            this.txtNewAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtNewAmount.Size = new System.Drawing.Size(75, 20);
            this.txtNewAmount.TabIndex = 80;
            this.txtNewAmount.Tag = "";
            this.txtNewAmount.Text = "0";
            this.txtNewAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNewAmount.ToolTip = null;
            this.txtNewAmount.ToolTipDuration = 3000;
            this.txtNewAmount.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtNewAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtNewAmount.TextChanged += new System.EventHandler(this.txtNewAmount_TextChanged);
            this.txtNewAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewAmount_KeyPress);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(182, 22);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(0, 13);
            this.lblUnit.TabIndex = 90;
            this.lblUnit.Tag = "JednostkaMiary";
            // 
            // grpArticle
            // 
            this.grpArticle.Controls.Add(this.lormenexArticles);
            this.grpArticle.Controls.Add(this.btnSelectArticle);
            this.grpArticle.Controls.Add(this.label1);
            this.grpArticle.Controls.Add(this.lblArticle);
            this.grpArticle.Controls.Add(this.txtBarcode);
            this.grpArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpArticle.Location = new System.Drawing.Point(3, 3);
            this.grpArticle.Name = "grpArticle";
            this.grpArticle.Size = new System.Drawing.Size(410, 76);
            this.grpArticle.TabIndex = 0;
            this.grpArticle.TabStop = false;
            this.grpArticle.Tag = "10";
            this.grpArticle.Text = "Wybór towaru";
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(101, 16);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(258, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 30;
            this.lormenexArticles.Tag = "";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // btnSelectArticle
            // 
            this.btnSelectArticle.Location = new System.Drawing.Point(365, 16);
            this.btnSelectArticle.Name = "btnSelectArticle";
            this.btnSelectArticle.Size = new System.Drawing.Size(29, 23);
            this.btnSelectArticle.TabIndex = 40;
            this.btnSelectArticle.Text = "...";
            this.btnSelectArticle.UseVisualStyleBackColor = true;
            this.btnSelectArticle.Click += new System.EventHandler(this.btnSelectArticle_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(101, 47);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(258, 20);
            this.txtBarcode.TabIndex = 60;
            this.txtBarcode.Tag = "";
            this.txtBarcode.Leave += new System.EventHandler(this.txtBarcode_Leave);
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(322, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 23);
            this.btnCancel.TabIndex = 1010;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(231, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.TabIndex = 1000;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorP
            // 
            this.errorP.ContainerControl = this;
            // 
            // grpSupplies
            // 
            this.grpSupplies.Controls.Add(this.dgvSupplies);
            this.grpSupplies.Controls.Add(this.lblSupplies);
            this.grpSupplies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSupplies.Location = new System.Drawing.Point(3, 326);
            this.grpSupplies.Name = "grpSupplies";
            this.grpSupplies.Size = new System.Drawing.Size(410, 55);
            this.grpSupplies.TabIndex = 6;
            this.grpSupplies.TabStop = false;
            this.grpSupplies.Text = "Podgląd i wybór dostaw";
            // 
            // dgvSupplies
            // 
            this.dgvSupplies.AllowUserToAddRows = false;
            this.dgvSupplies.AllowUserToDeleteRows = false;
            this.dgvSupplies.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSupplies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSupplies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSupplies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSupplies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSupplies.Location = new System.Drawing.Point(3, 16);
            this.dgvSupplies.Name = "dgvSupplies";
            this.dgvSupplies.RowHeadersVisible = false;
            this.dgvSupplies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSupplies.Size = new System.Drawing.Size(404, 36);
            this.dgvSupplies.TabIndex = 310;
            this.dgvSupplies.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSupplies_CellValueChanged);
            this.dgvSupplies.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSupplies_DataError);
            // 
            // lblSupplies
            // 
            this.lblSupplies.AutoSize = true;
            this.lblSupplies.BackColor = System.Drawing.SystemColors.Control;
            this.lblSupplies.Location = new System.Drawing.Point(190, 0);
            this.lblSupplies.Name = "lblSupplies";
            this.lblSupplies.Size = new System.Drawing.Size(0, 13);
            this.lblSupplies.TabIndex = 300;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grpArticle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpSupplies, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.grpLocation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlSeries, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlComment, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.uxDedicatedFields, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(416, 420);
            this.tableLayoutPanel1.TabIndex = 1012;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.uwagiLabel);
            this.groupBox1.Controls.Add(this.txtValue);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.lblValue);
            this.groupBox1.Controls.Add(this.lblAmount);
            this.groupBox1.Controls.Add(this.lblState);
            this.groupBox1.Controls.Add(this.txtNewAmount);
            this.groupBox1.Controls.Add(this.txtOldAmount);
            this.groupBox1.Controls.Add(this.txtPrice);
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 141);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(410, 84);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ilość";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSaveAndPrint);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 387);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(410, 30);
            this.pnlButtons.TabIndex = 1012;
            // 
            // btnSaveAndPrint
            // 
            this.btnSaveAndPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrint.Location = new System.Drawing.Point(7, 4);
            this.btnSaveAndPrint.Name = "btnSaveAndPrint";
            this.btnSaveAndPrint.Size = new System.Drawing.Size(109, 23);
            this.btnSaveAndPrint.TabIndex = 1011;
            this.btnSaveAndPrint.Text = "Zapisz i drukuj";
            this.btnSaveAndPrint.UseVisualStyleBackColor = true;
            this.btnSaveAndPrint.Click += new System.EventHandler(this.btnSaveAndPrint_Click);
            // 
            // grpLocation
            // 
            this.grpLocation.Controls.Add(this.pnlLoc);
            this.grpLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLocation.Location = new System.Drawing.Point(3, 85);
            this.grpLocation.Name = "grpLocation";
            this.grpLocation.Size = new System.Drawing.Size(410, 50);
            this.grpLocation.TabIndex = 1;
            this.grpLocation.TabStop = false;
            this.grpLocation.Text = "Lokalizacja magazynowa";
            // 
            // pnlLoc
            // 
            this.pnlLoc.Controls.Add(this.btnAddLocation);
            this.pnlLoc.Controls.Add(this.lormenexLocation);
            this.pnlLoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoc.Location = new System.Drawing.Point(3, 16);
            this.pnlLoc.Name = "pnlLoc";
            this.pnlLoc.Size = new System.Drawing.Size(404, 31);
            this.pnlLoc.TabIndex = 0;
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.Image = magazyn.Properties.Resources.Dodaj;
            this.btnAddLocation.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddLocation.Location = new System.Drawing.Point(362, 3);
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.Size = new System.Drawing.Size(25, 25);
            this.btnAddLocation.TabIndex = 69;
            this.btnAddLocation.Tag = "";
            this.btnAddLocation.UseVisualStyleBackColor = true;
            this.btnAddLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
            // 
            // lormenexLocation
            // 
            this.lormenexLocation.AutoLinkItemAndAccountColumns = false;
            this.lormenexLocation.BindIfNotEnabled = true;
            this.lormenexLocation.BindingMode = Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexLocation.CustomBinder = null;
            this.lormenexLocation.DynamicGrid = null;
            this.lormenexLocation.FiltersTable = "Filters";
            this.lormenexLocation.GridSettingsTable = "GridSettings";
            this.lormenexLocation.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexLocation.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexLocation.IdColumn = null;
            this.lormenexLocation.Location = new System.Drawing.Point(98, 5);
            this.lormenexLocation.Mandatory = false;
            this.lormenexLocation.Name = "lormenexLocation";
            this.lormenexLocation.NameColumn = null;
            this.lormenexLocation.ReadOnly = false;
            this.lormenexLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexLocation.SelectedID = int.MinValue;
            this.lormenexLocation.Size = new System.Drawing.Size(258, 23);
            this.lormenexLocation.SqlConnectionString = null;
            this.lormenexLocation.SqlParameters = null;
            this.lormenexLocation.SqlQuery = null;
            this.lormenexLocation.TabIndex = 68;
            this.lormenexLocation.Tag = "";
            // 
            // pnlSeries
            // 
            this.pnlSeries.Controls.Add(this.chkExpDate);
            this.pnlSeries.Controls.Add(this.label2);
            this.pnlSeries.Controls.Add(this.dtpExpDate);
            this.pnlSeries.Controls.Add(this.txtSeries);
            this.pnlSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeries.Location = new System.Drawing.Point(3, 231);
            this.pnlSeries.Name = "pnlSeries";
            this.pnlSeries.Size = new System.Drawing.Size(410, 30);
            this.pnlSeries.TabIndex = 3;
            // 
            // chkExpDate
            // 
            this.chkExpDate.AutoSize = true;
            this.chkExpDate.Checked = true;
            this.chkExpDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExpDate.Location = new System.Drawing.Point(3, 7);
            this.chkExpDate.Name = "chkExpDate";
            this.chkExpDate.Size = new System.Drawing.Size(96, 17);
            this.chkExpDate.TabIndex = 245;
            this.chkExpDate.Text = "Data ważności";
            this.chkExpDate.UseVisualStyleBackColor = true;
            this.chkExpDate.CheckedChanged += new System.EventHandler(this.chkExpDate_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(237, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 243;
            this.label2.Text = "Numer serii";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpExpDate
            // 
            this.dtpExpDate.BindIfNotEnabled = true;
            this.dtpExpDate.BindingMode = Logika.Binding.BindingModes.ReadAndWrite;
            this.dtpExpDate.CustomBinder = null;
            this.dtpExpDate.Location = new System.Drawing.Point(101, 4);
            this.dtpExpDate.Mandatory = false;
            this.dtpExpDate.Name = "dtpExpDate";
            this.dtpExpDate.NullableValue = new System.DateTime(2021, 7, 28, 22, 13, 20, 252);
            this.dtpExpDate.Size = new System.Drawing.Size(130, 20);
            this.dtpExpDate.TabIndex = 242;
            this.dtpExpDate.Tag = "";
            this.dtpExpDate.Value = new System.DateTime(2021, 7, 28, 22, 13, 20, 252);
            // 
            // txtSeries
            // 
            this.txtSeries.Location = new System.Drawing.Point(311, 5);
            this.txtSeries.Name = "txtSeries";
            this.txtSeries.Size = new System.Drawing.Size(93, 21);
            this.txtSeries.TabIndex = 244;
            this.txtSeries.Tag = "";
            // 
            // pnlComment
            // 
            this.pnlComment.Controls.Add(this.txtComment);
            this.pnlComment.Controls.Add(this.lblUwagi);
            this.pnlComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComment.Location = new System.Drawing.Point(3, 267);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Size = new System.Drawing.Size(410, 45);
            this.pnlComment.TabIndex = 4;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(101, 2);
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(303, 40);
            this.txtComment.TabIndex = 182;
            this.txtComment.Tag = "";
            this.txtComment.Text = "";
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
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 318);
            this.uxDedicatedFields.MinLabelWidth = 76;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(410, 2);
            this.uxDedicatedFields.TabIndex = 5;
            this.uxDedicatedFields.Table = "ElementRuchuMagazynowego";
            this.uxDedicatedFields.Tag = "";
            this.uxDedicatedFields.UseTableLayout = false;
            // 
            // frmEdycjaElementuKorekty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(416, 420);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DefaultButton = this.btnSaveAndPrint;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEdycjaElementuKorekty";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "ElementRuchuMagazynowego";
            this.Text = "Edycja elementu";
            this.Load += new System.EventHandler(this.frmEdycjaElementuKorekty_Load);
            this.grpArticle.ResumeLayout(false);
            this.grpArticle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            this.grpSupplies.ResumeLayout(false);
            this.grpSupplies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSupplies)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.grpLocation.ResumeLayout(false);
            this.pnlLoc.ResumeLayout(false);
            this.pnlSeries.ResumeLayout(false);
            this.pnlSeries.PerformLayout();
            this.pnlComment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblValue;
        protected magazyn.Controls.LMTextBox txtOldAmount;
        private System.Windows.Forms.Label lblPrice;
        protected System.Windows.Forms.TextBox txtPrice;
        protected magazyn.Controls.LMTextBox txtNewAmount;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.GroupBox grpArticle;
        private System.Windows.Forms.Button btnSelectArticle;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.ErrorProvider errorP;
        private System.Windows.Forms.GroupBox grpSupplies;
        private System.Windows.Forms.DataGridView dgvSupplies;
        private System.Windows.Forms.Label lblSupplies;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.GroupBox grpLocation;
        private System.Windows.Forms.Panel pnlLoc;
        private System.Windows.Forms.Button btnAddLocation;
        private magazyn.HintTextBoxNS.HintTextBox lormenexLocation;
        private System.Windows.Forms.Panel pnlSeries;
        private System.Windows.Forms.Label label2;
        private magazyn.Controls.LMDateTimePicker dtpExpDate;
        private magazyn.Controls.LotNrControl txtSeries;
        private System.Windows.Forms.Panel pnlComment;
        protected System.Windows.Forms.RichTextBox txtComment;
        private System.Windows.Forms.Label lblUwagi;
        private System.Windows.Forms.Button btnSaveAndPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblArticle;
        private System.Windows.Forms.Label uwagiLabel;
        private System.Windows.Forms.Label lblAmount;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private System.Windows.Forms.CheckBox chkExpDate;
    }
}
