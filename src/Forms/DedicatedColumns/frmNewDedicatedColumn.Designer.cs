namespace magazyn.Forms.DedicatedColumns
{
    partial class frmNewDedicatedColumn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewDedicatedColumn));
            this.gpType = new System.Windows.Forms.GroupBox();
            this.rbDocLink = new System.Windows.Forms.RadioButton();
            this.lblLength = new System.Windows.Forms.Label();
            this.numLength = new System.Windows.Forms.NumericUpDown();
            this.rbAttachment = new System.Windows.Forms.RadioButton();
            this.rbExpression = new System.Windows.Forms.RadioButton();
            this.rbAccountLink = new System.Windows.Forms.RadioButton();
            this.rbComboDef = new System.Windows.Forms.RadioButton();
            this.rbItemLink = new System.Windows.Forms.RadioButton();
            this.rbCombo = new System.Windows.Forms.RadioButton();
            this.rbDate = new System.Windows.Forms.RadioButton();
            this.rbBool = new System.Windows.Forms.RadioButton();
            this.rbLink = new System.Windows.Forms.RadioButton();
            this.rbDecimal = new System.Windows.Forms.RadioButton();
            this.rbString = new System.Windows.Forms.RadioButton();
            this.lnlName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkMax = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gpType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
            this.SuspendLayout();
            // 
            // gpType
            // 
            this.gpType.Controls.Add(this.chkMax);
            this.gpType.Controls.Add(this.rbDocLink);
            this.gpType.Controls.Add(this.lblLength);
            this.gpType.Controls.Add(this.numLength);
            this.gpType.Controls.Add(this.rbAttachment);
            this.gpType.Controls.Add(this.rbExpression);
            this.gpType.Controls.Add(this.rbAccountLink);
            this.gpType.Controls.Add(this.rbComboDef);
            this.gpType.Controls.Add(this.rbItemLink);
            this.gpType.Controls.Add(this.rbCombo);
            this.gpType.Controls.Add(this.rbDate);
            this.gpType.Controls.Add(this.rbBool);
            this.gpType.Controls.Add(this.rbLink);
            this.gpType.Controls.Add(this.rbDecimal);
            this.gpType.Controls.Add(this.rbString);
            this.gpType.Location = new System.Drawing.Point(16, 65);
            this.gpType.Name = "gpType";
            this.gpType.Size = new System.Drawing.Size(276, 296);
            this.gpType.TabIndex = 0;
            this.gpType.TabStop = false;
            this.gpType.Text = "Typ kolumny dedykowanej";
            // 
            // rbDocLink
            // 
            this.rbDocLink.AutoSize = true;
            this.rbDocLink.Location = new System.Drawing.Point(6, 225);
            this.rbDocLink.Name = "rbDocLink";
            this.rbDocLink.Size = new System.Drawing.Size(141, 17);
            this.rbDocLink.TabIndex = 13;
            this.rbDocLink.TabStop = true;
            this.rbDocLink.Text = "Odnośnik do dokumentu";
            this.rbDocLink.UseVisualStyleBackColor = true;
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(83, 19);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(53, 17);
            this.lblLength.TabIndex = 12;
            this.lblLength.Text = "długość:";
            this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numLength
            // 
            this.numLength.Location = new System.Drawing.Point(142, 19);
            this.numLength.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLength.Name = "numLength";
            this.numLength.Size = new System.Drawing.Size(73, 20);
            this.numLength.TabIndex = 11;
            this.numLength.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // rbAttachment
            // 
            this.rbAttachment.AutoSize = true;
            this.rbAttachment.Location = new System.Drawing.Point(6, 271);
            this.rbAttachment.Name = "rbAttachment";
            this.rbAttachment.Size = new System.Drawing.Size(112, 17);
            this.rbAttachment.TabIndex = 10;
            this.rbAttachment.TabStop = true;
            this.rbAttachment.Text = "Załącznik (z pliku)";
            this.rbAttachment.UseVisualStyleBackColor = true;
            this.rbAttachment.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbExpression
            // 
            this.rbExpression.AutoSize = true;
            this.rbExpression.Location = new System.Drawing.Point(6, 248);
            this.rbExpression.Name = "rbExpression";
            this.rbExpression.Size = new System.Drawing.Size(130, 17);
            this.rbExpression.TabIndex = 9;
            this.rbExpression.TabStop = true;
            this.rbExpression.Text = "Kolumna obliczeniowa";
            this.rbExpression.UseVisualStyleBackColor = true;
            this.rbExpression.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbAccountLink
            // 
            this.rbAccountLink.AutoSize = true;
            this.rbAccountLink.Location = new System.Drawing.Point(6, 202);
            this.rbAccountLink.Name = "rbAccountLink";
            this.rbAccountLink.Size = new System.Drawing.Size(145, 17);
            this.rbAccountLink.TabIndex = 8;
            this.rbAccountLink.TabStop = true;
            this.rbAccountLink.Text = "Odnośnik do kontrahenta";
            this.rbAccountLink.UseVisualStyleBackColor = true;
            this.rbAccountLink.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbComboDef
            // 
            this.rbComboDef.AutoSize = true;
            this.rbComboDef.Location = new System.Drawing.Point(6, 157);
            this.rbComboDef.Name = "rbComboDef";
            this.rbComboDef.Size = new System.Drawing.Size(155, 17);
            this.rbComboDef.TabIndex = 7;
            this.rbComboDef.TabStop = true;
            this.rbComboDef.Text = "Pole rozwijane definiowalne";
            this.rbComboDef.UseVisualStyleBackColor = true;
            this.rbComboDef.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbItemLink
            // 
            this.rbItemLink.AutoSize = true;
            this.rbItemLink.Location = new System.Drawing.Point(6, 180);
            this.rbItemLink.Name = "rbItemLink";
            this.rbItemLink.Size = new System.Drawing.Size(120, 17);
            this.rbItemLink.TabIndex = 6;
            this.rbItemLink.TabStop = true;
            this.rbItemLink.Text = "Odnośnik do towaru";
            this.rbItemLink.UseVisualStyleBackColor = true;
            this.rbItemLink.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbCombo
            // 
            this.rbCombo.AutoSize = true;
            this.rbCombo.Location = new System.Drawing.Point(6, 134);
            this.rbCombo.Name = "rbCombo";
            this.rbCombo.Size = new System.Drawing.Size(133, 17);
            this.rbCombo.TabIndex = 5;
            this.rbCombo.TabStop = true;
            this.rbCombo.Text = "Pole rozwijane z historii";
            this.rbCombo.UseVisualStyleBackColor = true;
            this.rbCombo.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbDate
            // 
            this.rbDate.AutoSize = true;
            this.rbDate.Location = new System.Drawing.Point(6, 111);
            this.rbDate.Name = "rbDate";
            this.rbDate.Size = new System.Drawing.Size(48, 17);
            this.rbDate.TabIndex = 4;
            this.rbDate.TabStop = true;
            this.rbDate.Text = "Data";
            this.rbDate.UseVisualStyleBackColor = true;
            this.rbDate.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbBool
            // 
            this.rbBool.AutoSize = true;
            this.rbBool.Location = new System.Drawing.Point(6, 88);
            this.rbBool.Name = "rbBool";
            this.rbBool.Size = new System.Drawing.Size(112, 17);
            this.rbBool.TabIndex = 3;
            this.rbBool.TabStop = true;
            this.rbBool.Text = "Wartość TAK/NIE";
            this.rbBool.UseVisualStyleBackColor = true;
            this.rbBool.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbLink
            // 
            this.rbLink.AutoSize = true;
            this.rbLink.Location = new System.Drawing.Point(6, 65);
            this.rbLink.Name = "rbLink";
            this.rbLink.Size = new System.Drawing.Size(70, 17);
            this.rbLink.TabIndex = 2;
            this.rbLink.TabStop = true;
            this.rbLink.Text = "Odnośnik";
            this.rbLink.UseVisualStyleBackColor = true;
            this.rbLink.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbDecimal
            // 
            this.rbDecimal.AutoSize = true;
            this.rbDecimal.Location = new System.Drawing.Point(6, 42);
            this.rbDecimal.Name = "rbDecimal";
            this.rbDecimal.Size = new System.Drawing.Size(56, 17);
            this.rbDecimal.TabIndex = 1;
            this.rbDecimal.TabStop = true;
            this.rbDecimal.Text = "Liczba";
            this.rbDecimal.UseVisualStyleBackColor = true;
            this.rbDecimal.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbString
            // 
            this.rbString.AutoSize = true;
            this.rbString.Location = new System.Drawing.Point(6, 19);
            this.rbString.Name = "rbString";
            this.rbString.Size = new System.Drawing.Size(52, 17);
            this.rbString.TabIndex = 0;
            this.rbString.TabStop = true;
            this.rbString.Text = "Tekst";
            this.rbString.UseVisualStyleBackColor = true;
            this.rbString.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // lnlName
            // 
            this.lnlName.AutoSize = true;
            this.lnlName.Location = new System.Drawing.Point(13, 16);
            this.lnlName.Name = "lnlName";
            this.lnlName.Size = new System.Drawing.Size(148, 13);
            this.lnlName.TabIndex = 1;
            this.lnlName.Text = "Nazwa kolumny dedykowanej";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(16, 32);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(276, 20);
            this.txtName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(134, 367);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(217, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkMax
            // 
            this.chkMax.AutoSize = true;
            this.chkMax.Location = new System.Drawing.Point(221, 20);
            this.chkMax.Name = "chkMax";
            this.chkMax.Size = new System.Drawing.Size(45, 17);
            this.chkMax.TabIndex = 14;
            this.chkMax.Text = "max";
            this.toolTip1.SetToolTip(this.chkMax, "Maksymalny rozmiar kolumny (ok. 2 GB)");
            this.chkMax.UseVisualStyleBackColor = true;
            this.chkMax.CheckedChanged += new System.EventHandler(this.chkMax_CheckedChanged);
            // 
            // frmNewDedicatedColumn
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 402);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lnlName);
            this.Controls.Add(this.gpType);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewDedicatedColumn";
            this.ShowInTaskbar = false;
            this.Text = "Nowa kolumna dedykowana";
            this.Load += new System.EventHandler(this.frmNewDedicatedColumn_Load);
            this.gpType.ResumeLayout(false);
            this.gpType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gpType;
        private System.Windows.Forms.RadioButton rbDecimal;
        private System.Windows.Forms.RadioButton rbString;
        private System.Windows.Forms.RadioButton rbBool;
        private System.Windows.Forms.RadioButton rbLink;
        private System.Windows.Forms.RadioButton rbDate;
        private System.Windows.Forms.Label lnlName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbCombo;
        private System.Windows.Forms.RadioButton rbItemLink;
        private System.Windows.Forms.RadioButton rbComboDef;
        private System.Windows.Forms.RadioButton rbAccountLink;
        private System.Windows.Forms.RadioButton rbExpression;
        private System.Windows.Forms.RadioButton rbAttachment;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.NumericUpDown numLength;
        private System.Windows.Forms.RadioButton rbDocLink;
        private System.Windows.Forms.CheckBox chkMax;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
