namespace magazyn.Forms.Warehouses
{
  partial class frmWarehouses
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWarehouses));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.btnOpen = new System.Windows.Forms.Button();
      this.btnHiddenWarehouses = new System.Windows.Forms.Button();
      this.dgcWarehouseList = new DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.dtcWarehouseList = new magazyn.GridToolbar.GridToolbarCtrl();
      this.btnHide = new System.Windows.Forms.ToolStripButton();
      this.btnClearWarehouse = new System.Windows.Forms.ToolStripButton();
      this.dtcWarehouseList.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOpen
      // 
      this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOpen.Image = global::magazyn.Properties.Resources.door_in;
      this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnOpen.Location = new System.Drawing.Point(433, 346);
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.Size = new System.Drawing.Size(151, 25);
      this.btnOpen.TabIndex = 30;
      this.btnOpen.Text = "&Otwórz magazyn";
      this.btnOpen.UseVisualStyleBackColor = true;
      this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
      // 
      // btnHiddenWarehouses
      // 
      this.btnHiddenWarehouses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnHiddenWarehouses.Image = global::magazyn.Properties.Resources.hide;
      this.btnHiddenWarehouses.Location = new System.Drawing.Point(12, 346);
      this.btnHiddenWarehouses.Name = "btnHiddenWarehouses";
      this.btnHiddenWarehouses.Size = new System.Drawing.Size(70, 25);
      this.btnHiddenWarehouses.TabIndex = 31;
      this.btnHiddenWarehouses.Text = "Odkryj";
      this.btnHiddenWarehouses.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnHiddenWarehouses.UseVisualStyleBackColor = true;
      this.btnHiddenWarehouses.Click += new System.EventHandler(this.btnHiddenWarehouses_Click);
      // 
      // dgcWarehouseList
      // 
      this.dgcWarehouseList.BackColor = System.Drawing.SystemColors.Window;
      this.dgcWarehouseList.BlockDataReloading = false;
      this.dgcWarehouseList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dgcWarehouseList.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcWarehouseList.ColumnsToHide")));
      this.dgcWarehouseList.ConnectionString = null;
      this.dgcWarehouseList.FiltersTable = "Filters";
      this.dgcWarehouseList.GridSettingsTable = "GridSettings";
      this.dgcWarehouseList.HiddenColumnsThreshold = 10;
      this.dgcWarehouseList.IsBinded = false;
      this.dgcWarehouseList.IsWarehouseIndependent = true;
      this.dgcWarehouseList.Location = new System.Drawing.Point(0, 28);
      this.dgcWarehouseList.MultiSelect = false;
      this.dgcWarehouseList.Name = "dgcWarehouseList";
      this.dgcWarehouseList.PagingMode = false;
      this.dgcWarehouseList.PagingModeSwithingEnabled = false;
      this.dgcWarehouseList.ResizeAllRows = true;
      session1.Key = "__DynamicGridCtrl";
      session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
      session1.UserID = -1;
      this.dgcWarehouseList.Session = session1;
      this.dgcWarehouseList.ShowCloseButton = false;
      this.dgcWarehouseList.Size = new System.Drawing.Size(596, 304);
      this.dgcWarehouseList.SortAscending = true;
      this.dgcWarehouseList.SortedColumn = null;
      this.dgcWarehouseList.SqlParameters = null;
      this.dgcWarehouseList.SqlQuery = null;
      this.dgcWarehouseList.TabIndex = 20;
      this.dgcWarehouseList.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgcWarehouseList_CellMouseDoubleClick);
      this.dgcWarehouseList.DataLoaded += new System.EventHandler(this.dgcWarehouseList_DataLoaded);
      this.dgcWarehouseList.DataGridReturnPressed += new System.EventHandler(this.dgcWarehouseList_DataGridReturnPressed);
      // 
      // dtcWarehouseList
      // 
      this.dtcWarehouseList.DynamicGrid = this.dgcWarehouseList;
      this.dtcWarehouseList.EditOnDblClick = false;
      this.dtcWarehouseList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnHide,
            this.btnClearWarehouse});
      this.dtcWarehouseList.Location = new System.Drawing.Point(0, 0);
      this.dtcWarehouseList.Name = "dtcWarehouseList";
      this.dtcWarehouseList.ShowBtnAddRow = true;
      this.dtcWarehouseList.ShowBtnDeleteRow = true;
      this.dtcWarehouseList.ShowBtnEditRow = true;
      this.dtcWarehouseList.ShowBtnExportToExcel = true;
      this.dtcWarehouseList.ShowBtnHistory = false;
      this.dtcWarehouseList.ShowBtnOpen = true;
      this.dtcWarehouseList.ShowBtnPrint = true;
      this.dtcWarehouseList.Size = new System.Drawing.Size(596, 25);
      this.dtcWarehouseList.TabIndex = 10;
      this.dtcWarehouseList.Text = "gridToolbarCtrl1";
      this.dtcWarehouseList.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.dtcWarehouseList_BtnEditRowClicked);
      this.dtcWarehouseList.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.dtcWarehouseList_BtnDeleteRowClicked);
      this.dtcWarehouseList.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.dtcWarehouseList_BtnOpenClicked);
      this.dtcWarehouseList.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.dtcWarehouseList_BtnAddRowClicked);
      // 
      // btnHide
      // 
      this.btnHide.Image = global::magazyn.Properties.Resources.hide;
      this.btnHide.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnHide.Name = "btnHide";
      this.btnHide.Size = new System.Drawing.Size(54, 22);
      this.btnHide.Text = "Ukryj";
      this.btnHide.Click += new System.EventHandler(this.toolStripHide_Click);
      // 
      // btnClearWarehouse
      // 
      this.btnClearWarehouse.Image = global::magazyn.Properties.Resources.Delete;
      this.btnClearWarehouse.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnClearWarehouse.Name = "btnClearWarehouse";
      this.btnClearWarehouse.Size = new System.Drawing.Size(123, 20);
      this.btnClearWarehouse.Text = "Wyczyść magazyn";
      this.btnClearWarehouse.Click += new System.EventHandler(this.btnClearWarehouse_Click);
      // 
      // frmWarehouses
      // 
      this.AcceptButton = this.btnOpen;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(596, 383);
      this.Controls.Add(this.btnHiddenWarehouses);
      this.Controls.Add(this.dgcWarehouseList);
      this.Controls.Add(this.dtcWarehouseList);
      this.Controls.Add(this.btnOpen);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MinimizeBox = false;
      this.Name = "frmWarehouses";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Lista magazynów:";
      this.Load += new System.EventHandler(this.frmWarehouses_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWarehouses_FormClosed);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmWarehouses_KeyPress);
      this.Resize += new System.EventHandler(this.frmWarehouses_Resize);
      this.dtcWarehouseList.ResumeLayout(false);
      this.dtcWarehouseList.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.Button btnOpen;
    private DynamicGrid.UI.Controls.DynamicGridCtrl dgcWarehouseList;
    private magazyn.GridToolbar.GridToolbarCtrl dtcWarehouseList;
    private System.Windows.Forms.Button btnHiddenWarehouses;
    private System.Windows.Forms.ToolStripButton btnHide;
    private System.Windows.Forms.ToolStripButton btnClearWarehouse;
  }
}
