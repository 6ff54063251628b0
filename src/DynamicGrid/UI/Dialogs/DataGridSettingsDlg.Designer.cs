namespace magazyn.DynamicGrid.UI.Dialogs
{
    partial class DataGridSettingsDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridSettingsDlg));
            this.label4 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.listBoxVisible = new System.Windows.Forms.ListBox();
            this.listBoxHidden = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grpGroupping = new System.Windows.Forms.GroupBox();
            this.chkGrouping = new System.Windows.Forms.CheckBox();
            this.cmbAggregateFunction = new System.Windows.Forms.ComboBox();
            this.lblAggregateFunction = new System.Windows.Forms.Label();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.chkSum = new System.Windows.Forms.CheckBox();
            this.lblSumPhrase = new System.Windows.Forms.Label();
            this.txtSumPhrase = new System.Windows.Forms.TextBox();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numPrecision = new System.Windows.Forms.NumericUpDown();
            this.cbAutoWidth = new System.Windows.Forms.CheckBox();
            this.grpGlobal = new System.Windows.Forms.GroupBox();
            this.chkBlockColumnsWidth = new System.Windows.Forms.CheckBox();
            this.chkBlockRowHeight = new System.Windows.Forms.CheckBox();
            this.cmbFontFamily = new System.Windows.Forms.ComboBox();
            this.lblFontFamily = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numFontSize = new System.Windows.Forms.NumericUpDown();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkAutoRefresh = new System.Windows.Forms.CheckBox();
            this.btnRestoreSavedLayout = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.grpGroupping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrecision)).BeginInit();
            this.grpGlobal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(198, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Liczba miejsc po przecinku";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(610, 500);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "&Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(198, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Szerokość";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(198, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Nazwa";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Location = new System.Drawing.Point(280, 25);
            this.textBoxNazwa.MaxLength = 256;
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(150, 20);
            this.textBoxNazwa.TabIndex = 2;
            this.textBoxNazwa.TextChanged += new System.EventHandler(this.textBoxNazwa_TextChanged);
            // 
            // buttonUp
            // 
            this.buttonUp.AutoSize = true;
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(212, 69);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(22, 23);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDefault.Location = new System.Drawing.Point(17, 500);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(166, 23);
            this.buttonDefault.TabIndex = 15;
            this.buttonDefault.Text = "Przywróć domyślny układ";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AutoSize = true;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(196, 185);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(38, 23);
            this.buttonAdd.TabIndex = 14;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.AutoSize = true;
            this.buttonRemove.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove.Image")));
            this.buttonRemove.Location = new System.Drawing.Point(196, 214);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(38, 23);
            this.buttonRemove.TabIndex = 13;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.AutoSize = true;
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.Location = new System.Drawing.Point(212, 98);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(22, 23);
            this.buttonDown.TabIndex = 0;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // listBoxVisible
            // 
            this.listBoxVisible.FormattingEnabled = true;
            this.listBoxVisible.Location = new System.Drawing.Point(245, 28);
            this.listBoxVisible.Name = "listBoxVisible";
            this.listBoxVisible.Size = new System.Drawing.Size(187, 290);
            this.listBoxVisible.TabIndex = 12;
            this.listBoxVisible.SelectedValueChanged += new System.EventHandler(this.listBoxVisible_SelectedValueChanged);
            this.listBoxVisible.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxVisible_MouseDoubleClick);
            // 
            // listBoxHidden
            // 
            this.listBoxHidden.FormattingEnabled = true;
            this.listBoxHidden.Location = new System.Drawing.Point(18, 28);
            this.listBoxHidden.Name = "listBoxHidden";
            this.listBoxHidden.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxHidden.Size = new System.Drawing.Size(166, 342);
            this.listBoxHidden.Sorted = true;
            this.listBoxHidden.TabIndex = 11;
            this.listBoxHidden.SelectedValueChanged += new System.EventHandler(this.listBoxHidden_SelectedValueChanged);
            this.listBoxHidden.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxHidden_MouseDoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(529, 500);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(178, 374);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kolumny ukryte";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grpGroupping);
            this.groupBox2.Controls.Add(this.cmbDateFormat);
            this.groupBox2.Controls.Add(this.lblDateFormat);
            this.groupBox2.Controls.Add(this.chkSum);
            this.groupBox2.Controls.Add(this.lblSumPhrase);
            this.groupBox2.Controls.Add(this.txtSumPhrase);
            this.groupBox2.Controls.Add(this.numWidth);
            this.groupBox2.Controls.Add(this.numPrecision);
            this.groupBox2.Controls.Add(this.cbAutoWidth);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBoxNazwa);
            this.groupBox2.Location = new System.Drawing.Point(240, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(446, 374);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kolumny widoczne";
            // 
            // grpGroupping
            // 
            this.grpGroupping.Controls.Add(this.chkGrouping);
            this.grpGroupping.Controls.Add(this.cmbAggregateFunction);
            this.grpGroupping.Controls.Add(this.lblAggregateFunction);
            this.grpGroupping.Location = new System.Drawing.Point(6, 312);
            this.grpGroupping.Name = "grpGroupping";
            this.grpGroupping.Size = new System.Drawing.Size(434, 56);
            this.grpGroupping.TabIndex = 20;
            this.grpGroupping.TabStop = false;
            // 
            // chkGrouping
            // 
            this.chkGrouping.AutoSize = true;
            this.chkGrouping.Location = new System.Drawing.Point(6, 0);
            this.chkGrouping.Name = "chkGrouping";
            this.chkGrouping.Size = new System.Drawing.Size(127, 17);
            this.chkGrouping.TabIndex = 22;
            this.chkGrouping.Text = "Grupowanie wyników";
            this.chkGrouping.UseVisualStyleBackColor = true;
            this.chkGrouping.CheckedChanged += new System.EventHandler(this.chkGrouping_CheckedChanged);
            // 
            // cmbAggregateFunction
            // 
            this.cmbAggregateFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAggregateFunction.Enabled = false;
            this.cmbAggregateFunction.FormattingEnabled = true;
            this.cmbAggregateFunction.Items.AddRange(new object[] {
            "",
            "AVG",
            "COUNT",
            "MIN",
            "MAX",
            "SUM"});
            this.cmbAggregateFunction.Location = new System.Drawing.Point(195, 25);
            this.cmbAggregateFunction.Name = "cmbAggregateFunction";
            this.cmbAggregateFunction.Size = new System.Drawing.Size(224, 21);
            this.cmbAggregateFunction.TabIndex = 21;
            this.cmbAggregateFunction.SelectedIndexChanged += new System.EventHandler(this.cmbAggregateFunction_SelectedIndexChanged);
            // 
            // lblAggregateFunction
            // 
            this.lblAggregateFunction.Enabled = false;
            this.lblAggregateFunction.Location = new System.Drawing.Point(46, 28);
            this.lblAggregateFunction.Name = "lblAggregateFunction";
            this.lblAggregateFunction.Size = new System.Drawing.Size(134, 13);
            this.lblAggregateFunction.TabIndex = 20;
            this.lblAggregateFunction.Text = "Funkcja agregująca:";
            this.lblAggregateFunction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateFormat.FormattingEnabled = true;
            this.cmbDateFormat.Location = new System.Drawing.Point(289, 199);
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.cmbDateFormat.Size = new System.Drawing.Size(151, 21);
            this.cmbDateFormat.TabIndex = 19;
            this.cmbDateFormat.SelectedIndexChanged += new System.EventHandler(this.cmbDateFormat_SelectedIndexChanged);
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.Location = new System.Drawing.Point(198, 202);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(76, 13);
            this.lblDateFormat.TabIndex = 18;
            this.lblDateFormat.Text = "Format daty:";
            this.lblDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSum
            // 
            this.chkSum.AutoSize = true;
            this.chkSum.Location = new System.Drawing.Point(201, 245);
            this.chkSum.Name = "chkSum";
            this.chkSum.Size = new System.Drawing.Size(140, 17);
            this.chkSum.TabIndex = 17;
            this.chkSum.Text = "Podsumowanie wartości";
            this.chkSum.UseVisualStyleBackColor = true;
            this.chkSum.CheckedChanged += new System.EventHandler(this.chkSum_CheckedChanged);
            // 
            // lblSumPhrase
            // 
            this.lblSumPhrase.AutoSize = true;
            this.lblSumPhrase.Location = new System.Drawing.Point(198, 270);
            this.lblSumPhrase.Name = "lblSumPhrase";
            this.lblSumPhrase.Size = new System.Drawing.Size(118, 13);
            this.lblSumPhrase.TabIndex = 16;
            this.lblSumPhrase.Text = "Słowo podsumowujące";
            // 
            // txtSumPhrase
            // 
            this.txtSumPhrase.Location = new System.Drawing.Point(201, 286);
            this.txtSumPhrase.MaxLength = 256;
            this.txtSumPhrase.Name = "txtSumPhrase";
            this.txtSumPhrase.Size = new System.Drawing.Size(224, 20);
            this.txtSumPhrase.TabIndex = 14;
            this.txtSumPhrase.TextChanged += new System.EventHandler(this.txtSumPhrase_TextChanged);
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(359, 128);
            this.numWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(81, 20);
            this.numWidth.TabIndex = 12;
            this.numWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numWidth.ValueChanged += new System.EventHandler(this.numWidth_ValueChanged);
            // 
            // numPrecision
            // 
            this.numPrecision.Location = new System.Drawing.Point(359, 78);
            this.numPrecision.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numPrecision.Name = "numPrecision";
            this.numPrecision.Size = new System.Drawing.Size(81, 20);
            this.numPrecision.TabIndex = 11;
            this.numPrecision.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numPrecision.ValueChanged += new System.EventHandler(this.numPrecision_ValueChanged);
            // 
            // cbAutoWidth
            // 
            this.cbAutoWidth.Location = new System.Drawing.Point(261, 129);
            this.cbAutoWidth.Name = "cbAutoWidth";
            this.cbAutoWidth.Size = new System.Drawing.Size(92, 17);
            this.cbAutoWidth.TabIndex = 10;
            this.cbAutoWidth.Text = "automatyczna";
            this.cbAutoWidth.UseVisualStyleBackColor = true;
            this.cbAutoWidth.CheckedChanged += new System.EventHandler(this.cbAutoWidth_CheckedChanged);
            // 
            // grpGlobal
            // 
            this.grpGlobal.Controls.Add(this.chkBlockColumnsWidth);
            this.grpGlobal.Controls.Add(this.chkBlockRowHeight);
            this.grpGlobal.Controls.Add(this.cmbFontFamily);
            this.grpGlobal.Controls.Add(this.lblFontFamily);
            this.grpGlobal.Controls.Add(this.label2);
            this.grpGlobal.Controls.Add(this.numFontSize);
            this.grpGlobal.Location = new System.Drawing.Point(12, 392);
            this.grpGlobal.Name = "grpGlobal";
            this.grpGlobal.Size = new System.Drawing.Size(674, 77);
            this.grpGlobal.TabIndex = 18;
            this.grpGlobal.TabStop = false;
            this.grpGlobal.Text = "Pozostałe ustawienia";
            // 
            // chkBlockColumnsWidth
            // 
            this.chkBlockColumnsWidth.AutoSize = true;
            this.chkBlockColumnsWidth.Location = new System.Drawing.Point(6, 46);
            this.chkBlockColumnsWidth.Name = "chkBlockColumnsWidth";
            this.chkBlockColumnsWidth.Size = new System.Drawing.Size(143, 17);
            this.chkBlockColumnsWidth.TabIndex = 5;
            this.chkBlockColumnsWidth.Text = "Blokuj szerokość kolumn";
            this.chkBlockColumnsWidth.UseVisualStyleBackColor = true;
            this.chkBlockColumnsWidth.CheckedChanged += new System.EventHandler(this.chkBlockColumnsWidth_CheckedChanged);
            // 
            // chkBlockRowHeight
            // 
            this.chkBlockRowHeight.AutoSize = true;
            this.chkBlockRowHeight.Location = new System.Drawing.Point(6, 23);
            this.chkBlockRowHeight.Name = "chkBlockRowHeight";
            this.chkBlockRowHeight.Size = new System.Drawing.Size(142, 17);
            this.chkBlockRowHeight.TabIndex = 4;
            this.chkBlockRowHeight.Text = "Blokuj wysokość wierszy";
            this.chkBlockRowHeight.UseVisualStyleBackColor = true;
            this.chkBlockRowHeight.CheckedChanged += new System.EventHandler(this.chkBlockRowHeight_CheckedChanged);
            // 
            // cmbFontFamily
            // 
            this.cmbFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontFamily.FormattingEnabled = true;
            this.cmbFontFamily.Location = new System.Drawing.Point(401, 19);
            this.cmbFontFamily.Name = "cmbFontFamily";
            this.cmbFontFamily.Size = new System.Drawing.Size(252, 21);
            this.cmbFontFamily.TabIndex = 3;
            // 
            // lblFontFamily
            // 
            this.lblFontFamily.Location = new System.Drawing.Point(266, 20);
            this.lblFontFamily.Name = "lblFontFamily";
            this.lblFontFamily.Size = new System.Drawing.Size(129, 20);
            this.lblFontFamily.TabIndex = 2;
            this.lblFontFamily.Text = "Nazwa czcionki:";
            this.lblFontFamily.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(266, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Rozmiar czcionki:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numFontSize
            // 
            this.numFontSize.Location = new System.Drawing.Point(401, 46);
            this.numFontSize.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numFontSize.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.Size = new System.Drawing.Size(79, 20);
            this.numFontSize.TabIndex = 0;
            this.numFontSize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // chkAutoRefresh
            // 
            this.chkAutoRefresh.AutoSize = true;
            this.chkAutoRefresh.Location = new System.Drawing.Point(18, 475);
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.Size = new System.Drawing.Size(188, 17);
            this.chkAutoRefresh.TabIndex = 19;
            this.chkAutoRefresh.Text = "Włącz automatyczne odświeżanie";
            this.chkAutoRefresh.UseVisualStyleBackColor = true;
            this.chkAutoRefresh.Visible = false;
            // 
            // btnRestoreSavedLayout
            // 
            this.btnRestoreSavedLayout.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRestoreSavedLayout.Location = new System.Drawing.Point(189, 501);
            this.btnRestoreSavedLayout.Name = "btnRestoreSavedLayout";
            this.btnRestoreSavedLayout.Size = new System.Drawing.Size(166, 23);
            this.btnRestoreSavedLayout.TabIndex = 20;
            this.btnRestoreSavedLayout.Text = "Przywróć zapisany układ";
            this.btnRestoreSavedLayout.UseVisualStyleBackColor = true;
            this.btnRestoreSavedLayout.Click += new System.EventHandler(this.btnRestoreSavedLayout_Click);
            // 
            // DataGridSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(697, 536);
            this.Controls.Add(this.btnRestoreSavedLayout);
            this.Controls.Add(this.chkAutoRefresh);
            this.Controls.Add(this.grpGlobal);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.listBoxVisible);
            this.Controls.Add(this.listBoxHidden);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataGridSettingsDlg";
            this.Text = "Ustawienia kolumn";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpGroupping.ResumeLayout(false);
            this.grpGroupping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrecision)).EndInit();
            this.grpGlobal.ResumeLayout(false);
            this.grpGlobal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxNazwa;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.ListBox listBoxVisible;
        private System.Windows.Forms.ListBox listBoxHidden;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbAutoWidth;
        private System.Windows.Forms.NumericUpDown numPrecision;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.CheckBox chkSum;
        private System.Windows.Forms.Label lblSumPhrase;
        private System.Windows.Forms.TextBox txtSumPhrase;
        private System.Windows.Forms.GroupBox grpGlobal;
        private System.Windows.Forms.NumericUpDown numFontSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ComboBox cmbFontFamily;
        private System.Windows.Forms.Label lblFontFamily;
        private System.Windows.Forms.CheckBox chkAutoRefresh;
        private System.Windows.Forms.CheckBox chkBlockRowHeight;
        private System.Windows.Forms.ComboBox cmbDateFormat;
        private System.Windows.Forms.Label lblDateFormat;
        private System.Windows.Forms.CheckBox chkBlockColumnsWidth;
        private System.Windows.Forms.GroupBox grpGroupping;
        private System.Windows.Forms.CheckBox chkGrouping;
        private System.Windows.Forms.ComboBox cmbAggregateFunction;
        private System.Windows.Forms.Label lblAggregateFunction;
        private System.Windows.Forms.Button btnRestoreSavedLayout;
    }
}
