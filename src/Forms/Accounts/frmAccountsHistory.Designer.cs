namespace magazyn.Forms.Accounts
{
  partial class frmAccountsHistory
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccountsHistory));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
      this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.btnWarehouseHistory = new System.Windows.Forms.ToolStripButton();
      this.btnOrderHistory = new System.Windows.Forms.ToolStripButton();
      this.btnInvoiceHistory = new System.Windows.Forms.ToolStripButton();
      this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
      this.lblAccount = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.mnuResults.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.splitContainer1.Panel1.AutoScroll = true;
      this.splitContainer1.Panel1.Controls.Add(this.mnuResults);
      this.splitContainer1.Panel1.Controls.Add(this.lormenexAccount);
      this.splitContainer1.Panel1.Controls.Add(this.lblAccount);
      this.splitContainer1.Panel2.AutoScroll = true;
      this.splitContainer1.Panel2.Controls.Add(this.grdResults);
      this.splitContainer1.Size = new System.Drawing.Size(760, 475);
      this.splitContainer1.SplitterDistance = 62;
      this.splitContainer1.TabIndex = 1;
      this.splitContainer1.TabStop = false;
      // 
      // mnuResults
      // 
      this.mnuResults.BtnAddRowName = "&Dodaj";
      this.mnuResults.BtnDeleteRowRowName = "&Usuń";
      this.mnuResults.BtnEditRowName = "&Edytuj";
      this.mnuResults.BtnExportToExcelName = "Eksport do E&xcela";
      this.mnuResults.BtnHistoryName = "&Historia";
      this.mnuResults.BtnOpenName = "&Otwórz";
      this.mnuResults.BtnPrintName = "D&rukuj";
      this.mnuResults.ClipboardSupport = false;
      this.mnuResults.DeleteRowDelegateMethod = null;
      this.mnuResults.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.mnuResults.DynamicGrid = this.grdResults;
      this.mnuResults.EditOnDblClick = true;
      this.mnuResults.IsPermissionsDesignMode = false;
      this.mnuResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnWarehouseHistory,
            this.btnOrderHistory,
            this.btnInvoiceHistory});
      this.mnuResults.Location = new System.Drawing.Point(0, 37);
      this.mnuResults.Name = "mnuResults";
      this.mnuResults.ShowBtnAddRow = false;
      this.mnuResults.ShowBtnDeleteRow = false;
      this.mnuResults.ShowBtnDropDownPrint = false;
      this.mnuResults.ShowBtnEditRow = false;
      this.mnuResults.ShowBtnExportToExcel = true;
      this.mnuResults.ShowBtnHistory = false;
      this.mnuResults.ShowBtnOpen = true;
      this.mnuResults.ShowBtnPrint = true;
      this.mnuResults.Size = new System.Drawing.Size(760, 25);
      this.mnuResults.TabIndex = 32;
      this.mnuResults.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuResults_BtnOpenClicked);
      // 
      // grdResults
      // 
      this.grdResults.AllowDescriptionRows = false;
      this.grdResults.AllowUpDownItemsOrdering = false;
      this.grdResults.AutoLinkItemAndAccountColumns = true;
      this.grdResults.BackColor = System.Drawing.SystemColors.Window;
      this.grdResults.BlockDataReloading = false;
      this.grdResults.BlockRowManipulation = false;
      this.grdResults.BlockSaveSettings = false;
      this.grdResults.BoldColumn = null;
      this.grdResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.grdResults.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("grdResults.ColumnsToHide")));
      this.grdResults.ConnectionString = null;
      this.grdResults.DescRowNrColumn = null;
      this.grdResults.DescRowsNullColumn = null;
      this.grdResults.DescRowTextColumn = null;
      this.grdResults.DescRowTextMaxLength = 100;
      this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdResults.FiltersTable = "Filters";
      this.grdResults.GridSettingsTable = "GridSettings";
      this.grdResults.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("grdResults.HeavyColumns")));
      this.grdResults.HiddenColumnsThreshold = 10;
      this.grdResults.IsBinded = false;
      this.grdResults.IsWarehouseIndependent = false;
      this.grdResults.LinkAccountIDColumn = "IDKontrahenta";
      this.grdResults.LinkAccountNameColumn = "Kontrahent";
      this.grdResults.LinkItemIdColumn = "IDTowaru";
      this.grdResults.LinkItemNameColumn = "Nazwa";
      this.grdResults.Location = new System.Drawing.Point(0, 0);
      this.grdResults.MultiSelect = false;
      this.grdResults.Name = "grdResults";
      this.grdResults.NoRowsLabel = "Brak pasujących wierszy";
      this.grdResults.NoSelectionAtFirstLoad = false;
      this.grdResults.PagingMode = true;
      this.grdResults.PagingModeSwithingEnabled = true;
      this.grdResults.ResizeAllRows = true;
      session1.Key = "_DynamicGridCtrl";
      session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
      session1.UserID = -1;
      this.grdResults.Session = session1;
      this.grdResults.SettingsLoaded = false;
      this.grdResults.ShowCloseButton = false;
      this.grdResults.Size = new System.Drawing.Size(760, 409);
      this.grdResults.SortAscending = true;
      this.grdResults.SortedColumn = null;
      this.grdResults.SqlParameters = null;
      this.grdResults.SqlQuery = null;
      this.grdResults.TabIndex = 0;
      this.grdResults.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grdResults_CellMouseDoubleClick);
      this.grdResults.Resize += new System.EventHandler(this.grdResults_Resize);
      // 
      // btnWarehouseHistory
      // 
      this.btnWarehouseHistory.Checked = true;
      this.btnWarehouseHistory.CheckOnClick = true;
      this.btnWarehouseHistory.CheckState = System.Windows.Forms.CheckState.Checked;
      this.btnWarehouseHistory.Image = global::magazyn.Properties.Resources.MenuOtworzMagazyn;
      this.btnWarehouseHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnWarehouseHistory.Name = "btnWarehouseHistory";
      this.btnWarehouseHistory.Size = new System.Drawing.Size(126, 22);
      this.btnWarehouseHistory.Text = "Historia magazynu";
      this.btnWarehouseHistory.CheckedChanged += new System.EventHandler(this.btnWarehouseHistory_CheckedChanged);
      // 
      // btnOrderHistory
      // 
      this.btnOrderHistory.CheckOnClick = true;
      this.btnOrderHistory.Image = global::magazyn.Properties.Resources.zamowienie_dostawcy_32;
      this.btnOrderHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnOrderHistory.Name = "btnOrderHistory";
      this.btnOrderHistory.Size = new System.Drawing.Size(125, 22);
      this.btnOrderHistory.Text = "Historia zamówień";
      this.btnOrderHistory.Click += new System.EventHandler(this.btnOrderHistory_Click);
      // 
      // btnInvoiceHistory
      // 
      this.btnInvoiceHistory.CheckOnClick = true;
      this.btnInvoiceHistory.Image = global::magazyn.Properties.Resources.faktura_161;
      this.btnInvoiceHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnInvoiceHistory.Name = "btnInvoiceHistory";
      this.btnInvoiceHistory.Size = new System.Drawing.Size(102, 22);
      this.btnInvoiceHistory.Text = "Historia faktur";
      this.btnInvoiceHistory.Click += new System.EventHandler(this.btnInvoiceHistory_Click);
      // 
      // lormenexAccount
      // 
      this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
      this.lormenexAccount.BindIfNotEnabled = true;
      this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
      this.lormenexAccount.CustomBinder = null;
      this.lormenexAccount.DynamicGrid = null;
      this.lormenexAccount.FiltersTable = "Filters";
      this.lormenexAccount.GridSettingsTable = "GridSettings";
      this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
      this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
      this.lormenexAccount.IdColumn = null;
      this.lormenexAccount.Location = new System.Drawing.Point(97, 9);
      this.lormenexAccount.Mandatory = false;
      this.lormenexAccount.Name = "lormenexAccount";
      this.lormenexAccount.NameColumn = null;
      this.lormenexAccount.ReadOnly = false;
      this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
      this.lormenexAccount.SelectedID = int.MinValue;
      this.lormenexAccount.Size = new System.Drawing.Size(379, 21);
      this.lormenexAccount.SqlConnectionString = null;
      this.lormenexAccount.SqlParameters = null;
      this.lormenexAccount.SqlQuery = null;
      this.lormenexAccount.TabIndex = 31;
      this.lormenexAccount.Tag = "IDTowaru";
      this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
      // 
      // lblAccount
      // 
      this.lblAccount.Location = new System.Drawing.Point(3, 12);
      this.lblAccount.Name = "lblAccount";
      this.lblAccount.Size = new System.Drawing.Size(88, 13);
      this.lblAccount.TabIndex = 1;
      this.lblAccount.Text = "Kontrahent:";
      this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // frmAccountsHistory
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(760, 475);
      this.Controls.Add(this.splitContainer1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmAccountsHistory";
      this.Text = "Historia ruchów magazynowych dla kontrahenta";
      this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmAccountsHistory_RefreshView);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAccountsHistory_FormClosed);
      this.Load += new System.EventHandler(this.frmAccountsHistory_Load);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.mnuResults.ResumeLayout(false);
      this.mnuResults.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Label lblAccount;
    private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
    private magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
    private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
    private System.Windows.Forms.ToolStripButton btnWarehouseHistory;
    private System.Windows.Forms.ToolStripButton btnOrderHistory;
    private System.Windows.Forms.ToolStripButton btnInvoiceHistory;
  }
}
