namespace magazyn.DalnoZa
{
    partial class frmCurrencyRateElementEdit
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
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblSrc = new System.Windows.Forms.Label();
            this.cmbSrcCurrency = new System.Windows.Forms.ComboBox();
            this.lblDst = new System.Windows.Forms.Label();
            this.cmbDstCurrency = new System.Windows.Forms.ComboBox();
            this.lblRate = new System.Windows.Forms.Label();
            this.numRate = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(12, 15);
            this.lblDate.Name = "lblDate";
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Data:";
            this.lblDate.AutoSize = true;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(110, 12);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(192, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // lblSrc
            // 
            this.lblSrc.Location = new System.Drawing.Point(12, 41);
            this.lblSrc.Name = "lblSrc";
            this.lblSrc.TabIndex = 2;
            this.lblSrc.Text = "Waluta:";
            this.lblSrc.AutoSize = true;
            // 
            // cmbSrcCurrency
            // 
            this.cmbSrcCurrency.Location = new System.Drawing.Point(110, 38);
            this.cmbSrcCurrency.Name = "cmbSrcCurrency";
            this.cmbSrcCurrency.Size = new System.Drawing.Size(192, 21);
            this.cmbSrcCurrency.TabIndex = 3;
            this.cmbSrcCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblDst
            // 
            this.lblDst.Location = new System.Drawing.Point(12, 68);
            this.lblDst.Name = "lblDst";
            this.lblDst.TabIndex = 4;
            this.lblDst.Text = "Waluta docelowa:";
            this.lblDst.AutoSize = true;
            // 
            // cmbDstCurrency
            // 
            this.cmbDstCurrency.Location = new System.Drawing.Point(110, 65);
            this.cmbDstCurrency.Name = "cmbDstCurrency";
            this.cmbDstCurrency.Size = new System.Drawing.Size(192, 21);
            this.cmbDstCurrency.TabIndex = 5;
            this.cmbDstCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(12, 95);
            this.lblRate.Name = "lblRate";
            this.lblRate.TabIndex = 6;
            this.lblRate.Text = "Kurs:";
            this.lblRate.AutoSize = true;
            // 
            // numRate
            // 
            this.numRate.Location = new System.Drawing.Point(110, 93);
            this.numRate.Name = "numRate";
            this.numRate.Size = new System.Drawing.Size(120, 20);
            this.numRate.TabIndex = 7;
            this.numRate.DecimalPlaces = 4;
            this.numRate.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numRate.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(146, 126);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(227, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmCurrencyRateElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 161);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblSrc);
            this.Controls.Add(this.cmbSrcCurrency);
            this.Controls.Add(this.lblDst);
            this.Controls.Add(this.cmbDstCurrency);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.numRate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCurrencyRateElementEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kurs waluty";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblSrc;
        private System.Windows.Forms.ComboBox cmbSrcCurrency;
        private System.Windows.Forms.Label lblDst;
        private System.Windows.Forms.ComboBox cmbDstCurrency;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.NumericUpDown numRate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
