namespace magazyn.Forms.Documents.Archive
{
    partial class frmArchivizeDocuments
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
            this.lblCutOffDate = new System.Windows.Forms.Label();
            this.dtpCutOffDate = new System.Windows.Forms.DateTimePicker();
            this.chkWarehouse = new System.Windows.Forms.CheckBox();
            this.chkOrders = new System.Windows.Forms.CheckBox();
            this.chkInvoices = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCutOffDate
            // 
            this.lblCutOffDate.Location = new System.Drawing.Point(12, 15);
            this.lblCutOffDate.Name = "lblCutOffDate";
            this.lblCutOffDate.Size = new System.Drawing.Size(150, 13);
            this.lblCutOffDate.Text = "Archiwizuj dokumenty sprzed";
            this.lblCutOffDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpCutOffDate
            // 
            this.dtpCutOffDate.Location = new System.Drawing.Point(168, 12);
            this.dtpCutOffDate.Name = "dtpCutOffDate";
            this.dtpCutOffDate.TabIndex = 0;
            this.dtpCutOffDate.Size = new System.Drawing.Size(150, 20);
            // 
            // chkWarehouse
            // 
            this.chkWarehouse.Location = new System.Drawing.Point(12, 38);
            this.chkWarehouse.Name = "chkWarehouse";
            this.chkWarehouse.TabIndex = 1;
            this.chkWarehouse.Text = "Dokumenty magazynowe";
            this.chkWarehouse.Checked = true;
            this.chkWarehouse.Size = new System.Drawing.Size(368, 20);
            // 
            // chkOrders
            // 
            this.chkOrders.Location = new System.Drawing.Point(12, 64);
            this.chkOrders.Name = "chkOrders";
            this.chkOrders.TabIndex = 2;
            this.chkOrders.Text = "Zamówienia i oferty";
            this.chkOrders.Checked = true;
            this.chkOrders.Size = new System.Drawing.Size(368, 20);
            // 
            // chkInvoices
            // 
            this.chkInvoices.Location = new System.Drawing.Point(12, 90);
            this.chkInvoices.Name = "chkInvoices";
            this.chkInvoices.TabIndex = 3;
            this.chkInvoices.Text = "Faktury";
            this.chkInvoices.Checked = true;
            this.chkInvoices.Size = new System.Drawing.Size(368, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(224, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Archiwizuj";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(305, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmArchivizeDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 159);
            this.Controls.Add(this.lblCutOffDate);
            this.Controls.Add(this.dtpCutOffDate);
            this.Controls.Add(this.chkWarehouse);
            this.Controls.Add(this.chkOrders);
            this.Controls.Add(this.chkInvoices);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArchivizeDocuments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archiwizacja dokumentów";
            this.Load += new System.EventHandler(this.frmArchivizeDocuments_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCutOffDate;
        protected System.Windows.Forms.DateTimePicker dtpCutOffDate;
        protected System.Windows.Forms.CheckBox chkWarehouse;
        protected System.Windows.Forms.CheckBox chkOrders;
        protected System.Windows.Forms.CheckBox chkInvoices;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.ErrorProvider errorProvider;
    }
}
