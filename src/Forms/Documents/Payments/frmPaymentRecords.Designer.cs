namespace magazyn.Forms.Documents.Payments
{
    partial class frmPaymentRecords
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPaymentRecords));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            magazyn.DalnoZa.Utils.Session session2 = new magazyn.DalnoZa.Utils.Session();
            magazyn.DalnoZa.Utils.Session session3 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpAccounts = new System.Windows.Forms.GroupBox();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.dgAccounts = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtAccounts = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnSellRecord = new System.Windows.Forms.ToolStripButton();
            this.btnPurchaseRecord = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpInvoices = new System.Windows.Forms.GroupBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgInvoices = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtInvoices = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnInvoicesAllWarehouses = new System.Windows.Forms.ToolStripButton();
            this.btnPayForInvoice = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnPayForInvoiceCash = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPayForInvoiceBank = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbInvoiceType = new System.Windows.Forms.ToolStripComboBox();
            this.btnAutoPayForInvoices = new System.Windows.Forms.ToolStripButton();
            this.btnVindication = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuVindPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVindPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVindEMail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVindShowMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVindTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVindCreateTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.grpPayments = new System.Windows.Forms.GroupBox();
            this.toolStripContainer3 = new System.Windows.Forms.ToolStripContainer();
            this.dgPayments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gtPayments = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnPaymentsAllWarehouses = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnImportBP = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImportBW = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImportKP = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImportKW = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLinkToInvoice = new System.Windows.Forms.ToolStripButton();
            this.cmbPaymentType = new System.Windows.Forms.ToolStripComboBox();
            this.btnAddPayment = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAddBP = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddBW = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddKP = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddKW = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpAccounts.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.gtAccounts.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpInvoices.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gtInvoices.SuspendLayout();
            this.grpPayments.SuspendLayout();
            this.toolStripContainer3.ContentPanel.SuspendLayout();
            this.toolStripContainer3.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer3.SuspendLayout();
            this.gtPayments.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.grpAccounts, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(969, 623);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // grpAccounts
            // 
            this.grpAccounts.Controls.Add(this.toolStripContainer2);
            this.grpAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAccounts.Location = new System.Drawing.Point(3, 3);
            this.grpAccounts.Name = "grpAccounts";
            this.grpAccounts.Size = new System.Drawing.Size(963, 305);
            this.grpAccounts.TabIndex = 0;
            this.grpAccounts.TabStop = false;
            this.grpAccounts.Text = "Kontrahenci";
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.dgAccounts);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(957, 261);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(957, 286);
            this.toolStripContainer2.TabIndex = 0;
            this.toolStripContainer2.Text = "toolStripContainer2";
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.gtAccounts);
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
            this.dgAccounts.NoSelectionAtFirstLoad = true;
            this.dgAccounts.PagingMode = true;
            this.dgAccounts.PagingModeSwithingEnabled = true;
            this.dgAccounts.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgAccounts.Session = session1;
            this.dgAccounts.SettingsLoaded = false;
            this.dgAccounts.ShowCloseButton = false;
            this.dgAccounts.Size = new System.Drawing.Size(957, 261);
            this.dgAccounts.SortAscending = true;
            this.dgAccounts.SortedColumn = null;
            this.dgAccounts.SqlParameters = null;
            this.dgAccounts.SqlQuery = null;
            this.dgAccounts.TabIndex = 0;
            this.dgAccounts.DataGridSelectionChanged += new System.EventHandler(this.dgAccounts_DataGridSelectionChanged);
            // 
            // gtAccounts
            // 
            this.gtAccounts.ClipboardSupport = false;
            this.gtAccounts.Dock = System.Windows.Forms.DockStyle.None;
            this.gtAccounts.DynamicGrid = this.dgAccounts;
            this.gtAccounts.EditOnDblClick = true;
            this.gtAccounts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPurchaseRecord,
            this.btnSellRecord});
            this.gtAccounts.Location = new System.Drawing.Point(3, 0);
            this.gtAccounts.Name = "gtAccounts";
            this.gtAccounts.ShowBtnAddRow = false;
            this.gtAccounts.ShowBtnDeleteRow = false;
            this.gtAccounts.ShowBtnEditRow = false;
            this.gtAccounts.ShowBtnExportToExcel = true;
            this.gtAccounts.ShowBtnHistory = false;
            this.gtAccounts.ShowBtnOpen = false;
            this.gtAccounts.ShowBtnPrint = true;
            this.gtAccounts.Size = new System.Drawing.Size(448, 25);
            this.gtAccounts.TabIndex = 0;
            // 
            // btnSellRecord
            // 
            this.btnSellRecord.Checked = true;
            this.btnSellRecord.CheckOnClick = true;
            this.btnSellRecord.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnSellRecord.Image = global::magazyn.Properties.Resources.faktura_161;
            this.btnSellRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSellRecord.Name = "btnSellRecord";
            this.btnSellRecord.Size = new System.Drawing.Size(134, 22);
            this.btnSellRecord.Text = "Ewidencja sprzedaży";
            this.btnSellRecord.Click += new System.EventHandler(this.btnSellRecord_Click);
            // 
            // btnPurchaseRecord
            // 
            this.btnPurchaseRecord.CheckOnClick = true;
            this.btnPurchaseRecord.Image = global::magazyn.Properties.Resources.faktura_161;
            this.btnPurchaseRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPurchaseRecord.Name = "btnPurchaseRecord";
            this.btnPurchaseRecord.Size = new System.Drawing.Size(121, 22);
            this.btnPurchaseRecord.Text = "Ewidencja zakupu";
            this.btnPurchaseRecord.Click += new System.EventHandler(this.btnPurchaseRecord_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.grpInvoices, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grpPayments, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 314);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(963, 306);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // grpInvoices
            // 
            this.grpInvoices.Controls.Add(this.toolStripContainer1);
            this.grpInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInvoices.Location = new System.Drawing.Point(3, 3);
            this.grpInvoices.Name = "grpInvoices";
            this.grpInvoices.Size = new System.Drawing.Size(475, 300);
            this.grpInvoices.TabIndex = 0;
            this.grpInvoices.TabStop = false;
            this.grpInvoices.Text = "Nierozliczone faktury kontrahenta";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgInvoices);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(469, 254);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(469, 281);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gtInvoices);
            // 
            // dgInvoices
            // 
            this.dgInvoices.AllowDescriptionRows = false;
            this.dgInvoices.AllowUpDownItemsOrdering = false;
            this.dgInvoices.AutoLinkItemAndAccountColumns = true;
            this.dgInvoices.BackColor = System.Drawing.SystemColors.Window;
            this.dgInvoices.BlockDataReloading = false;
            this.dgInvoices.BlockRowManipulation = false;
            this.dgInvoices.BlockSaveSettings = false;
            this.dgInvoices.BoldColumn = null;
            this.dgInvoices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgInvoices.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgInvoices.ColumnsToHide")));
            this.dgInvoices.ConnectionString = null;
            this.dgInvoices.DescRowNrColumn = null;
            this.dgInvoices.DescRowsNullColumn = null;
            this.dgInvoices.DescRowTextColumn = null;
            this.dgInvoices.DescRowTextMaxLength = 100;
            this.dgInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgInvoices.FiltersTable = "Filters";
            this.dgInvoices.GridSettingsTable = "GridSettings";
            this.dgInvoices.HiddenColumnsThreshold = 10;
            this.dgInvoices.IsBinded = false;
            this.dgInvoices.IsWarehouseIndependent = false;
            this.dgInvoices.LinkAccountIDColumn = "IDKontrahenta";
            this.dgInvoices.LinkAccountNameColumn = "Kontrahent";
            this.dgInvoices.LinkItemIdColumn = "IDTowaru";
            this.dgInvoices.LinkItemNameColumn = "Nazwa";
            this.dgInvoices.Location = new System.Drawing.Point(0, 0);
            this.dgInvoices.MultiSelect = true;
            this.dgInvoices.Name = "dgInvoices";
            this.dgInvoices.NoRowsLabel = "Brak pasujących wierszy";
            this.dgInvoices.NoSelectionAtFirstLoad = true;
            this.dgInvoices.PagingMode = true;
            this.dgInvoices.PagingModeSwithingEnabled = true;
            this.dgInvoices.ResizeAllRows = true;
            session2.Key = "__DynamicGridCtrl";
            session2.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session2.UserID = -1;
            this.dgInvoices.Session = session2;
            this.dgInvoices.SettingsLoaded = false;
            this.dgInvoices.ShowCloseButton = false;
            this.dgInvoices.Size = new System.Drawing.Size(469, 254);
            this.dgInvoices.SortAscending = true;
            this.dgInvoices.SortedColumn = null;
            this.dgInvoices.SqlParameters = null;
            this.dgInvoices.SqlQuery = null;
            this.dgInvoices.TabIndex = 0;
            this.dgInvoices.DataLoaded += new System.EventHandler(this.dgInvoices_DataLoaded);
            this.dgInvoices.DataGridSelectionChanged += new System.EventHandler(this.dgInvoices_DataGridSelectionChanged);
            // 
            // gtInvoices
            // 
            this.gtInvoices.ClipboardSupport = false;
            this.gtInvoices.Dock = System.Windows.Forms.DockStyle.None;
            this.gtInvoices.DynamicGrid = this.dgInvoices;
            this.gtInvoices.EditOnDblClick = true;
            this.gtInvoices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnInvoicesAllWarehouses,
            this.btnPayForInvoice,
            this.cmbInvoiceType,
            this.btnAutoPayForInvoices,
            this.btnVindication});
            this.gtInvoices.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.gtInvoices.Location = new System.Drawing.Point(3, 0);
            this.gtInvoices.Name = "gtInvoices";
            this.gtInvoices.ShowBtnAddRow = false;
            this.gtInvoices.ShowBtnDeleteRow = false;
            this.gtInvoices.ShowBtnEditRow = false;
            this.gtInvoices.ShowBtnExportToExcel = true;
            this.gtInvoices.ShowBtnHistory = false;
            this.gtInvoices.ShowBtnOpen = true;
            this.gtInvoices.ShowBtnPrint = true;
            this.gtInvoices.Size = new System.Drawing.Size(466, 27);
            this.gtInvoices.TabIndex = 0;
            this.gtInvoices.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtInvoices_BtnOpenClicked);
            // 
            // btnInvoicesAllWarehouses
            // 
            this.btnInvoicesAllWarehouses.CheckOnClick = true;
            this.btnInvoicesAllWarehouses.Image = global::magazyn.Properties.Resources.MenuOtworzMagazyn;
            this.btnInvoicesAllWarehouses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInvoicesAllWarehouses.Name = "btnInvoicesAllWarehouses";
            this.btnInvoicesAllWarehouses.Size = new System.Drawing.Size(135, 24);
            this.btnInvoicesAllWarehouses.Text = "Wszystkie magazyny";
            this.btnInvoicesAllWarehouses.Click += new System.EventHandler(this.btnInvoicesAllWarehouses_Click);
            // 
            // btnPayForInvoice
            // 
            this.btnPayForInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPayForInvoiceCash,
            this.btnPayForInvoiceBank});
            this.btnPayForInvoice.Image = global::magazyn.Properties.Resources.faktura_161;
            this.btnPayForInvoice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPayForInvoice.Name = "btnPayForInvoice";
            this.btnPayForInvoice.Size = new System.Drawing.Size(72, 20);
            this.btnPayForInvoice.Text = "Rozlicz";
            // 
            // btnPayForInvoiceCash
            // 
            this.btnPayForInvoiceCash.Name = "btnPayForInvoiceCash";
            this.btnPayForInvoiceCash.Size = new System.Drawing.Size(155, 22);
            this.btnPayForInvoiceCash.Text = "Gotówka";
            this.btnPayForInvoiceCash.Click += new System.EventHandler(this.btnPayForInvoiceCash_Click);
            // 
            // btnPayForInvoiceBank
            // 
            this.btnPayForInvoiceBank.Name = "btnPayForInvoiceBank";
            this.btnPayForInvoiceBank.Size = new System.Drawing.Size(155, 22);
            this.btnPayForInvoiceBank.Text = "Bezgotówkowo";
            this.btnPayForInvoiceBank.Click += new System.EventHandler(this.btnPayForInvoiceBank_Click);
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Size = new System.Drawing.Size(121, 23);
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            // 
            // btnAutoPayForInvoices
            // 
            this.btnAutoPayForInvoices.Image = global::magazyn.Properties.Resources.faktura_161;
            this.btnAutoPayForInvoices.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAutoPayForInvoices.Name = "btnAutoPayForInvoices";
            this.btnAutoPayForInvoices.Size = new System.Drawing.Size(104, 20);
            this.btnAutoPayForInvoices.Text = "Rozlicz autom.";
            this.btnAutoPayForInvoices.Click += new System.EventHandler(this.btnAutoPayForInvoices_Click);
            // 
            // btnVindication
            // 
            this.btnVindication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVindPrint,
            this.mnuVindPDF,
            this.mnuVindEMail,
            this.mnuVindShowMessages,
            this.mnuVindTemplate});
            this.btnVindication.Image = global::magazyn.Properties.Resources.windykacja;
            this.btnVindication.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVindication.Name = "btnVindication";
            this.btnVindication.Size = new System.Drawing.Size(97, 20);
            this.btnVindication.Text = "Windykacja";
            // 
            // mnuVindPrint
            // 
            this.mnuVindPrint.Name = "mnuVindPrint";
            this.mnuVindPrint.Size = new System.Drawing.Size(217, 22);
            this.mnuVindPrint.Text = "Drukuj";
            // 
            // mnuVindPDF
            // 
            this.mnuVindPDF.Name = "mnuVindPDF";
            this.mnuVindPDF.Size = new System.Drawing.Size(217, 22);
            this.mnuVindPDF.Text = "Zapisz jako PDF";
            this.mnuVindPDF.Click += new System.EventHandler(this.mnuVindPDF_Click);
            // 
            // mnuVindEMail
            // 
            this.mnuVindEMail.Name = "mnuVindEMail";
            this.mnuVindEMail.Size = new System.Drawing.Size(217, 22);
            this.mnuVindEMail.Text = "Wyślij e-mail";
            // 
            // mnuVindShowMessages
            // 
            this.mnuVindShowMessages.Name = "mnuVindShowMessages";
            this.mnuVindShowMessages.Size = new System.Drawing.Size(217, 22);
            this.mnuVindShowMessages.Text = "Pokaż wysłane wiadomości";
            this.mnuVindShowMessages.Click += new System.EventHandler(this.mnuVindShowMessages_Click);
            // 
            // mnuVindTemplate
            // 
            this.mnuVindTemplate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.mnuVindCreateTemplate});
            this.mnuVindTemplate.Name = "mnuVindTemplate";
            this.mnuVindTemplate.Size = new System.Drawing.Size(217, 22);
            this.mnuVindTemplate.Text = "Projektuj wydruk";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuVindCreateTemplate
            // 
            this.mnuVindCreateTemplate.Name = "mnuVindCreateTemplate";
            this.mnuVindCreateTemplate.Size = new System.Drawing.Size(202, 22);
            this.mnuVindCreateTemplate.Text = "Projektuj własny wydruk";
            this.mnuVindCreateTemplate.Click += new System.EventHandler(this.mnuVindCreateTemplate_Click);
            // 
            // grpPayments
            // 
            this.grpPayments.Controls.Add(this.toolStripContainer3);
            this.grpPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPayments.Location = new System.Drawing.Point(484, 3);
            this.grpPayments.Name = "grpPayments";
            this.grpPayments.Size = new System.Drawing.Size(476, 300);
            this.grpPayments.TabIndex = 1;
            this.grpPayments.TabStop = false;
            this.grpPayments.Text = "Płatności dla kontrahenta / faktury";
            // 
            // toolStripContainer3
            // 
            this.toolStripContainer3.ContentPanel.Controls.Add(this.dgPayments);
            this.toolStripContainer3.ContentPanel.Size = new System.Drawing.Size(470, 254);
            this.toolStripContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer3.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer3.Name = "toolStripContainer3";
            this.toolStripContainer3.Size = new System.Drawing.Size(470, 281);
            this.toolStripContainer3.TabIndex = 0;
            this.toolStripContainer3.Text = "toolStripContainer3";
            this.toolStripContainer3.TopToolStripPanel.Controls.Add(this.gtPayments);
            // 
            // dgPayments
            // 
            this.dgPayments.AllowDescriptionRows = false;
            this.dgPayments.AllowUpDownItemsOrdering = false;
            this.dgPayments.AutoLinkItemAndAccountColumns = true;
            this.dgPayments.BackColor = System.Drawing.SystemColors.Window;
            this.dgPayments.BlockDataReloading = false;
            this.dgPayments.BlockRowManipulation = false;
            this.dgPayments.BlockSaveSettings = false;
            this.dgPayments.BoldColumn = null;
            this.dgPayments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgPayments.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgPayments.ColumnsToHide")));
            this.dgPayments.ConnectionString = null;
            this.dgPayments.DescRowNrColumn = null;
            this.dgPayments.DescRowsNullColumn = null;
            this.dgPayments.DescRowTextColumn = null;
            this.dgPayments.DescRowTextMaxLength = 100;
            this.dgPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPayments.FiltersTable = "Filters";
            this.dgPayments.GridSettingsTable = "GridSettings";
            this.dgPayments.HiddenColumnsThreshold = 10;
            this.dgPayments.IsBinded = false;
            this.dgPayments.IsWarehouseIndependent = false;
            this.dgPayments.LinkAccountIDColumn = "IDKontrahenta";
            this.dgPayments.LinkAccountNameColumn = "Kontrahent";
            this.dgPayments.LinkItemIdColumn = "IDTowaru";
            this.dgPayments.LinkItemNameColumn = "Nazwa";
            this.dgPayments.Location = new System.Drawing.Point(0, 0);
            this.dgPayments.MultiSelect = true;
            this.dgPayments.Name = "dgPayments";
            this.dgPayments.NoRowsLabel = "Brak pasujących wierszy";
            this.dgPayments.NoSelectionAtFirstLoad = false;
            this.dgPayments.PagingMode = true;
            this.dgPayments.PagingModeSwithingEnabled = true;
            this.dgPayments.ResizeAllRows = true;
            session3.Key = "__DynamicGridCtrl";
            session3.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session3.UserID = -1;
            this.dgPayments.Session = session3;
            this.dgPayments.SettingsLoaded = false;
            this.dgPayments.ShowCloseButton = false;
            this.dgPayments.Size = new System.Drawing.Size(470, 254);
            this.dgPayments.SortAscending = true;
            this.dgPayments.SortedColumn = null;
            this.dgPayments.SqlParameters = null;
            this.dgPayments.SqlQuery = null;
            this.dgPayments.TabIndex = 0;
            // 
            // gtPayments
            // 
            this.gtPayments.ClipboardSupport = false;
            this.gtPayments.Dock = System.Windows.Forms.DockStyle.None;
            this.gtPayments.DynamicGrid = this.dgPayments;
            this.gtPayments.EditOnDblClick = true;
            this.gtPayments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPaymentsAllWarehouses,
            this.btnImport,
            this.btnLinkToInvoice,
            this.cmbPaymentType});
            this.gtPayments.Location = new System.Drawing.Point(3, 0);
            this.gtPayments.Name = "gtPayments";
            this.gtPayments.ShowBtnAddRow = false;
            this.gtPayments.ShowBtnDeleteRow = true;
            this.gtPayments.ShowBtnEditRow = true;
            this.gtPayments.ShowBtnExportToExcel = true;
            this.gtPayments.ShowBtnHistory = false;
            this.gtPayments.ShowBtnOpen = false;
            this.gtPayments.ShowBtnPrint = true;
            this.gtPayments.Size = new System.Drawing.Size(467, 27);
            this.gtPayments.TabIndex = 0;
            this.gtPayments.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtPayments_BtnDeleteRowClicked);
            this.gtPayments.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gtPayments_BtnEditRowClicked);
            // 
            // btnPaymentsAllWarehouses
            // 
            this.btnPaymentsAllWarehouses.CheckOnClick = true;
            this.btnPaymentsAllWarehouses.Image = global::magazyn.Properties.Resources.MenuOtworzMagazyn;
            this.btnPaymentsAllWarehouses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaymentsAllWarehouses.Name = "btnPaymentsAllWarehouses";
            this.btnPaymentsAllWarehouses.Size = new System.Drawing.Size(135, 24);
            this.btnPaymentsAllWarehouses.Text = "Wszystkie magazyny";
            this.btnPaymentsAllWarehouses.CheckedChanged += new System.EventHandler(this.btnPaymentsAllWarehouses_CheckedChanged);
            // 
            // btnImport
            // 
            this.btnImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImportBP,
            this.btnImportBW,
            this.btnImportKP,
            this.btnImportKW});
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(72, 20);
            this.btnImport.Text = "Import";
            // 
            // btnImportBP
            // 
            this.btnImportBP.Name = "btnImportBP";
            this.btnImportBP.Size = new System.Drawing.Size(148, 22);
            this.btnImportBP.Text = "Bank przyjmie";
            this.btnImportBP.Click += new System.EventHandler(this.btnImportBP_Click);
            // 
            // btnImportBW
            // 
            this.btnImportBW.Name = "btnImportBW";
            this.btnImportBW.Size = new System.Drawing.Size(148, 22);
            this.btnImportBW.Text = "Bank wyda";
            this.btnImportBW.Click += new System.EventHandler(this.btnImportBW_Click);
            // 
            // btnImportKP
            // 
            this.btnImportKP.Name = "btnImportKP";
            this.btnImportKP.Size = new System.Drawing.Size(148, 22);
            this.btnImportKP.Text = "Kasa przyjmie";
            this.btnImportKP.Click += new System.EventHandler(this.btnImportKP_Click);
            // 
            // btnImportKW
            // 
            this.btnImportKW.Name = "btnImportKW";
            this.btnImportKW.Size = new System.Drawing.Size(148, 22);
            this.btnImportKW.Text = "Kasa wyda";
            this.btnImportKW.Click += new System.EventHandler(this.btnImportKW_Click);
            // 
            // btnLinkToInvoice
            // 
            this.btnLinkToInvoice.Image = global::magazyn.Properties.Resources.faktura_161;
            this.btnLinkToInvoice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLinkToInvoice.Name = "btnLinkToInvoice";
            this.btnLinkToInvoice.Size = new System.Drawing.Size(112, 20);
            this.btnLinkToInvoice.Text = "Powiąż z fakturą";
            this.btnLinkToInvoice.Click += new System.EventHandler(this.btnLinkToInvoice_Click);
            // 
            // cmbPaymentType
            // 
            this.cmbPaymentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaymentType.Name = "cmbPaymentType";
            this.cmbPaymentType.Size = new System.Drawing.Size(121, 23);
            this.cmbPaymentType.SelectedIndexChanged += new System.EventHandler(this.cmbPaymentType_SelectedIndexChanged);
            // 
            // btnAddPayment
            // 
            this.btnAddPayment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddBP,
            this.btnAddBW,
            this.btnAddKP,
            this.btnAddKW});
            this.btnAddPayment.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddPayment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddPayment.Name = "btnAddPayment";
            this.btnAddPayment.Size = new System.Drawing.Size(67, 20);
            this.btnAddPayment.Text = "Dodaj";
            // 
            // btnAddBP
            // 
            this.btnAddBP.Name = "btnAddBP";
            this.btnAddBP.Size = new System.Drawing.Size(148, 22);
            this.btnAddBP.Text = "Bank przyjmie";
            this.btnAddBP.Click += new System.EventHandler(this.btnAddBP_Click);
            // 
            // btnAddBW
            // 
            this.btnAddBW.Name = "btnAddBW";
            this.btnAddBW.Size = new System.Drawing.Size(148, 22);
            this.btnAddBW.Text = "Bank wyda";
            this.btnAddBW.Click += new System.EventHandler(this.btnAddBW_Click);
            // 
            // btnAddKP
            // 
            this.btnAddKP.Name = "btnAddKP";
            this.btnAddKP.Size = new System.Drawing.Size(148, 22);
            this.btnAddKP.Text = "Kasa przyjmie";
            this.btnAddKP.Click += new System.EventHandler(this.btnAddKP_Click);
            // 
            // btnAddKW
            // 
            this.btnAddKW.Name = "btnAddKW";
            this.btnAddKW.Size = new System.Drawing.Size(148, 22);
            this.btnAddKW.Text = "Kasa wyda";
            this.btnAddKW.Click += new System.EventHandler(this.btnAddKW_Click);
            // 
            // frmPaymentRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 623);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPaymentRecords";
            this.Text = "Ewidencja płatności";
            this.Load += new System.EventHandler(this.frmPaymentRecords_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpAccounts.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.gtAccounts.ResumeLayout(false);
            this.gtAccounts.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grpInvoices.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gtInvoices.ResumeLayout(false);
            this.gtInvoices.PerformLayout();
            this.grpPayments.ResumeLayout(false);
            this.toolStripContainer3.ContentPanel.ResumeLayout(false);
            this.toolStripContainer3.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer3.TopToolStripPanel.PerformLayout();
            this.toolStripContainer3.ResumeLayout(false);
            this.toolStripContainer3.PerformLayout();
            this.gtPayments.ResumeLayout(false);
            this.gtPayments.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpAccounts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer2;
        private System.Windows.Forms.GroupBox grpInvoices;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.GroupBox grpPayments;
        private System.Windows.Forms.ToolStripContainer toolStripContainer3;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgAccounts;
        private magazyn.GridToolbar.GridToolbarCtrl gtAccounts;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgInvoices;
        private magazyn.GridToolbar.GridToolbarCtrl gtInvoices;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgPayments;
        private magazyn.GridToolbar.GridToolbarCtrl gtPayments;
        private System.Windows.Forms.ToolStripButton btnSellRecord;
        private System.Windows.Forms.ToolStripButton btnPurchaseRecord;
        private System.Windows.Forms.ToolStripButton btnInvoicesAllWarehouses;
        private System.Windows.Forms.ToolStripComboBox cmbInvoiceType;
        private System.Windows.Forms.ToolStripComboBox cmbPaymentType;
        private System.Windows.Forms.ToolStripButton btnPaymentsAllWarehouses;
        private System.Windows.Forms.ToolStripDropDownButton btnAddPayment;
        private System.Windows.Forms.ToolStripMenuItem btnAddBP;
        private System.Windows.Forms.ToolStripMenuItem btnAddBW;
        private System.Windows.Forms.ToolStripMenuItem btnAddKP;
        private System.Windows.Forms.ToolStripMenuItem btnAddKW;
        private System.Windows.Forms.ToolStripDropDownButton btnPayForInvoice;
        private System.Windows.Forms.ToolStripMenuItem btnPayForInvoiceCash;
        private System.Windows.Forms.ToolStripMenuItem btnPayForInvoiceBank;
        private System.Windows.Forms.ToolStripDropDownButton btnImport;
        private System.Windows.Forms.ToolStripMenuItem btnImportKP;
        private System.Windows.Forms.ToolStripMenuItem btnImportKW;
        private System.Windows.Forms.ToolStripMenuItem btnImportBP;
        private System.Windows.Forms.ToolStripMenuItem btnImportBW;
        private System.Windows.Forms.ToolStripButton btnAutoPayForInvoices;
        private System.Windows.Forms.ToolStripButton btnLinkToInvoice;
        private System.Windows.Forms.ToolStripDropDownButton btnVindication;
        private System.Windows.Forms.ToolStripMenuItem mnuVindPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuVindEMail;
        private System.Windows.Forms.ToolStripMenuItem mnuVindShowMessages;
        private System.Windows.Forms.ToolStripMenuItem mnuVindTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuVindCreateTemplate;
        private System.Windows.Forms.ToolStripMenuItem mnuVindPDF;
    }
}
