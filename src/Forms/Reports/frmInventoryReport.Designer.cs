namespace magazyn.Forms.Reports
{
    partial class frmInventoryReport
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(6);
            this.lblInfo.Size = new System.Drawing.Size(640, 28);
            // 
            // grdResults
            // 
            this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResults.Name = "grdResults";
            this.grdResults.TabIndex = 0;
            // 
            // frmInventoryReport
            // 
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.lblInfo);
            this.Name = "frmInventoryReport";
            this.Text = "Raport remanentu";
            this.Load += new System.EventHandler(this.frmInventoryReport_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
    }
}
