namespace magazyn.Forms.Users
{
    partial class frmUsers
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
            this.dgcUsers = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuUsers = new magazyn.GridToolbar.GridToolbarCtrl();
            this.SuspendLayout();
            // 
            // dgcUsers
            // 
            this.dgcUsers.Name = "dgcUsers";
            this.dgcUsers.TabIndex = 0;
            this.dgcUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcUsers.MultiSelect = false;
            this.dgcUsers.PagingMode = false;
            this.dgcUsers.FiltersTable = "Filters";
            this.dgcUsers.GridSettingsTable = "GridSettings";
            this.dgcUsers.NoRowsLabel = "Brak użytkowników";
            // 
            // mnuUsers
            // 
            this.mnuUsers.Size = new System.Drawing.Size(600, 25);
            this.mnuUsers.Name = "mnuUsers";
            this.mnuUsers.TabIndex = 1;
            this.mnuUsers.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnuUsers.DynamicGrid = this.dgcUsers;
            this.mnuUsers.EditOnDblClick = true;
            this.mnuUsers.ShowBtnAddRow = true;
            this.mnuUsers.ShowBtnEditRow = true;
            this.mnuUsers.ShowBtnDeleteRow = false;
            this.mnuUsers.ShowBtnExportToExcel = true;
            this.mnuUsers.ShowBtnHistory = false;
            this.mnuUsers.ShowBtnOpen = false;
            this.mnuUsers.ShowBtnPrint = true;
            this.mnuUsers.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuUsers_BtnAddRowClicked);
            this.mnuUsers.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuUsers_BtnEditRowClicked);
            // 
            // frmUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 350);
            this.Controls.Add(this.dgcUsers);
            this.Controls.Add(this.mnuUsers);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUsers_FormClosed);
            this.Name = "frmUsers";
            this.Text = "Lista użytkowników";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcUsers;
        private magazyn.GridToolbar.GridToolbarCtrl mnuUsers;
    }
}
