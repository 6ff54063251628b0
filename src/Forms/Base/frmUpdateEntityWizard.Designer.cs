namespace magazyn.Forms.Base
{
    partial class frmUpdateEntityWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdateEntityWizard));
            this.pnlIntro = new System.Windows.Forms.Panel();
            this.chkAllWarehouses = new System.Windows.Forms.CheckBox();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lbEntities = new System.Windows.Forms.CheckedListBox();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.pnlColumns = new System.Windows.Forms.Panel();
            this.lbColumns = new System.Windows.Forms.CheckedListBox();
            this.lblColumns = new System.Windows.Forms.Label();
            this.pnlModifyBool = new System.Windows.Forms.Panel();
            this.chkNewValue = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlModifyLORMENEX = new System.Windows.Forms.Panel();
            this.lblNewValueLORMENEX = new System.Windows.Forms.Label();
            this.lblLormenexInfo = new System.Windows.Forms.Label();
            this.pnlModifyValue = new System.Windows.Forms.Panel();
            this.grpNewValue = new System.Windows.Forms.GroupBox();
            this.rbNewValue = new System.Windows.Forms.RadioButton();
            this.numValueChange = new System.Windows.Forms.NumericUpDown();
            this.rbValueChange = new System.Windows.Forms.RadioButton();
            this.lblZmianaProcent2 = new System.Windows.Forms.Label();
            this.numPercentChange = new System.Windows.Forms.NumericUpDown();
            this.rbPercentChange = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlModifyString = new System.Windows.Forms.Panel();
            this.txtNewStringValue = new System.Windows.Forms.TextBox();
            this.lblNewStringValue = new System.Windows.Forms.Label();
            this.lblModifyString = new System.Windows.Forms.Label();
            this.pnlModifyCombo = new System.Windows.Forms.Panel();
            this.cmbNewValue = new System.Windows.Forms.ComboBox();
            this.lblNewValueCombo = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlModifyPhoto = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.btnImageOpen = new System.Windows.Forms.Button();
            this.txtImagePath = new System.Windows.Forms.TextBox();
            this.lblImageModify = new System.Windows.Forms.Label();
            this.lblModifyImageSubtitle = new System.Windows.Forms.Label();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.lormenexNewValue = new magazyn.HintTextBoxNS.HintTextBox();
            this.txtNewValue = new magazyn.Controls.LMTextBox();
            this.pnlIntro.SuspendLayout();
            this.pnlColumns.SuspendLayout();
            this.pnlModifyBool.SuspendLayout();
            this.pnlModifyLORMENEX.SuspendLayout();
            this.pnlModifyValue.SuspendLayout();
            this.grpNewValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValueChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPercentChange)).BeginInit();
            this.pnlModifyString.SuspendLayout();
            this.pnlModifyCombo.SuspendLayout();
            this.pnlModifyPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlIntro
            // 
            this.pnlIntro.Controls.Add(this.chkAllWarehouses);
            this.pnlIntro.Controls.Add(this.btnDeselectAll);
            this.pnlIntro.Controls.Add(this.btnSelectAll);
            this.pnlIntro.Controls.Add(this.lbEntities);
            this.pnlIntro.Controls.Add(this.lblQuestion2);
            this.pnlIntro.Location = new System.Drawing.Point(1000, 1000);
            this.pnlIntro.Name = "pnlIntro";
            this.pnlIntro.Size = new System.Drawing.Size(585, 338);
            this.pnlIntro.TabIndex = 2;
            // 
            // chkAllWarehouses
            // 
            this.chkAllWarehouses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAllWarehouses.AutoSize = true;
            this.chkAllWarehouses.Location = new System.Drawing.Point(123, 291);
            this.chkAllWarehouses.Name = "chkAllWarehouses";
            this.chkAllWarehouses.Size = new System.Drawing.Size(208, 17);
            this.chkAllWarehouses.TabIndex = 6;
            this.chkAllWarehouses.Text = "Uaktualnij w pozostałych magazynach";
            this.chkAllWarehouses.UseVisualStyleBackColor = true;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeselectAll.Location = new System.Drawing.Point(324, 252);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(137, 23);
            this.btnDeselectAll.TabIndex = 5;
            this.btnDeselectAll.Text = "Odznacz wszystkie";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(123, 252);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(137, 23);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.Text = "Zaznacz wszystkie";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lbEntities
            // 
            this.lbEntities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbEntities.CheckOnClick = true;
            this.lbEntities.FormattingEnabled = true;
            this.lbEntities.Location = new System.Drawing.Point(123, 62);
            this.lbEntities.Name = "lbEntities";
            this.lbEntities.Size = new System.Drawing.Size(338, 169);
            this.lbEntities.TabIndex = 3;
            this.lbEntities.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lbArticles_Format);
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(30, 20);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 1;
            this.lblQuestion2.Text = "Następujące towary zostaną zmodyfikowane. Naciśnij 'Dalej' aby kontynuować:";
            // 
            // pnlColumns
            // 
            this.pnlColumns.Controls.Add(this.lbColumns);
            this.pnlColumns.Controls.Add(this.lblColumns);
            this.pnlColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColumns.Location = new System.Drawing.Point(0, 0);
            this.pnlColumns.Name = "pnlColumns";
            this.pnlColumns.Size = new System.Drawing.Size(585, 338);
            this.pnlColumns.TabIndex = 3;
            // 
            // lbColumns
            // 
            this.lbColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbColumns.CheckOnClick = true;
            this.lbColumns.FormattingEnabled = true;
            this.lbColumns.Location = new System.Drawing.Point(109, 63);
            this.lbColumns.Name = "lbColumns";
            this.lbColumns.Size = new System.Drawing.Size(346, 229);
            this.lbColumns.TabIndex = 2;
            this.lbColumns.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbColumns_ItemCheck);
            // 
            // lblColumns
            // 
            this.lblColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblColumns.Location = new System.Drawing.Point(30, 20);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(506, 40);
            this.lblColumns.TabIndex = 1;
            this.lblColumns.Text = "Proszę wybrać właściwość towaru która ma zostać zmodyfikowana w zaznaczonych towarach:";
            // 
            // pnlModifyBool
            // 
            this.pnlModifyBool.Controls.Add(this.chkNewValue);
            this.pnlModifyBool.Controls.Add(this.label2);
            this.pnlModifyBool.Location = new System.Drawing.Point(1000, 1000);
            this.pnlModifyBool.Name = "pnlModifyBool";
            this.pnlModifyBool.Size = new System.Drawing.Size(585, 338);
            this.pnlModifyBool.TabIndex = 4;
            // 
            // chkNewValue
            // 
            this.chkNewValue.AutoSize = true;
            this.chkNewValue.Location = new System.Drawing.Point(58, 63);
            this.chkNewValue.Name = "chkNewValue";
            this.chkNewValue.Size = new System.Drawing.Size(15, 14);
            this.chkNewValue.TabIndex = 2;
            this.chkNewValue.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(30, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(506, 40);
            this.label2.TabIndex = 1;
            this.label2.Text = "Proszę wybrać nową wartość dla zaznaczonej kolumny:";
            // 
            // pnlModifyLORMENEX
            // 
            this.pnlModifyLORMENEX.Controls.Add(this.lblNewValueLORMENEX);
            this.pnlModifyLORMENEX.Controls.Add(this.lblLormenexInfo);
            this.pnlModifyLORMENEX.Controls.Add(this.lormenexNewValue);
            this.pnlModifyLORMENEX.Location = new System.Drawing.Point(1000, 1000);
            this.pnlModifyLORMENEX.Name = "pnlModifyLORMENEX";
            this.pnlModifyLORMENEX.Size = new System.Drawing.Size(585, 338);
            this.pnlModifyLORMENEX.TabIndex = 5;
            // 
            // lblNewValueLORMENEX
            // 
            this.lblNewValueLORMENEX.Location = new System.Drawing.Point(55, 63);
            this.lblNewValueLORMENEX.Name = "lblNewValueLORMENEX";
            this.lblNewValueLORMENEX.Size = new System.Drawing.Size(141, 20);
            this.lblNewValueLORMENEX.TabIndex = 3;
            this.lblNewValueLORMENEX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLormenexInfo
            // 
            this.lblLormenexInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblLormenexInfo.Location = new System.Drawing.Point(30, 20);
            this.lblLormenexInfo.Name = "lblLormenexInfo";
            this.lblLormenexInfo.Size = new System.Drawing.Size(506, 40);
            this.lblLormenexInfo.TabIndex = 1;
            this.lblLormenexInfo.Text = "Proszę wybrać nową wartość dla zaznaczonej kolumny:";
            // 
            // pnlModifyValue
            // 
            this.pnlModifyValue.Controls.Add(this.grpNewValue);
            this.pnlModifyValue.Controls.Add(this.label5);
            this.pnlModifyValue.Location = new System.Drawing.Point(1000, 1000);
            this.pnlModifyValue.Name = "pnlModifyValue";
            this.pnlModifyValue.Size = new System.Drawing.Size(585, 338);
            this.pnlModifyValue.TabIndex = 6;
            // 
            // grpNewValue
            // 
            this.grpNewValue.Controls.Add(this.txtNewValue);
            this.grpNewValue.Controls.Add(this.rbNewValue);
            this.grpNewValue.Controls.Add(this.numValueChange);
            this.grpNewValue.Controls.Add(this.rbValueChange);
            this.grpNewValue.Controls.Add(this.lblZmianaProcent2);
            this.grpNewValue.Controls.Add(this.numPercentChange);
            this.grpNewValue.Controls.Add(this.rbPercentChange);
            this.grpNewValue.Location = new System.Drawing.Point(116, 91);
            this.grpNewValue.Name = "grpNewValue";
            this.grpNewValue.Size = new System.Drawing.Size(333, 153);
            this.grpNewValue.TabIndex = 2;
            this.grpNewValue.TabStop = false;
            // 
            // rbNewValue
            // 
            this.rbNewValue.AutoSize = true;
            this.rbNewValue.Checked = true;
            this.rbNewValue.Location = new System.Drawing.Point(20, 106);
            this.rbNewValue.Name = "rbNewValue";
            this.rbNewValue.Size = new System.Drawing.Size(93, 17);
            this.rbNewValue.TabIndex = 44;
            this.rbNewValue.TabStop = true;
            this.rbNewValue.Text = "Nowa wartość";
            this.rbNewValue.UseVisualStyleBackColor = true;
            this.rbNewValue.CheckedChanged += new System.EventHandler(this.newValueRadioButtons_CheckedChanged);
            // 
            // numValueChange
            // 
            this.numValueChange.Location = new System.Drawing.Point(213, 69);
            this.numValueChange.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numValueChange.Name = "numValueChange";
            this.numValueChange.Size = new System.Drawing.Size(69, 20);
            this.numValueChange.TabIndex = 43;
            // 
            // rbValueChange
            // 
            this.rbValueChange.AutoSize = true;
            this.rbValueChange.Location = new System.Drawing.Point(20, 69);
            this.rbValueChange.Name = "rbValueChange";
            this.rbValueChange.Size = new System.Drawing.Size(168, 17);
            this.rbValueChange.TabIndex = 42;
            this.rbValueChange.Text = "Zmiana o zadaną wielkość +/-";
            this.rbValueChange.UseVisualStyleBackColor = true;
            this.rbValueChange.CheckedChanged += new System.EventHandler(this.newValueRadioButtons_CheckedChanged);
            // 
            // lblZmianaProcent2
            // 
            this.lblZmianaProcent2.AutoSize = true;
            this.lblZmianaProcent2.Location = new System.Drawing.Point(288, 36);
            this.lblZmianaProcent2.Name = "lblZmianaProcent2";
            this.lblZmianaProcent2.Size = new System.Drawing.Size(15, 13);
            this.lblZmianaProcent2.TabIndex = 41;
            this.lblZmianaProcent2.Text = "%";
            // 
            // numPercentChange
            // 
            this.numPercentChange.Location = new System.Drawing.Point(213, 34);
            this.numPercentChange.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numPercentChange.Name = "numPercentChange";
            this.numPercentChange.Size = new System.Drawing.Size(69, 20);
            this.numPercentChange.TabIndex = 34;
            // 
            // rbPercentChange
            // 
            this.rbPercentChange.AutoSize = true;
            this.rbPercentChange.Location = new System.Drawing.Point(20, 34);
            this.rbPercentChange.Name = "rbPercentChange";
            this.rbPercentChange.Size = new System.Drawing.Size(162, 17);
            this.rbPercentChange.TabIndex = 33;
            this.rbPercentChange.Text = "Zmiana o zadany procent +/-";
            this.rbPercentChange.UseVisualStyleBackColor = true;
            this.rbPercentChange.CheckedChanged += new System.EventHandler(this.newValueRadioButtons_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(30, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 40);
            this.label5.TabIndex = 1;
            this.label5.Text = "Proszę wybrać nową wartość dla zaznaczonej kolumny:";
            // 
            // pnlModifyString
            // 
            this.pnlModifyString.Controls.Add(this.txtNewStringValue);
            this.pnlModifyString.Controls.Add(this.lblNewStringValue);
            this.pnlModifyString.Controls.Add(this.lblModifyString);
            this.pnlModifyString.Location = new System.Drawing.Point(1000, 1000);
            this.pnlModifyString.Name = "pnlModifyString";
            this.pnlModifyString.Size = new System.Drawing.Size(585, 338);
            this.pnlModifyString.TabIndex = 7;
            // 
            // txtNewStringValue
            // 
            this.txtNewStringValue.Location = new System.Drawing.Point(202, 63);
            this.txtNewStringValue.Name = "txtNewStringValue";
            this.txtNewStringValue.Size = new System.Drawing.Size(334, 20);
            this.txtNewStringValue.TabIndex = 4;
            // 
            // lblNewStringValue
            // 
            this.lblNewStringValue.Location = new System.Drawing.Point(55, 63);
            this.lblNewStringValue.Name = "lblNewStringValue";
            this.lblNewStringValue.Size = new System.Drawing.Size(141, 20);
            this.lblNewStringValue.TabIndex = 3;
            this.lblNewStringValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModifyString
            // 
            this.lblModifyString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblModifyString.Location = new System.Drawing.Point(30, 20);
            this.lblModifyString.Name = "lblModifyString";
            this.lblModifyString.Size = new System.Drawing.Size(506, 40);
            this.lblModifyString.TabIndex = 1;
            this.lblModifyString.Text = "Proszę wpisać nową wartość dla zaznaczonej kolumny:";
            // 
            // pnlModifyCombo
            // 
            this.pnlModifyCombo.Controls.Add(this.cmbNewValue);
            this.pnlModifyCombo.Controls.Add(this.lblNewValueCombo);
            this.pnlModifyCombo.Controls.Add(this.label6);
            this.pnlModifyCombo.Location = new System.Drawing.Point(1000, 1000);
            this.pnlModifyCombo.Name = "pnlModifyCombo";
            this.pnlModifyCombo.Size = new System.Drawing.Size(585, 338);
            this.pnlModifyCombo.TabIndex = 8;
            // 
            // cmbNewValue
            // 
            this.cmbNewValue.FormattingEnabled = true;
            this.cmbNewValue.Location = new System.Drawing.Point(202, 62);
            this.cmbNewValue.Name = "cmbNewValue";
            this.cmbNewValue.Size = new System.Drawing.Size(315, 21);
            this.cmbNewValue.TabIndex = 4;
            // 
            // lblNewValueCombo
            // 
            this.lblNewValueCombo.Location = new System.Drawing.Point(55, 63);
            this.lblNewValueCombo.Name = "lblNewValueCombo";
            this.lblNewValueCombo.Size = new System.Drawing.Size(141, 20);
            this.lblNewValueCombo.TabIndex = 3;
            this.lblNewValueCombo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(30, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(506, 40);
            this.label6.TabIndex = 1;
            this.label6.Text = "Proszę wpisać nową wartość dla zaznaczonej kolumny:";
            // 
            // pnlModifyPhoto
            // 
            this.pnlModifyPhoto.Controls.Add(this.picImage);
            this.pnlModifyPhoto.Controls.Add(this.btnImageOpen);
            this.pnlModifyPhoto.Controls.Add(this.txtImagePath);
            this.pnlModifyPhoto.Controls.Add(this.lblImageModify);
            this.pnlModifyPhoto.Controls.Add(this.lblModifyImageSubtitle);
            this.pnlModifyPhoto.Location = new System.Drawing.Point(1000, 1000);
            this.pnlModifyPhoto.Name = "pnlModifyPhoto";
            this.pnlModifyPhoto.Size = new System.Drawing.Size(5, 5);
            this.pnlModifyPhoto.TabIndex = 9;
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.Location = new System.Drawing.Point(15, 89);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(0, 0);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picImage.TabIndex = 7;
            this.picImage.TabStop = false;
            // 
            // btnImageOpen
            // 
            this.btnImageOpen.Location = new System.Drawing.Point(542, 63);
            this.btnImageOpen.Name = "btnImageOpen";
            this.btnImageOpen.Size = new System.Drawing.Size(26, 20);
            this.btnImageOpen.TabIndex = 6;
            this.btnImageOpen.Text = "...";
            this.btnImageOpen.UseVisualStyleBackColor = true;
            this.btnImageOpen.Click += new System.EventHandler(this.btnImageOpen_Click);
            // 
            // txtImagePath
            // 
            this.txtImagePath.Location = new System.Drawing.Point(202, 63);
            this.txtImagePath.Name = "txtImagePath";
            this.txtImagePath.ReadOnly = true;
            this.txtImagePath.Size = new System.Drawing.Size(334, 20);
            this.txtImagePath.TabIndex = 5;
            // 
            // lblImageModify
            // 
            this.lblImageModify.Location = new System.Drawing.Point(55, 63);
            this.lblImageModify.Name = "lblImageModify";
            this.lblImageModify.Size = new System.Drawing.Size(141, 20);
            this.lblImageModify.TabIndex = 3;
            this.lblImageModify.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModifyImageSubtitle
            // 
            this.lblModifyImageSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblModifyImageSubtitle.Location = new System.Drawing.Point(30, 20);
            this.lblModifyImageSubtitle.Name = "lblModifyImageSubtitle";
            this.lblModifyImageSubtitle.Size = new System.Drawing.Size(506, 40);
            this.lblModifyImageSubtitle.TabIndex = 1;
            this.lblModifyImageSubtitle.Text = "Proszę wybrać plik z nowym zdjęciem dla zaznaczonych towarów:";
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = System.Drawing.Color.White;
            this.panelLogo.Controls.Add(this.pictureBox1);
            this.panelLogo.Controls.Add(this.lblTitle1);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogo.Location = new System.Drawing.Point(3, 3);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(585, 62);
            this.panelLogo.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(485, 0);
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
            this.lblTitle1.Size = new System.Drawing.Size(204, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Grupowa zmiana towarów";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ucWizard1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLogo, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(591, 449);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.pnlModifyPhoto);
            this.pnlParent.Controls.Add(this.pnlModifyCombo);
            this.pnlParent.Controls.Add(this.pnlModifyString);
            this.pnlParent.Controls.Add(this.pnlIntro);
            this.pnlParent.Controls.Add(this.pnlColumns);
            this.pnlParent.Controls.Add(this.pnlModifyLORMENEX);
            this.pnlParent.Controls.Add(this.pnlModifyBool);
            this.pnlParent.Controls.Add(this.pnlModifyValue);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 71);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(585, 338);
            this.pnlParent.TabIndex = 1;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Zakończ";
            this.ucWizard1.Location = new System.Drawing.Point(222, 415);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 2;
            this.ucWizard1.Panel1 = this.pnlIntro;
            this.ucWizard1.Panel2 = this.pnlColumns;
            this.ucWizard1.Panel3 = this.pnlModifyBool;
            this.ucWizard1.Panel4 = this.pnlModifyLORMENEX;
            this.ucWizard1.Panel5 = this.pnlModifyValue;
            this.ucWizard1.Panel6 = this.pnlModifyString;
            this.ucWizard1.Panel7 = this.pnlModifyCombo;
            this.ucWizard1.Panel8 = this.pnlModifyPhoto;
            this.ucWizard1.Panel9 = null;
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 0;
            this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            this.ucWizard1.ZmienionoNrKroku += new System.EventHandler(this.ucWizard1_ZmienionoNrKroku);
            // 
            // lormenexNewValue
            // 
            this.lormenexNewValue.AutoLinkItemAndAccountColumns = false;
            this.lormenexNewValue.BindIfNotEnabled = true;
            this.lormenexNewValue.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexNewValue.CustomBinder = null;
            this.lormenexNewValue.DynamicGrid = null;
            this.lormenexNewValue.FiltersTable = "Filters";
            this.lormenexNewValue.GridSettingsTable = "GridSettings";
            this.lormenexNewValue.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexNewValue.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexNewValue.IdColumn = null;
            this.lormenexNewValue.Location = new System.Drawing.Point(206, 63);
            this.lormenexNewValue.Mandatory = false;
            this.lormenexNewValue.Name = "lormenexNewValue";
            this.lormenexNewValue.NameColumn = null;
            this.lormenexNewValue.ReadOnly = false;
            this.lormenexNewValue.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexNewValue.SelectedID = -2147483648;
            this.lormenexNewValue.Size = new System.Drawing.Size(218, 20);
            this.lormenexNewValue.SqlConnectionString = null;
            this.lormenexNewValue.SqlParameters = null;
            this.lormenexNewValue.SqlQuery = null;
            this.lormenexNewValue.TabIndex = 2;
            // 
            // txtNewValue
            // 
            this.txtNewValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtNewValue.BindIfNotEnabled = true;
            this.txtNewValue.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNewValue.CustomBinder = null;
            this.txtNewValue.FormatError = false;
            this.txtNewValue.Location = new System.Drawing.Point(160, 105);
            this.txtNewValue.Mandatory = false;
            this.txtNewValue.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtNewValue.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNewValue.Name = "txtNewValue";
            this.txtNewValue.Precision = 2;
            this.txtNewValue.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtNewValue.Size = new System.Drawing.Size(122, 20);
            this.txtNewValue.TabIndex = 45;
            this.txtNewValue.ToolTip = null;
            this.txtNewValue.ToolTipDuration = 3000;
            this.txtNewValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNewValue.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // frmUpdateEntityWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 449);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUpdateEntityWizard";
            this.Text = "Grupowa zmiana towarów";
            this.Load += new System.EventHandler(this.frmUpdateArticlesWizard_Load);
            this.pnlIntro.ResumeLayout(false);
            this.pnlIntro.PerformLayout();
            this.pnlColumns.ResumeLayout(false);
            this.pnlModifyBool.ResumeLayout(false);
            this.pnlModifyBool.PerformLayout();
            this.pnlModifyLORMENEX.ResumeLayout(false);
            this.pnlModifyValue.ResumeLayout(false);
            this.grpNewValue.ResumeLayout(false);
            this.grpNewValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValueChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPercentChange)).EndInit();
            this.pnlModifyString.ResumeLayout(false);
            this.pnlModifyString.PerformLayout();
            this.pnlModifyCombo.ResumeLayout(false);
            this.pnlModifyPhoto.ResumeLayout(false);
            this.pnlModifyPhoto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.panelLogo.ResumeLayout(false);
            this.panelLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected magazyn.Forms.Wizard.ucWizard ucWizard1;
        protected System.Windows.Forms.Panel pnlIntro;
        protected System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlParent;
        protected System.Windows.Forms.Panel pnlColumns;
        protected System.Windows.Forms.CheckedListBox lbColumns;
        protected System.Windows.Forms.Panel pnlModifyBool;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.CheckBox chkNewValue;
        protected System.Windows.Forms.Panel pnlModifyLORMENEX;
        private System.Windows.Forms.Label lblNewValueLORMENEX;
        protected magazyn.HintTextBoxNS.HintTextBox lormenexNewValue;
        private System.Windows.Forms.Label lblLormenexInfo;
        protected System.Windows.Forms.Panel pnlModifyValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox grpNewValue;
        protected System.Windows.Forms.NumericUpDown numPercentChange;
        protected System.Windows.Forms.RadioButton rbPercentChange;
        private System.Windows.Forms.Label lblZmianaProcent2;
        protected magazyn.Controls.LMTextBox txtNewValue;
        protected System.Windows.Forms.RadioButton rbNewValue;
        protected System.Windows.Forms.NumericUpDown numValueChange;
        protected System.Windows.Forms.RadioButton rbValueChange;
        protected System.Windows.Forms.Panel pnlModifyString;
        protected System.Windows.Forms.TextBox txtNewStringValue;
        private System.Windows.Forms.Label lblNewStringValue;
        private System.Windows.Forms.Label lblModifyString;
        protected System.Windows.Forms.Panel pnlModifyCombo;
        private System.Windows.Forms.Label lblNewValueCombo;
        private System.Windows.Forms.Label label6;
        protected System.Windows.Forms.ComboBox cmbNewValue;
        protected System.Windows.Forms.Panel pnlModifyPhoto;
        private System.Windows.Forms.Label lblImageModify;
        private System.Windows.Forms.Label lblModifyImageSubtitle;
        protected System.Windows.Forms.TextBox txtImagePath;
        private System.Windows.Forms.Button btnImageOpen;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnSelectAll;
        protected System.Windows.Forms.CheckBox chkAllWarehouses;
        protected System.Windows.Forms.CheckedListBox lbEntities;
        protected System.Windows.Forms.Label lblColumns;
    }
}
