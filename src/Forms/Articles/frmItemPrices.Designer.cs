namespace magazyn.Forms.Articles
{
    partial class frmItemPrices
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grdPrices = new System.Windows.Forms.DataGridView();
            this.colCurrency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPurchasePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSellPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdPrices)).BeginInit();
            this.SuspendLayout();
            // 
            // grdPrices
            // 
            this.grdPrices.AllowUserToAddRows = false;
            this.grdPrices.AllowUserToDeleteRows = false;
            this.grdPrices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCurrency,
            this.colPurchasePrice,
            this.colSellPrice});
            this.grdPrices.Location = new System.Drawing.Point(12, 12);
            this.grdPrices.Name = "grdPrices";
            this.grdPrices.RowHeadersVisible = false;
            this.grdPrices.Size = new System.Drawing.Size(360, 200);
            this.grdPrices.TabIndex = 0;
            this.grdPrices.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdPrices_CellEndEdit);
            // 
            // colCurrency
            // 
            this.colCurrency.HeaderText = "Waluta";
            this.colCurrency.Name = "colCurrency";
            this.colCurrency.ReadOnly = true;
            // 
            // colPurchasePrice
            // 
            this.colPurchasePrice.HeaderText = "Cena zakupu";
            this.colPurchasePrice.Name = "colPurchasePrice";
            this.colPurchasePrice.Width = 120;
            // 
            // colSellPrice
            // 
            this.colSellPrice.HeaderText = "Cena sprzedaży";
            this.colSellPrice.Name = "colSellPrice";
            this.colSellPrice.Width = 120;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmItemPrices
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 257);
            this.Controls.Add(this.grdPrices);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmItemPrices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sugerowane ceny w walutach";
            this.Load += new System.EventHandler(this.frmItemPrices_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdPrices)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView grdPrices;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrency;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPurchasePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellPrice;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
