namespace magazyn.Forms.Accounts
{
  partial class frmArchivedCompanyAccounts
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArchivedCompanyAccounts));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.dgAccounts = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
      this.btnUnarchive = new System.Windows.Forms.ToolStripButton();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.gridToolbar.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.ContentPanel.Controls.Add(this.dgAccounts);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(800, 425);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new System.Drawing.Size(800, 450);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
      // 
      // dgAccounts
      // 
      this.dgAccounts.AllowDescriptionRows = false;
      this.dgAccounts.AllowUpDownItemsOrdering = false;
      this.dgAccounts.AutoLinkItemAndAccountColumns = true;
      this.dgAccounts.BackColor = System.Drawing.SystemColors.Window;
      this.dgAccounts.BlockDataReloading = false;
      this.dgAccounts.BlockRowManipulation = false;
      this.dgAccounts.BlockSaveSettings = false;
      this.dgAccounts.BoldColumn = null;
      this.dgAccounts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dgAccounts.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgAccounts.ColumnsToHide")));
      this.dgAccounts.ConnectionString = null;
      this.dgAccounts.DescRowNrColumn = null;
      this.dgAccounts.DescRowsNullColumn = null;
      this.dgAccounts.DescRowTextColumn = null;
      this.dgAccounts.DescRowTextMaxLength = 100;
      this.dgAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgAccounts.FiltersTable = "Filters";
      this.dgAccounts.GridSettingsTable = "GridSettings";
      this.dgAccounts.HiddenColumnsThreshold = 10;
      this.dgAccounts.IsBinded = false;
      this.dgAccounts.IsWarehouseIndependent = false;
      this.dgAccounts.LinkAccountIDColumn = "IDKontrahenta";
      this.dgAccounts.LinkAccountNameColumn = "Kontrahent";
      this.dgAccounts.LinkItemIdColumn = "IDTowaru";
      this.dgAccounts.LinkItemNameColumn = "Nazwa";
      this.dgAccounts.Location = new System.Drawing.Point(0, 0);
      this.dgAccounts.MultiSelect = false;
      this.dgAccounts.Name = "dgAccounts";
      this.dgAccounts.NoRowsLabel = "Brak pasujących wierszy";
      this.dgAccounts.NoSelectionAtFirstLoad = false;
      this.dgAccounts.PagingMode = true;
      this.dgAccounts.PagingModeSwithingEnabled = true;
      this.dgAccounts.ResizeAllRows = true;
      session1.Key = "__DynamicGridCtrl";
      session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
      session1.UserID = -1;
      this.dgAccounts.Session = session1;
      this.dgAccounts.SettingsLoaded = false;
      this.dgAccounts.ShowCloseButton = false;
      this.dgAccounts.Size = new System.Drawing.Size(800, 425);
      this.dgAccounts.SortAscending = true;
      this.dgAccounts.SortedColumn = null;
      this.dgAccounts.SqlParameters = null;
      this.dgAccounts.SqlQuery = null;
      this.dgAccounts.TabIndex = 0;
      // 
      // gridToolbar
      // 
      this.gridToolbar.ClipboardSupport = false;
      this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
      this.gridToolbar.DynamicGrid = this.dgAccounts;
      this.gridToolbar.EditOnDblClick = true;
      this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUnarchive});
      this.gridToolbar.Location = new System.Drawing.Point(3, 0);
      this.gridToolbar.Name = "gridToolbar";
      this.gridToolbar.ShowBtnAddRow = false;
      this.gridToolbar.ShowBtnDeleteRow = false;
      this.gridToolbar.ShowBtnEditRow = false;
      this.gridToolbar.ShowBtnExportToExcel = true;
      this.gridToolbar.ShowBtnHistory = false;
      this.gridToolbar.ShowBtnOpen = false;
      this.gridToolbar.ShowBtnPrint = true;
      this.gridToolbar.Size = new System.Drawing.Size(336, 25);
      this.gridToolbar.TabIndex = 0;
      // 
      // btnUnarchive
      // 
      this.btnUnarchive.Image = global::magazyn.Properties.Resources.alarm_active;
      this.btnUnarchive.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnUnarchive.Name = "btnUnarchive";
      this.btnUnarchive.Size = new System.Drawing.Size(143, 22);
      this.btnUnarchive.Text = "Wyciągnij z archiwum";
      this.btnUnarchive.Click += new System.EventHandler(this.btnUnarchive_Click);
      // 
      // frmArchivedCompanyAccounts
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(800, 450);
      this.Controls.Add(this.toolStripContainer1);
      this.Name = "frmArchivedCompanyAccounts";
      this.Text = "Archiwum kont firmowych";
      this.Load += new System.EventHandler(this.frmArchivedCompanyAccounts_Load);
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.gridToolbar.ResumeLayout(false);
      this.gridToolbar.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ToolStripContainer toolStripContainer1;
    private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgAccounts;
    private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
    private System.Windows.Forms.ToolStripButton btnUnarchive;
  }
}
