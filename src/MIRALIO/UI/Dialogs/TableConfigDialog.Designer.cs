namespace magazyn.MIRALIO.UI.Dialogs
{
    partial class TableConfigDialog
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableConfigDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.btnEditComplexColumn = new System.Windows.Forms.Button();
            this.btnAddComplexColumn = new System.Windows.Forms.Button();
            this.btnDeleteComplexColumn = new System.Windows.Forms.Button();
            this.chkTableBottomFrame = new System.Windows.Forms.CheckBox();
            this.chkTableRightFrame = new System.Windows.Forms.CheckBox();
            this.chkTableTopFrame = new System.Windows.Forms.CheckBox();
            this.chkTableLeftFrame = new System.Windows.Forms.CheckBox();
            this.chkTableMiddleFrame = new System.Windows.Forms.CheckBox();
            this.chkHeaderBottomFrame = new System.Windows.Forms.CheckBox();
            this.chkHeaderRightFrame = new System.Windows.Forms.CheckBox();
            this.chkHeaderTopFrame = new System.Windows.Forms.CheckBox();
            this.chkHeaderLeftFrame = new System.Windows.Forms.CheckBox();
            this.chkHeaderMiddleFrame = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabColumns = new System.Windows.Forms.TabPage();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.listBoxVisible = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpCoding = new System.Windows.Forms.GroupBox();
            this.numBarcodeHeight = new System.Windows.Forms.NumericUpDown();
            this.comboBoxCoding = new System.Windows.Forms.ComboBox();
            this.lblBarcodeHeight = new System.Windows.Forms.Label();
            this.grpFontStyle = new System.Windows.Forms.GroupBox();
            this.chkStrikeout = new System.Windows.Forms.CheckBox();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.chkThousandSeparator = new System.Windows.Forms.CheckBox();
            this.checkBoxSumWord = new System.Windows.Forms.CheckBox();
            this.textBoxSumWord = new System.Windows.Forms.TextBox();
            this.labelWidthWeight = new System.Windows.Forms.Label();
            this.checkBoxSum = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxAlign = new System.Windows.Forms.ComboBox();
            this.textBoxPrec = new System.Windows.Forms.TextBox();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.listBoxHidden = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabFrames = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tabControl.SuspendLayout();
            this.tabColumns.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpCoding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBarcodeHeight)).BeginInit();
            this.grpFontStyle.SuspendLayout();
            this.tabFrames.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(613, 444);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "&Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(532, 444);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDefault.Location = new System.Drawing.Point(12, 362);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(166, 23);
            this.buttonDefault.TabIndex = 6;
            this.buttonDefault.Text = "Przywróć domyślny układ";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDown.Image = global::magazyn.Properties.Resources.arrow_down;
            this.buttonDown.Location = new System.Drawing.Point(202, 323);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(26, 23);
            this.buttonDown.TabIndex = 0;
            this.toolTip.SetToolTip(this.buttonDown, "Przenieś na dół");
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Image = global::magazyn.Properties.Resources.arrow_up;
            this.buttonUp.Location = new System.Drawing.Point(202, 22);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(26, 23);
            this.buttonUp.TabIndex = 1;
            this.toolTip.SetToolTip(this.buttonUp, "Przenieś do góry");
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // btnEditComplexColumn
            // 
            this.btnEditComplexColumn.Image = global::magazyn.Properties.Resources.Edit;
            this.btnEditComplexColumn.Location = new System.Drawing.Point(38, 18);
            this.btnEditComplexColumn.Name = "btnEditComplexColumn";
            this.btnEditComplexColumn.Size = new System.Drawing.Size(26, 23);
            this.btnEditComplexColumn.TabIndex = 22;
            this.toolTip.SetToolTip(this.btnEditComplexColumn, "Edytuj kolumnę złożoną");
            this.btnEditComplexColumn.UseVisualStyleBackColor = true;
            this.btnEditComplexColumn.Click += new System.EventHandler(this.btnEditComplexColumn_Click);
            // 
            // btnAddComplexColumn
            // 
            this.btnAddComplexColumn.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddComplexColumn.Location = new System.Drawing.Point(6, 18);
            this.btnAddComplexColumn.Name = "btnAddComplexColumn";
            this.btnAddComplexColumn.Size = new System.Drawing.Size(26, 23);
            this.btnAddComplexColumn.TabIndex = 21;
            this.toolTip.SetToolTip(this.btnAddComplexColumn, "Utwórz kolumnę złożoną");
            this.btnAddComplexColumn.UseVisualStyleBackColor = true;
            this.btnAddComplexColumn.Click += new System.EventHandler(this.btnAddComplexColumn_Click);
            // 
            // btnDeleteComplexColumn
            // 
            this.btnDeleteComplexColumn.Image = global::magazyn.Properties.Resources.Delete;
            this.btnDeleteComplexColumn.Location = new System.Drawing.Point(70, 18);
            this.btnDeleteComplexColumn.Name = "btnDeleteComplexColumn";
            this.btnDeleteComplexColumn.Size = new System.Drawing.Size(26, 23);
            this.btnDeleteComplexColumn.TabIndex = 23;
            this.toolTip.SetToolTip(this.btnDeleteComplexColumn, "Usuń kolumnę złożoną");
            this.btnDeleteComplexColumn.UseVisualStyleBackColor = true;
            this.btnDeleteComplexColumn.Click += new System.EventHandler(this.btnDeleteComplexColumn_Click);
            // 
            // chkTableBottomFrame
            // 
            this.chkTableBottomFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTableBottomFrame.Checked = true;
            this.chkTableBottomFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTableBottomFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkTableBottomFrame.Image")));
            this.chkTableBottomFrame.Location = new System.Drawing.Point(64, 99);
            this.chkTableBottomFrame.Name = "chkTableBottomFrame";
            this.chkTableBottomFrame.Size = new System.Drawing.Size(30, 30);
            this.chkTableBottomFrame.TabIndex = 15;
            this.chkTableBottomFrame.Tag = "2";
            this.toolTip.SetToolTip(this.chkTableBottomFrame, "Dół");
            this.chkTableBottomFrame.UseVisualStyleBackColor = true;
            // 
            // chkTableRightFrame
            // 
            this.chkTableRightFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTableRightFrame.Checked = true;
            this.chkTableRightFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTableRightFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkTableRightFrame.Image")));
            this.chkTableRightFrame.Location = new System.Drawing.Point(100, 63);
            this.chkTableRightFrame.Name = "chkTableRightFrame";
            this.chkTableRightFrame.Size = new System.Drawing.Size(30, 30);
            this.chkTableRightFrame.TabIndex = 14;
            this.chkTableRightFrame.Tag = "8";
            this.toolTip.SetToolTip(this.chkTableRightFrame, "Prawa strona");
            this.chkTableRightFrame.UseVisualStyleBackColor = true;
            // 
            // chkTableTopFrame
            // 
            this.chkTableTopFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTableTopFrame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkTableTopFrame.Checked = true;
            this.chkTableTopFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTableTopFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkTableTopFrame.Image")));
            this.chkTableTopFrame.Location = new System.Drawing.Point(64, 27);
            this.chkTableTopFrame.Name = "chkTableTopFrame";
            this.chkTableTopFrame.Size = new System.Drawing.Size(30, 30);
            this.chkTableTopFrame.TabIndex = 13;
            this.chkTableTopFrame.Tag = "1";
            this.toolTip.SetToolTip(this.chkTableTopFrame, "Góra");
            this.chkTableTopFrame.UseVisualStyleBackColor = true;
            // 
            // chkTableLeftFrame
            // 
            this.chkTableLeftFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTableLeftFrame.Checked = true;
            this.chkTableLeftFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTableLeftFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkTableLeftFrame.Image")));
            this.chkTableLeftFrame.Location = new System.Drawing.Point(28, 63);
            this.chkTableLeftFrame.Name = "chkTableLeftFrame";
            this.chkTableLeftFrame.Size = new System.Drawing.Size(30, 30);
            this.chkTableLeftFrame.TabIndex = 12;
            this.chkTableLeftFrame.Tag = "4";
            this.toolTip.SetToolTip(this.chkTableLeftFrame, "Lewa strona");
            this.chkTableLeftFrame.UseVisualStyleBackColor = true;
            // 
            // chkTableMiddleFrame
            // 
            this.chkTableMiddleFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTableMiddleFrame.Checked = true;
            this.chkTableMiddleFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTableMiddleFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkTableMiddleFrame.Image")));
            this.chkTableMiddleFrame.Location = new System.Drawing.Point(64, 63);
            this.chkTableMiddleFrame.Name = "chkTableMiddleFrame";
            this.chkTableMiddleFrame.Size = new System.Drawing.Size(30, 30);
            this.chkTableMiddleFrame.TabIndex = 11;
            this.chkTableMiddleFrame.Tag = "16";
            this.toolTip.SetToolTip(this.chkTableMiddleFrame, "Środek");
            this.chkTableMiddleFrame.UseVisualStyleBackColor = true;
            // 
            // chkHeaderBottomFrame
            // 
            this.chkHeaderBottomFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHeaderBottomFrame.Checked = true;
            this.chkHeaderBottomFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeaderBottomFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkHeaderBottomFrame.Image")));
            this.chkHeaderBottomFrame.Location = new System.Drawing.Point(62, 99);
            this.chkHeaderBottomFrame.Name = "chkHeaderBottomFrame";
            this.chkHeaderBottomFrame.Size = new System.Drawing.Size(30, 30);
            this.chkHeaderBottomFrame.TabIndex = 15;
            this.chkHeaderBottomFrame.Tag = "2";
            this.toolTip.SetToolTip(this.chkHeaderBottomFrame, "Dół");
            this.chkHeaderBottomFrame.UseVisualStyleBackColor = true;
            // 
            // chkHeaderRightFrame
            // 
            this.chkHeaderRightFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHeaderRightFrame.Checked = true;
            this.chkHeaderRightFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeaderRightFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkHeaderRightFrame.Image")));
            this.chkHeaderRightFrame.Location = new System.Drawing.Point(98, 63);
            this.chkHeaderRightFrame.Name = "chkHeaderRightFrame";
            this.chkHeaderRightFrame.Size = new System.Drawing.Size(30, 30);
            this.chkHeaderRightFrame.TabIndex = 14;
            this.chkHeaderRightFrame.Tag = "8";
            this.toolTip.SetToolTip(this.chkHeaderRightFrame, "Prawa strona");
            this.chkHeaderRightFrame.UseVisualStyleBackColor = true;
            // 
            // chkHeaderTopFrame
            // 
            this.chkHeaderTopFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHeaderTopFrame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkHeaderTopFrame.Checked = true;
            this.chkHeaderTopFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeaderTopFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkHeaderTopFrame.Image")));
            this.chkHeaderTopFrame.Location = new System.Drawing.Point(62, 27);
            this.chkHeaderTopFrame.Name = "chkHeaderTopFrame";
            this.chkHeaderTopFrame.Size = new System.Drawing.Size(30, 30);
            this.chkHeaderTopFrame.TabIndex = 13;
            this.chkHeaderTopFrame.Tag = "1";
            this.toolTip.SetToolTip(this.chkHeaderTopFrame, "Góra");
            this.chkHeaderTopFrame.UseVisualStyleBackColor = true;
            // 
            // chkHeaderLeftFrame
            // 
            this.chkHeaderLeftFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHeaderLeftFrame.Checked = true;
            this.chkHeaderLeftFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeaderLeftFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkHeaderLeftFrame.Image")));
            this.chkHeaderLeftFrame.Location = new System.Drawing.Point(26, 63);
            this.chkHeaderLeftFrame.Name = "chkHeaderLeftFrame";
            this.chkHeaderLeftFrame.Size = new System.Drawing.Size(30, 30);
            this.chkHeaderLeftFrame.TabIndex = 12;
            this.chkHeaderLeftFrame.Tag = "4";
            this.toolTip.SetToolTip(this.chkHeaderLeftFrame, "Lewa strona");
            this.chkHeaderLeftFrame.UseVisualStyleBackColor = true;
            // 
            // chkHeaderMiddleFrame
            // 
            this.chkHeaderMiddleFrame.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkHeaderMiddleFrame.Checked = true;
            this.chkHeaderMiddleFrame.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeaderMiddleFrame.Image = ((System.Drawing.Image)(resources.GetObject("chkHeaderMiddleFrame.Image")));
            this.chkHeaderMiddleFrame.Location = new System.Drawing.Point(62, 63);
            this.chkHeaderMiddleFrame.Name = "chkHeaderMiddleFrame";
            this.chkHeaderMiddleFrame.Size = new System.Drawing.Size(30, 30);
            this.chkHeaderMiddleFrame.TabIndex = 11;
            this.chkHeaderMiddleFrame.Tag = "16";
            this.toolTip.SetToolTip(this.chkHeaderMiddleFrame, "Środek");
            this.chkHeaderMiddleFrame.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabColumns);
            this.tabControl.Controls.Add(this.tabFrames);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(700, 439);
            this.tabControl.TabIndex = 9;
            // 
            // tabColumns
            // 
            this.tabColumns.Controls.Add(this.buttonDefault);
            this.tabColumns.Controls.Add(this.buttonAdd);
            this.tabColumns.Controls.Add(this.buttonDown);
            this.tabColumns.Controls.Add(this.buttonRemove);
            this.tabColumns.Controls.Add(this.buttonUp);
            this.tabColumns.Controls.Add(this.listBoxVisible);
            this.tabColumns.Controls.Add(this.groupBox2);
            this.tabColumns.Controls.Add(this.listBoxHidden);
            this.tabColumns.Controls.Add(this.groupBox1);
            this.tabColumns.Location = new System.Drawing.Point(4, 22);
            this.tabColumns.Name = "tabColumns";
            this.tabColumns.Padding = new System.Windows.Forms.Padding(3);
            this.tabColumns.Size = new System.Drawing.Size(692, 413);
            this.tabColumns.TabIndex = 0;
            this.tabColumns.Text = "Kolumny";
            this.tabColumns.UseVisualStyleBackColor = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(190, 131);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(38, 23);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = ">";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(190, 171);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(38, 23);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "<";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // listBoxVisible
            // 
            this.listBoxVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxVisible.FormattingEnabled = true;
            this.listBoxVisible.Location = new System.Drawing.Point(239, 22);
            this.listBoxVisible.Name = "listBoxVisible";
            this.listBoxVisible.Size = new System.Drawing.Size(187, 316);
            this.listBoxVisible.TabIndex = 3;
            this.listBoxVisible.SelectedIndexChanged += new System.EventHandler(this.listBoxVisible_SelectedIndexChanged);
            this.listBoxVisible.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxVisible_MouseDoubleClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.cmbDateFormat);
            this.groupBox2.Controls.Add(this.lblDateFormat);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.grpCoding);
            this.groupBox2.Controls.Add(this.grpFontStyle);
            this.groupBox2.Controls.Add(this.chkThousandSeparator);
            this.groupBox2.Controls.Add(this.checkBoxSumWord);
            this.groupBox2.Controls.Add(this.textBoxSumWord);
            this.groupBox2.Controls.Add(this.labelWidthWeight);
            this.groupBox2.Controls.Add(this.checkBoxSum);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.comboBoxAlign);
            this.groupBox2.Controls.Add(this.textBoxPrec);
            this.groupBox2.Controls.Add(this.textBoxWidth);
            this.groupBox2.Controls.Add(this.textBoxNazwa);
            this.groupBox2.Location = new System.Drawing.Point(234, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(446, 396);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kolumny widoczne";
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateFormat.FormattingEnabled = true;
            this.cmbDateFormat.Location = new System.Drawing.Point(304, 132);
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.cmbDateFormat.Size = new System.Drawing.Size(136, 21);
            this.cmbDateFormat.TabIndex = 26;
            this.cmbDateFormat.SelectedIndexChanged += new System.EventHandler(this.cmbDateFormat_SelectedIndexChanged);
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.AutoSize = true;
            this.lblDateFormat.Location = new System.Drawing.Point(198, 135);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(62, 13);
            this.lblDateFormat.TabIndex = 25;
            this.lblDateFormat.Text = "Format daty";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.btnDeleteComplexColumn);
            this.groupBox3.Controls.Add(this.btnAddComplexColumn);
            this.groupBox3.Controls.Add(this.btnEditComplexColumn);
            this.groupBox3.Location = new System.Drawing.Point(6, 340);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(104, 50);
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Kolumny złożone";
            // 
            // grpCoding
            // 
            this.grpCoding.Controls.Add(this.numBarcodeHeight);
            this.grpCoding.Controls.Add(this.comboBoxCoding);
            this.grpCoding.Controls.Add(this.lblBarcodeHeight);
            this.grpCoding.Location = new System.Drawing.Point(201, 189);
            this.grpCoding.Name = "grpCoding";
            this.grpCoding.Size = new System.Drawing.Size(239, 70);
            this.grpCoding.TabIndex = 20;
            this.grpCoding.TabStop = false;
            this.grpCoding.Text = "Kodowanie";
            // 
            // numBarcodeHeight
            // 
            this.numBarcodeHeight.Location = new System.Drawing.Point(139, 44);
            this.numBarcodeHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numBarcodeHeight.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numBarcodeHeight.Name = "numBarcodeHeight";
            this.numBarcodeHeight.Size = new System.Drawing.Size(88, 20);
            this.numBarcodeHeight.TabIndex = 16;
            this.numBarcodeHeight.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numBarcodeHeight.ValueChanged += new System.EventHandler(this.numBarcodeHeight_ValueChanged);
            // 
            // comboBoxCoding
            // 
            this.comboBoxCoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCoding.FormattingEnabled = true;
            this.comboBoxCoding.Location = new System.Drawing.Point(38, 15);
            this.comboBoxCoding.Name = "comboBoxCoding";
            this.comboBoxCoding.Size = new System.Drawing.Size(189, 21);
            this.comboBoxCoding.TabIndex = 14;
            this.comboBoxCoding.SelectedIndexChanged += new System.EventHandler(this.comboBoxCoding_SelectedIndexChanged);
            // 
            // lblBarcodeHeight
            // 
            this.lblBarcodeHeight.Location = new System.Drawing.Point(9, 46);
            this.lblBarcodeHeight.Name = "lblBarcodeHeight";
            this.lblBarcodeHeight.Size = new System.Drawing.Size(122, 18);
            this.lblBarcodeHeight.TabIndex = 15;
            this.lblBarcodeHeight.Text = "Wysokość kodu:";
            this.lblBarcodeHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpFontStyle
            // 
            this.grpFontStyle.Controls.Add(this.chkStrikeout);
            this.grpFontStyle.Controls.Add(this.chkUnderline);
            this.grpFontStyle.Controls.Add(this.chkBold);
            this.grpFontStyle.Controls.Add(this.chkItalic);
            this.grpFontStyle.Location = new System.Drawing.Point(201, 265);
            this.grpFontStyle.Name = "grpFontStyle";
            this.grpFontStyle.Size = new System.Drawing.Size(239, 65);
            this.grpFontStyle.TabIndex = 19;
            this.grpFontStyle.TabStop = false;
            this.grpFontStyle.Text = "Style czcionki";
            // 
            // chkStrikeout
            // 
            this.chkStrikeout.AutoSize = true;
            this.chkStrikeout.Location = new System.Drawing.Point(110, 42);
            this.chkStrikeout.Name = "chkStrikeout";
            this.chkStrikeout.Size = new System.Drawing.Size(89, 17);
            this.chkStrikeout.TabIndex = 20;
            this.chkStrikeout.Text = "Przekreślenie";
            this.chkStrikeout.UseVisualStyleBackColor = true;
            this.chkStrikeout.CheckedChanged += new System.EventHandler(this.chkFontStyle_CheckedChanged);
            // 
            // chkUnderline
            // 
            this.chkUnderline.AutoSize = true;
            this.chkUnderline.Location = new System.Drawing.Point(110, 19);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(87, 17);
            this.chkUnderline.TabIndex = 19;
            this.chkUnderline.Text = "Podkreślenie";
            this.chkUnderline.UseVisualStyleBackColor = true;
            this.chkUnderline.CheckedChanged += new System.EventHandler(this.chkFontStyle_CheckedChanged);
            // 
            // chkBold
            // 
            this.chkBold.AutoSize = true;
            this.chkBold.Location = new System.Drawing.Point(9, 19);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(80, 17);
            this.chkBold.TabIndex = 17;
            this.chkBold.Text = "Pogrubiona";
            this.chkBold.UseVisualStyleBackColor = true;
            this.chkBold.CheckedChanged += new System.EventHandler(this.chkFontStyle_CheckedChanged);
            // 
            // chkItalic
            // 
            this.chkItalic.AutoSize = true;
            this.chkItalic.Location = new System.Drawing.Point(9, 42);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Size = new System.Drawing.Size(66, 17);
            this.chkItalic.TabIndex = 18;
            this.chkItalic.Text = "Kursywa";
            this.chkItalic.UseVisualStyleBackColor = true;
            this.chkItalic.CheckedChanged += new System.EventHandler(this.chkFontStyle_CheckedChanged);
            // 
            // chkThousandSeparator
            // 
            this.chkThousandSeparator.AutoSize = true;
            this.chkThousandSeparator.Location = new System.Drawing.Point(210, 166);
            this.chkThousandSeparator.Name = "chkThousandSeparator";
            this.chkThousandSeparator.Size = new System.Drawing.Size(107, 17);
            this.chkThousandSeparator.TabIndex = 16;
            this.chkThousandSeparator.Text = "Separator tysięcy";
            this.chkThousandSeparator.UseVisualStyleBackColor = true;
            this.chkThousandSeparator.CheckedChanged += new System.EventHandler(this.chkThousandSeparator_CheckedChanged);
            // 
            // checkBoxSumWord
            // 
            this.checkBoxSumWord.AutoSize = true;
            this.checkBoxSumWord.Location = new System.Drawing.Point(201, 361);
            this.checkBoxSumWord.Name = "checkBoxSumWord";
            this.checkBoxSumWord.Size = new System.Drawing.Size(137, 17);
            this.checkBoxSumWord.TabIndex = 13;
            this.checkBoxSumWord.Text = "Słowo podsumowujące";
            this.checkBoxSumWord.UseVisualStyleBackColor = true;
            this.checkBoxSumWord.CheckedChanged += new System.EventHandler(this.checkBoxSumWord_CheckedChanged);
            // 
            // textBoxSumWord
            // 
            this.textBoxSumWord.Location = new System.Drawing.Point(340, 361);
            this.textBoxSumWord.Name = "textBoxSumWord";
            this.textBoxSumWord.Size = new System.Drawing.Size(100, 20);
            this.textBoxSumWord.TabIndex = 12;
            this.textBoxSumWord.TextChanged += new System.EventHandler(this.textBoxSumWord_TextChanged);
            // 
            // labelWidthWeight
            // 
            this.labelWidthWeight.Location = new System.Drawing.Point(383, 81);
            this.labelWidthWeight.Name = "labelWidthWeight";
            this.labelWidthWeight.Size = new System.Drawing.Size(45, 13);
            this.labelWidthWeight.TabIndex = 11;
            this.labelWidthWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxSum
            // 
            this.checkBoxSum.AutoSize = true;
            this.checkBoxSum.Location = new System.Drawing.Point(201, 338);
            this.checkBoxSum.Name = "checkBoxSum";
            this.checkBoxSum.Size = new System.Drawing.Size(116, 17);
            this.checkBoxSum.TabIndex = 10;
            this.checkBoxSum.Text = "Dodanie pola sumy";
            this.checkBoxSum.UseVisualStyleBackColor = true;
            this.checkBoxSum.CheckedChanged += new System.EventHandler(this.checkBoxSum_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(198, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(134, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Liczba miejsc po przecinku";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(198, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Szerokość (waga)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Wyrównanie";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(198, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Nazwa";
            // 
            // comboBoxAlign
            // 
            this.comboBoxAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAlign.FormattingEnabled = true;
            this.comboBoxAlign.Location = new System.Drawing.Point(304, 51);
            this.comboBoxAlign.Name = "comboBoxAlign";
            this.comboBoxAlign.Size = new System.Drawing.Size(136, 21);
            this.comboBoxAlign.TabIndex = 5;
            this.comboBoxAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlign_SelectedIndexChanged);
            // 
            // textBoxPrec
            // 
            this.textBoxPrec.Location = new System.Drawing.Point(340, 104);
            this.textBoxPrec.Name = "textBoxPrec";
            this.textBoxPrec.Size = new System.Drawing.Size(100, 20);
            this.textBoxPrec.TabIndex = 4;
            this.textBoxPrec.TextChanged += new System.EventHandler(this.textBoxPrec_TextChanged);
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Location = new System.Drawing.Point(304, 78);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(73, 20);
            this.textBoxWidth.TabIndex = 3;
            this.textBoxWidth.TextChanged += new System.EventHandler(this.textBoxWidth_TextChanged);
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Location = new System.Drawing.Point(263, 25);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(177, 20);
            this.textBoxNazwa.TabIndex = 2;
            this.textBoxNazwa.TextChanged += new System.EventHandler(this.textBoxNazwa_TextChanged);
            // 
            // listBoxHidden
            // 
            this.listBoxHidden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxHidden.FormattingEnabled = true;
            this.listBoxHidden.Location = new System.Drawing.Point(12, 22);
            this.listBoxHidden.Name = "listBoxHidden";
            this.listBoxHidden.Size = new System.Drawing.Size(166, 316);
            this.listBoxHidden.Sorted = true;
            this.listBoxHidden.TabIndex = 2;
            this.listBoxHidden.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxHidden_MouseDoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(178, 352);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kolumny ukryte";
            // 
            // tabFrames
            // 
            this.tabFrames.Controls.Add(this.groupBox4);
            this.tabFrames.Controls.Add(this.groupBox5);
            this.tabFrames.Location = new System.Drawing.Point(4, 22);
            this.tabFrames.Name = "tabFrames";
            this.tabFrames.Padding = new System.Windows.Forms.Padding(3);
            this.tabFrames.Size = new System.Drawing.Size(692, 413);
            this.tabFrames.TabIndex = 1;
            this.tabFrames.Text = "Obramowanie";
            this.tabFrames.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkTableBottomFrame);
            this.groupBox4.Controls.Add(this.chkTableRightFrame);
            this.groupBox4.Controls.Add(this.chkTableTopFrame);
            this.groupBox4.Controls.Add(this.chkTableLeftFrame);
            this.groupBox4.Controls.Add(this.chkTableMiddleFrame);
            this.groupBox4.Location = new System.Drawing.Point(170, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(157, 153);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Tabela";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkHeaderBottomFrame);
            this.groupBox5.Controls.Add(this.chkHeaderRightFrame);
            this.groupBox5.Controls.Add(this.chkHeaderTopFrame);
            this.groupBox5.Controls.Add(this.chkHeaderLeftFrame);
            this.groupBox5.Controls.Add(this.chkHeaderMiddleFrame);
            this.groupBox5.Location = new System.Drawing.Point(8, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(156, 153);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Nagłówek";
            // 
            // TableConfigDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(700, 479);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableConfigDialog";
            this.Text = "Konfiguracja Tabeli";
            this.tabControl.ResumeLayout(false);
            this.tabColumns.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.grpCoding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numBarcodeHeight)).EndInit();
            this.grpFontStyle.ResumeLayout(false);
            this.grpFontStyle.PerformLayout();
            this.tabFrames.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabColumns;
        private System.Windows.Forms.TabPage tabFrames;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.ListBox listBoxVisible;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnDeleteComplexColumn;
        private System.Windows.Forms.Button btnAddComplexColumn;
        private System.Windows.Forms.Button btnEditComplexColumn;
        private System.Windows.Forms.GroupBox grpCoding;
        private System.Windows.Forms.NumericUpDown numBarcodeHeight;
        private System.Windows.Forms.ComboBox comboBoxCoding;
        private System.Windows.Forms.Label lblBarcodeHeight;
        private System.Windows.Forms.GroupBox grpFontStyle;
        private System.Windows.Forms.CheckBox chkStrikeout;
        private System.Windows.Forms.CheckBox chkUnderline;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.CheckBox chkThousandSeparator;
        private System.Windows.Forms.CheckBox checkBoxSumWord;
        private System.Windows.Forms.TextBox textBoxSumWord;
        private System.Windows.Forms.Label labelWidthWeight;
        private System.Windows.Forms.CheckBox checkBoxSum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxAlign;
        private System.Windows.Forms.TextBox textBoxPrec;
        private System.Windows.Forms.TextBox textBoxWidth;
        private System.Windows.Forms.TextBox textBoxNazwa;
        private System.Windows.Forms.ListBox listBoxHidden;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkTableBottomFrame;
        private System.Windows.Forms.CheckBox chkTableRightFrame;
        private System.Windows.Forms.CheckBox chkTableTopFrame;
        private System.Windows.Forms.CheckBox chkTableLeftFrame;
        private System.Windows.Forms.CheckBox chkTableMiddleFrame;
        private System.Windows.Forms.CheckBox chkHeaderBottomFrame;
        private System.Windows.Forms.CheckBox chkHeaderRightFrame;
        private System.Windows.Forms.CheckBox chkHeaderTopFrame;
        private System.Windows.Forms.CheckBox chkHeaderLeftFrame;
        private System.Windows.Forms.CheckBox chkHeaderMiddleFrame;
        private System.Windows.Forms.ComboBox cmbDateFormat;
        private System.Windows.Forms.Label lblDateFormat;
    }
}
