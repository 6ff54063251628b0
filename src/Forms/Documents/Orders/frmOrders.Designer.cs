
namespace magazyn.Forms.Documents.Orders
{
	partial class frmOrders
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrders));
			magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
			this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.mnuGenerate = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnPDF = new System.Windows.Forms.ToolStripButton();
			this.mnuGenerateAndSend = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnImport = new System.Windows.Forms.ToolStripDropDownButton();
			this.btnUpdateDocumentFields = new System.Windows.Forms.ToolStripMenuItem();
			this.btnImportDocuments = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDocumentRelations = new System.Windows.Forms.ToolStripButton();
			this.btnRefreshStatus = new System.Windows.Forms.ToolStripButton();
			this.mnuChange = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuChangeStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChangeRemarks = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChangePaymentType = new System.Windows.Forms.ToolStripMenuItem();
			this.chkArchive = new System.Windows.Forms.ToolStripButton();
			this.panel = new System.Windows.Forms.Panel();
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
            this.mnuGenerate,
            this.btnPDF,
            this.mnuGenerateAndSend,
            this.btnCopy,
            this.btnImport,
            this.btnDocumentRelations,
            this.btnRefreshStatus,
            this.mnuChange,
            this.chkArchive});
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
			this.dgDocuments.DGCEditCellValidating += new System.EventHandler<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs>(this.dgDocuments_DGCEditCellValidating);
			this.dgDocuments.DGCEditCellValueChanged += new System.EventHandler<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs>(this.dgDocuments_DGCEditCellValueChanged);
			this.dgDocuments.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgDocuments_SelvaRioExceptionEventHandler);
			// 
			// mnuGenerate
			// 
			this.mnuGenerate.Image = global::magazyn.Properties.Resources.zestaw_161;
			this.mnuGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mnuGenerate.Name = "mnuGenerate";
			this.mnuGenerate.Size = new System.Drawing.Size(77, 20);
			this.mnuGenerate.Text = "Generuj";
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
			// mnuGenerateAndSend
			// 
			this.mnuGenerateAndSend.Image = global::magazyn.Properties.Resources.zestaw_161;
			this.mnuGenerateAndSend.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mnuGenerateAndSend.Name = "mnuGenerateAndSend";
			this.mnuGenerateAndSend.Size = new System.Drawing.Size(115, 20);
			this.mnuGenerateAndSend.Text = "Generuj i wyślij";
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
			// btnDocumentRelations
			// 
			this.btnDocumentRelations.Image = global::magazyn.Properties.Resources.link;
			this.btnDocumentRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDocumentRelations.Name = "btnDocumentRelations";
			this.btnDocumentRelations.Size = new System.Drawing.Size(86, 20);
			this.btnDocumentRelations.Text = "Powiązania";
			this.btnDocumentRelations.Click += new System.EventHandler(this.btnDocumentRelations_Click);
			// 
			// btnRefreshStatus
			// 
			this.btnRefreshStatus.Image = global::magazyn.Properties.Resources.status_161;
			this.btnRefreshStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefreshStatus.Name = "btnRefreshStatus";
			this.btnRefreshStatus.Size = new System.Drawing.Size(105, 20);
			this.btnRefreshStatus.Text = "Odśwież status";
			this.btnRefreshStatus.Click += new System.EventHandler(this.btnRefreshStatus_Click);
			// 
			// mnuChange
			// 
			this.mnuChange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChangeStatus,
            this.mnuChangeRemarks,
            this.mnuChangePaymentType});
			this.mnuChange.Image = global::magazyn.Properties.Resources.discount;
			this.mnuChange.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mnuChange.Name = "mnuChange";
			this.mnuChange.Size = new System.Drawing.Size(76, 20);
			this.mnuChange.Text = "Zmiana";
			// 
			// mnuChangeStatus
			// 
			this.mnuChangeStatus.Name = "mnuChangeStatus";
			this.mnuChangeStatus.Size = new System.Drawing.Size(180, 22);
			this.mnuChangeStatus.Text = "Status";
			this.mnuChangeStatus.Click += new System.EventHandler(this.mnuChangeStatus_Click);
			// 
			// mnuChangeRemarks
			// 
			this.mnuChangeRemarks.Name = "mnuChangeRemarks";
			this.mnuChangeRemarks.Size = new System.Drawing.Size(180, 22);
			this.mnuChangeRemarks.Text = "Uwagi";
			this.mnuChangeRemarks.Click += new System.EventHandler(this.mnuChangeRemarks_Click);
			// 
			// mnuChangePaymentType
			// 
			this.mnuChangePaymentType.Name = "mnuChangePaymentType";
			this.mnuChangePaymentType.Size = new System.Drawing.Size(180, 22);
			this.mnuChangePaymentType.Text = "Rodzaj płatności";
			this.mnuChangePaymentType.Click += new System.EventHandler(this.mnuChangePaymentType_Click);
			// 
			// chkArchive
			// 
			this.chkArchive.CheckOnClick = true;
			this.chkArchive.Image = global::magazyn.Properties.Resources.archive_doc;
			this.chkArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.chkArchive.Name = "chkArchive";
			this.chkArchive.Size = new System.Drawing.Size(82, 20);
			this.chkArchive.Text = "Archiwum";
			this.chkArchive.Click += new System.EventHandler(this.chkArchive_Click);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.btnClose);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(3, 340);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(644, 23);
			this.panel.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(569, 0);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Zamknij";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmOrders
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(650, 366);
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "frmOrders";
			this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmOrders_RefreshView);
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

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
		private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgDocuments;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnPDF;
		private System.Windows.Forms.ToolStripDropDownButton mnuGenerate;
		private System.Windows.Forms.ToolStripDropDownButton mnuGenerateAndSend;
		private System.Windows.Forms.ToolStripButton btnDocumentRelations;
		private System.Windows.Forms.ToolStripDropDownButton btnImport;
		private System.Windows.Forms.ToolStripMenuItem btnUpdateDocumentFields;
		private System.Windows.Forms.ToolStripMenuItem btnImportDocuments;
		private System.Windows.Forms.ToolStripButton btnRefreshStatus;
		private System.Windows.Forms.ToolStripButton chkArchive;
		private System.Windows.Forms.ToolStripDropDownButton mnuChange;
		private System.Windows.Forms.ToolStripMenuItem mnuChangeStatus;
		private System.Windows.Forms.ToolStripMenuItem mnuChangeRemarks;
		private System.Windows.Forms.ToolStripMenuItem mnuChangePaymentType;
	}
}
