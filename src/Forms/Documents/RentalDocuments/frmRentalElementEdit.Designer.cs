namespace magazyn.Forms.Documents.RentalDocuments
{
    partial class frmRentalElementEdit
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
            this.lblVat = new System.Windows.Forms.Label();
            this.cmbVat = new System.Windows.Forms.ComboBox();
            this.lblPriceNet = new System.Windows.Forms.Label();
            this.txtPriceNet = new magazyn.Controls.LMTextBox();
            this.lblPriceGross = new System.Windows.Forms.Label();
            this.txtPriceGross = new magazyn.Controls.LMTextBox();
            this.lblRentUnit = new System.Windows.Forms.Label();
            this.cmbRentUnit = new System.Windows.Forms.ComboBox();
            this.lblDepositNet = new System.Windows.Forms.Label();
            this.txtDepositNet = new magazyn.Controls.LMTextBox();
            this.lblDepositGross = new System.Windows.Forms.Label();
            this.txtDepositGross = new magazyn.Controls.LMTextBox();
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
            // lblVat
            // 
            this.lblVat.Location = new System.Drawing.Point(12, 67);
            this.lblVat.Name = "lblVat";
            this.lblVat.Size = new System.Drawing.Size(130, 13);
            this.lblVat.Text = "Stawka VAT";
            this.lblVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVat
            // 
            this.cmbVat.Location = new System.Drawing.Point(148, 64);
            this.cmbVat.Name = "cmbVat";
            this.cmbVat.Size = new System.Drawing.Size(180, 20);
            this.cmbVat.TabIndex = 2;
            this.cmbVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVat.SelectedIndexChanged += new System.EventHandler(this.cmbVat_SelectedIndexChanged);
            // 
            // lblPriceNet
            // 
            this.lblPriceNet.Location = new System.Drawing.Point(12, 93);
            this.lblPriceNet.Name = "lblPriceNet";
            this.lblPriceNet.Size = new System.Drawing.Size(130, 13);
            this.lblPriceNet.Text = "Cena netto";
            this.lblPriceNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceNet
            // 
            this.txtPriceNet.Location = new System.Drawing.Point(148, 90);
            this.txtPriceNet.Name = "txtPriceNet";
            this.txtPriceNet.Size = new System.Drawing.Size(120, 20);
            this.txtPriceNet.TabIndex = 3;
            this.txtPriceNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPriceNet.Validated += new System.EventHandler(this.txtPriceNet_Validated);
            // 
            // lblPriceGross
            // 
            this.lblPriceGross.Location = new System.Drawing.Point(12, 119);
            this.lblPriceGross.Name = "lblPriceGross";
            this.lblPriceGross.Size = new System.Drawing.Size(130, 13);
            this.lblPriceGross.Text = "Cena brutto";
            this.lblPriceGross.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceGross
            // 
            this.txtPriceGross.Location = new System.Drawing.Point(148, 116);
            this.txtPriceGross.Name = "txtPriceGross";
            this.txtPriceGross.Size = new System.Drawing.Size(120, 20);
            this.txtPriceGross.TabIndex = 4;
            this.txtPriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPriceGross.Validated += new System.EventHandler(this.txtPriceGross_Validated);
            // 
            // lblRentUnit
            // 
            this.lblRentUnit.Location = new System.Drawing.Point(12, 145);
            this.lblRentUnit.Name = "lblRentUnit";
            this.lblRentUnit.Size = new System.Drawing.Size(130, 13);
            this.lblRentUnit.Text = "Jednostka rozliczeniowa";
            this.lblRentUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRentUnit
            // 
            this.cmbRentUnit.Location = new System.Drawing.Point(148, 142);
            this.cmbRentUnit.Name = "cmbRentUnit";
            this.cmbRentUnit.Size = new System.Drawing.Size(180, 20);
            this.cmbRentUnit.TabIndex = 5;
            this.cmbRentUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblDepositNet
            // 
            this.lblDepositNet.Location = new System.Drawing.Point(12, 171);
            this.lblDepositNet.Name = "lblDepositNet";
            this.lblDepositNet.Size = new System.Drawing.Size(130, 13);
            this.lblDepositNet.Text = "Kaucja netto";
            this.lblDepositNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDepositNet
            // 
            this.txtDepositNet.Location = new System.Drawing.Point(148, 168);
            this.txtDepositNet.Name = "txtDepositNet";
            this.txtDepositNet.Size = new System.Drawing.Size(120, 20);
            this.txtDepositNet.TabIndex = 6;
            this.txtDepositNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtDepositNet.Validated += new System.EventHandler(this.txtDepositNet_Validated);
            // 
            // lblDepositGross
            // 
            this.lblDepositGross.Location = new System.Drawing.Point(12, 197);
            this.lblDepositGross.Name = "lblDepositGross";
            this.lblDepositGross.Size = new System.Drawing.Size(130, 13);
            this.lblDepositGross.Text = "Kaucja brutto";
            this.lblDepositGross.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDepositGross
            // 
            this.txtDepositGross.Location = new System.Drawing.Point(148, 194);
            this.txtDepositGross.Name = "txtDepositGross";
            this.txtDepositGross.Size = new System.Drawing.Size(120, 20);
            this.txtDepositGross.TabIndex = 7;
            this.txtDepositGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtDepositGross.Validated += new System.EventHandler(this.txtDepositGross_Validated);
            // 
            // lblRemarks
            // 
            this.lblRemarks.Location = new System.Drawing.Point(12, 223);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(130, 13);
            this.lblRemarks.Text = "Uwagi";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(148, 220);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(292, 46);
            this.txtRemarks.TabIndex = 8;
            this.txtRemarks.Multiline = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(276, 278);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(368, 278);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmRentalElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 315);
            this.Controls.Add(this.lblArticles);
            this.Controls.Add(this.lormenexArticles);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblVat);
            this.Controls.Add(this.cmbVat);
            this.Controls.Add(this.lblPriceNet);
            this.Controls.Add(this.txtPriceNet);
            this.Controls.Add(this.lblPriceGross);
            this.Controls.Add(this.txtPriceGross);
            this.Controls.Add(this.lblRentUnit);
            this.Controls.Add(this.cmbRentUnit);
            this.Controls.Add(this.lblDepositNet);
            this.Controls.Add(this.txtDepositNet);
            this.Controls.Add(this.lblDepositGross);
            this.Controls.Add(this.txtDepositGross);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRentalElementEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pozycja wypożyczenia";
            this.Load += new System.EventHandler(this.frmRentalElementEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArticles;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label lblAmount;
        private magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblVat;
        private System.Windows.Forms.ComboBox cmbVat;
        private System.Windows.Forms.Label lblPriceNet;
        private magazyn.Controls.LMTextBox txtPriceNet;
        private System.Windows.Forms.Label lblPriceGross;
        private magazyn.Controls.LMTextBox txtPriceGross;
        private System.Windows.Forms.Label lblRentUnit;
        private System.Windows.Forms.ComboBox cmbRentUnit;
        private System.Windows.Forms.Label lblDepositNet;
        private magazyn.Controls.LMTextBox txtDepositNet;
        private System.Windows.Forms.Label lblDepositGross;
        private magazyn.Controls.LMTextBox txtDepositGross;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
