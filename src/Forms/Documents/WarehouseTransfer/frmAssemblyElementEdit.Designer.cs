namespace magazyn.Forms.Documents.WarehouseTransfer
{
    partial class frmAssemblyElementEdit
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
            System.Windows.Forms.Label lblKodKreskowy;
            System.Windows.Forms.Label lblTowar;
            System.Windows.Forms.Label lblAmount;
            System.Windows.Forms.Label lblUwagi;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssemblyElementEdit));
            this.grpTowar = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnSelectArticle = new System.Windows.Forms.Button();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSaveAndPrintLabels = new System.Windows.Forms.Button();
            this.btnSaveAndPrint = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.txtPrice = new magazyn.Controls.LMTextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtValue = new magazyn.Controls.LMTextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.txtAmount = new magazyn.Controls.LMTextBox();
            this.lblMeasure = new System.Windows.Forms.Label();
            this.uxDeliveries = new magazyn.Controls.DocUtils.ucDeliveries();
            this.grpSeries = new System.Windows.Forms.GroupBox();
            this.dtpExpiryDate = new magazyn.Controls.LMDateTimePicker();
            this.chkExpiryDate = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSeries = new System.Windows.Forms.TextBox();
            this.grpLocation = new System.Windows.Forms.GroupBox();
            this.btnAddLocation = new System.Windows.Forms.Button();
            this.lormenexLocation = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnGenerateLotNr = new System.Windows.Forms.Button();
            lblKodKreskowy = new System.Windows.Forms.Label();
            lblTowar = new System.Windows.Forms.Label();
            lblAmount = new System.Windows.Forms.Label();
            lblUwagi = new System.Windows.Forms.Label();
            this.grpTowar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpSeries.SuspendLayout();
            this.grpLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKodKreskowy
            // 
            lblKodKreskowy.Location = new System.Drawing.Point(3, 54);
            lblKodKreskowy.Name = "lblKodKreskowy";
            lblKodKreskowy.Size = new System.Drawing.Size(77, 13);
            lblKodKreskowy.TabIndex = 50;
            lblKodKreskowy.Text = "&Kod kreskowy:";
            lblKodKreskowy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTowar
            // 
            lblTowar.Location = new System.Drawing.Point(9, 22);
            lblTowar.Name = "lblTowar";
            lblTowar.Size = new System.Drawing.Size(71, 13);
            lblTowar.TabIndex = 20;
            lblTowar.Text = "&Towar:";
            lblTowar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAmount
            // 
            lblAmount.Location = new System.Drawing.Point(9, 16);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new System.Drawing.Size(71, 13);
            lblAmount.TabIndex = 131;
            lblAmount.Text = "&Ilość:";
            lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUwagi
            // 
            lblUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblUwagi.Location = new System.Drawing.Point(12, 69);
            lblUwagi.Name = "lblUwagi";
            lblUwagi.Size = new System.Drawing.Size(68, 13);
            lblUwagi.TabIndex = 171;
            lblUwagi.Text = "&Uwagi:";
            lblUwagi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpTowar
            // 
            this.grpTowar.Controls.Add(this.lormenexArticles);
            this.grpTowar.Controls.Add(this.btnSelectArticle);
            this.grpTowar.Controls.Add(lblKodKreskowy);
            this.grpTowar.Controls.Add(lblTowar);
            this.grpTowar.Controls.Add(this.txtBarcode);
            this.grpTowar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTowar.Location = new System.Drawing.Point(3, 3);
            this.grpTowar.Name = "grpTowar";
            this.grpTowar.Size = new System.Drawing.Size(432, 84);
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
            this.lormenexArticles.Location = new System.Drawing.Point(86, 19);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = -2147483648;
            this.lormenexArticles.Size = new System.Drawing.Size(263, 21);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.Tag = "";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // btnSelectArticle
            // 
            this.btnSelectArticle.Location = new System.Drawing.Point(355, 17);
            this.btnSelectArticle.Name = "btnSelectArticle";
            this.btnSelectArticle.Size = new System.Drawing.Size(29, 23);
            this.btnSelectArticle.TabIndex = 1;
            this.btnSelectArticle.Text = "...";
            this.btnSelectArticle.UseVisualStyleBackColor = true;
            this.btnSelectArticle.Click += new System.EventHandler(this.btnSelectArticle_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(86, 51);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(263, 20);
            this.txtBarcode.TabIndex = 2;
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            this.txtBarcode.Leave += new System.EventHandler(this.txtBarcode_Leave);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grpTowar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.uxDeliveries, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.grpSeries, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.grpLocation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.uxDedicatedFields, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(438, 432);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSaveAndPrintLabels);
            this.panel1.Controls.Add(this.btnSaveAndPrint);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 400);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(432, 29);
            this.panel1.TabIndex = 3;
            // 
            // btnSaveAndPrintLabels
            // 
            this.btnSaveAndPrintLabels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrintLabels.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnSaveAndPrintLabels.Location = new System.Drawing.Point(50, 3);
            this.btnSaveAndPrintLabels.Name = "btnSaveAndPrintLabels";
            this.btnSaveAndPrintLabels.Size = new System.Drawing.Size(41, 23);
            this.btnSaveAndPrintLabels.TabIndex = 1004;
            this.toolTip1.SetToolTip(this.btnSaveAndPrintLabels, "Zapisz i drukuj etykietę");
            this.btnSaveAndPrintLabels.UseVisualStyleBackColor = true;
            this.btnSaveAndPrintLabels.Click += new System.EventHandler(this.btnSaveAndPrintLabels_Click);
            // 
            // btnSaveAndPrint
            // 
            this.btnSaveAndPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrint.Image = global::magazyn.Properties.Resources.Print;
            this.btnSaveAndPrint.Location = new System.Drawing.Point(3, 3);
            this.btnSaveAndPrint.Name = "btnSaveAndPrint";
            this.btnSaveAndPrint.Size = new System.Drawing.Size(41, 23);
            this.btnSaveAndPrint.TabIndex = 1003;
            this.toolTip1.SetToolTip(this.btnSaveAndPrint, "Zapisz i drukuj");
            this.btnSaveAndPrint.UseVisualStyleBackColor = true;
            this.btnSaveAndPrint.Click += new System.EventHandler(this.btnSaveAndPrint_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(264, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(350, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtComment);
            this.groupBox1.Controls.Add(this.txtPrice);
            this.groupBox1.Controls.Add(this.lblPrice);
            this.groupBox1.Controls.Add(this.txtValue);
            this.groupBox1.Controls.Add(this.lblValue);
            this.groupBox1.Controls.Add(lblUwagi);
            this.groupBox1.Controls.Add(this.txtAmount);
            this.groupBox1.Controls.Add(lblAmount);
            this.groupBox1.Controls.Add(this.lblMeasure);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 139);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 110);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(86, 66);
            this.txtComment.MaxLength = 1999;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(263, 40);
            this.txtComment.TabIndex = 176;
            this.txtComment.Tag = "";
            this.txtComment.Text = "";
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.Control;
            this.txtPrice.BindIfNotEnabled = true;
            this.txtPrice.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPrice.CustomBinder = null;
            this.txtPrice.FormatError = false;
            this.txtPrice.Location = new System.Drawing.Point(278, 40);
            this.txtPrice.Mandatory = false;
            this.txtPrice.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtPrice.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Precision = 0;
            this.txtPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPrice.ReadOnly = true;
            this.txtPrice.Size = new System.Drawing.Size(71, 20);
            this.txtPrice.TabIndex = 174;
            this.txtPrice.Text = "0";
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrice.ToolTip = null;
            this.txtPrice.ToolTipDuration = 3000;
            this.txtPrice.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPrice.TextChanged += new System.EventHandler(this.txtPrice_TextChanged);
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(205, 43);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(70, 13);
            this.lblPrice.TabIndex = 175;
            this.lblPrice.Text = "&Cena:";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValue
            // 
            this.txtValue.BackColor = System.Drawing.SystemColors.Control;
            this.txtValue.BindIfNotEnabled = true;
            this.txtValue.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtValue.CustomBinder = null;
            this.txtValue.FormatError = false;
            this.txtValue.Location = new System.Drawing.Point(278, 13);
            this.txtValue.Mandatory = false;
            this.txtValue.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtValue.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtValue.Name = "txtValue";
            this.txtValue.Precision = 0;
            this.txtValue.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new System.Drawing.Size(71, 20);
            this.txtValue.TabIndex = 1;
            this.txtValue.Text = "0";
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValue.ToolTip = null;
            this.txtValue.ToolTipDuration = 3000;
            this.txtValue.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtValue.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(202, 16);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(73, 13);
            this.lblValue.TabIndex = 173;
            this.lblValue.Text = "&Wartość:";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmount.BindIfNotEnabled = true;
            this.txtAmount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtAmount.CustomBinder = null;
            this.txtAmount.FormatError = false;
            this.txtAmount.Location = new System.Drawing.Point(86, 13);
            this.txtAmount.Mandatory = false;
            this.txtAmount.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtAmount.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Precision = 0;
            this.txtAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtAmount.Size = new System.Drawing.Size(63, 20);
            this.txtAmount.TabIndex = 0;
            this.txtAmount.Tag = "";
            this.txtAmount.Text = "0";
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.ToolTip = null;
            this.txtAmount.ToolTipDuration = 3000;
            this.txtAmount.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
            this.txtAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmount_KeyPress);
            // 
            // lblMeasure
            // 
            this.lblMeasure.Location = new System.Drawing.Point(152, 16);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(41, 13);
            this.lblMeasure.TabIndex = 133;
            this.lblMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxDeliveries
            // 
            this.uxDeliveries.Amount = new decimal(new int[] { 0, 0, 0, 0 });
            this.uxDeliveries.Date = new System.DateTime(2013, 4, 23, 22, 40, 39, 125);
            this.uxDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDeliveries.Location = new System.Drawing.Point(3, 309);
            this.uxDeliveries.Name = "uxDeliveries";
            this.uxDeliveries.RecalculateWindowsHeight = true;
            this.uxDeliveries.ShowDeliveriesExclamation = false;
            this.uxDeliveries.Size = new System.Drawing.Size(432, 85);
            this.uxDeliveries.TabIndex = 2;
            this.uxDeliveries.Title = "Dostawy";
            // 
            // grpSeries
            // 
            this.grpSeries.Controls.Add(this.btnGenerateLotNr);
            this.grpSeries.Controls.Add(this.dtpExpiryDate);
            this.grpSeries.Controls.Add(this.chkExpiryDate);
            this.grpSeries.Controls.Add(this.label2);
            this.grpSeries.Controls.Add(this.txtSeries);
            this.grpSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSeries.Location = new System.Drawing.Point(3, 255);
            this.grpSeries.Name = "grpSeries";
            this.grpSeries.Size = new System.Drawing.Size(432, 40);
            this.grpSeries.TabIndex = 4;
            this.grpSeries.TabStop = false;
            // 
            // dtpExpiryDate
            // 
            this.dtpExpiryDate.BindIfNotEnabled = true;
            this.dtpExpiryDate.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.dtpExpiryDate.CustomBinder = null;
            this.dtpExpiryDate.CustomFormat = "";
            this.dtpExpiryDate.Location = new System.Drawing.Point(105, 14);
            this.dtpExpiryDate.Mandatory = false;
            this.dtpExpiryDate.Name = "dtpExpiryDate";
            this.dtpExpiryDate.NullableValue = new System.DateTime(2017, 7, 17, 16, 21, 54, 560);
            this.dtpExpiryDate.Size = new System.Drawing.Size(130, 20);
            this.dtpExpiryDate.TabIndex = 242;
            this.dtpExpiryDate.Tag = "";
            this.dtpExpiryDate.Value = new System.DateTime(2017, 7, 17, 16, 21, 54, 560);
            // 
            // chkExpiryDate
            // 
            this.chkExpiryDate.AutoSize = true;
            this.chkExpiryDate.Checked = true;
            this.chkExpiryDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExpiryDate.Location = new System.Drawing.Point(8, 15);
            this.chkExpiryDate.Name = "chkExpiryDate";
            this.chkExpiryDate.Size = new System.Drawing.Size(96, 17);
            this.chkExpiryDate.TabIndex = 245;
            this.chkExpiryDate.Text = "Data ważności";
            this.chkExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExpiryDate.UseVisualStyleBackColor = true;
            this.chkExpiryDate.CheckedChanged += new System.EventHandler(this.chkExpiryDate_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(241, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 243;
            this.label2.Text = "Numer serii";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSeries
            // 
            this.txtSeries.Location = new System.Drawing.Point(315, 14);
            this.txtSeries.Name = "txtSeries";
            this.txtSeries.Size = new System.Drawing.Size(88, 20);
            this.txtSeries.TabIndex = 244;
            this.txtSeries.Tag = "";
            // 
            // grpLocation
            // 
            this.grpLocation.Controls.Add(this.btnAddLocation);
            this.grpLocation.Controls.Add(this.lormenexLocation);
            this.grpLocation.Controls.Add(this.lblLocation);
            this.grpLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLocation.Location = new System.Drawing.Point(3, 93);
            this.grpLocation.Name = "grpLocation";
            this.grpLocation.Size = new System.Drawing.Size(432, 40);
            this.grpLocation.TabIndex = 5;
            this.grpLocation.TabStop = false;
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.Image = global::magazyn.Properties.Resources.Dodaj;
            this.btnAddLocation.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddLocation.Location = new System.Drawing.Point(388, 11);
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.Size = new System.Drawing.Size(25, 25);
            this.btnAddLocation.TabIndex = 70;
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
            this.lormenexLocation.Location = new System.Drawing.Point(181, 14);
            this.lormenexLocation.Mandatory = false;
            this.lormenexLocation.Name = "lormenexLocation";
            this.lormenexLocation.NameColumn = null;
            this.lormenexLocation.ReadOnly = false;
            this.lormenexLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexLocation.SelectedID = -2147483648;
            this.lormenexLocation.Size = new System.Drawing.Size(197, 23);
            this.lormenexLocation.SqlConnectionString = null;
            this.lormenexLocation.SqlParameters = null;
            this.lormenexLocation.SqlQuery = null;
            this.lormenexLocation.TabIndex = 69;
            this.lormenexLocation.Tag = "";
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(19, 17);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(156, 13);
            this.lblLocation.TabIndex = 68;
            this.lblLocation.Text = "Lokalizacja magazynowa";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxDedicatedFields
            // 
            this.uxDedicatedFields.AllowMoveToTab = false;
            this.uxDedicatedFields.AllowResizeParentWindow = true;
            this.uxDedicatedFields.AutoLayoutParentForm = true;
            this.uxDedicatedFields.AutoScrollLayoutPanel = false;
            this.uxDedicatedFields.AutoSpan = false;
            this.uxDedicatedFields.BackColor = System.Drawing.SystemColors.Control;
            this.uxDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDedicatedFields.DocumentType = null;
            this.uxDedicatedFields.IsDedFieldsTabbed = false;
            this.uxDedicatedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.uxDedicatedFields.ItemGroup = null;
            this.uxDedicatedFields.Label = null;
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 301);
            this.uxDedicatedFields.MinLabelWidth = 0;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(432, 2);
            this.uxDedicatedFields.TabIndex = 6;
            this.uxDedicatedFields.Table = null;
            this.uxDedicatedFields.UseTableLayout = false;
            // 
            // errorP
            // 
            this.errorP.ContainerControl = this;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // btnGenerateLotNr
            // 
            this.btnGenerateLotNr.Image = global::magazyn.Properties.Resources.batch16;
            this.btnGenerateLotNr.Location = new System.Drawing.Point(405, 14);
            this.btnGenerateLotNr.Name = "btnGenerateLotNr";
            this.btnGenerateLotNr.Size = new System.Drawing.Size(21, 21);
            this.btnGenerateLotNr.TabIndex = 246;
            this.btnGenerateLotNr.Tag = "";
            this.toolTip1.SetToolTip(this.btnGenerateLotNr, "Generuj");
            this.btnGenerateLotNr.UseVisualStyleBackColor = true;
            this.btnGenerateLotNr.Click += new System.EventHandler(this.btnGenerateLotNr_Click);
            // 
            // frmAssemblyElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(438, 432);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DefaultButton = this.btnSaveAndPrint;
            this.DefaultButton2 = this.btnSaveAndPrintLabels;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmAssemblyElementEdit";
            this.Tag = "ElementRuchuMagazynowego";
            this.Text = "element kompletacji";
            this.Load += new System.EventHandler(this.frmAssemblyElementEdit_Load);
            this.grpTowar.ResumeLayout(false);
            this.grpTowar.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpSeries.ResumeLayout(false);
            this.grpSeries.PerformLayout();
            this.grpLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTowar;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Button btnSelectArticle;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        protected magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblMeasure;
        protected magazyn.Controls.LMTextBox txtValue;
        private System.Windows.Forms.Label lblValue;
        private magazyn.Controls.DocUtils.ucDeliveries uxDeliveries;
        private System.Windows.Forms.ErrorProvider errorP;
        protected magazyn.Controls.LMTextBox txtPrice;
        private System.Windows.Forms.Label lblPrice;
        protected System.Windows.Forms.RichTextBox txtComment;
        private System.Windows.Forms.GroupBox grpSeries;
        private magazyn.Controls.LMDateTimePicker dtpExpiryDate;
        private System.Windows.Forms.CheckBox chkExpiryDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSeries;
        private System.Windows.Forms.GroupBox grpLocation;
        private System.Windows.Forms.Button btnAddLocation;
        private magazyn.HintTextBoxNS.HintTextBox lormenexLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider;
        protected magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private System.Windows.Forms.Button btnSaveAndPrintLabels;
        private System.Windows.Forms.Button btnSaveAndPrint;
        private System.Windows.Forms.Button btnGenerateLotNr;
    }
}
