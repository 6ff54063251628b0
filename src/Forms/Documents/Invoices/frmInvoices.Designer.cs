namespace magazyn.Forms.Documents.Invoices
{
    partial class frmInvoices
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoices));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.btnNextAdvance = new System.Windows.Forms.ToolStripButton();
            this.btnFinalAdvance = new System.Windows.Forms.ToolStripButton();
            this.btnPDF = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnUpdateDocumentFields = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImportDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExportToEDI = new System.Windows.Forms.ToolStripButton();
            this.btnExportToPEF = new System.Windows.Forms.ToolStripButton();
            this.btnSendMails = new System.Windows.Forms.ToolStripButton();
            this.btnAutoPayForInvoices = new System.Windows.Forms.ToolStripButton();
            this.chkAllWarehouses = new System.Windows.Forms.ToolStripButton();
            this.mnuGenerate = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuChange = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuChangeStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeRate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeRatePrevDay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKSEF = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuKsefSend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKsefSendWithWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKsefCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKsefUPO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKsefXML = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFiscalize = new System.Windows.Forms.ToolStripButton();
            this.chkArchive = new System.Windows.Forms.ToolStripButton();
            this.panel = new System.Windows.Forms.Panel();
            this.lblLog = new System.Windows.Forms.Label();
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
            this.btnNextAdvance,
            this.btnFinalAdvance,
            this.btnPDF,
            this.btnCopy,
            this.btnImport,
            this.btnExportToEDI,
            this.btnExportToPEF,
            this.btnSendMails,
            this.chkAllWarehouses,
            this.btnAutoPayForInvoices,
            this.mnuGenerate,
            this.mnuChange,
            this.mnuKSEF,
            this.btnFiscalize,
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
            this.gridToolbar.Size = new System.Drawing.Size(650, 69);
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
            this.dgDocuments.Location = new System.Drawing.Point(3, 72);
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
            this.dgDocuments.Size = new System.Drawing.Size(644, 262);
            this.dgDocuments.SortAscending = true;
            this.dgDocuments.SortedColumn = null;
            this.dgDocuments.SqlParameters = null;
            this.dgDocuments.SqlQuery = null;
            this.dgDocuments.TabIndex = 1;
            this.dgDocuments.DGCEditCellValidating += new System.EventHandler<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs>(this.dgDocuments_DGCEditCellValidating);
            this.dgDocuments.DGCEditCellValueChanged += new System.EventHandler<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs>(this.dgDocuments_DGCEditCellValueChanged);
            this.dgDocuments.DGCCanEditCell += new System.EventHandler<magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs>(this.dgDocuments_DGCCanEditCell);
            this.dgDocuments.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgDocuments_CellMouseDoubleClick);
            this.dgDocuments.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgDocuments_SelvaRioExceptionEventHandler);
            // 
            // btnNextAdvance
            // 
            this.btnNextAdvance.Image = global::magazyn.Properties.Resources.Add;
            this.btnNextAdvance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextAdvance.Name = "btnNextAdvance";
            this.btnNextAdvance.Size = new System.Drawing.Size(109, 20);
            this.btnNextAdvance.Text = "Kolejna zaliczka";
            this.btnNextAdvance.Click += new System.EventHandler(this.btnNextAdvance_Click);
            // 
            // btnFinalAdvance
            // 
            this.btnFinalAdvance.Image = global::magazyn.Properties.Resources.Add;
            this.btnFinalAdvance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFinalAdvance.Name = "btnFinalAdvance";
            this.btnFinalAdvance.Size = new System.Drawing.Size(117, 20);
            this.btnFinalAdvance.Text = "Faktura końcowa";
            this.btnFinalAdvance.Click += new System.EventHandler(this.btnFinalAdvance_Click);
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
            this.btnImportDocuments.Click += new System.EventHandler(this.btnImportDocuments_Click);
            // 
            // btnExportToEDI
            // 
            this.btnExportToEDI.Image = global::magazyn.Properties.Resources.page_white_code_red;
            this.btnExportToEDI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportToEDI.Name = "btnExportToEDI";
            this.btnExportToEDI.Size = new System.Drawing.Size(103, 20);
            this.btnExportToEDI.Text = "Eksport do EDI";
            this.btnExportToEDI.Click += new System.EventHandler(this.btnExportToEDI_Click);
            // 
            // btnExportToPEF
            // 
            this.btnExportToPEF.Image = global::magazyn.Properties.Resources.page_white_code_red;
            this.btnExportToPEF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportToPEF.Name = "btnExportToPEF";
            this.btnExportToPEF.Size = new System.Drawing.Size(118, 20);
            this.btnExportToPEF.Text = "Udostępnij w PEF";
            this.btnExportToPEF.Visible = false;
            this.btnExportToPEF.Click += new System.EventHandler(this.btnExportToPEF_Click);
            // 
            // btnSendMails
            // 
            this.btnSendMails.Image = global::magazyn.Properties.Resources.email20;
            this.btnSendMails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendMails.Name = "btnSendMails";
            this.btnSendMails.Size = new System.Drawing.Size(95, 20);
            this.btnSendMails.Text = "Wyślij e-mail";
            this.btnSendMails.Click += new System.EventHandler(this.btnSendMails_Click);
            // 
            // btnAutoPayForInvoices
            // 
            this.btnAutoPayForInvoices.Image = global::magazyn.Properties.Resources.faktura_161;
            this.btnAutoPayForInvoices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAutoPayForInvoices.Name = "btnAutoPayForInvoices";
            this.btnAutoPayForInvoices.Size = new System.Drawing.Size(104, 20);
            this.btnAutoPayForInvoices.Text = "Rozlicz autom.";
            this.btnAutoPayForInvoices.ToolTipText = "Rozlicz automatycznie";
            this.btnAutoPayForInvoices.Click += new System.EventHandler(this.btnAutoPayForInvoices_Click);
            // 
            // chkAllWarehouses
            // 
            this.chkAllWarehouses.CheckOnClick = true;
            this.chkAllWarehouses.Image = global::magazyn.Properties.Resources.Open;
            this.chkAllWarehouses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chkAllWarehouses.Name = "chkAllWarehouses";
            this.chkAllWarehouses.Size = new System.Drawing.Size(135, 20);
            this.chkAllWarehouses.Text = "Wszystkie magazyny";
            this.chkAllWarehouses.CheckedChanged += new System.EventHandler(this.chkAllWarehouses_CheckedChanged);
            // 
            // mnuGenerate
            // 
            this.mnuGenerate.Image = global::magazyn.Properties.Resources.zestaw_161;
            this.mnuGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuGenerate.Name = "mnuGenerate";
            this.mnuGenerate.Size = new System.Drawing.Size(77, 20);
            this.mnuGenerate.Text = "Generuj";
            // 
            // mnuChange
            // 
            this.mnuChange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChangeStatus,
            this.mnuChangeRate});
            this.mnuChange.Image = global::magazyn.Properties.Resources.discount;
            this.mnuChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuChange.Name = "mnuChange";
            this.mnuChange.Size = new System.Drawing.Size(76, 20);
            this.mnuChange.Text = "Zmiana";
            // 
            // mnuChangeStatus
            // 
            this.mnuChangeStatus.Name = "mnuChangeStatus";
            this.mnuChangeStatus.Size = new System.Drawing.Size(106, 22);
            this.mnuChangeStatus.Text = "Status";
            this.mnuChangeStatus.Click += new System.EventHandler(this.mnuChangeStatus_Click);
            // 
            // mnuChangeRate
            // 
            this.mnuChangeRate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChangeRatePrevDay});
            this.mnuChangeRate.Name = "mnuChangeRate";
            this.mnuChangeRate.Size = new System.Drawing.Size(106, 22);
            this.mnuChangeRate.Text = "Kurs";
            // 
            // mnuChangeRatePrevDay
            // 
            this.mnuChangeRatePrevDay.Name = "mnuChangeRatePrevDay";
            this.mnuChangeRatePrevDay.Size = new System.Drawing.Size(281, 22);
            this.mnuChangeRatePrevDay.Text = "Kurs z dnia poprzedzającego dokument";
            this.mnuChangeRatePrevDay.Click += new System.EventHandler(this.mnuChangeRatePrevDay_Click);
            // 
            // mnuKSEF
            // 
            this.mnuKSEF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuKsefSend,
            this.mnuKsefSendWithWizard,
            this.toolStripSeparator2,
            this.mnuKsefCheck,
            this.mnuKsefUPO,
            this.toolStripSeparator1,
            this.mnuKsefXML});
            this.mnuKSEF.Image = global::magazyn.Properties.Resources.KSEF32;
            this.mnuKSEF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuKSEF.Name = "mnuKSEF";
            this.mnuKSEF.Size = new System.Drawing.Size(61, 20);
            this.mnuKSEF.Text = "KSEF";
            // 
            // mnuKsefSend
            // 
            this.mnuKsefSend.Name = "mnuKsefSend";
            this.mnuKsefSend.Size = new System.Drawing.Size(302, 22);
            this.mnuKsefSend.Text = "Wyślij do KSEF";
            this.mnuKsefSend.Click += new System.EventHandler(this.mnuKsefSend_Click);
            // 
            // mnuKsefSendWithWizard
            // 
            this.mnuKsefSendWithWizard.Name = "mnuKsefSendWithWizard";
            this.mnuKsefSendWithWizard.Size = new System.Drawing.Size(302, 22);
            this.mnuKsefSendWithWizard.Text = "Wyślij do KSEF za pomocą kreatora";
            this.mnuKsefSendWithWizard.Click += new System.EventHandler(this.mnuKsefSendWithWizard_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(299, 6);
            // 
            // mnuKsefCheck
            // 
            this.mnuKsefCheck.Name = "mnuKsefCheck";
            this.mnuKsefCheck.Size = new System.Drawing.Size(302, 22);
            this.mnuKsefCheck.Text = "Sprawdź status";
            this.mnuKsefCheck.Click += new System.EventHandler(this.mnuKsefCheck_Click);
            // 
            // mnuKsefUPO
            // 
            this.mnuKsefUPO.Name = "mnuKsefUPO";
            this.mnuKsefUPO.Size = new System.Drawing.Size(302, 22);
            this.mnuKsefUPO.Text = "Pobierz UPO";
            this.mnuKsefUPO.Click += new System.EventHandler(this.mnuKsefUPO_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(299, 6);
            // 
            // mnuKsefXML
            // 
            this.mnuKsefXML.Name = "mnuKsefXML";
            this.mnuKsefXML.Size = new System.Drawing.Size(302, 22);
            this.mnuKsefXML.Text = "Eksport do XML (faktura ustrukturyzowana)";
            this.mnuKsefXML.Click += new System.EventHandler(this.mnuKsefXML_Click);
            // 
            // btnFiscalize
            // 
            this.btnFiscalize.Image = global::magazyn.Properties.Resources.Print;
            this.btnFiscalize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFiscalize.Name = "btnFiscalize";
            this.btnFiscalize.Size = new System.Drawing.Size(74, 20);
            this.btnFiscalize.Text = "Fiskalizuj";
            this.btnFiscalize.Click += new System.EventHandler(this.btnFiscalize_Click);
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
            this.panel.Controls.Add(this.lblLog);
            this.panel.Controls.Add(this.btnClose);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 340);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(644, 23);
            this.panel.TabIndex = 2;
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblLog.Location = new System.Drawing.Point(3, 4);
            this.lblLog.Name = "lblLog";
            this.lblLog.Size = new System.Drawing.Size(0, 13);
            this.lblLog.TabIndex = 1;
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
            // frmInvoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(650, 366);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "frmInvoices";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmInvoices_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocuments_FormClosed);
            this.Load += new System.EventHandler(this.frmDocuments_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgDocuments;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnNextAdvance;
        private System.Windows.Forms.ToolStripButton btnFinalAdvance;
        private System.Windows.Forms.ToolStripButton btnPDF;
        private System.Windows.Forms.ToolStripButton btnExportToPEF;
        private System.Windows.Forms.ToolStripButton btnSendMails;
        private System.Windows.Forms.ToolStripButton btnAutoPayForInvoices;
        private System.Windows.Forms.ToolStripButton chkAllWarehouses;
        private System.Windows.Forms.ToolStripButton btnExportToEDI;
        private System.Windows.Forms.ToolStripButton btnFiscalize;
        private System.Windows.Forms.ToolStripDropDownButton mnuGenerate;
        private System.Windows.Forms.ToolStripDropDownButton mnuKSEF;
        private System.Windows.Forms.ToolStripMenuItem mnuKsefSend;
        private System.Windows.Forms.ToolStripMenuItem mnuKsefCheck;
        private System.Windows.Forms.ToolStripMenuItem mnuKsefUPO;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.ToolStripMenuItem mnuKsefXML;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuKsefSendWithWizard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton btnImport;
        private System.Windows.Forms.ToolStripMenuItem btnUpdateDocumentFields;
        private System.Windows.Forms.ToolStripMenuItem btnImportDocuments;
        private System.Windows.Forms.ToolStripDropDownButton mnuChange;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeStatus;
        private System.Windows.Forms.ToolStripButton chkArchive;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeRate;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeRatePrevDay;
    }
}
