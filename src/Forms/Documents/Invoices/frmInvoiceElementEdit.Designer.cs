namespace magazyn.Forms.Documents.Invoices
{
    partial class frmInvoiceElementEdit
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
            this.lblArticle = new System.Windows.Forms.Label();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblPriceList = new System.Windows.Forms.Label();
            this.cmbPriceList = new System.Windows.Forms.ComboBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new magazyn.Controls.LMTextBox();
            this.lblVat = new System.Windows.Forms.Label();
            this.cmbVat = new System.Windows.Forms.ComboBox();
            this.lblPriceNet = new System.Windows.Forms.Label();
            this.txtPriceNet = new magazyn.Controls.LMTextBox();
            this.lblPriceGross = new System.Windows.Forms.Label();
            this.txtPriceGross = new magazyn.Controls.LMTextBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.cmbDiscount = new System.Windows.Forms.ComboBox();
            this.lblBuyPrice = new System.Windows.Forms.Label();
            this.txtBuyPrice = new magazyn.Controls.LMTextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).BeginInit();
            this.SuspendLayout();
            // 
            // lblArticle
            // 
            this.lblArticle.Location = new System.Drawing.Point(12, 15);
            this.lblArticle.Name = "lblArticle";
            this.lblArticle.Size = new System.Drawing.Size(110, 13);
            this.lblArticle.Text = "Towar";
            this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.Location = new System.Drawing.Point(128, 12);
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.Size = new System.Drawing.Size(300, 20);
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.Tag = "IDItem";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // lblPriceList
            // 
            this.lblPriceList.Location = new System.Drawing.Point(12, 41);
            this.lblPriceList.Name = "lblPriceList";
            this.lblPriceList.Size = new System.Drawing.Size(110, 13);
            this.lblPriceList.Text = "Cennik";
            this.lblPriceList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPriceList
            // 
            this.cmbPriceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceList.Location = new System.Drawing.Point(128, 38);
            this.cmbPriceList.Name = "cmbPriceList";
            this.cmbPriceList.Size = new System.Drawing.Size(300, 21);
            this.cmbPriceList.TabIndex = 1;
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(12, 68);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(110, 13);
            this.lblAmount.Text = "Ilość";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(128, 65);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtAmount.Size = new System.Drawing.Size(120, 20);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.Tag = "Quantity";
            this.txtAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
            // 
            // lblVat
            // 
            this.lblVat.Location = new System.Drawing.Point(12, 94);
            this.lblVat.Name = "lblVat";
            this.lblVat.Size = new System.Drawing.Size(110, 13);
            this.lblVat.Text = "Stawka VAT";
            this.lblVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVat
            // 
            this.cmbVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVat.Location = new System.Drawing.Point(128, 91);
            this.cmbVat.Name = "cmbVat";
            this.cmbVat.Size = new System.Drawing.Size(120, 21);
            this.cmbVat.TabIndex = 3;
            this.cmbVat.Tag = "IDVat";
            this.cmbVat.SelectedIndexChanged += new System.EventHandler(this.cmbVat_SelectedIndexChanged);
            // 
            // lblPriceNet
            // 
            this.lblPriceNet.Location = new System.Drawing.Point(12, 121);
            this.lblPriceNet.Name = "lblPriceNet";
            this.lblPriceNet.Size = new System.Drawing.Size(110, 13);
            this.lblPriceNet.Text = "Cena netto";
            this.lblPriceNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceNet
            // 
            this.txtPriceNet.Location = new System.Drawing.Point(128, 118);
            this.txtPriceNet.Name = "txtPriceNet";
            this.txtPriceNet.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPriceNet.Size = new System.Drawing.Size(120, 20);
            this.txtPriceNet.TabIndex = 4;
            this.txtPriceNet.Tag = "PriceNet";
            this.txtPriceNet.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPriceNet.TextChanged += new System.EventHandler(this.txtPriceNet_TextChanged);
            // 
            // lblPriceGross
            // 
            this.lblPriceGross.Location = new System.Drawing.Point(12, 147);
            this.lblPriceGross.Name = "lblPriceGross";
            this.lblPriceGross.Size = new System.Drawing.Size(110, 13);
            this.lblPriceGross.Text = "Cena brutto";
            this.lblPriceGross.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceGross
            // 
            this.txtPriceGross.Location = new System.Drawing.Point(128, 144);
            this.txtPriceGross.Name = "txtPriceGross";
            this.txtPriceGross.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPriceGross.Size = new System.Drawing.Size(120, 20);
            this.txtPriceGross.TabIndex = 5;
            this.txtPriceGross.Tag = "PriceGross";
            this.txtPriceGross.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtPriceGross.TextChanged += new System.EventHandler(this.txtPriceGross_TextChanged);
            // 
            // lblDiscount
            // 
            this.lblDiscount.Location = new System.Drawing.Point(254, 147);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(40, 13);
            this.lblDiscount.Text = "Rabat";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiscount.DropDownWidth = 300;
            this.cmbDiscount.Location = new System.Drawing.Point(300, 144);
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(128, 21);
            this.cmbDiscount.TabIndex = 6;
            this.cmbDiscount.SelectionChangeCommitted += new System.EventHandler(this.cmbDiscount_SelectionChangeCommitted);
            // 
            // lblBuyPrice
            // 
            this.lblBuyPrice.Location = new System.Drawing.Point(254, 121);
            this.lblBuyPrice.Name = "lblBuyPrice";
            this.lblBuyPrice.Size = new System.Drawing.Size(110, 13);
            this.lblBuyPrice.Text = "Cena zakupu:";
            this.lblBuyPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBuyPrice
            // 
            this.txtBuyPrice.Location = new System.Drawing.Point(368, 118);
            this.txtBuyPrice.Name = "txtBuyPrice";
            this.txtBuyPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtBuyPrice.ReadOnly = true;
            this.txtBuyPrice.Size = new System.Drawing.Size(60, 20);
            this.txtBuyPrice.TabStop = false;
            this.txtBuyPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(12, 173);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(110, 13);
            this.lblComment.Text = "Uwagi";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(128, 170);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(300, 46);
            this.txtComment.TabIndex = 6;
            this.txtComment.Tag = "Remarks";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(272, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(353, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorP
            // 
            this.errorP.ContainerControl = this;
            // 
            // frmInvoiceElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 261);
            this.Controls.Add(this.lblArticle);
            this.Controls.Add(this.lormenexArticles);
            this.Controls.Add(this.lblPriceList);
            this.Controls.Add(this.cmbPriceList);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblVat);
            this.Controls.Add(this.cmbVat);
            this.Controls.Add(this.lblPriceNet);
            this.Controls.Add(this.txtPriceNet);
            this.Controls.Add(this.lblPriceGross);
            this.Controls.Add(this.txtPriceGross);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.cmbDiscount);
            this.Controls.Add(this.lblBuyPrice);
            this.Controls.Add(this.txtBuyPrice);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInvoiceElementEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "InvoiceLines";
            this.Text = "Pozycja faktury";
            this.Load += new System.EventHandler(this.frmInvoiceElementEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArticle;
        protected magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        protected System.Windows.Forms.Label lblPriceList;
        protected System.Windows.Forms.ComboBox cmbPriceList;
        private System.Windows.Forms.Label lblAmount;
        protected magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblVat;
        protected System.Windows.Forms.ComboBox cmbVat;
        private System.Windows.Forms.Label lblPriceNet;
        protected magazyn.Controls.LMTextBox txtPriceNet;
        private System.Windows.Forms.Label lblPriceGross;
        protected magazyn.Controls.LMTextBox txtPriceGross;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.ComboBox cmbDiscount;
        protected System.Windows.Forms.Label lblBuyPrice;
        protected magazyn.Controls.LMTextBox txtBuyPrice;
        private System.Windows.Forms.Label lblComment;
        protected System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.ErrorProvider errorP;
    }
}
