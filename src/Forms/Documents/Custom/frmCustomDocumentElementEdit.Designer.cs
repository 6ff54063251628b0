namespace magazyn.Forms.Documents.Custom
{
    partial class frmCustomDocumentElementEdit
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
            this.lblArticles = new System.Windows.Forms.Label();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new magazyn.Controls.LMTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblArticles
            // 
            this.lblArticles.Location = new System.Drawing.Point(12, 15);
            this.lblArticles.Name = "lblArticles";
            this.lblArticles.Size = new System.Drawing.Size(130, 13);
            this.lblArticles.Text = "Towar";
            this.lblArticles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.Location = new System.Drawing.Point(148, 12);
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.Tag = "IDItem";
            this.lormenexArticles.Size = new System.Drawing.Size(292, 20);
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(12, 41);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(130, 13);
            this.lblAmount.Text = "Ilość";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(148, 38);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.TabIndex = 1;
            this.txtAmount.Tag = "Quantity";
            this.txtAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtAmount.Size = new System.Drawing.Size(120, 20);
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(12, 67);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(130, 13);
            this.lblRemarks.Text = "Uwagi";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(148, 64);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.TabIndex = 2;
            this.txtRemarks.Tag = "Remarks";
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Size = new System.Drawing.Size(292, 46);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(284, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(365, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmCustomDocumentElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 159);
            this.Controls.Add(this.lblArticles);
            this.Controls.Add(this.lormenexArticles);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomDocumentElementEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "CustomDocumentLines";
            this.Text = "Pozycja dokumentu";
            this.Load += new System.EventHandler(this.frmCustomDocumentElementEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArticles;
        protected magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label lblAmount;
        protected magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblRemarks;
        protected System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.ErrorProvider errorProvider;
    }
}
