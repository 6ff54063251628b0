namespace magazyn.Forms.Documents
{
    partial class frmDocNumerationLeaks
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocNumerationLeaks));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkThisYear = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDocTypes = new System.Windows.Forms.ComboBox();
            this.lbNumbers = new System.Windows.Forms.ListBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(300, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(381, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkThisYear
            // 
            this.chkThisYear.AutoSize = true;
            this.chkThisYear.Checked = true;
            this.chkThisYear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkThisYear.Location = new System.Drawing.Point(152, 81);
            this.chkThisYear.Name = "chkThisYear";
            this.chkThisYear.Size = new System.Drawing.Size(109, 17);
            this.chkThisYear.TabIndex = 2;
            this.chkThisYear.Text = "Tylko bieżący rok";
            this.chkThisYear.UseVisualStyleBackColor = true;
            this.chkThisYear.CheckedChanged += new System.EventHandler(this.chkThisYear_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(33, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Typ dokumentu:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDocTypes
            // 
            this.cmbDocTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDocTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocTypes.FormattingEnabled = true;
            this.cmbDocTypes.Location = new System.Drawing.Point(152, 54);
            this.cmbDocTypes.Name = "cmbDocTypes";
            this.cmbDocTypes.Size = new System.Drawing.Size(302, 21);
            this.cmbDocTypes.TabIndex = 0;
            this.cmbDocTypes.SelectedIndexChanged += new System.EventHandler(this.cmbDocTypes_SelectedIndexChanged);
            // 
            // lbNumbers
            // 
            this.lbNumbers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNumbers.FormattingEnabled = true;
            this.lbNumbers.Location = new System.Drawing.Point(152, 105);
            this.lbNumbers.Name = "lbNumbers";
            this.lbNumbers.Size = new System.Drawing.Size(302, 160);
            this.lbNumbers.TabIndex = 4;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(444, 42);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Program SelvaRio wykrył że część numerów dokumentów nie została wykorzystana. Zaznacz jeden z poniższych numerów i naciśnij OK jeśli chcesz go wykorzystać na bieżącym dokumencie:";
            // 
            // frmDocNumerationLeaks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(468, 320);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lbNumbers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkThisYear);
            this.Controls.Add(this.cmbDocTypes);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDocNumerationLeaks";
            this.Text = "Niewykorzystane numery dokumentów";
            this.Load += new System.EventHandler(this.frmDocNumerationLeaks_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkThisYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDocTypes;
        private System.Windows.Forms.ListBox lbNumbers;
        private System.Windows.Forms.Label lblInfo;
    }
}
