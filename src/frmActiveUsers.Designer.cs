namespace magazyn
{
    partial class frmActiveUsers
    {
        /// <summary>
        /// Kontener komponentów.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        /// <param name="disposing">Czy zwalniać zasoby zarządzane.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActiveUsers));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.dgcUsers = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuUsers = new magazyn.GridToolbar.GridToolbarCtrl();
            this.SuspendLayout();
            // 
            // dgcUsers
            // 
            this.dgcUsers.AllowDescriptionRows = false;
            this.dgcUsers.AllowUpDownItemsOrdering = false;
            this.dgcUsers.AutoLinkItemAndAccountColumns = true;
            this.dgcUsers.BackColor = System.Drawing.SystemColors.Window;
            this.dgcUsers.BlockDataReloading = false;
            this.dgcUsers.BlockRowManipulation = false;
            this.dgcUsers.BlockSaveSettings = false;
            this.dgcUsers.BoldColumn = null;
            this.dgcUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcUsers.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcUsers.ColumnsToHide")));
            this.dgcUsers.ConnectionString = null;
            this.dgcUsers.DescRowNrColumn = null;
            this.dgcUsers.DescRowsNullColumn = null;
            this.dgcUsers.DescRowTextColumn = null;
            this.dgcUsers.DescRowTextMaxLength = 100;
            this.dgcUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcUsers.FiltersTable = "Filters";
            this.dgcUsers.GridSettingsTable = "GridSettings";
            this.dgcUsers.HiddenColumnsThreshold = 10;
            this.dgcUsers.IsBinded = false;
            this.dgcUsers.IsWarehouseIndependent = false;
            this.dgcUsers.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcUsers.LinkAccountNameColumn = "Kontrahent";
            this.dgcUsers.LinkItemIdColumn = "IDTowaru";
            this.dgcUsers.LinkItemNameColumn = "Nazwa";
            this.dgcUsers.Location = new System.Drawing.Point(0, 25);
            this.dgcUsers.MultiSelect = false;
            this.dgcUsers.Name = "dgcUsers";
            this.dgcUsers.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcUsers.NoSelectionAtFirstLoad = false;
            this.dgcUsers.PagingMode = true;
            this.dgcUsers.PagingModeSwithingEnabled = true;
            this.dgcUsers.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcUsers.Session = session1;
            this.dgcUsers.SettingsLoaded = false;
            this.dgcUsers.ShowCloseButton = false;
            this.dgcUsers.Size = new System.Drawing.Size(799, 265);
            this.dgcUsers.SortAscending = true;
            this.dgcUsers.SortedColumn = null;
            this.dgcUsers.SqlParameters = null;
            this.dgcUsers.SqlQuery = null;
            this.dgcUsers.TabIndex = 3;
            // 
            // mnuUsers
            // 
            this.mnuUsers.ClipboardSupport = false;
            this.mnuUsers.DynamicGrid = this.dgcUsers;
            this.mnuUsers.EditOnDblClick = true;
            this.mnuUsers.Location = new System.Drawing.Point(0, 0);
            this.mnuUsers.Name = "mnuUsers";
            this.mnuUsers.ShowBtnAddRow = false;
            this.mnuUsers.ShowBtnDeleteRow = false;
            this.mnuUsers.ShowBtnEditRow = false;
            this.mnuUsers.ShowBtnExportToExcel = true;
            this.mnuUsers.ShowBtnHistory = false;
            this.mnuUsers.ShowBtnOpen = false;
            this.mnuUsers.ShowBtnPrint = true;
            this.mnuUsers.Size = new System.Drawing.Size(799, 25);
            this.mnuUsers.TabIndex = 2;
            // 
            // frmActiveUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 290);
            this.Controls.Add(this.dgcUsers);
            this.Controls.Add(this.mnuUsers);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmActiveUsers";
            this.Text = "Lista aktualnie podłączonych do programu użytkowników";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmActiveUsers_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private magazyn.GridToolbar.GridToolbarCtrl mnuUsers;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcUsers;
    }
}
