namespace magazyn.Forms.Documents.Orders
{
    partial class frmMt940PaymentsImport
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
            this.lvTransactions = new System.Windows.Forms.ListView();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTransactions
            // 
            this.lvTransactions.Location = new System.Drawing.Point(12, 12);
            this.lvTransactions.Name = "lvTransactions";
            this.lvTransactions.TabIndex = 0;
            this.lvTransactions.CheckBoxes = true;
            this.lvTransactions.View = System.Windows.Forms.View.Details;
            this.lvTransactions.FullRowSelect = true;
            this.lvTransactions.Columns.Add("Data", 80);
            this.lvTransactions.Columns.Add("Kwota", 90);
            this.lvTransactions.Columns.Add("Waluta", 50);
            this.lvTransactions.Columns.Add("Kontrahent", 180);
            this.lvTransactions.Columns.Add("Opis", 280);
            this.lvTransactions.Size = new System.Drawing.Size(700, 320);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(467, 346);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Wczytaj plik";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(548, 346);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Importuj";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(629, 346);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Zamknij";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmMt940PaymentsImport
            // 
            this.ClientSize = new System.Drawing.Size(724, 381);
            this.Controls.Add(this.lvTransactions);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMt940PaymentsImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import płatności z pliku MT940";
            this.Load += new System.EventHandler(this.frmMt940PaymentsImport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.ListView lvTransactions;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnClose;
        protected System.Windows.Forms.ErrorProvider errorProvider;
    }
}
