namespace magazyn.Forms.Documents.Invoices
{
    partial class frmNewSellDocument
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
            this.grpType = new System.Windows.Forms.GroupBox();
            this.rbInvoice = new System.Windows.Forms.RadioButton();
            this.rbReceipt = new System.Windows.Forms.RadioButton();
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.rbEmpty = new System.Windows.Forms.RadioButton();
            this.rbFromWZ = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpType.SuspendLayout();
            this.grpSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.rbInvoice);
            this.grpType.Controls.Add(this.rbReceipt);
            this.grpType.Location = new System.Drawing.Point(12, 12);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(320, 72);
            this.grpType.TabIndex = 0;
            this.grpType.TabStop = false;
            this.grpType.Text = "Rodzaj dokumentu";
            // 
            // rbInvoice
            // 
            this.rbInvoice.Checked = true;
            this.rbInvoice.Location = new System.Drawing.Point(12, 20);
            this.rbInvoice.Name = "rbInvoice";
            this.rbInvoice.Size = new System.Drawing.Size(290, 20);
            this.rbInvoice.TabIndex = 0;
            this.rbInvoice.TabStop = true;
            this.rbInvoice.Text = "Faktura VAT";
            // 
            // rbReceipt
            // 
            this.rbReceipt.Location = new System.Drawing.Point(12, 44);
            this.rbReceipt.Name = "rbReceipt";
            this.rbReceipt.Size = new System.Drawing.Size(290, 20);
            this.rbReceipt.TabIndex = 1;
            this.rbReceipt.Text = "Paragon";
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.rbEmpty);
            this.grpSource.Controls.Add(this.rbFromWZ);
            this.grpSource.Location = new System.Drawing.Point(12, 90);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(320, 72);
            this.grpSource.TabIndex = 1;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "Źródło";
            // 
            // rbEmpty
            // 
            this.rbEmpty.Checked = true;
            this.rbEmpty.Location = new System.Drawing.Point(12, 20);
            this.rbEmpty.Name = "rbEmpty";
            this.rbEmpty.Size = new System.Drawing.Size(290, 20);
            this.rbEmpty.TabIndex = 0;
            this.rbEmpty.TabStop = true;
            this.rbEmpty.Text = "Nowy, pusty dokument";
            // 
            // rbFromWZ
            // 
            this.rbFromWZ.Location = new System.Drawing.Point(12, 44);
            this.rbFromWZ.Name = "rbFromWZ";
            this.rbFromWZ.Size = new System.Drawing.Size(290, 20);
            this.rbFromWZ.TabIndex = 1;
            this.rbFromWZ.Text = "Z dokumentów WZ";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(166, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Dalej";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(252, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmNewSellDocument
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 209);
            this.Controls.Add(this.grpType);
            this.Controls.Add(this.grpSource);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewSellDocument";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kreator faktur";
            this.Load += new System.EventHandler(this.frmNewSellDocument_Load);
            this.grpType.ResumeLayout(false);
            this.grpSource.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpType;
        private System.Windows.Forms.RadioButton rbInvoice;
        private System.Windows.Forms.RadioButton rbReceipt;
        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.RadioButton rbEmpty;
        private System.Windows.Forms.RadioButton rbFromWZ;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
