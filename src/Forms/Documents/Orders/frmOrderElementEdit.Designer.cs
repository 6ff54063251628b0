namespace magazyn.Forms.Documents.Orders
{
    partial class frmOrderElementEdit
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
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(12, 42);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(110, 13);
            this.lblAmount.Text = "Ilość";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(128, 39);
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
            this.lblVat.Location = new System.Drawing.Point(12, 68);
            this.lblVat.Name = "lblVat";
            this.lblVat.Size = new System.Drawing.Size(110, 13);
            this.lblVat.Text = "Stawka VAT";
            this.lblVat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVat
            // 
            this.cmbVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVat.Location = new System.Drawing.Point(128, 65);
            this.cmbVat.Name = "cmbVat";
            this.cmbVat.Size = new System.Drawing.Size(120, 21);
            this.cmbVat.TabIndex = 3;
            this.cmbVat.Tag = "IDVat";
            this.cmbVat.SelectedIndexChanged += new System.EventHandler(this.cmbVat_SelectedIndexChanged);
            // 
            // lblPriceNet
            // 
            this.lblPriceNet.Location = new System.Drawing.Point(12, 95);
            this.lblPriceNet.Name = "lblPriceNet";
            this.lblPriceNet.Size = new System.Drawing.Size(110, 13);
            this.lblPriceNet.Text = "Cena netto";
            this.lblPriceNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceNet
            // 
            this.txtPriceNet.Location = new System.Drawing.Point(128, 92);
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
            this.lblPriceGross.Location = new System.Drawing.Point(12, 121);
            this.lblPriceGross.Name = "lblPriceGross";
            this.lblPriceGross.Size = new System.Drawing.Size(110, 13);
            this.lblPriceGross.Text = "Cena brutto";
            this.lblPriceGross.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPriceGross
            // 
            this.txtPriceGross.Location = new System.Drawing.Point(128, 118);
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
            this.lblDiscount.Location = new System.Drawing.Point(254, 121);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(40, 13);
            this.lblDiscount.Text = "Rabat";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiscount.DropDownWidth = 300;
            this.cmbDiscount.Location = new System.Drawing.Point(300, 118);
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(128, 21);
            this.cmbDiscount.TabIndex = 6;
            this.cmbDiscount.SelectionChangeCommitted += new System.EventHandler(this.cmbDiscount_SelectionChangeCommitted);
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(12, 147);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(110, 13);
            this.lblComment.Text = "Uwagi";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(128, 144);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(300, 46);
            this.txtComment.TabIndex = 6;
            this.txtComment.Tag = "Remarks";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(272, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(353, 200);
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
            // frmOrderElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 235);
            this.Controls.Add(this.lblArticle);
            this.Controls.Add(this.lormenexArticles);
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
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOrderElementEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "OrderLines";
            this.Text = "Pozycja zamówienia";
            this.Load += new System.EventHandler(this.frmOrderElementEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblArticle;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label lblAmount;
        private magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblVat;
        private System.Windows.Forms.ComboBox cmbVat;
        private System.Windows.Forms.Label lblPriceNet;
        private magazyn.Controls.LMTextBox txtPriceNet;
        private System.Windows.Forms.Label lblPriceGross;
        private magazyn.Controls.LMTextBox txtPriceGross;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.ComboBox cmbDiscount;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorP;
    }
}
