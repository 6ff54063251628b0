namespace magazyn.Forms.Documents.RentalDocuments
{
    partial class frmRentalReturnElementEdit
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
            this.lblRentals = new System.Windows.Forms.Label();
            this.lvRentals = new System.Windows.Forms.ListView();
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
            this.lormenexArticles.Size = new System.Drawing.Size(292, 20);
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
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
            this.txtAmount.Size = new System.Drawing.Size(120, 20);
            this.txtAmount.TabIndex = 1;
            this.txtAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblRentals
            // 
            this.lblRentals.Location = new System.Drawing.Point(12, 67);
            this.lblRentals.Name = "lblRentals";
            this.lblRentals.Size = new System.Drawing.Size(130, 13);
            this.lblRentals.Text = "Zwrot z wypożyczeń";
            this.lblRentals.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lvRentals
            // 
            this.lvRentals.Location = new System.Drawing.Point(148, 64);
            this.lvRentals.Name = "lvRentals";
            this.lvRentals.Size = new System.Drawing.Size(292, 140);
            this.lvRentals.TabIndex = 2;
            this.lvRentals.View = System.Windows.Forms.View.Details;
            this.lvRentals.FullRowSelect = true;
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(12, 213);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(130, 13);
            this.lblRemarks.Text = "Uwagi";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(148, 210);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(292, 46);
            this.txtRemarks.TabIndex = 3;
            this.txtRemarks.Multiline = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(276, 268);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(368, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmRentalReturnElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 305);
            this.Controls.Add(this.lblArticles);
            this.Controls.Add(this.lormenexArticles);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblRentals);
            this.Controls.Add(this.lvRentals);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRentalReturnElementEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pozycja zwrotu wypożyczenia";
            this.Load += new System.EventHandler(this.frmRentalReturnElementEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArticles;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label lblAmount;
        private magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblRentals;
        private System.Windows.Forms.ListView lvRentals;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
