using magazyn.GridToolbar;
using magazyn.DynamicGrid.UI.Controls;
namespace magazyn.Forms.Documents.WarehouseTransfer
{
  partial class frmDocuments
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private GridToolbar.GridToolbarCtrl gridToolbar;
    private DynamicGridCtrl dgDocuments;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.ToolStripButton btnCopy;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.ToolStripButton btnPDF;
    private System.Windows.Forms.ToolStripDropDownButton drpBtnGenerate;
    private System.Windows.Forms.ToolStripButton btnShowInventoryReport;
    private System.Windows.Forms.ToolStripButton btnShowAll;
    private System.Windows.Forms.ToolStripDropDownButton btnImport;
    private System.Windows.Forms.ToolStripMenuItem btnUpdateDocumentFields;
    private System.Windows.Forms.ToolStripMenuItem btnImportDocuments;
    private System.Windows.Forms.ToolStripButton btnArchive;
    private System.Windows.Forms.ToolStripButton btnBlock;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocuments));
      magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.gridToolbar = new GridToolbar.GridToolbarCtrl();
      this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
      this.btnPDF = new System.Windows.Forms.ToolStripButton();
      this.btnImport = new System.Windows.Forms.ToolStripDropDownButton();
      this.btnUpdateDocumentFields = new System.Windows.Forms.ToolStripMenuItem();
      this.btnImportDocuments = new System.Windows.Forms.ToolStripMenuItem();
      this.drpBtnGenerate = new System.Windows.Forms.ToolStripDropDownButton();
      this.btnCopy = new System.Windows.Forms.ToolStripButton();
      this.btnShowAll = new System.Windows.Forms.ToolStripButton();
      this.btnShowInventoryReport = new System.Windows.Forms.ToolStripButton();
      this.btnArchive = new System.Windows.Forms.ToolStripButton();
      this.btnBlock = new System.Windows.Forms.ToolStripButton();
      this.panel = new System.Windows.Forms.Panel();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.tableLayoutPanel.SuspendLayout();
      this.gridToolbar.SuspendLayout();
      this.panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.ColumnCount = 1;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.Controls.Add(this.gridToolbar, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.dgDocuments, 0, 1);
      this.tableLayoutPanel.Controls.Add(this.panel, 0, 2);
      this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 3;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
      this.tableLayoutPanel.Size = new System.Drawing.Size(650, 366);
      this.tableLayoutPanel.TabIndex = 0;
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
      this.gridToolbar.DynamicGrid = this.dgDocuments;
      this.gridToolbar.EditOnDblClick = true;
      this.gridToolbar.IsPermissionsDesignMode = false;
      this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPDF,
            this.btnImport,
            this.drpBtnGenerate,
            this.btnCopy,
            this.btnShowAll,
            this.btnShowInventoryReport,
            this.btnArchive,
            this.btnBlock});
      this.gridToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
      this.gridToolbar.Location = new System.Drawing.Point(0, 0);
      this.gridToolbar.Name = "gridToolbar";
      this.gridToolbar.ShowBtnAddRow = true;
      this.gridToolbar.ShowBtnDeleteRow = true;
      this.gridToolbar.ShowBtnDropDownPrint = false;
      this.gridToolbar.ShowBtnEditRow = true;
      this.gridToolbar.ShowBtnExportToExcel = true;
      this.gridToolbar.ShowBtnHistory = false;
      this.gridToolbar.ShowBtnOpen = false;
      this.gridToolbar.ShowBtnPrint = true;
      this.gridToolbar.Size = new System.Drawing.Size(650, 46);
      this.gridToolbar.TabIndex = 0;
      this.gridToolbar.Text = "gridToolbarCtrl1";
      this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
      this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
      this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
      // 
      // dgDocuments
      // 
      this.dgDocuments.AllowDescriptionRows = false;
      this.dgDocuments.AllowUpDownItemsOrdering = false;
      this.dgDocuments.AutoLinkItemAndAccountColumns = true;
      this.dgDocuments.BackColor = System.Drawing.SystemColors.Window;
      this.dgDocuments.BlockDataReloading = false;
      this.dgDocuments.BlockRowManipulation = false;
      this.dgDocuments.BlockSaveSettings = false;
      this.dgDocuments.BoldColumn = null;
      this.dgDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.dgDocuments.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDocuments.ColumnsToHide")));
      this.dgDocuments.ConnectionString = null;
      this.dgDocuments.DescRowNrColumn = null;
      this.dgDocuments.DescRowsNullColumn = null;
      this.dgDocuments.DescRowTextColumn = null;
      this.dgDocuments.DescRowTextMaxLength = 100;
      this.dgDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgDocuments.FiltersTable = "Filters";
      this.dgDocuments.GridSettingsTable = "GridSettings";
      this.dgDocuments.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDocuments.HeavyColumns")));
      this.dgDocuments.HiddenColumnsThreshold = 10;
      this.dgDocuments.IsBinded = false;
      this.dgDocuments.IsWarehouseIndependent = false;
      this.dgDocuments.LinkAccountIDColumn = "IDKontrahenta";
      this.dgDocuments.LinkAccountNameColumn = "Kontrahent";
      this.dgDocuments.LinkItemIdColumn = "IDTowaru";
      this.dgDocuments.LinkItemNameColumn = "Nazwa";
      this.dgDocuments.Location = new System.Drawing.Point(3, 49);
      this.dgDocuments.MultiSelect = true;
      this.dgDocuments.Name = "dgDocuments";
      this.dgDocuments.NoLock = false;
      this.dgDocuments.NoRowsLabel = "Brak pasujących wierszy";
      this.dgDocuments.NoSelectionAtFirstLoad = false;
      this.dgDocuments.PagingMode = true;
      this.dgDocuments.PagingModeSwithingEnabled = true;
      this.dgDocuments.ResizeAllRows = true;
      session1.Key = "_DynamicGridCtrl";
      session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
      session1.UserID = -1;
      this.dgDocuments.Session = session1;
      this.dgDocuments.SettingsLoaded = false;
      this.dgDocuments.ShowCloseButton = false;
      this.dgDocuments.Size = new System.Drawing.Size(644, 285);
      this.dgDocuments.SortAscending = true;
      this.dgDocuments.SortedColumn = null;
      this.dgDocuments.SqlParameters = null;
      this.dgDocuments.SqlQuery = null;
      this.dgDocuments.TabIndex = 1;
      this.dgDocuments.DataGridSelectionChanged += new System.EventHandler(this.dgDocuments_DataGridSelectionChanged);
      // 
      // btnPDF
      // 
      this.btnPDF.Image = global::magazyn.Properties.Resources.pdf;
      this.btnPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnPDF.Name = "btnPDF";
      this.btnPDF.Size = new System.Drawing.Size(109, 20);
      this.btnPDF.Text = "Zapisz jako PDF";
      this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
      // 
      // btnImport
      // 
      this.btnImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUpdateDocumentFields,
            this.btnImportDocuments});
      this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
      this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnImport.Name = "btnImport";
      this.btnImport.Size = new System.Drawing.Size(72, 20);
      this.btnImport.Text = "Import";
      // 
      // btnUpdateDocumentFields
      // 
      this.btnUpdateDocumentFields.Name = "btnUpdateDocumentFields";
      this.btnUpdateDocumentFields.Size = new System.Drawing.Size(231, 22);
      this.btnUpdateDocumentFields.Text = "Aktualizacja pól dokumentów";
      this.btnUpdateDocumentFields.Click += new System.EventHandler(this.btnUpdateDocumentFields_Click);
      // 
      // btnImportDocuments
      // 
      this.btnImportDocuments.Name = "btnImportDocuments";
      this.btnImportDocuments.Size = new System.Drawing.Size(231, 22);
      this.btnImportDocuments.Text = "Import dokumentów";
      this.btnImportDocuments.Click += new System.EventHandler(this.btnImport_Click);
      // 
      // drpBtnGenerate
      // 
      this.drpBtnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("drpBtnGenerate.Image")));
      this.drpBtnGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.drpBtnGenerate.Name = "drpBtnGenerate";
      this.drpBtnGenerate.Size = new System.Drawing.Size(86, 20);
      this.drpBtnGenerate.Text = "Generuj...";
      // 
      // btnCopy
      // 
      this.btnCopy.Image = global::magazyn.Properties.Resources.Copy;
      this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.Size = new System.Drawing.Size(61, 20);
      this.btnCopy.Text = "Kopiuj";
      this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
      // 
      // btnShowAll
      // 
      this.btnShowAll.CheckOnClick = true;
      this.btnShowAll.Image = global::magazyn.Properties.Resources.MenuMM;
      this.btnShowAll.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnShowAll.Name = "btnShowAll";
      this.btnShowAll.Size = new System.Drawing.Size(110, 20);
      this.btnShowAll.Text = "Pokaż wszystkie";
      this.btnShowAll.CheckedChanged += new System.EventHandler(this.btnShowAll_CheckedChanged);
      // 
      // btnShowInventoryReport
      // 
      this.btnShowInventoryReport.Image = global::magazyn.Properties.Resources.MenuDokumenty;
      this.btnShowInventoryReport.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnShowInventoryReport.Name = "btnShowInventoryReport";
      this.btnShowInventoryReport.Size = new System.Drawing.Size(93, 20);
      this.btnShowInventoryReport.Text = "Pokaż raport";
      this.btnShowInventoryReport.Click += new System.EventHandler(this.btnShowInventoryReport_Click);
      // 
      // btnArchive
      // 
      this.btnArchive.CheckOnClick = true;
      this.btnArchive.Image = global::magazyn.Properties.Resources.archive_doc;
      this.btnArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnArchive.Name = "btnArchive";
      this.btnArchive.Size = new System.Drawing.Size(82, 20);
      this.btnArchive.Text = "Archiwum";
      this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
      // 
      // btnBlock
      // 
      this.btnBlock.Image = global::magazyn.Properties.Resources.stop;
      this.btnBlock.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnBlock.Name = "btnBlock";
      this.btnBlock.Size = new System.Drawing.Size(73, 20);
      this.btnBlock.Text = "Zablokuj";
      this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
      // 
      // panel
      // 
      this.panel.Controls.Add(this.btnCancel);
      this.panel.Controls.Add(this.btnClose);
      this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel.Location = new System.Drawing.Point(3, 340);
      this.panel.Name = "panel";
      this.panel.Size = new System.Drawing.Size(644, 23);
      this.panel.TabIndex = 2;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(488, 0);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "&Anuluj";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Visible = false;
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.Location = new System.Drawing.Point(569, 0);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "Zamknij";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // frmDocuments
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(650, 366);
      this.Controls.Add(this.tableLayoutPanel);
      this.Name = "frmDocuments";
      this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmDocuments_RefreshView);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocuments_FormClosed);
      this.Load += new System.EventHandler(this.frmDocuments_Load);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.gridToolbar.ResumeLayout(false);
      this.gridToolbar.PerformLayout();
      this.panel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
