using magazyn.DalnoZa.Utils;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms.Libraries
{
  partial class frmLibReplacements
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLibReplacements));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      // 
      // toolStripContainer1.ContentPanel
      // 
      this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(484, 286);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new System.Drawing.Size(484, 311);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      // 
      // toolStripContainer1.TopToolStripPanel
      // 
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
      // 
      // dgElements
      // 
      this.dgElements.AllowDescriptionRows = false;
      this.dgElements.AllowUpDownItemsOrdering = false;
      this.dgElements.AutoLinkItemAndAccountColumns = true;
      this.dgElements.BackColor = System.Drawing.SystemColors.Window;
      this.dgElements.BlockDataReloading = false;
      this.dgElements.BlockRowManipulation = false;
      this.dgElements.BlockSaveSettings = false;
      this.dgElements.BoldColumn = null;
      this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
      this.dgElements.ConnectionString = null;
      this.dgElements.DescRowNrColumn = null;
      this.dgElements.DescRowsNullColumn = null;
      this.dgElements.DescRowTextColumn = null;
      this.dgElements.DescRowTextMaxLength = 100;
      this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgElements.FiltersTable = "Filters";
      this.dgElements.GridSettingsTable = "GridSettings";
      this.dgElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.HeavyColumns")));
      this.dgElements.HiddenColumnsThreshold = 10;
      this.dgElements.IsBinded = false;
      this.dgElements.IsWarehouseIndependent = false;
      this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
      this.dgElements.LinkAccountNameColumn = "Kontrahent";
      this.dgElements.LinkItemIdColumn = "IDTowaru";
      this.dgElements.LinkItemNameColumn = "Nazwa";
      this.dgElements.Location = new System.Drawing.Point(0, 0);
      this.dgElements.MultiSelect = false;
      this.dgElements.Name = "dgElements";
      this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
      this.dgElements.NoSelectionAtFirstLoad = false;
      this.dgElements.PagingMode = true;
      this.dgElements.PagingModeSwithingEnabled = true;
      this.dgElements.ResizeAllRows = true;
      session1.Key = "__DynamicGridCtrl";
      session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
      session1.UserID = -1;
      this.dgElements.Session = session1;
      this.dgElements.SettingsLoaded = false;
      this.dgElements.ShowCloseButton = false;
      this.dgElements.Size = new System.Drawing.Size(484, 286);
      this.dgElements.SortAscending = true;
      this.dgElements.SortedColumn = null;
      this.dgElements.SqlParameters = null;
      this.dgElements.SqlQuery = null;
      this.dgElements.TabIndex = 0;
      // 
      // gridToolbar
      // 
      this.gridToolbar.BtnAddRowName = "&Dodaj";
      this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
      this.gridToolbar.BtnEditRowName = "&Edytuj";
      this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
      this.gridToolbar.BtnHistoryName = "&Historia";
      this.gridToolbar.BtnOpenName = "&Otwórz";
      this.gridToolbar.BtnPrintName = "D&rukuj";
      this.gridToolbar.ClipboardSupport = false;
      this.gridToolbar.DeleteRowDelegateMethod = null;
      this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
      this.gridToolbar.DynamicGrid = this.dgElements;
      this.gridToolbar.EditOnDblClick = true;
      this.gridToolbar.IsPermissionsDesignMode = false;
      this.gridToolbar.Location = new System.Drawing.Point(3, 0);
      this.gridToolbar.Name = "gridToolbar";
      this.gridToolbar.ShowBtnAddRow = true;
      this.gridToolbar.ShowBtnDeleteRow = true;
      this.gridToolbar.ShowBtnEditRow = false;
      this.gridToolbar.ShowBtnExportToExcel = true;
      this.gridToolbar.ShowBtnHistory = false;
      this.gridToolbar.ShowBtnOpen = true;
      this.gridToolbar.ShowBtnPrint = true;
      this.gridToolbar.Size = new System.Drawing.Size(370, 25);
      this.gridToolbar.TabIndex = 0;
      this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
      this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
      // 
      // frmLibReplacements
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(484, 311);
      this.Controls.Add(this.toolStripContainer1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmLibReplacements";
      this.Text = "Zamienniki dla towaru";
      this.Load += new System.EventHandler(this.frmLibReplacements_Load);
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private ToolStripContainer toolStripContainer1;
    private DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
    private GridToolbar.GridToolbarCtrl gridToolbar;
  }
}
