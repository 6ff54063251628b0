namespace magazyn.Forms.Utils
{
    partial class frmSQL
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
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.grdResult = new System.Windows.Forms.DataGridView();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnExecute = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.TabIndex = 0;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // txtQuery
            // 
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.TabIndex = 1;
            this.txtQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQuery.Multiline = true;
            this.txtQuery.AcceptsReturn = true;
            this.txtQuery.AcceptsTab = true;
            this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtQuery.WordWrap = false;
            this.txtQuery.Font = new System.Drawing.Font("Courier New", 9F);
            this.splitContainer.Panel1.Controls.Add(this.txtQuery);
            // 
            // grdResult
            // 
            this.grdResult.Name = "grdResult";
            this.grdResult.TabIndex = 2;
            this.grdResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResult.ReadOnly = true;
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.AllowUserToDeleteRows = false;
            this.splitContainer.Panel2.Controls.Add(this.grdResult);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(700, 32);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.TabIndex = 3;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(6, 5);
            this.btnExecute.Size = new System.Drawing.Size(100, 23);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.TabIndex = 4;
            this.btnExecute.Text = "Wykonaj (F5)";
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            this.pnlBottom.Controls.Add(this.btnExecute);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(115, 10);
            this.lblStatus.AutoSize = true;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "";
            this.pnlBottom.Controls.Add(this.lblStatus);
            // 
            // frmSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnlBottom);
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSQL_KeyDown);
            this.Name = "frmSQL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.DataGridView grdResult;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Label lblStatus;
    }
}
