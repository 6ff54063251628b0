namespace magazyn
{
    partial class frmMain
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.plikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otwórzMagazynToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.utwórzkopięDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przywróćBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuIntegratorSelvaRio = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.zakończToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magazynToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dostawyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprzedażToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zwrotyDostawcówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zwrotyOdbiorcówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.korektyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLocationChangeDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchNrChangeDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.przecenaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przychódWewnętrznyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rozchódWewnętrznyRWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kompletacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.remementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utworzNowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remanentycałkowiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remanentyCzęścioweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.arkuszeSpisoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmptyInventorySheetsPrintout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPhysicalInventoryReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWizardZD = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSupplierOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOffers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReceiverOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInvoices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProforma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInvoiceCorrections = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInvoiceWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReceipts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReceiptCorrections = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvanceInvoices = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPurchaseInvoices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseInvoiceCorrections = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWeightDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPefMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDocImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportInvoicesFromJPK = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToOptima = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportInvoicesToOptima = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportDocumentsToOptima = new System.Windows.Forms.ToolStripMenuItem();
            this.towaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kartotekaTowarówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGrupyTowarow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGrupyKosztow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuJednostkiMiary = new System.Windows.Forms.ToolStripMenuItem();
            this.bibliotekiTowarowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuObrerenAdvanceItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.importujTowaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importujZExcelaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportProductsWithMaterials = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportArticlesWithStock = new System.Windows.Forms.ToolStripMenuItem();
            this.znajdźTowarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historiaTowaruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSerialHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdytorEtykiet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRodzajeTransportu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWarehouseLocations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVatRates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiscounts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrencyRates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPriceLists = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotifications = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchNumbers = new System.Windows.Forms.ToolStripMenuItem();
            this.raportyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dokumentyWTymMagazynieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dokumentyZWszystkichMagazynówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInvoiceSellReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.stanMagazynuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stanySzczegolowoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stanyMagazynówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatyWaznosci = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWarehouseValueChangeReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOrdersAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.towaryDlaKonrahentaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zestawienieIlościowePrzesunięćToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArticlesForOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArticlesOnInvoices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemsOnLocatioonShiftDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArticlesForTransport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIloscIwartosc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArticlesAging = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInactiveArticles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuZyskTowary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZyskDokumenty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInvoiceSaleProfitReport = new System.Windows.Forms.ToolStripMenuItem();
            this.szczegółowyRaportPrzesunięćToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAssemblyReport = new System.Windows.Forms.ToolStripMenuItem();
            this.snReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRaportZaokraglen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReceivedIssuedDetailedReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRelationsFVWZReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRelationsWZFVReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRelationsZOWZFVDetailed = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFvzPzWzRelationsReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotRealizedItemsOnOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNumerationLeaks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDemandReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGalberaReportZaladunki = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGalberaRaportAkordu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGalberaIntrastat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGalberaPurchaseReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDedicatedReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuManageDedicatedReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDedicatedReportWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorDedCols = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGenerateJPK = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateJPKWarehouse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateJPKInvoices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateJPKVat = new System.Windows.Forms.ToolStripMenuItem();
            this.kontrahenciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dostawcyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odbiorcyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pracownicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.historiakontrahentówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBilansKontrahenta = new System.Windows.Forms.ToolStripMenuItem();
            this.importZExcelaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRevenueReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRental = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRentalDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRentReturnDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInvoiceFromRentalsWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStatuses = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRentalUnits = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRentedItemsReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOnStockRentalReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRentalRelations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReturnedItemsReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRentalHistoryReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRentalInvoicingDetailsReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReservations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReservationDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReservedItemsReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaymentRecords = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCashDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCashPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBankReceipt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBankDisbursement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImportMt940 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCashReport = new System.Windows.Forms.ToolStripMenuItem();
            this.użytkownicyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utwórzNowegoUżytkownikaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edytujUżytkownikaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.listaUżytkownikówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.wylogujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zalogujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAktywniUzytkownicy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLocks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSentMails = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCustomizeUI = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTeamViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.instrukcjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pytaniaIOdpowiedziToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDbOptimize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArchivizeDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendDBToUs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestorePrintLayouts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFunkcjeDedykowane = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShortcuts = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportToOptimaBelbevik = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolbar = new System.Windows.Forms.ToolStrip();
            this.btnOtworzMagazyn = new System.Windows.Forms.ToolStripButton();
            this.btnWyszukiwanie = new System.Windows.Forms.ToolStripButton();
            this.btnKartotekaTowarow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNowyPZ = new System.Windows.Forms.ToolStripButton();
            this.btnNowyWZ = new System.Windows.Forms.ToolStripButton();
            this.btnNowaKPZ = new System.Windows.Forms.ToolStripButton();
            this.btnNowaKWZ = new System.Windows.Forms.ToolStripButton();
            this.btnNowaKorekta = new System.Windows.Forms.ToolStripButton();
            this.btnNowyMM = new System.Windows.Forms.ToolStripButton();
            this.btnNowaPrzecena = new System.Windows.Forms.ToolStripButton();
            this.btnNowyPW = new System.Windows.Forms.ToolStripButton();
            this.btnNowyRW = new System.Windows.Forms.ToolStripButton();
            this.btnRemanent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSuppOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbOffer = new System.Windows.Forms.ToolStripButton();
            this.tsbRecOrder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNewProforma = new System.Windows.Forms.ToolStripButton();
            this.btnSellDocumentWizard = new System.Windows.Forms.ToolStripButton();
            this.btnNewInvoice = new System.Windows.Forms.ToolStripButton();
            this.btnNewInvoiceCorr = new System.Windows.Forms.ToolStripButton();
            this.btnNewReceipt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNewRentalDocument = new System.Windows.Forms.ToolStripButton();
            this.btnNewRentRenturnDocument = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNewReservation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.btnHistoriaTowaru = new System.Windows.Forms.ToolStripButton();
            this.btnStanMagazynu = new System.Windows.Forms.ToolStripButton();
            this.btnDatyWaznosci = new System.Windows.Forms.ToolStripButton();
            this.btnZysk = new System.Windows.Forms.ToolStripButton();
            this.btnUstawienia = new System.Windows.Forms.ToolStripButton();
            this.utworzBackupDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.przywrocBackupDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tmrOdswierzanieLicencji = new System.Windows.Forms.Timer(this.components);
            this.mdiTabControl = new magazyn.Controls.MDITab.MDITabControl();
            this.strpPEF = new System.Windows.Forms.StatusStrip();
            this.sslblTitle = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslblNoMessages = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssbtnMessages = new System.Windows.Forms.ToolStripSplitButton();
            this.ssmnuSetMessagesAsRead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.sslblDocuments = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslblNoDocuments = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssbtnDocuments = new System.Windows.Forms.ToolStripSplitButton();
            this.ssmnuGetAllDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.sslblError = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslblCheckTimeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslblCheckTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssbtnCheck = new System.Windows.Forms.ToolStripSplitButton();
            this.ctxCustomizeUI = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuGustomizeUI = new System.Windows.Forms.ToolStripMenuItem();
            this.strpKsef = new magazyn.Controls.StatusStrips.KsefStatusStrip();
            this.ksefToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MainMenu.SuspendLayout();
            this.mainToolbar.SuspendLayout();
            this.strpPEF.SuspendLayout();
            this.ctxCustomizeUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plikToolStripMenuItem,
            this.magazynToolStripMenuItem,
            this.towaryToolStripMenuItem,
            this.raportyToolStripMenuItem,
            this.kontrahenciToolStripMenuItem,
            this.mnuRental,
            this.mnuReservations,
            this.mnuPayments,
            this.użytkownicyToolStripMenuItem,
            this.pomocToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(956, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "menuStrip1";
            // 
            // plikToolStripMenuItem
            // 
            this.plikToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otwórzMagazynToolStripMenuItem,
            this.toolStripMenuItem6,
            this.utwórzkopięDanychToolStripMenuItem,
            this.przywróćBackupToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mnuIntegratorSelvaRio,
            this.ustawieniaToolStripMenuItem,
            this.mnuWizard,
            this.zakończToolStripMenuItem});
            this.plikToolStripMenuItem.Name = "plikToolStripMenuItem";
            this.plikToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.plikToolStripMenuItem.Text = "&Program";
            // 
            // otwórzMagazynToolStripMenuItem
            // 
            this.otwórzMagazynToolStripMenuItem.Image = global::magazyn.Properties.Resources.OtworzMagazyn;
            this.otwórzMagazynToolStripMenuItem.Name = "otwórzMagazynToolStripMenuItem";
            this.otwórzMagazynToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.otwórzMagazynToolStripMenuItem.Text = "&Otwórz magazyn...";
            this.otwórzMagazynToolStripMenuItem.Click += new System.EventHandler(this.otwórzMagazynToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(292, 6);
            // 
            // utwórzkopięDanychToolStripMenuItem
            // 
            this.utwórzkopięDanychToolStripMenuItem.Image = global::magazyn.Properties.Resources.menu_archiwizacja;
            this.utwórzkopięDanychToolStripMenuItem.Name = "utwórzkopięDanychToolStripMenuItem";
            this.utwórzkopięDanychToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.utwórzkopięDanychToolStripMenuItem.Text = "&Archiwizacja (utworzenie kopii zapasowej)";
            this.utwórzkopięDanychToolStripMenuItem.Click += new System.EventHandler(this.utwórzkopięDanychToolStripMenuItem_Click);
            // 
            // przywróćBackupToolStripMenuItem
            // 
            this.przywróćBackupToolStripMenuItem.Image = global::magazyn.Properties.Resources.menu_dearchiwizacja;
            this.przywróćBackupToolStripMenuItem.Name = "przywróćBackupToolStripMenuItem";
            this.przywróćBackupToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.przywróćBackupToolStripMenuItem.Text = "&Dearchiwizacja (odtworzenie danych)";
            this.przywróćBackupToolStripMenuItem.Click += new System.EventHandler(this.przywróćBackupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(292, 6);
            // 
            // mnuIntegratorSelvaRio
            // 
            this.mnuIntegratorSelvaRio.Image = global::magazyn.Properties.Resources.Integrator;
            this.mnuIntegratorSelvaRio.Name = "mnuIntegratorSelvaRio";
            this.mnuIntegratorSelvaRio.Size = new System.Drawing.Size(295, 22);
            this.mnuIntegratorSelvaRio.Text = "Integrator";
            this.mnuIntegratorSelvaRio.Click += new System.EventHandler(this.mnuIntegratorSelvaRio_Click);
            // 
            // ustawieniaToolStripMenuItem
            // 
            this.ustawieniaToolStripMenuItem.Image = global::magazyn.Properties.Resources.Ustawienia;
            this.ustawieniaToolStripMenuItem.Name = "ustawieniaToolStripMenuItem";
            this.ustawieniaToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.ustawieniaToolStripMenuItem.Text = "&Ustawienia";
            this.ustawieniaToolStripMenuItem.Click += new System.EventHandler(this.ustawieniaToolStripMenuItem_Click);
            // 
            // mnuWizard
            // 
            this.mnuWizard.Image = global::magazyn.Properties.Resources.kreator_ustawien;
            this.mnuWizard.Name = "mnuWizard";
            this.mnuWizard.Size = new System.Drawing.Size(295, 22);
            this.mnuWizard.Text = "&Kreator ustawień";
            this.mnuWizard.Click += new System.EventHandler(this.kreatorUstawieńToolStripMenuItem_Click);
            // 
            // zakończToolStripMenuItem
            // 
            this.zakończToolStripMenuItem.Image = global::magazyn.Properties.Resources.menu_zakoncz;
            this.zakończToolStripMenuItem.Name = "zakończToolStripMenuItem";
            this.zakończToolStripMenuItem.Size = new System.Drawing.Size(295, 22);
            this.zakończToolStripMenuItem.Text = "Zakoń&cz";
            this.zakończToolStripMenuItem.Click += new System.EventHandler(this.zakończToolStripMenuItem_Click);
            // 
            // magazynToolStripMenuItem
            // 
            this.magazynToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dostawyToolStripMenuItem,
            this.sprzedażToolStripMenuItem,
            this.zwrotyDostawcówToolStripMenuItem,
            this.zwrotyOdbiorcówToolStripMenuItem,
            this.korektyToolStripMenuItem,
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem,
            this.mnuLocationChangeDocuments,
            this.mnuBatchNrChangeDocuments,
            this.przecenaToolStripMenuItem,
            this.przychódWewnętrznyToolStripMenuItem,
            this.rozchódWewnętrznyRWToolStripMenuItem,
            this.kompletacjaToolStripMenuItem,
            this.toolStripMenuItem2,
            this.remementToolStripMenuItem,
            this.toolStripSeparator6,
            this.mnuWizardZD,
            this.mnuSupplierOrders,
            this.mnuOffers,
            this.mnuReceiverOrders,
            this.toolStripSeparator9,
            this.mnuInvoices,
            this.mnuProforma,
            this.mnuInvoiceCorrections,
            this.mnuInvoiceWizard,
            this.mnuReceipts,
            this.mnuReceiptCorrections,
            this.mnuAdvanceInvoices,
            this.toolStripSeparator3,
            this.mnuPurchaseInvoices,
            this.mnuPurchaseInvoiceCorrections,
            this.toolStripSeparator13,
            this.mnuWeightDocuments,
            this.toolStripSeparator19,
            this.mnuPefMessages,
            this.mnuDocImport,
            this.mnuImportInvoicesFromJPK,
            this.mnuExportToOptima});
            this.magazynToolStripMenuItem.Enabled = false;
            this.magazynToolStripMenuItem.Name = "magazynToolStripMenuItem";
            this.magazynToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.magazynToolStripMenuItem.Text = "&Dokumenty";
            // 
            // dostawyToolStripMenuItem
            // 
            this.dostawyToolStripMenuItem.Image = global::magazyn.Properties.Resources.NowyPZ;
            this.dostawyToolStripMenuItem.Name = "dostawyToolStripMenuItem";
            this.dostawyToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.dostawyToolStripMenuItem.Tag = "1";
            this.dostawyToolStripMenuItem.Text = "&Przyjęcia na magazyn (PZ)";
            this.dostawyToolStripMenuItem.Click += new System.EventHandler(this.dostawyToolStripMenuItem_Click);
            // 
            // sprzedażToolStripMenuItem
            // 
            this.sprzedażToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuWZ;
            this.sprzedażToolStripMenuItem.Name = "sprzedażToolStripMenuItem";
            this.sprzedażToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.sprzedażToolStripMenuItem.Tag = "2";
            this.sprzedażToolStripMenuItem.Text = "&Wydania z magazynu (WZ)";
            this.sprzedażToolStripMenuItem.Click += new System.EventHandler(this.sprzedażToolStripMenuItem_Click);
            // 
            // zwrotyDostawcówToolStripMenuItem
            // 
            this.zwrotyDostawcówToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuKPZ;
            this.zwrotyDostawcówToolStripMenuItem.Name = "zwrotyDostawcówToolStripMenuItem";
            this.zwrotyDostawcówToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.zwrotyDostawcówToolStripMenuItem.Tag = "3";
            this.zwrotyDostawcówToolStripMenuItem.Text = "Zwroty do &dostawcy (Korekta PZ)";
            this.zwrotyDostawcówToolStripMenuItem.Click += new System.EventHandler(this.zwrotyDostawcówToolStripMenuItem_Click);
            // 
            // zwrotyOdbiorcówToolStripMenuItem
            // 
            this.zwrotyOdbiorcówToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuKWZ;
            this.zwrotyOdbiorcówToolStripMenuItem.Name = "zwrotyOdbiorcówToolStripMenuItem";
            this.zwrotyOdbiorcówToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.zwrotyOdbiorcówToolStripMenuItem.Tag = "4";
            this.zwrotyOdbiorcówToolStripMenuItem.Text = "Zwroty od &odbiorcy (Korekta WZ)";
            this.zwrotyOdbiorcówToolStripMenuItem.Click += new System.EventHandler(this.zwrotyOdbiorcówToolStripMenuItem_Click);
            // 
            // korektyToolStripMenuItem
            // 
            this.korektyToolStripMenuItem.Image = global::magazyn.Properties.Resources.NowaKorekta;
            this.korektyToolStripMenuItem.Name = "korektyToolStripMenuItem";
            this.korektyToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.korektyToolStripMenuItem.Tag = "6";
            this.korektyToolStripMenuItem.Text = "&Korekty stanu magazynu";
            this.korektyToolStripMenuItem.Click += new System.EventHandler(this.korektyToolStripMenuItem_Click);
            // 
            // przesunięciemiędzymagazynoweMMToolStripMenuItem
            // 
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem.Image = global::magazyn.Properties.Resources.NowyMM;
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem.Name = "przesunięciemiędzymagazynoweMMToolStripMenuItem";
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem.Tag = "9";
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem.Text = "Przesunięcia &międzymagazynowe (MM)";
            this.przesunięciemiędzymagazynoweMMToolStripMenuItem.Click += new System.EventHandler(this.przesunięciemiędzymagazynoweMMToolStripMenuItem_Click);
            // 
            // mnuLocationChangeDocuments
            // 
            this.mnuLocationChangeDocuments.Image = global::magazyn.Properties.Resources.zmiana_lokalizacji_ZL;
            this.mnuLocationChangeDocuments.Name = "mnuLocationChangeDocuments";
            this.mnuLocationChangeDocuments.Size = new System.Drawing.Size(283, 22);
            this.mnuLocationChangeDocuments.Tag = "27";
            this.mnuLocationChangeDocuments.Text = "Zmiana lokalizacji (ZL)";
            this.mnuLocationChangeDocuments.Click += new System.EventHandler(this.mnuLocationChangeDocuments_Click);
            // 
            // mnuBatchNrChangeDocuments
            // 
            this.mnuBatchNrChangeDocuments.Image = global::magazyn.Properties.Resources.zmiana_nuemru_serii;
            this.mnuBatchNrChangeDocuments.Name = "mnuBatchNrChangeDocuments";
            this.mnuBatchNrChangeDocuments.Size = new System.Drawing.Size(283, 22);
            this.mnuBatchNrChangeDocuments.Text = "Zmiana numeru serii (ZNS)";
            this.mnuBatchNrChangeDocuments.Click += new System.EventHandler(this.mnuBatchNrChangeDocuments_Click);
            // 
            // przecenaToolStripMenuItem
            // 
            this.przecenaToolStripMenuItem.Image = global::magazyn.Properties.Resources.NowaPrzecena;
            this.przecenaToolStripMenuItem.Name = "przecenaToolStripMenuItem";
            this.przecenaToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.przecenaToolStripMenuItem.Tag = "8";
            this.przecenaToolStripMenuItem.Text = "&Przeceny";
            this.przecenaToolStripMenuItem.Click += new System.EventHandler(this.przecenaToolStripMenuItem_Click);
            // 
            // przychódWewnętrznyToolStripMenuItem
            // 
            this.przychódWewnętrznyToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuPW;
            this.przychódWewnętrznyToolStripMenuItem.Name = "przychódWewnętrznyToolStripMenuItem";
            this.przychódWewnętrznyToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.przychódWewnętrznyToolStripMenuItem.Tag = "11";
            this.przychódWewnętrznyToolStripMenuItem.Text = "Przychody wewnętrzne (PW)";
            this.przychódWewnętrznyToolStripMenuItem.Click += new System.EventHandler(this.przychódWewnętrznyToolStripMenuItem_Click);
            // 
            // rozchódWewnętrznyRWToolStripMenuItem
            // 
            this.rozchódWewnętrznyRWToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuRW;
            this.rozchódWewnętrznyRWToolStripMenuItem.Name = "rozchódWewnętrznyRWToolStripMenuItem";
            this.rozchódWewnętrznyRWToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.rozchódWewnętrznyRWToolStripMenuItem.Tag = "10";
            this.rozchódWewnętrznyRWToolStripMenuItem.Text = "Rozchody wewnętrzne (RW)";
            this.rozchódWewnętrznyRWToolStripMenuItem.Click += new System.EventHandler(this.rozchódWewnętrznyRWToolStripMenuItem_Click);
            // 
            // kompletacjaToolStripMenuItem
            // 
            this.kompletacjaToolStripMenuItem.Image = global::magazyn.Properties.Resources.kompletacja_en_32;
            this.kompletacjaToolStripMenuItem.Name = "kompletacjaToolStripMenuItem";
            this.kompletacjaToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.kompletacjaToolStripMenuItem.Tag = "13";
            this.kompletacjaToolStripMenuItem.Text = "K&ompletacje";
            this.kompletacjaToolStripMenuItem.Click += new System.EventHandler(this.kompletacjaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(280, 6);
            // 
            // remementToolStripMenuItem
            // 
            this.remementToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.utworzNowyToolStripMenuItem,
            this.remanentycałkowiteToolStripMenuItem,
            this.remanentyCzęścioweToolStripMenuItem,
            this.toolStripMenuItem4,
            this.arkuszeSpisoweToolStripMenuItem,
            this.mnuEmptyInventorySheetsPrintout,
            this.mnuPhysicalInventoryReport});
            this.remementToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuRemanent;
            this.remementToolStripMenuItem.Name = "remementToolStripMenuItem";
            this.remementToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.remementToolStripMenuItem.Tag = "5";
            this.remementToolStripMenuItem.Text = "&Remanent";
            // 
            // utworzNowyToolStripMenuItem
            // 
            this.utworzNowyToolStripMenuItem.Image = global::magazyn.Properties.Resources.utworz_nowy_remanent;
            this.utworzNowyToolStripMenuItem.Name = "utworzNowyToolStripMenuItem";
            this.utworzNowyToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.utworzNowyToolStripMenuItem.Text = "&Utwórz nowy remanent";
            this.utworzNowyToolStripMenuItem.Click += new System.EventHandler(this.mnuInventoryWizard_Click);
            // 
            // remanentycałkowiteToolStripMenuItem
            // 
            this.remanentycałkowiteToolStripMenuItem.Image = global::magazyn.Properties.Resources.bilans_otwarcia;
            this.remanentycałkowiteToolStripMenuItem.Name = "remanentycałkowiteToolStripMenuItem";
            this.remanentycałkowiteToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.remanentycałkowiteToolStripMenuItem.Text = "&Bilans otwarcia";
            this.remanentycałkowiteToolStripMenuItem.Click += new System.EventHandler(this.mnuOpeningBalances);
            // 
            // remanentyCzęścioweToolStripMenuItem
            // 
            this.remanentyCzęścioweToolStripMenuItem.Image = global::magazyn.Properties.Resources.remanenty_archiwalne;
            this.remanentyCzęścioweToolStripMenuItem.Name = "remanentyCzęścioweToolStripMenuItem";
            this.remanentyCzęścioweToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.remanentyCzęścioweToolStripMenuItem.Text = "&Remanenty archiwalne";
            this.remanentyCzęścioweToolStripMenuItem.Click += new System.EventHandler(this.remamentyArchiwalneToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(257, 6);
            // 
            // arkuszeSpisoweToolStripMenuItem
            // 
            this.arkuszeSpisoweToolStripMenuItem.Image = global::magazyn.Properties.Resources.arkusze_spisowe;
            this.arkuszeSpisoweToolStripMenuItem.Name = "arkuszeSpisoweToolStripMenuItem";
            this.arkuszeSpisoweToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.arkuszeSpisoweToolStripMenuItem.Text = "&Arkusze spisowe";
            this.arkuszeSpisoweToolStripMenuItem.Click += new System.EventHandler(this.arkuszeSpisoweToolStripMenuItem_Click);
            // 
            // mnuEmptyInventorySheetsPrintout
            // 
            this.mnuEmptyInventorySheetsPrintout.Image = global::magazyn.Properties.Resources.wydruk_pustych_arkuszy_spisowych;
            this.mnuEmptyInventorySheetsPrintout.Name = "mnuEmptyInventorySheetsPrintout";
            this.mnuEmptyInventorySheetsPrintout.Size = new System.Drawing.Size(260, 22);
            this.mnuEmptyInventorySheetsPrintout.Text = "Wydruk pustych arkuszy spisowych";
            this.mnuEmptyInventorySheetsPrintout.Click += new System.EventHandler(this.mnuEmptyInventorySheetsPrintout_Click);
            // 
            // mnuPhysicalInventoryReport
            // 
            this.mnuPhysicalInventoryReport.Image = global::magazyn.Properties.Resources.spis_z_natury;
            this.mnuPhysicalInventoryReport.Name = "mnuPhysicalInventoryReport";
            this.mnuPhysicalInventoryReport.Size = new System.Drawing.Size(260, 22);
            this.mnuPhysicalInventoryReport.Text = "Spis z natury";
            this.mnuPhysicalInventoryReport.Click += new System.EventHandler(this.mnuPhysicalInventoryReport_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuWizardZD
            // 
            this.mnuWizardZD.Image = global::magazyn.Properties.Resources.kreator_zamowien_do_dostawcy;
            this.mnuWizardZD.Name = "mnuWizardZD";
            this.mnuWizardZD.Size = new System.Drawing.Size(283, 22);
            this.mnuWizardZD.Text = "Kreator zamówień do dostawcy";
            this.mnuWizardZD.Click += new System.EventHandler(this.mnuWizardZD_Click);
            // 
            // mnuSupplierOrders
            // 
            this.mnuSupplierOrders.Image = global::magazyn.Properties.Resources.zamowienie_dostawcy_32;
            this.mnuSupplierOrders.Name = "mnuSupplierOrders";
            this.mnuSupplierOrders.Size = new System.Drawing.Size(283, 22);
            this.mnuSupplierOrders.Tag = "14";
            this.mnuSupplierOrders.Text = "Zamówienia do dostawcy";
            this.mnuSupplierOrders.Click += new System.EventHandler(this.mnuSupplierOrders_Click);
            // 
            // mnuOffers
            // 
            this.mnuOffers.Image = global::magazyn.Properties.Resources.oferta_32;
            this.mnuOffers.Name = "mnuOffers";
            this.mnuOffers.Size = new System.Drawing.Size(283, 22);
            this.mnuOffers.Tag = "16";
            this.mnuOffers.Text = "Oferty";
            this.mnuOffers.Click += new System.EventHandler(this.mnuOffers_Click);
            // 
            // mnuReceiverOrders
            // 
            this.mnuReceiverOrders.Image = global::magazyn.Properties.Resources.zamowienie_odbiorcy_32;
            this.mnuReceiverOrders.Name = "mnuReceiverOrders";
            this.mnuReceiverOrders.Size = new System.Drawing.Size(283, 22);
            this.mnuReceiverOrders.Tag = "15";
            this.mnuReceiverOrders.Text = "Zamówienia od odbiorcy";
            this.mnuReceiverOrders.Click += new System.EventHandler(this.mnuReceiverOrders_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuInvoices
            // 
            this.mnuInvoices.Image = global::magazyn.Properties.Resources.faktura_32;
            this.mnuInvoices.Name = "mnuInvoices";
            this.mnuInvoices.Size = new System.Drawing.Size(283, 22);
            this.mnuInvoices.Tag = "17";
            this.mnuInvoices.Text = "Faktury";
            this.mnuInvoices.Click += new System.EventHandler(this.mnuInvoices_Click);
            // 
            // mnuProforma
            // 
            this.mnuProforma.Image = global::magazyn.Properties.Resources.faktura_proforma_32;
            this.mnuProforma.Name = "mnuProforma";
            this.mnuProforma.Size = new System.Drawing.Size(283, 22);
            this.mnuProforma.Tag = "20";
            this.mnuProforma.Text = "Faktury proforma";
            this.mnuProforma.Click += new System.EventHandler(this.mnuProforma_Click);
            // 
            // mnuInvoiceCorrections
            // 
            this.mnuInvoiceCorrections.Image = global::magazyn.Properties.Resources.faktura_korekta_32;
            this.mnuInvoiceCorrections.Name = "mnuInvoiceCorrections";
            this.mnuInvoiceCorrections.Size = new System.Drawing.Size(283, 22);
            this.mnuInvoiceCorrections.Tag = "18";
            this.mnuInvoiceCorrections.Text = "Faktury korygujące";
            this.mnuInvoiceCorrections.Click += new System.EventHandler(this.mnuInvoiceCorrections_Click);
            // 
            // mnuInvoiceWizard
            // 
            this.mnuInvoiceWizard.Image = global::magazyn.Properties.Resources.kreator_32;
            this.mnuInvoiceWizard.Name = "mnuInvoiceWizard";
            this.mnuInvoiceWizard.Size = new System.Drawing.Size(283, 22);
            this.mnuInvoiceWizard.Text = "Kreator faktur";
            this.mnuInvoiceWizard.Click += new System.EventHandler(this.mnuInvoiceWizard_Click);
            // 
            // mnuReceipts
            // 
            this.mnuReceipts.Image = global::magazyn.Properties.Resources.Paragon;
            this.mnuReceipts.Name = "mnuReceipts";
            this.mnuReceipts.Size = new System.Drawing.Size(283, 22);
            this.mnuReceipts.Tag = "19";
            this.mnuReceipts.Text = "Paragony";
            this.mnuReceipts.Click += new System.EventHandler(this.mnuReceipts_Click);
            // 
            // mnuReceiptCorrections
            // 
            this.mnuReceiptCorrections.Image = global::magazyn.Properties.Resources.paragon_korygujacy;
            this.mnuReceiptCorrections.Name = "mnuReceiptCorrections";
            this.mnuReceiptCorrections.Size = new System.Drawing.Size(283, 22);
            this.mnuReceiptCorrections.Text = "Paragony korygujące";
            this.mnuReceiptCorrections.Click += new System.EventHandler(this.mnuReceiptCorrections_Click);
            // 
            // mnuAdvanceInvoices
            // 
            this.mnuAdvanceInvoices.Image = global::magazyn.Properties.Resources.zaliczkowe;
            this.mnuAdvanceInvoices.Name = "mnuAdvanceInvoices";
            this.mnuAdvanceInvoices.Size = new System.Drawing.Size(283, 22);
            this.mnuAdvanceInvoices.Tag = "22";
            this.mnuAdvanceInvoices.Text = "Faktury zaliczkowe";
            this.mnuAdvanceInvoices.Click += new System.EventHandler(this.mnuAdvanceInvoices_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuPurchaseInvoices
            // 
            this.mnuPurchaseInvoices.Image = global::magazyn.Properties.Resources.faktury_zakupowe;
            this.mnuPurchaseInvoices.Name = "mnuPurchaseInvoices";
            this.mnuPurchaseInvoices.Size = new System.Drawing.Size(283, 22);
            this.mnuPurchaseInvoices.Tag = "-17";
            this.mnuPurchaseInvoices.Text = "Faktury zakupowe";
            this.mnuPurchaseInvoices.Click += new System.EventHandler(this.mnuPurchaseInvoices_Click);
            // 
            // mnuPurchaseInvoiceCorrections
            // 
            this.mnuPurchaseInvoiceCorrections.Image = global::magazyn.Properties.Resources.faktury_korygujace_zakupowe;
            this.mnuPurchaseInvoiceCorrections.Name = "mnuPurchaseInvoiceCorrections";
            this.mnuPurchaseInvoiceCorrections.Size = new System.Drawing.Size(283, 22);
            this.mnuPurchaseInvoiceCorrections.Tag = "-18";
            this.mnuPurchaseInvoiceCorrections.Text = "Faktury korygujące zakupowe";
            this.mnuPurchaseInvoiceCorrections.Click += new System.EventHandler(this.mnuPurchaseInvoiceCorrections_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuWeightDocuments
            // 
            this.mnuWeightDocuments.Image = global::magazyn.Properties.Resources.wagowe32;
            this.mnuWeightDocuments.Name = "mnuWeightDocuments";
            this.mnuWeightDocuments.Size = new System.Drawing.Size(283, 22);
            this.mnuWeightDocuments.Text = "Dokumenty wagowe";
            this.mnuWeightDocuments.Click += new System.EventHandler(this.mnuWeightDocuments_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuPefMessages
            // 
            this.mnuPefMessages.Image = global::magazyn.Properties.Resources.komunikaty_PEF;
            this.mnuPefMessages.Name = "mnuPefMessages";
            this.mnuPefMessages.Size = new System.Drawing.Size(283, 22);
            this.mnuPefMessages.Text = "Komunikaty PEF";
            this.mnuPefMessages.Click += new System.EventHandler(this.mnuPefMessages_Click);
            // 
            // mnuDocImport
            // 
            this.mnuDocImport.Image = global::magazyn.Properties.Resources.import_dokumentow;
            this.mnuDocImport.Name = "mnuDocImport";
            this.mnuDocImport.Size = new System.Drawing.Size(283, 22);
            this.mnuDocImport.Text = "Import dokumentów";
            this.mnuDocImport.Click += new System.EventHandler(this.mnuDocImport_Click);
            // 
            // mnuImportInvoicesFromJPK
            // 
            this.mnuImportInvoicesFromJPK.Image = global::magazyn.Properties.Resources.import_faktur_z_JPK;
            this.mnuImportInvoicesFromJPK.Name = "mnuImportInvoicesFromJPK";
            this.mnuImportInvoicesFromJPK.Size = new System.Drawing.Size(283, 22);
            this.mnuImportInvoicesFromJPK.Text = "Import faktur z JPK";
            this.mnuImportInvoicesFromJPK.Click += new System.EventHandler(this.mnuImportInvoicesFromJPK_Click);
            // 
            // mnuExportToOptima
            // 
            this.mnuExportToOptima.Image = global::magazyn.Properties.Resources.export_do_Optima;
            this.mnuExportToOptima.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportInvoicesToOptima,
            this.mnuExportDocumentsToOptima});
            this.mnuExportToOptima.Name = "mnuExportToOptima";
            this.mnuExportToOptima.Size = new System.Drawing.Size(283, 22);
            this.mnuExportToOptima.Text = "Eksport do Comarch™ Optima";
            // 
            // mnuExportInvoicesToOptima
            // 
            this.mnuExportInvoicesToOptima.Image = global::magazyn.Properties.Resources.export_do_Optima;
            this.mnuExportInvoicesToOptima.Name = "mnuExportInvoicesToOptima";
            this.mnuExportInvoicesToOptima.Size = new System.Drawing.Size(180, 22);
            this.mnuExportInvoicesToOptima.Text = "Faktury";
            this.mnuExportInvoicesToOptima.Click += new System.EventHandler(this.mnuExportInvoicesToOptima_Click);
            // 
            // mnuExportDocumentsToOptima
            // 
            this.mnuExportDocumentsToOptima.Image = global::magazyn.Properties.Resources.export_do_Optima;
            this.mnuExportDocumentsToOptima.Name = "mnuExportDocumentsToOptima";
            this.mnuExportDocumentsToOptima.Size = new System.Drawing.Size(180, 22);
            this.mnuExportDocumentsToOptima.Text = "Ruchy magazynowe";
            this.mnuExportDocumentsToOptima.Visible = false;
            // 
            // towaryToolStripMenuItem
            // 
            this.towaryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kartotekaTowarówToolStripMenuItem,
            this.mnuGrupyTowarow,
            this.mnuGrupyKosztow,
            this.mnuJednostkiMiary,
            this.bibliotekiTowarowToolStripMenuItem,
            this.mnuObrerenAdvanceItemSearch,
            this.toolStripMenuItem7,
            this.importujTowaryToolStripMenuItem,
            this.importujZExcelaToolStripMenuItem,
            this.mnuImportProductsWithMaterials,
            this.mnuImportArticlesWithStock,
            this.znajdźTowarToolStripMenuItem,
            this.historiaTowaruToolStripMenuItem,
            this.mnuSerialHistory,
            this.mnuEdytorEtykiet,
            this.mnuRodzajeTransportu,
            this.mnuWarehouseLocations,
            this.mnuVatRates,
            this.mnuDiscounts,
            this.mnuCurrencyRates,
            this.mnuPriceLists,
            this.mnuNotifications,
            this.mnuBatchNumbers});
            this.towaryToolStripMenuItem.Enabled = false;
            this.towaryToolStripMenuItem.Name = "towaryToolStripMenuItem";
            this.towaryToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.towaryToolStripMenuItem.Text = "&Towary";
            // 
            // kartotekaTowarówToolStripMenuItem
            // 
            this.kartotekaTowarówToolStripMenuItem.Image = global::magazyn.Properties.Resources.KartotekaTowarow;
            this.kartotekaTowarówToolStripMenuItem.Name = "kartotekaTowarówToolStripMenuItem";
            this.kartotekaTowarówToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.kartotekaTowarówToolStripMenuItem.Text = "Kartoteka &towarów";
            this.kartotekaTowarówToolStripMenuItem.Click += new System.EventHandler(this.kartotekaTowarówToolStripMenuItem_Click);
            // 
            // mnuGrupyTowarow
            // 
            this.mnuGrupyTowarow.Image = global::magazyn.Properties.Resources.Menu_grupy_towarow;
            this.mnuGrupyTowarow.Name = "mnuGrupyTowarow";
            this.mnuGrupyTowarow.Size = new System.Drawing.Size(252, 22);
            this.mnuGrupyTowarow.Text = "&Grupy towarów";
            this.mnuGrupyTowarow.Click += new System.EventHandler(this.grupyToolStripMenuItem_Click);
            // 
            // mnuGrupyKosztow
            // 
            this.mnuGrupyKosztow.Image = global::magazyn.Properties.Resources.Menu_grupy_kosztow;
            this.mnuGrupyKosztow.Name = "mnuGrupyKosztow";
            this.mnuGrupyKosztow.Size = new System.Drawing.Size(252, 22);
            this.mnuGrupyKosztow.Text = "G&rupy kosztów";
            this.mnuGrupyKosztow.Click += new System.EventHandler(this.mnuGrupyKosztow_Click);
            // 
            // mnuJednostkiMiary
            // 
            this.mnuJednostkiMiary.Image = global::magazyn.Properties.Resources.jednostki_miary;
            this.mnuJednostkiMiary.Name = "mnuJednostkiMiary";
            this.mnuJednostkiMiary.Size = new System.Drawing.Size(252, 22);
            this.mnuJednostkiMiary.Text = "&Jednostki Miary";
            this.mnuJednostkiMiary.Click += new System.EventHandler(this.jednostkiToolStripMenuItem_Click);
            // 
            // bibliotekiTowarowToolStripMenuItem
            // 
            this.bibliotekiTowarowToolStripMenuItem.Image = global::magazyn.Properties.Resources.biblioteki_towarow;
            this.bibliotekiTowarowToolStripMenuItem.Name = "bibliotekiTowarowToolStripMenuItem";
            this.bibliotekiTowarowToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.bibliotekiTowarowToolStripMenuItem.Text = "&Biblioteki towarów";
            this.bibliotekiTowarowToolStripMenuItem.Click += new System.EventHandler(this.bibliotekiKomponentówToolStripMenuItem_Click);
            // 
            // mnuObrerenAdvanceItemSearch
            // 
            this.mnuObrerenAdvanceItemSearch.Image = global::magazyn.Properties.Resources.MenuTowary;
            this.mnuObrerenAdvanceItemSearch.Name = "mnuObrerenAdvanceItemSearch";
            this.mnuObrerenAdvanceItemSearch.Size = new System.Drawing.Size(252, 22);
            this.mnuObrerenAdvanceItemSearch.Text = "Zaawansowane szukanie towarów";
            this.mnuObrerenAdvanceItemSearch.Click += new System.EventHandler(this.mnuObrerenAdvanceItemSearch_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(249, 6);
            // 
            // importujTowaryToolStripMenuItem
            // 
            this.importujTowaryToolStripMenuItem.Image = global::magazyn.Properties.Resources.kopiuj_z_innego_magazynu;
            this.importujTowaryToolStripMenuItem.Name = "importujTowaryToolStripMenuItem";
            this.importujTowaryToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.importujTowaryToolStripMenuItem.Text = "&Kopiuj z innego magazynu";
            this.importujTowaryToolStripMenuItem.Click += new System.EventHandler(this.importujTowaryToolStripMenuItem_Click);
            // 
            // importujZExcelaToolStripMenuItem
            // 
            this.importujZExcelaToolStripMenuItem.Image = global::magazyn.Properties.Resources.XLS32;
            this.importujZExcelaToolStripMenuItem.Name = "importujZExcelaToolStripMenuItem";
            this.importujZExcelaToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.importujZExcelaToolStripMenuItem.Text = "&Importuj z Excela";
            this.importujZExcelaToolStripMenuItem.Click += new System.EventHandler(this.importujZExcelaToolStripMenuItem_Click);
            // 
            // mnuImportProductsWithMaterials
            // 
            this.mnuImportProductsWithMaterials.Image = global::magazyn.Properties.Resources.XLS32;
            this.mnuImportProductsWithMaterials.Name = "mnuImportProductsWithMaterials";
            this.mnuImportProductsWithMaterials.Size = new System.Drawing.Size(252, 22);
            this.mnuImportProductsWithMaterials.Text = "Importuj produkty z surowcami";
            this.mnuImportProductsWithMaterials.Click += new System.EventHandler(this.mnuImportProductsWithMaterials_Click);
            // 
            // mnuImportArticlesWithStock
            // 
            this.mnuImportArticlesWithStock.Image = global::magazyn.Properties.Resources.importuj_towary_ze_stanami;
            this.mnuImportArticlesWithStock.Name = "mnuImportArticlesWithStock";
            this.mnuImportArticlesWithStock.Size = new System.Drawing.Size(252, 22);
            this.mnuImportArticlesWithStock.Text = "Importuj towary ze stanami";
            this.mnuImportArticlesWithStock.Click += new System.EventHandler(this.mnuImportArticlesWithStock_Click);
            // 
            // znajdźTowarToolStripMenuItem
            // 
            this.znajdźTowarToolStripMenuItem.Image = global::magazyn.Properties.Resources.Wyszukiwanie;
            this.znajdźTowarToolStripMenuItem.Name = "znajdźTowarToolStripMenuItem";
            this.znajdźTowarToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.znajdźTowarToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.znajdźTowarToolStripMenuItem.Text = "&Wyszukiwanie";
            this.znajdźTowarToolStripMenuItem.Click += new System.EventHandler(this.znajdźTowarToolStripMenuItem_Click);
            // 
            // historiaTowaruToolStripMenuItem
            // 
            this.historiaTowaruToolStripMenuItem.Image = global::magazyn.Properties.Resources.HistoriaTowaru;
            this.historiaTowaruToolStripMenuItem.Name = "historiaTowaruToolStripMenuItem";
            this.historiaTowaruToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.historiaTowaruToolStripMenuItem.Text = "&Historia towaru";
            this.historiaTowaruToolStripMenuItem.Click += new System.EventHandler(this.historiaTowaruToolStripMenuItem_Click);
            // 
            // mnuSerialHistory
            // 
            this.mnuSerialHistory.Image = global::magazyn.Properties.Resources.historia_numerow_seryjnych;
            this.mnuSerialHistory.Name = "mnuSerialHistory";
            this.mnuSerialHistory.Size = new System.Drawing.Size(252, 22);
            this.mnuSerialHistory.Text = "Historia  numerów seryjnych";
            this.mnuSerialHistory.Click += new System.EventHandler(this.mnuSerialHistory_Click);
            // 
            // mnuEdytorEtykiet
            // 
            this.mnuEdytorEtykiet.Image = global::magazyn.Properties.Resources.Ustawienia;
            this.mnuEdytorEtykiet.Name = "mnuEdytorEtykiet";
            this.mnuEdytorEtykiet.Size = new System.Drawing.Size(252, 22);
            this.mnuEdytorEtykiet.Text = "&Edytor etykiet";
            this.mnuEdytorEtykiet.Click += new System.EventHandler(this.mnuEdytorEtykiet_Click);
            // 
            // mnuRodzajeTransportu
            // 
            this.mnuRodzajeTransportu.Image = global::magazyn.Properties.Resources.car;
            this.mnuRodzajeTransportu.Name = "mnuRodzajeTransportu";
            this.mnuRodzajeTransportu.Size = new System.Drawing.Size(252, 22);
            this.mnuRodzajeTransportu.Text = "&Rodzaje transportu";
            this.mnuRodzajeTransportu.Click += new System.EventHandler(this.mnuRodzajeTransportu_Click);
            // 
            // mnuWarehouseLocations
            // 
            this.mnuWarehouseLocations.Image = global::magazyn.Properties.Resources.lokalizacje_magazynowe;
            this.mnuWarehouseLocations.Name = "mnuWarehouseLocations";
            this.mnuWarehouseLocations.Size = new System.Drawing.Size(252, 22);
            this.mnuWarehouseLocations.Text = "&Lokalizacje magazynowe";
            this.mnuWarehouseLocations.Click += new System.EventHandler(this.mnuWarehouseLocations_Click);
            // 
            // mnuVatRates
            // 
            this.mnuVatRates.Image = global::magazyn.Properties.Resources.stawki_VAT;
            this.mnuVatRates.Name = "mnuVatRates";
            this.mnuVatRates.Size = new System.Drawing.Size(252, 22);
            this.mnuVatRates.Text = "&Stawki VAT";
            this.mnuVatRates.Click += new System.EventHandler(this.mnuVatRates_Click);
            // 
            // mnuDiscounts
            // 
            this.mnuDiscounts.Image = ((System.Drawing.Image)(resources.GetObject("mnuDiscounts.Image")));
            this.mnuDiscounts.Name = "mnuDiscounts";
            this.mnuDiscounts.Size = new System.Drawing.Size(252, 22);
            this.mnuDiscounts.Text = "R&abaty";
            this.mnuDiscounts.Click += new System.EventHandler(this.mnuDiscounts_Click);
            // 
            // mnuCurrencyRates
            // 
            this.mnuCurrencyRates.Image = ((System.Drawing.Image)(resources.GetObject("mnuCurrencyRates.Image")));
            this.mnuCurrencyRates.Name = "mnuCurrencyRates";
            this.mnuCurrencyRates.Size = new System.Drawing.Size(252, 22);
            this.mnuCurrencyRates.Text = "K&ursy walut";
            this.mnuCurrencyRates.Click += new System.EventHandler(this.mnuCurrencyRates_Click);
            // 
            // mnuPriceLists
            // 
            this.mnuPriceLists.Image = global::magazyn.Properties.Resources.cenniki;
            this.mnuPriceLists.Name = "mnuPriceLists";
            this.mnuPriceLists.Size = new System.Drawing.Size(252, 22);
            this.mnuPriceLists.Text = "Cenniki";
            this.mnuPriceLists.Click += new System.EventHandler(this.mnuPriceLists_Click);
            // 
            // mnuNotifications
            // 
            this.mnuNotifications.Image = global::magazyn.Properties.Resources.powiadomienia;
            this.mnuNotifications.Name = "mnuNotifications";
            this.mnuNotifications.Size = new System.Drawing.Size(252, 22);
            this.mnuNotifications.Text = "Powiadomienia";
            this.mnuNotifications.Click += new System.EventHandler(this.mnuNotifications_Click);
            // 
            // mnuBatchNumbers
            // 
            this.mnuBatchNumbers.Image = global::magazyn.Properties.Resources.numery_serii;
            this.mnuBatchNumbers.Name = "mnuBatchNumbers";
            this.mnuBatchNumbers.Size = new System.Drawing.Size(252, 22);
            this.mnuBatchNumbers.Text = "Numery serii";
            this.mnuBatchNumbers.Click += new System.EventHandler(this.mnuBatchNumbers_Click);
            // 
            // raportyToolStripMenuItem
            // 
            this.raportyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dokumentyWTymMagazynieToolStripMenuItem,
            this.dokumentyZWszystkichMagazynówToolStripMenuItem,
            this.mnuInvoiceSellReport,
            this.toolStripMenuItem5,
            this.stanMagazynuToolStripMenuItem,
            this.stanySzczegolowoToolStripMenuItem,
            this.stanyMagazynówToolStripMenuItem,
            this.mnuDatyWaznosci,
            this.mnuWarehouseValueChangeReport,
            this.mnuOrdersAnalysis,
            this.toolStripSeparator4,
            this.towaryDlaKonrahentaToolStripMenuItem,
            this.zestawienieIlościowePrzesunięćToolStripMenuItem,
            this.mnuArticlesForOrders,
            this.mnuArticlesOnInvoices,
            this.mnuItemsOnLocatioonShiftDocs,
            this.mnuArticlesForTransport,
            this.mnuIloscIwartosc,
            this.mnuArticlesAging,
            this.mnuInactiveArticles,
            this.toolStripSeparator8,
            this.mnuZyskTowary,
            this.mnuZyskDokumenty,
            this.mnuInvoiceSaleProfitReport,
            this.szczegółowyRaportPrzesunięćToolStripMenuItem,
            this.tsmAssemblyReport,
            this.snReportToolStripMenuItem,
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem,
            this.mnuRaportZaokraglen,
            this.mnuReceivedIssuedDetailedReport,
            this.mnuRelationsFVWZReport,
            this.mnuRelationsWZFVReport,
            this.mnuRelationsZOWZFVDetailed,
            this.mnuFvzPzWzRelationsReport,
            this.mnuNotRealizedItemsOnOrders,
            this.mnuNumerationLeaks,
            this.mnuDemandReport,
            this.mnuGalberaReportZaladunki,
            this.mnuGalberaRaportAkordu,
            this.mnuGalberaIntrastat,
            this.mnuGalberaPurchaseReport,
            this.toolStripMenuItem13,
            this.mnuDedicatedReports,
            this.mnuGenerateJPK});
            this.raportyToolStripMenuItem.Enabled = false;
            this.raportyToolStripMenuItem.Name = "raportyToolStripMenuItem";
            this.raportyToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.raportyToolStripMenuItem.Text = "&Raporty";
            // 
            // dokumentyWTymMagazynieToolStripMenuItem
            // 
            this.dokumentyWTymMagazynieToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty_związane_z_dokumentami;
            this.dokumentyWTymMagazynieToolStripMenuItem.Name = "dokumentyWTymMagazynieToolStripMenuItem";
            this.dokumentyWTymMagazynieToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.dokumentyWTymMagazynieToolStripMenuItem.Text = "&Dokumenty w aktywnym magazynie";
            this.dokumentyWTymMagazynieToolStripMenuItem.Click += new System.EventHandler(this.dokumentyWTymMagazynieToolStripMenuItem_Click);
            // 
            // dokumentyZWszystkichMagazynówToolStripMenuItem
            // 
            this.dokumentyZWszystkichMagazynówToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty_związane_z_dokumentami;
            this.dokumentyZWszystkichMagazynówToolStripMenuItem.Name = "dokumentyZWszystkichMagazynówToolStripMenuItem";
            this.dokumentyZWszystkichMagazynówToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.dokumentyZWszystkichMagazynówToolStripMenuItem.Text = "Dokumenty we &wszystkich magazynach";
            this.dokumentyZWszystkichMagazynówToolStripMenuItem.Click += new System.EventHandler(this.dokumentyZWszystkichMagazynówToolStripMenuItem_Click);
            // 
            // mnuInvoiceSellReport
            // 
            this.mnuInvoiceSellReport.Image = global::magazyn.Properties.Resources.faktura_proforma_32;
            this.mnuInvoiceSellReport.Name = "mnuInvoiceSellReport";
            this.mnuInvoiceSellReport.Size = new System.Drawing.Size(384, 22);
            this.mnuInvoiceSellReport.Text = "Raport faktur w rozbiciu na stawki VAT";
            this.mnuInvoiceSellReport.Click += new System.EventHandler(this.mnuInvoiceSellReport_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(381, 6);
            // 
            // stanMagazynuToolStripMenuItem
            // 
            this.stanMagazynuToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty;
            this.stanMagazynuToolStripMenuItem.Name = "stanMagazynuToolStripMenuItem";
            this.stanMagazynuToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.stanMagazynuToolStripMenuItem.Text = "&Stany w aktywnym magazynie";
            this.stanMagazynuToolStripMenuItem.Click += new System.EventHandler(this.stanMagazynuToolStripMenuItem_Click);
            // 
            // stanySzczegolowoToolStripMenuItem
            // 
            this.stanySzczegolowoToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty;
            this.stanySzczegolowoToolStripMenuItem.Name = "stanySzczegolowoToolStripMenuItem";
            this.stanySzczegolowoToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.stanySzczegolowoToolStripMenuItem.Text = "Sta&ny w aktywnym magazynie szczegółowo";
            this.stanySzczegolowoToolStripMenuItem.Click += new System.EventHandler(this.stanySzczegolowoToolStripMenuItem_Click);
            // 
            // stanyMagazynówToolStripMenuItem
            // 
            this.stanyMagazynówToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty;
            this.stanyMagazynówToolStripMenuItem.Name = "stanyMagazynówToolStripMenuItem";
            this.stanyMagazynówToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.stanyMagazynówToolStripMenuItem.Text = "St&any we wszystkich magazynach";
            this.stanyMagazynówToolStripMenuItem.Click += new System.EventHandler(this.stanyMagazynówToolStripMenuItem_Click);
            // 
            // mnuDatyWaznosci
            // 
            this.mnuDatyWaznosci.Image = global::magazyn.Properties.Resources.MenuDatyWaznosci;
            this.mnuDatyWaznosci.Name = "mnuDatyWaznosci";
            this.mnuDatyWaznosci.Size = new System.Drawing.Size(384, 22);
            this.mnuDatyWaznosci.Text = "Daty ważności towaru";
            this.mnuDatyWaznosci.Click += new System.EventHandler(this.mnuDatyWaznosci_Click);
            // 
            // mnuWarehouseValueChangeReport
            // 
            this.mnuWarehouseValueChangeReport.Image = global::magazyn.Properties.Resources.OtworzMagazyn;
            this.mnuWarehouseValueChangeReport.Name = "mnuWarehouseValueChangeReport";
            this.mnuWarehouseValueChangeReport.Size = new System.Drawing.Size(384, 22);
            this.mnuWarehouseValueChangeReport.Text = "Zmiana wartości magazynu";
            this.mnuWarehouseValueChangeReport.Click += new System.EventHandler(this.mnuWarehouseValueChangeReport_Click);
            // 
            // mnuOrdersAnalysis
            // 
            this.mnuOrdersAnalysis.Image = global::magazyn.Properties.Resources.raporty;
            this.mnuOrdersAnalysis.Name = "mnuOrdersAnalysis";
            this.mnuOrdersAnalysis.Size = new System.Drawing.Size(384, 22);
            this.mnuOrdersAnalysis.Text = "Stany z analizą zamówień";
            this.mnuOrdersAnalysis.Click += new System.EventHandler(this.mnuOrdersAnalysis_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(381, 6);
            // 
            // towaryDlaKonrahentaToolStripMenuItem
            // 
            this.towaryDlaKonrahentaToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.towaryDlaKonrahentaToolStripMenuItem.Name = "towaryDlaKonrahentaToolStripMenuItem";
            this.towaryDlaKonrahentaToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.towaryDlaKonrahentaToolStripMenuItem.Text = "&Towary dla kontrahenta";
            this.towaryDlaKonrahentaToolStripMenuItem.Click += new System.EventHandler(this.towaryDlaKonrahentaToolStripMenuItem_Click);
            // 
            // zestawienieIlościowePrzesunięćToolStripMenuItem
            // 
            this.zestawienieIlościowePrzesunięćToolStripMenuItem.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.zestawienieIlościowePrzesunięćToolStripMenuItem.Name = "zestawienieIlościowePrzesunięćToolStripMenuItem";
            this.zestawienieIlościowePrzesunięćToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.zestawienieIlościowePrzesunięćToolStripMenuItem.Text = "Towary dla typu i &grupy";
            this.zestawienieIlościowePrzesunięćToolStripMenuItem.Click += new System.EventHandler(this.zestawienieIlościowePrzesunięćToolStripMenuItem_Click);
            // 
            // mnuArticlesForOrders
            // 
            this.mnuArticlesForOrders.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuArticlesForOrders.Name = "mnuArticlesForOrders";
            this.mnuArticlesForOrders.Size = new System.Drawing.Size(384, 22);
            this.mnuArticlesForOrders.Text = "Lista towarów na zamówieniach";
            this.mnuArticlesForOrders.Click += new System.EventHandler(this.mnuArticlesForOrders_Click);
            // 
            // mnuArticlesOnInvoices
            // 
            this.mnuArticlesOnInvoices.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuArticlesOnInvoices.Name = "mnuArticlesOnInvoices";
            this.mnuArticlesOnInvoices.Size = new System.Drawing.Size(384, 22);
            this.mnuArticlesOnInvoices.Text = "Lista towarów na fakturach";
            this.mnuArticlesOnInvoices.Click += new System.EventHandler(this.mnuArticlesOnInvoices_Click);
            // 
            // mnuItemsOnLocatioonShiftDocs
            // 
            this.mnuItemsOnLocatioonShiftDocs.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuItemsOnLocatioonShiftDocs.Name = "mnuItemsOnLocatioonShiftDocs";
            this.mnuItemsOnLocatioonShiftDocs.Size = new System.Drawing.Size(384, 22);
            this.mnuItemsOnLocatioonShiftDocs.Text = "Lista towarów na dokumentach Zmiana Lokalizacji";
            this.mnuItemsOnLocatioonShiftDocs.Click += new System.EventHandler(this.mnuItemsOnLocatioonShiftDocs_Click);
            // 
            // mnuArticlesForTransport
            // 
            this.mnuArticlesForTransport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuArticlesForTransport.Name = "mnuArticlesForTransport";
            this.mnuArticlesForTransport.Size = new System.Drawing.Size(384, 22);
            this.mnuArticlesForTransport.Text = "Lista towarów dla transportu";
            this.mnuArticlesForTransport.Click += new System.EventHandler(this.mnuArticlesForTransport_Click);
            // 
            // mnuIloscIwartosc
            // 
            this.mnuIloscIwartosc.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuIloscIwartosc.Name = "mnuIloscIwartosc";
            this.mnuIloscIwartosc.Size = new System.Drawing.Size(384, 22);
            this.mnuIloscIwartosc.Text = "&Obrót towarami";
            this.mnuIloscIwartosc.Click += new System.EventHandler(this.mnuIloscIwartosc_Click);
            // 
            // mnuArticlesAging
            // 
            this.mnuArticlesAging.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuArticlesAging.Name = "mnuArticlesAging";
            this.mnuArticlesAging.Size = new System.Drawing.Size(384, 22);
            this.mnuArticlesAging.Text = "Wiekowanie towarów";
            this.mnuArticlesAging.Click += new System.EventHandler(this.mnuArticlesAging_Click);
            // 
            // mnuInactiveArticles
            // 
            this.mnuInactiveArticles.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuInactiveArticles.Name = "mnuInactiveArticles";
            this.mnuInactiveArticles.Size = new System.Drawing.Size(384, 22);
            this.mnuInactiveArticles.Text = "Raport nieaktywnych towarów";
            this.mnuInactiveArticles.Click += new System.EventHandler(this.mnuInactiveArticles_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(381, 6);
            // 
            // mnuZyskTowary
            // 
            this.mnuZyskTowary.Image = global::magazyn.Properties.Resources.raporty;
            this.mnuZyskTowary.Name = "mnuZyskTowary";
            this.mnuZyskTowary.Size = new System.Drawing.Size(384, 22);
            this.mnuZyskTowary.Text = "&Zysk ze sprzedaży - lista towarów";
            this.mnuZyskTowary.Click += new System.EventHandler(this.mnuZyskTowary_Click);
            // 
            // mnuZyskDokumenty
            // 
            this.mnuZyskDokumenty.Image = global::magazyn.Properties.Resources.raporty;
            this.mnuZyskDokumenty.Name = "mnuZyskDokumenty";
            this.mnuZyskDokumenty.Size = new System.Drawing.Size(384, 22);
            this.mnuZyskDokumenty.Text = "Z&ysk ze sprzedaży - lista dokumentów";
            this.mnuZyskDokumenty.Click += new System.EventHandler(this.mnuZyskDokumenty_Click);
            // 
            // mnuInvoiceSaleProfitReport
            // 
            this.mnuInvoiceSaleProfitReport.Image = global::magazyn.Properties.Resources.raporty;
            this.mnuInvoiceSaleProfitReport.Name = "mnuInvoiceSaleProfitReport";
            this.mnuInvoiceSaleProfitReport.Size = new System.Drawing.Size(384, 22);
            this.mnuInvoiceSaleProfitReport.Text = "&Zysk ze sprzedaży dla faktur";
            this.mnuInvoiceSaleProfitReport.Click += new System.EventHandler(this.mnuInvoiceSaleProfitReport_Click);
            // 
            // szczegółowyRaportPrzesunięćToolStripMenuItem
            // 
            this.szczegółowyRaportPrzesunięćToolStripMenuItem.Image = global::magazyn.Properties.Resources.szczegolowy_raport_przesuniec;
            this.szczegółowyRaportPrzesunięćToolStripMenuItem.Name = "szczegółowyRaportPrzesunięćToolStripMenuItem";
            this.szczegółowyRaportPrzesunięćToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.szczegółowyRaportPrzesunięćToolStripMenuItem.Text = "Sz&czegółowy raport przesunięć";
            this.szczegółowyRaportPrzesunięćToolStripMenuItem.Click += new System.EventHandler(this.szczegółowyRaportPrzesunięćToolStripMenuItem_Click);
            // 
            // tsmAssemblyReport
            // 
            this.tsmAssemblyReport.Image = ((System.Drawing.Image)(resources.GetObject("tsmAssemblyReport.Image")));
            this.tsmAssemblyReport.Name = "tsmAssemblyReport";
            this.tsmAssemblyReport.Size = new System.Drawing.Size(384, 22);
            this.tsmAssemblyReport.Text = "&Czas pracy nad kompletacją";
            this.tsmAssemblyReport.Click += new System.EventHandler(this.tsmAssemblyReport_Click);
            // 
            // snReportToolStripMenuItem
            // 
            this.snReportToolStripMenuItem.Image = global::magazyn.Properties.Resources.szczegolowy_raport_SN;
            this.snReportToolStripMenuItem.Name = "snReportToolStripMenuItem";
            this.snReportToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.snReportToolStripMenuItem.Text = "Szczegółowy raport numerów seryjnych";
            this.snReportToolStripMenuItem.Click += new System.EventHandler(this.snReportToolStripMenuItem_Click);
            // 
            // raportNumerówSeryjnychNaStanieToolStripMenuItem
            // 
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem.Image = global::magazyn.Properties.Resources.szczegolowy_raport_SN;
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem.Name = "raportNumerówSeryjnychNaStanieToolStripMenuItem";
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem.Size = new System.Drawing.Size(384, 22);
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem.Text = "Raport numerów seryjnych na stanie";
            this.raportNumerówSeryjnychNaStanieToolStripMenuItem.Click += new System.EventHandler(this.raportNumerówSeryjnychNaStanieToolStripMenuItem_Click);
            // 
            // mnuRaportZaokraglen
            // 
            this.mnuRaportZaokraglen.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuRaportZaokraglen.Name = "mnuRaportZaokraglen";
            this.mnuRaportZaokraglen.Size = new System.Drawing.Size(384, 22);
            this.mnuRaportZaokraglen.Text = "Różnice pomiędzy przychodami i rozchodami";
            this.mnuRaportZaokraglen.Click += new System.EventHandler(this.mnuRaportZaokraglen_Click);
            // 
            // mnuReceivedIssuedDetailedReport
            // 
            this.mnuReceivedIssuedDetailedReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuReceivedIssuedDetailedReport.Name = "mnuReceivedIssuedDetailedReport";
            this.mnuReceivedIssuedDetailedReport.Size = new System.Drawing.Size(384, 22);
            this.mnuReceivedIssuedDetailedReport.Text = "Powiązania pomiędzy przychodami a rozchodami towarów";
            this.mnuReceivedIssuedDetailedReport.Click += new System.EventHandler(this.mnuReceivedIssuedDetailedReport_Click);
            // 
            // mnuRelationsFVWZReport
            // 
            this.mnuRelationsFVWZReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuRelationsFVWZReport.Name = "mnuRelationsFVWZReport";
            this.mnuRelationsFVWZReport.Size = new System.Drawing.Size(384, 22);
            this.mnuRelationsFVWZReport.Text = "Powiązania FV - WZ";
            this.mnuRelationsFVWZReport.Click += new System.EventHandler(this.mnuRelationsFVWZ_Click);
            // 
            // mnuRelationsWZFVReport
            // 
            this.mnuRelationsWZFVReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuRelationsWZFVReport.Name = "mnuRelationsWZFVReport";
            this.mnuRelationsWZFVReport.Size = new System.Drawing.Size(384, 22);
            this.mnuRelationsWZFVReport.Text = "Powiązania WZ - FV";
            this.mnuRelationsWZFVReport.Click += new System.EventHandler(this.mnuRelationsWZFVReport_Click);
            // 
            // mnuRelationsZOWZFVDetailed
            // 
            this.mnuRelationsZOWZFVDetailed.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuRelationsZOWZFVDetailed.Name = "mnuRelationsZOWZFVDetailed";
            this.mnuRelationsZOWZFVDetailed.Size = new System.Drawing.Size(384, 22);
            this.mnuRelationsZOWZFVDetailed.Text = "Powiązania ZO - WZ - FV szczegółowo";
            this.mnuRelationsZOWZFVDetailed.Click += new System.EventHandler(this.mnuRelationsZOWZFVDetailed_Click);
            // 
            // mnuFvzPzWzRelationsReport
            // 
            this.mnuFvzPzWzRelationsReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuFvzPzWzRelationsReport.Name = "mnuFvzPzWzRelationsReport";
            this.mnuFvzPzWzRelationsReport.Size = new System.Drawing.Size(384, 22);
            this.mnuFvzPzWzRelationsReport.Text = "Powiązania FVZ - PZ - WZ szczegółowo";
            this.mnuFvzPzWzRelationsReport.Click += new System.EventHandler(this.mnuFvzPzWzRelationsReport_Click);
            // 
            // mnuNotRealizedItemsOnOrders
            // 
            this.mnuNotRealizedItemsOnOrders.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuNotRealizedItemsOnOrders.Name = "mnuNotRealizedItemsOnOrders";
            this.mnuNotRealizedItemsOnOrders.Size = new System.Drawing.Size(384, 22);
            this.mnuNotRealizedItemsOnOrders.Text = "Niezrealizowane towary na zamówieniach";
            this.mnuNotRealizedItemsOnOrders.Click += new System.EventHandler(this.mnuNotRealizedItemsOnOrders_Click);
            // 
            // mnuNumerationLeaks
            // 
            this.mnuNumerationLeaks.Image = global::magazyn.Properties.Resources.raporty_związane_z_dokumentami;
            this.mnuNumerationLeaks.Name = "mnuNumerationLeaks";
            this.mnuNumerationLeaks.Size = new System.Drawing.Size(384, 22);
            this.mnuNumerationLeaks.Text = "Niewykorzystane numery dokumentów";
            this.mnuNumerationLeaks.Click += new System.EventHandler(this.mnuNumerationLeaks_Click);
            // 
            // mnuDemandReport
            // 
            this.mnuDemandReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuDemandReport.Name = "mnuDemandReport";
            this.mnuDemandReport.Size = new System.Drawing.Size(384, 22);
            this.mnuDemandReport.Text = "Raport zapotrzebowania na surowce";
            this.mnuDemandReport.Click += new System.EventHandler(this.mnuDemandReport_Click);
            // 
            // mnuGalberaReportZaladunki
            // 
            this.mnuGalberaReportZaladunki.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.mnuGalberaReportZaladunki.Name = "mnuGalberaReportZaladunki";
            this.mnuGalberaReportZaladunki.Size = new System.Drawing.Size(384, 22);
            this.mnuGalberaReportZaladunki.Text = "Raport załadunków";
            this.mnuGalberaReportZaladunki.Click += new System.EventHandler(this.mnuGalberaReportZaladunki_Click);
            // 
            // mnuGalberaRaportAkordu
            // 
            this.mnuGalberaRaportAkordu.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.mnuGalberaRaportAkordu.Name = "mnuGalberaRaportAkordu";
            this.mnuGalberaRaportAkordu.Size = new System.Drawing.Size(384, 22);
            this.mnuGalberaRaportAkordu.Text = "Raport akordu";
            this.mnuGalberaRaportAkordu.Click += new System.EventHandler(this.mnuGalberaRaportAkordu_Click);
            // 
            // mnuGalberaIntrastat
            // 
            this.mnuGalberaIntrastat.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.mnuGalberaIntrastat.Name = "mnuGalberaIntrastat";
            this.mnuGalberaIntrastat.Size = new System.Drawing.Size(384, 22);
            this.mnuGalberaIntrastat.Text = "Raport intrastat";
            this.mnuGalberaIntrastat.Click += new System.EventHandler(this.mnuGalberaIntrastat_Click);
            // 
            // mnuGalberaPurchaseReport
            // 
            this.mnuGalberaPurchaseReport.Name = "mnuGalberaPurchaseReport";
            this.mnuGalberaPurchaseReport.Size = new System.Drawing.Size(384, 22);
            this.mnuGalberaPurchaseReport.Text = "Raport zakupów";
            this.mnuGalberaPurchaseReport.Visible = false;
            this.mnuGalberaPurchaseReport.Click += new System.EventHandler(this.mnuGalberaPurchaseReport_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(381, 6);
            // 
            // mnuDedicatedReports
            // 
            this.mnuDedicatedReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuManageDedicatedReports,
            this.mnuDedicatedReportWizard,
            this.toolStripSeparatorDedCols});
            this.mnuDedicatedReports.Name = "mnuDedicatedReports";
            this.mnuDedicatedReports.Size = new System.Drawing.Size(384, 22);
            this.mnuDedicatedReports.Text = "Raporty dedykowane";
            // 
            // mnuManageDedicatedReports
            // 
            this.mnuManageDedicatedReports.Image = global::magazyn.Properties.Resources.zarzadzaj_raportami_dedykowanymi;
            this.mnuManageDedicatedReports.Name = "mnuManageDedicatedReports";
            this.mnuManageDedicatedReports.Size = new System.Drawing.Size(262, 22);
            this.mnuManageDedicatedReports.Text = "Zarządzaj raportami dedykowanymi";
            this.mnuManageDedicatedReports.Click += new System.EventHandler(this.mnuManageDedicatedReports_Click);
            // 
            // mnuDedicatedReportWizard
            // 
            this.mnuDedicatedReportWizard.Image = global::magazyn.Properties.Resources.kreator_raportow_dedykowanych;
            this.mnuDedicatedReportWizard.Name = "mnuDedicatedReportWizard";
            this.mnuDedicatedReportWizard.Size = new System.Drawing.Size(262, 22);
            this.mnuDedicatedReportWizard.Text = "Kreator raportów dedykowanych";
            this.mnuDedicatedReportWizard.Click += new System.EventHandler(this.mnuDedicatedReportWizard_Click);
            // 
            // toolStripSeparatorDedCols
            // 
            this.toolStripSeparatorDedCols.Name = "toolStripSeparatorDedCols";
            this.toolStripSeparatorDedCols.Size = new System.Drawing.Size(259, 6);
            // 
            // mnuGenerateJPK
            // 
            this.mnuGenerateJPK.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGenerateJPKWarehouse,
            this.mnuGenerateJPKInvoices,
            this.mnuGenerateJPKVat});
            this.mnuGenerateJPK.Name = "mnuGenerateJPK";
            this.mnuGenerateJPK.Size = new System.Drawing.Size(384, 22);
            this.mnuGenerateJPK.Text = "Generuj Jednolity Plik Kontrolny";
            // 
            // mnuGenerateJPKWarehouse
            // 
            this.mnuGenerateJPKWarehouse.Image = global::magazyn.Properties.Resources.JPK_magazyn;
            this.mnuGenerateJPKWarehouse.Name = "mnuGenerateJPKWarehouse";
            this.mnuGenerateJPKWarehouse.Size = new System.Drawing.Size(143, 22);
            this.mnuGenerateJPKWarehouse.Text = "JPK Magazyn";
            this.mnuGenerateJPKWarehouse.Click += new System.EventHandler(this.mnuGenerateJPKWarehouse_Click);
            // 
            // mnuGenerateJPKInvoices
            // 
            this.mnuGenerateJPKInvoices.Image = global::magazyn.Properties.Resources.JPK_faktury;
            this.mnuGenerateJPKInvoices.Name = "mnuGenerateJPKInvoices";
            this.mnuGenerateJPKInvoices.Size = new System.Drawing.Size(143, 22);
            this.mnuGenerateJPKInvoices.Text = "JPK Faktury";
            this.mnuGenerateJPKInvoices.Click += new System.EventHandler(this.mnuGenerateJPKInvoices_Click);
            // 
            // mnuGenerateJPKVat
            // 
            this.mnuGenerateJPKVat.Image = global::magazyn.Properties.Resources.JPK_Vat;
            this.mnuGenerateJPKVat.Name = "mnuGenerateJPKVat";
            this.mnuGenerateJPKVat.Size = new System.Drawing.Size(143, 22);
            this.mnuGenerateJPKVat.Text = "JPK Vat";
            this.mnuGenerateJPKVat.Click += new System.EventHandler(this.mnuGenerateJPKVat_Click);
            // 
            // kontrahenciToolStripMenuItem
            // 
            this.kontrahenciToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dostawcyToolStripMenuItem,
            this.odbiorcyToolStripMenuItem,
            this.pracownicyToolStripMenuItem,
            this.toolStripMenuItem3,
            this.historiakontrahentówToolStripMenuItem,
            this.mnuBilansKontrahenta,
            this.importZExcelaToolStripMenuItem,
            this.mnuRevenueReport});
            this.kontrahenciToolStripMenuItem.Enabled = false;
            this.kontrahenciToolStripMenuItem.Name = "kontrahenciToolStripMenuItem";
            this.kontrahenciToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
            this.kontrahenciToolStripMenuItem.Text = "&Kontrahenci";
            // 
            // dostawcyToolStripMenuItem
            // 
            this.dostawcyToolStripMenuItem.Image = global::magazyn.Properties.Resources.dostawcy;
            this.dostawcyToolStripMenuItem.Name = "dostawcyToolStripMenuItem";
            this.dostawcyToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.dostawcyToolStripMenuItem.Text = "&Dostawcy";
            this.dostawcyToolStripMenuItem.Click += new System.EventHandler(this.dostawcyToolStripMenuItem_Click);
            // 
            // odbiorcyToolStripMenuItem
            // 
            this.odbiorcyToolStripMenuItem.Image = global::magazyn.Properties.Resources.odbiorcy;
            this.odbiorcyToolStripMenuItem.Name = "odbiorcyToolStripMenuItem";
            this.odbiorcyToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.odbiorcyToolStripMenuItem.Text = "&Odbiorcy";
            this.odbiorcyToolStripMenuItem.Click += new System.EventHandler(this.odbiorcyToolStripMenuItem_Click);
            // 
            // pracownicyToolStripMenuItem
            // 
            this.pracownicyToolStripMenuItem.Image = global::magazyn.Properties.Resources.pracownicy;
            this.pracownicyToolStripMenuItem.Name = "pracownicyToolStripMenuItem";
            this.pracownicyToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.pracownicyToolStripMenuItem.Text = "&Pracownicy";
            this.pracownicyToolStripMenuItem.Click += new System.EventHandler(this.pracownicyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(204, 6);
            // 
            // historiakontrahentówToolStripMenuItem
            // 
            this.historiakontrahentówToolStripMenuItem.Image = global::magazyn.Properties.Resources.historia_kontrahenta;
            this.historiakontrahentówToolStripMenuItem.Name = "historiakontrahentówToolStripMenuItem";
            this.historiakontrahentówToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.historiakontrahentówToolStripMenuItem.Text = "&Historia kontrahenta";
            this.historiakontrahentówToolStripMenuItem.Click += new System.EventHandler(this.historiakontrahentówToolStripMenuItem_Click);
            // 
            // mnuBilansKontrahenta
            // 
            this.mnuBilansKontrahenta.Image = global::magazyn.Properties.Resources.bilans_kontrahenta;
            this.mnuBilansKontrahenta.Name = "mnuBilansKontrahenta";
            this.mnuBilansKontrahenta.Size = new System.Drawing.Size(207, 22);
            this.mnuBilansKontrahenta.Text = "&Bilans kontrahenta";
            this.mnuBilansKontrahenta.Click += new System.EventHandler(this.mnuBilansKontrahenta_Click);
            // 
            // importZExcelaToolStripMenuItem
            // 
            this.importZExcelaToolStripMenuItem.Image = global::magazyn.Properties.Resources.MenuExcel;
            this.importZExcelaToolStripMenuItem.Name = "importZExcelaToolStripMenuItem";
            this.importZExcelaToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.importZExcelaToolStripMenuItem.Text = "&Importuj z Excela";
            this.importZExcelaToolStripMenuItem.Click += new System.EventHandler(this.importZExcelaToolStripMenuItem_Click);
            // 
            // mnuRevenueReport
            // 
            this.mnuRevenueReport.Image = global::magazyn.Properties.Resources.obroty_kontrahenta;
            this.mnuRevenueReport.Name = "mnuRevenueReport";
            this.mnuRevenueReport.Size = new System.Drawing.Size(207, 22);
            this.mnuRevenueReport.Text = "Obroty dla kontrahentów";
            this.mnuRevenueReport.Click += new System.EventHandler(this.mnuRevenueReport_Click);
            // 
            // mnuRental
            // 
            this.mnuRental.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRentalDocs,
            this.mnuRentReturnDocs,
            this.toolStripSeparator15,
            this.mnuInvoiceFromRentalsWizard,
            this.toolStripSeparator11,
            this.mnuStatuses,
            this.mnuRentalUnits,
            this.toolStripSeparator12,
            this.mnuRentedItemsReport,
            this.mnuOnStockRentalReport,
            this.mnuRentalRelations,
            this.mnuReturnedItemsReport,
            this.mnuRentalHistoryReport,
            this.mnuRentalInvoicingDetailsReport});
            this.mnuRental.Enabled = false;
            this.mnuRental.Name = "mnuRental";
            this.mnuRental.Size = new System.Drawing.Size(97, 20);
            this.mnuRental.Text = "&Wypożyczalnia";
            // 
            // mnuRentalDocs
            // 
            this.mnuRentalDocs.Image = global::magazyn.Properties.Resources.Wypożyczenie;
            this.mnuRentalDocs.Name = "mnuRentalDocs";
            this.mnuRentalDocs.Size = new System.Drawing.Size(288, 22);
            this.mnuRentalDocs.Text = "Wypożyczenia";
            this.mnuRentalDocs.Click += new System.EventHandler(this.mnuRentalDocs_Click);
            // 
            // mnuRentReturnDocs
            // 
            this.mnuRentReturnDocs.Image = global::magazyn.Properties.Resources.ZwrotWypożyczenia;
            this.mnuRentReturnDocs.Name = "mnuRentReturnDocs";
            this.mnuRentReturnDocs.Size = new System.Drawing.Size(288, 22);
            this.mnuRentReturnDocs.Text = "Zwroty";
            this.mnuRentReturnDocs.Click += new System.EventHandler(this.mnuRentReturnDocs_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuInvoiceFromRentalsWizard
            // 
            this.mnuInvoiceFromRentalsWizard.Image = global::magazyn.Properties.Resources.kreator_FV_z_wypozyczen;
            this.mnuInvoiceFromRentalsWizard.Name = "mnuInvoiceFromRentalsWizard";
            this.mnuInvoiceFromRentalsWizard.Size = new System.Drawing.Size(288, 22);
            this.mnuInvoiceFromRentalsWizard.Text = "Kreator Faktury z Wypożyczeń";
            this.mnuInvoiceFromRentalsWizard.Click += new System.EventHandler(this.mnuInvoiceFromRentalsWizard_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuStatuses
            // 
            this.mnuStatuses.Image = global::magazyn.Properties.Resources.statusy_wypozyczen;
            this.mnuStatuses.Name = "mnuStatuses";
            this.mnuStatuses.Size = new System.Drawing.Size(288, 22);
            this.mnuStatuses.Text = "Statusy wypożyczeń";
            this.mnuStatuses.Click += new System.EventHandler(this.mnuStatuses_Click);
            // 
            // mnuRentalUnits
            // 
            this.mnuRentalUnits.Image = global::magazyn.Properties.Resources.jednostki_rozliczeniowe;
            this.mnuRentalUnits.Name = "mnuRentalUnits";
            this.mnuRentalUnits.Size = new System.Drawing.Size(288, 22);
            this.mnuRentalUnits.Text = "Jednostki rozliczeniowe";
            this.mnuRentalUnits.Click += new System.EventHandler(this.mnuRentalUnits_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(285, 6);
            // 
            // mnuRentedItemsReport
            // 
            this.mnuRentedItemsReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuRentedItemsReport.Name = "mnuRentedItemsReport";
            this.mnuRentedItemsReport.Size = new System.Drawing.Size(288, 22);
            this.mnuRentedItemsReport.Text = "Raport wypożyczonych towarów";
            this.mnuRentedItemsReport.Click += new System.EventHandler(this.mnuRentedItemsReport_Click);
            // 
            // mnuOnStockRentalReport
            // 
            this.mnuOnStockRentalReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuOnStockRentalReport.Name = "mnuOnStockRentalReport";
            this.mnuOnStockRentalReport.Size = new System.Drawing.Size(288, 22);
            this.mnuOnStockRentalReport.Text = "Stany z uwzględnieniem wypożyczeń";
            this.mnuOnStockRentalReport.Click += new System.EventHandler(this.mnuOnStockRentalReport_Click);
            // 
            // mnuRentalRelations
            // 
            this.mnuRentalRelations.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_powiazaniami;
            this.mnuRentalRelations.Name = "mnuRentalRelations";
            this.mnuRentalRelations.Size = new System.Drawing.Size(288, 22);
            this.mnuRentalRelations.Text = "Raport powiązań Wypożyczenia - Zwroty";
            this.mnuRentalRelations.Click += new System.EventHandler(this.mnuRentalRelations_Click);
            // 
            // mnuReturnedItemsReport
            // 
            this.mnuReturnedItemsReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuReturnedItemsReport.Name = "mnuReturnedItemsReport";
            this.mnuReturnedItemsReport.Size = new System.Drawing.Size(288, 22);
            this.mnuReturnedItemsReport.Text = "Raport wypożyczeń w rozbiciu na towary";
            this.mnuReturnedItemsReport.Click += new System.EventHandler(this.mnuReturnedItemsReport_Click);
            // 
            // mnuRentalHistoryReport
            // 
            this.mnuRentalHistoryReport.Image = global::magazyn.Properties.Resources.historia_wypozyczen;
            this.mnuRentalHistoryReport.Name = "mnuRentalHistoryReport";
            this.mnuRentalHistoryReport.Size = new System.Drawing.Size(288, 22);
            this.mnuRentalHistoryReport.Text = "Historia wypożyczeń";
            this.mnuRentalHistoryReport.Click += new System.EventHandler(this.mnuRentalHistoryReport_Click);
            // 
            // mnuRentalInvoicingDetailsReport
            // 
            this.mnuRentalInvoicingDetailsReport.Image = global::magazyn.Properties.Resources.raporty_zwiazane_z_towarami;
            this.mnuRentalInvoicingDetailsReport.Name = "mnuRentalInvoicingDetailsReport";
            this.mnuRentalInvoicingDetailsReport.Size = new System.Drawing.Size(288, 22);
            this.mnuRentalInvoicingDetailsReport.Text = "Szczegóły faktury z wypożyczeń";
            this.mnuRentalInvoicingDetailsReport.Click += new System.EventHandler(this.mnuRentalInvoicingDetailsReport_Click);
            // 
            // mnuReservations
            // 
            this.mnuReservations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReservationDocuments,
            this.mnuReservedItemsReport});
            this.mnuReservations.Enabled = false;
            this.mnuReservations.Name = "mnuReservations";
            this.mnuReservations.Size = new System.Drawing.Size(77, 20);
            this.mnuReservations.Text = "Rezerwacje";
            // 
            // mnuReservationDocuments
            // 
            this.mnuReservationDocuments.Image = global::magazyn.Properties.Resources.Rezerwacja_32;
            this.mnuReservationDocuments.Name = "mnuReservationDocuments";
            this.mnuReservationDocuments.Size = new System.Drawing.Size(254, 22);
            this.mnuReservationDocuments.Tag = "28";
            this.mnuReservationDocuments.Text = "Rezerwacje (RZ)";
            this.mnuReservationDocuments.Click += new System.EventHandler(this.mnuReservationDocuments_Click);
            // 
            // mnuReservedItemsReport
            // 
            this.mnuReservedItemsReport.Image = global::magazyn.Properties.Resources.raport_zarezerwowanych_towarow;
            this.mnuReservedItemsReport.Name = "mnuReservedItemsReport";
            this.mnuReservedItemsReport.Size = new System.Drawing.Size(254, 22);
            this.mnuReservedItemsReport.Text = "Raport zarezerwowanych towarów";
            this.mnuReservedItemsReport.Click += new System.EventHandler(this.mnuReservedItemsReport_Click);
            // 
            // mnuPayments
            // 
            this.mnuPayments.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPaymentRecords,
            this.toolStripSeparator17,
            this.mnuCashDocuments,
            this.mnuCashPayments,
            this.mnuBankReceipt,
            this.mnuBankDisbursement,
            this.toolStripSeparator18,
            this.mnuImportMt940,
            this.toolStripSeparator16,
            this.mnuCashReport});
            this.mnuPayments.Enabled = false;
            this.mnuPayments.Name = "mnuPayments";
            this.mnuPayments.Size = new System.Drawing.Size(67, 20);
            this.mnuPayments.Text = "Płatności";
            // 
            // mnuPaymentRecords
            // 
            this.mnuPaymentRecords.Image = global::magazyn.Properties.Resources.ewidencja_platnosci;
            this.mnuPaymentRecords.Name = "mnuPaymentRecords";
            this.mnuPaymentRecords.Size = new System.Drawing.Size(237, 22);
            this.mnuPaymentRecords.Text = "Ewidencja płatności";
            this.mnuPaymentRecords.Click += new System.EventHandler(this.mnuPaymentRecords_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(234, 6);
            // 
            // mnuCashDocuments
            // 
            this.mnuCashDocuments.Image = global::magazyn.Properties.Resources.kasa_przyjmie;
            this.mnuCashDocuments.Name = "mnuCashDocuments";
            this.mnuCashDocuments.Size = new System.Drawing.Size(237, 22);
            this.mnuCashDocuments.Tag = "21";
            this.mnuCashDocuments.Text = "Kasa przyjmie";
            this.mnuCashDocuments.Click += new System.EventHandler(this.mnuCashDocuments_Click);
            // 
            // mnuCashPayments
            // 
            this.mnuCashPayments.Image = global::magazyn.Properties.Resources.kasa_wyda;
            this.mnuCashPayments.Name = "mnuCashPayments";
            this.mnuCashPayments.Size = new System.Drawing.Size(237, 22);
            this.mnuCashPayments.Tag = "24";
            this.mnuCashPayments.Text = "Kasa wyda";
            this.mnuCashPayments.Click += new System.EventHandler(this.mnuCashPayments_Click);
            // 
            // mnuBankReceipt
            // 
            this.mnuBankReceipt.Image = global::magazyn.Properties.Resources.bank_przyjmie;
            this.mnuBankReceipt.Name = "mnuBankReceipt";
            this.mnuBankReceipt.Size = new System.Drawing.Size(237, 22);
            this.mnuBankReceipt.Text = "Bank przyjmie";
            this.mnuBankReceipt.Click += new System.EventHandler(this.mnuBankReceipt_Click);
            // 
            // mnuBankDisbursement
            // 
            this.mnuBankDisbursement.Image = global::magazyn.Properties.Resources.bank_wyda;
            this.mnuBankDisbursement.Name = "mnuBankDisbursement";
            this.mnuBankDisbursement.Size = new System.Drawing.Size(237, 22);
            this.mnuBankDisbursement.Text = "Bank wyda";
            this.mnuBankDisbursement.Click += new System.EventHandler(this.mnuBankDisbursement_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(234, 6);
            // 
            // mnuImportMt940
            // 
            this.mnuImportMt940.Image = global::magazyn.Properties.Resources.import_platnosci_z_MT940;
            this.mnuImportMt940.Name = "mnuImportMt940";
            this.mnuImportMt940.Size = new System.Drawing.Size(237, 22);
            this.mnuImportMt940.Text = "Import płatności z pliku MT940";
            this.mnuImportMt940.Click += new System.EventHandler(this.mnuImportMt940_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(234, 6);
            // 
            // mnuCashReport
            // 
            this.mnuCashReport.Image = global::magazyn.Properties.Resources.raport_kasowy;
            this.mnuCashReport.Name = "mnuCashReport";
            this.mnuCashReport.Size = new System.Drawing.Size(237, 22);
            this.mnuCashReport.Text = "Raport kasowy";
            this.mnuCashReport.Click += new System.EventHandler(this.mnuCashReport_Click);
            // 
            // użytkownicyToolStripMenuItem
            // 
            this.użytkownicyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.utwórzNowegoUżytkownikaToolStripMenuItem,
            this.edytujUżytkownikaToolStripMenuItem,
            this.toolStripMenuItem12,
            this.listaUżytkownikówToolStripMenuItem,
            this.roleToolStripMenuItem,
            this.toolStripMenuItem11,
            this.wylogujToolStripMenuItem,
            this.zalogujToolStripMenuItem,
            this.mnuAktywniUzytkownicy,
            this.mnuLocks,
            this.mnuSentMails,
            this.mnuLogs,
            this.mnuCustomizeUI});
            this.użytkownicyToolStripMenuItem.Enabled = false;
            this.użytkownicyToolStripMenuItem.Name = "użytkownicyToolStripMenuItem";
            this.użytkownicyToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
            this.użytkownicyToolStripMenuItem.Text = "&Użytkownicy";
            // 
            // utwórzNowegoUżytkownikaToolStripMenuItem
            // 
            this.utwórzNowegoUżytkownikaToolStripMenuItem.Image = global::magazyn.Properties.Resources.utworz_nowego;
            this.utwórzNowegoUżytkownikaToolStripMenuItem.Name = "utwórzNowegoUżytkownikaToolStripMenuItem";
            this.utwórzNowegoUżytkownikaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.utwórzNowegoUżytkownikaToolStripMenuItem.Text = "&Utwórz nowego użytkownika";
            this.utwórzNowegoUżytkownikaToolStripMenuItem.Visible = false;
            this.utwórzNowegoUżytkownikaToolStripMenuItem.Click += new System.EventHandler(this.utwórzNowegoUżytkownikaToolStripMenuItem_Click);
            // 
            // edytujUżytkownikaToolStripMenuItem
            // 
            this.edytujUżytkownikaToolStripMenuItem.Image = global::magazyn.Properties.Resources.zmien_haslo;
            this.edytujUżytkownikaToolStripMenuItem.Name = "edytujUżytkownikaToolStripMenuItem";
            this.edytujUżytkownikaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.edytujUżytkownikaToolStripMenuItem.Text = "Zmień &hasło";
            this.edytujUżytkownikaToolStripMenuItem.Click += new System.EventHandler(this.edytujUżytkownikaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(257, 6);
            // 
            // listaUżytkownikówToolStripMenuItem
            // 
            this.listaUżytkownikówToolStripMenuItem.Image = global::magazyn.Properties.Resources.lista_uzytkownikow;
            this.listaUżytkownikówToolStripMenuItem.Name = "listaUżytkownikówToolStripMenuItem";
            this.listaUżytkownikówToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.listaUżytkownikówToolStripMenuItem.Text = "Lista &Użytkowników";
            this.listaUżytkownikówToolStripMenuItem.Click += new System.EventHandler(this.listaUżytkownikówToolStripMenuItem_Click);
            // 
            // roleToolStripMenuItem
            // 
            this.roleToolStripMenuItem.Image = global::magazyn.Properties.Resources.role;
            this.roleToolStripMenuItem.Name = "roleToolStripMenuItem";
            this.roleToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.roleToolStripMenuItem.Text = "&Role";
            this.roleToolStripMenuItem.Click += new System.EventHandler(this.roleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(257, 6);
            // 
            // wylogujToolStripMenuItem
            // 
            this.wylogujToolStripMenuItem.Image = global::magazyn.Properties.Resources.wyloguj;
            this.wylogujToolStripMenuItem.Name = "wylogujToolStripMenuItem";
            this.wylogujToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.wylogujToolStripMenuItem.Text = "&Wyloguj";
            this.wylogujToolStripMenuItem.Click += new System.EventHandler(this.wylogujToolStripMenuItem_Click);
            // 
            // zalogujToolStripMenuItem
            // 
            this.zalogujToolStripMenuItem.Image = global::magazyn.Properties.Resources.zaloguj;
            this.zalogujToolStripMenuItem.Name = "zalogujToolStripMenuItem";
            this.zalogujToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.zalogujToolStripMenuItem.Text = "&Zaloguj";
            this.zalogujToolStripMenuItem.Click += new System.EventHandler(this.zalogujToolStripMenuItem_Click);
            // 
            // mnuAktywniUzytkownicy
            // 
            this.mnuAktywniUzytkownicy.Image = global::magazyn.Properties.Resources.aktywni_uzytkownicy;
            this.mnuAktywniUzytkownicy.Name = "mnuAktywniUzytkownicy";
            this.mnuAktywniUzytkownicy.Size = new System.Drawing.Size(260, 22);
            this.mnuAktywniUzytkownicy.Text = "&Aktywni użytkownicy";
            this.mnuAktywniUzytkownicy.Click += new System.EventHandler(this.mnuAktywniUzytkownicy_Click);
            // 
            // mnuLocks
            // 
            this.mnuLocks.Image = global::magazyn.Properties.Resources.zablokowane_dokumenty;
            this.mnuLocks.Name = "mnuLocks";
            this.mnuLocks.Size = new System.Drawing.Size(260, 22);
            this.mnuLocks.Text = "Zablokowane dokumenty";
            this.mnuLocks.Click += new System.EventHandler(this.mnuLocks_Click);
            // 
            // mnuSentMails
            // 
            this.mnuSentMails.Image = global::magazyn.Properties.Resources.lista_wyslanych_wiadomosci_e_mail;
            this.mnuSentMails.Name = "mnuSentMails";
            this.mnuSentMails.Size = new System.Drawing.Size(260, 22);
            this.mnuSentMails.Text = "Lista wysłanych wiadomości e-mail";
            this.mnuSentMails.Click += new System.EventHandler(this.mnuSentMails_Click);
            // 
            // mnuLogs
            // 
            this.mnuLogs.Image = global::magazyn.Properties.Resources.dziennik_zdarzen;
            this.mnuLogs.Name = "mnuLogs";
            this.mnuLogs.Size = new System.Drawing.Size(260, 22);
            this.mnuLogs.Text = "Dziennik zdarzeń";
            this.mnuLogs.Click += new System.EventHandler(this.mnuLogs_Click);
            // 
            // mnuCustomizeUI
            // 
            this.mnuCustomizeUI.Image = global::magazyn.Properties.Resources.Settings;
            this.mnuCustomizeUI.Name = "mnuCustomizeUI";
            this.mnuCustomizeUI.Size = new System.Drawing.Size(260, 22);
            this.mnuCustomizeUI.Text = "&Dostosuj";
            this.mnuCustomizeUI.Click += new System.EventHandler(this.mnuCustomizeUI_Click);
            // 
            // pomocToolStripMenuItem
            // 
            this.pomocToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTeamViewer,
            this.instrukcjaToolStripMenuItem,
            this.pytaniaIOdpowiedziToolStripMenuItem,
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem,
            this.mnuDbOptimize,
            this.mnuArchivizeDocuments,
            this.mnuSendDBToUs,
            this.mnuRestorePrintLayouts,
            this.mnuFunkcjeDedykowane,
            this.mnuShortcuts,
            this.oProgramieToolStripMenuItem,
            this.mnuExportToOptimaBelbevik});
            this.pomocToolStripMenuItem.Name = "pomocToolStripMenuItem";
            this.pomocToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.pomocToolStripMenuItem.Text = "Pomo&c";
            // 
            // mnuTeamViewer
            // 
            this.mnuTeamViewer.Image = global::magazyn.Properties.Resources._zdalna_pomoc_techniczna;
            this.mnuTeamViewer.Name = "mnuTeamViewer";
            this.mnuTeamViewer.Size = new System.Drawing.Size(320, 22);
            this.mnuTeamViewer.Text = "&Zdalna pomoc techniczna";
            this.mnuTeamViewer.Click += new System.EventHandler(this.mnuTeamViewer_Click);
            // 
            // instrukcjaToolStripMenuItem
            // 
            this.instrukcjaToolStripMenuItem.Image = global::magazyn.Properties.Resources.instrukcja;
            this.instrukcjaToolStripMenuItem.Name = "instrukcjaToolStripMenuItem";
            this.instrukcjaToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.instrukcjaToolStripMenuItem.Text = "&Instrukcja";
            this.instrukcjaToolStripMenuItem.Click += new System.EventHandler(this.instrukcjaToolStripMenuItem_Click);
            // 
            // pytaniaIOdpowiedziToolStripMenuItem
            // 
            this.pytaniaIOdpowiedziToolStripMenuItem.Image = global::magazyn.Properties.Resources.pytania_i_odpowiedzi;
            this.pytaniaIOdpowiedziToolStripMenuItem.Name = "pytaniaIOdpowiedziToolStripMenuItem";
            this.pytaniaIOdpowiedziToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.pytaniaIOdpowiedziToolStripMenuItem.Text = "&Pytania i odpowiedzi";
            this.pytaniaIOdpowiedziToolStripMenuItem.Click += new System.EventHandler(this.pytaniaIOdpowiedziToolStripMenuItem_Click);
            // 
            // kontrolaINaprawaStanówTowarówToolStripMenuItem
            // 
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem.Image = global::magazyn.Properties.Resources.kontrola_i_naprawa;
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem.Name = "kontrolaINaprawaStanówTowarówToolStripMenuItem";
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem.Text = "&Kontrola i naprawa danych programu";
            this.kontrolaINaprawaStanówTowarówToolStripMenuItem.Click += new System.EventHandler(this.mnuKontrola_Click);
            // 
            // mnuDbOptimize
            // 
            this.mnuDbOptimize.Image = global::magazyn.Properties.Resources.optymalizacja_bazy;
            this.mnuDbOptimize.Name = "mnuDbOptimize";
            this.mnuDbOptimize.Size = new System.Drawing.Size(320, 22);
            this.mnuDbOptimize.Text = "Op&tymalizacja bazy danych";
            this.mnuDbOptimize.Click += new System.EventHandler(this.mnuDbOptimize_Click);
            // 
            // mnuArchivizeDocuments
            // 
            this.mnuArchivizeDocuments.Image = global::magazyn.Properties.Resources.archive_doc;
            this.mnuArchivizeDocuments.Name = "mnuArchivizeDocuments";
            this.mnuArchivizeDocuments.Size = new System.Drawing.Size(320, 22);
            this.mnuArchivizeDocuments.Text = "Archiwizacja dokumentów";
            this.mnuArchivizeDocuments.Click += new System.EventHandler(this.mnuArchivizeDocuments_Click);
            // 
            // mnuSendDBToUs
            // 
            this.mnuSendDBToUs.Image = global::magazyn.Properties.Resources.email20;
            this.mnuSendDBToUs.Name = "mnuSendDBToUs";
            this.mnuSendDBToUs.Size = new System.Drawing.Size(320, 22);
            this.mnuSendDBToUs.Text = "Wyślij bazę do producenta";
            this.mnuSendDBToUs.Click += new System.EventHandler(this.mnuSendDBToUs_Click);
            // 
            // mnuRestorePrintLayouts
            // 
            this.mnuRestorePrintLayouts.Image = global::magazyn.Properties.Resources.przywrocenie_domyslnych_szablonow_wydrukow;
            this.mnuRestorePrintLayouts.Name = "mnuRestorePrintLayouts";
            this.mnuRestorePrintLayouts.Size = new System.Drawing.Size(320, 22);
            this.mnuRestorePrintLayouts.Text = "Przywrócenie domyślnych szablonów wydruku";
            this.mnuRestorePrintLayouts.Click += new System.EventHandler(this.mnuRestorePrintLayouts_Click);
            // 
            // mnuFunkcjeDedykowane
            // 
            this.mnuFunkcjeDedykowane.Image = global::magazyn.Properties.Resources.funkcje_dedykowane;
            this.mnuFunkcjeDedykowane.Name = "mnuFunkcjeDedykowane";
            this.mnuFunkcjeDedykowane.Size = new System.Drawing.Size(320, 22);
            this.mnuFunkcjeDedykowane.Text = "&Funkcje dedykowane";
            this.mnuFunkcjeDedykowane.Click += new System.EventHandler(this.mnuFunkcjeDedykowane_Click);
            // 
            // mnuShortcuts
            // 
            this.mnuShortcuts.Image = global::magazyn.Properties.Resources.klawisze_skrotow;
            this.mnuShortcuts.Name = "mnuShortcuts";
            this.mnuShortcuts.Size = new System.Drawing.Size(320, 22);
            this.mnuShortcuts.Text = "Klawisze skrótów";
            this.mnuShortcuts.Click += new System.EventHandler(this.mnuShortcuts_Click);
            // 
            // oProgramieToolStripMenuItem
            // 
            this.oProgramieToolStripMenuItem.Image = global::magazyn.Properties.Resources.Selvario32;
            this.oProgramieToolStripMenuItem.Name = "oProgramieToolStripMenuItem";
            this.oProgramieToolStripMenuItem.Size = new System.Drawing.Size(320, 22);
            this.oProgramieToolStripMenuItem.Text = "&O Programie";
            this.oProgramieToolStripMenuItem.Click += new System.EventHandler(this.oProgramieToolStripMenuItem_Click);
            // 
            // mnuExportToOptimaBelbevik
            // 
            this.mnuExportToOptimaBelbevik.Image = global::magazyn.Properties.Resources.export_do_Optima;
            this.mnuExportToOptimaBelbevik.Name = "mnuExportToOptimaBelbevik";
            this.mnuExportToOptimaBelbevik.Size = new System.Drawing.Size(320, 22);
            this.mnuExportToOptimaBelbevik.Text = "Eksport do Optima";
            this.mnuExportToOptimaBelbevik.Visible = false;
            this.mnuExportToOptimaBelbevik.Click += new System.EventHandler(this.mnuExportToOptimaBelbevik_Click);
            // 
            // mainToolbar
            // 
            this.mainToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.mainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOtworzMagazyn,
            this.btnWyszukiwanie,
            this.btnKartotekaTowarow,
            this.toolStripSeparator1,
            this.btnNowyPZ,
            this.btnNowyWZ,
            this.btnNowaKPZ,
            this.btnNowaKWZ,
            this.btnNowaKorekta,
            this.btnNowyMM,
            this.btnNowaPrzecena,
            this.btnNowyPW,
            this.btnNowyRW,
            this.btnRemanent,
            this.toolStripSeparator2,
            this.tsbSuppOrder,
            this.tsbOffer,
            this.tsbRecOrder,
            this.toolStripSeparator5,
            this.btnNewProforma,
            this.btnSellDocumentWizard,
            this.btnNewInvoice,
            this.btnNewInvoiceCorr,
            this.btnNewReceipt,
            this.toolStripSeparator7,
            this.btnNewRentalDocument,
            this.btnNewRentRenturnDocument,
            this.toolStripSeparator10,
            this.btnNewReservation,
            this.toolStripSeparator14,
            this.btnHistoriaTowaru,
            this.btnStanMagazynu,
            this.btnDatyWaznosci,
            this.btnZysk,
            this.btnUstawienia});
            this.mainToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mainToolbar.Location = new System.Drawing.Point(0, 24);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(956, 78);
            this.mainToolbar.TabIndex = 1;
            this.mainToolbar.TabStop = true;
            this.mainToolbar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mainToolbar_MouseClick);
            // 
            // btnOtworzMagazyn
            // 
            this.btnOtworzMagazyn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOtworzMagazyn.Image = global::magazyn.Properties.Resources.OtworzMagazyn;
            this.btnOtworzMagazyn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOtworzMagazyn.Name = "btnOtworzMagazyn";
            this.btnOtworzMagazyn.Size = new System.Drawing.Size(36, 36);
            this.btnOtworzMagazyn.Text = "Otwórz magazyn";
            this.btnOtworzMagazyn.ToolTipText = "Otwórz magazyn";
            this.btnOtworzMagazyn.Click += new System.EventHandler(this.otwórzMagazynToolStripMenuItem_Click);
            // 
            // btnWyszukiwanie
            // 
            this.btnWyszukiwanie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnWyszukiwanie.Enabled = false;
            this.btnWyszukiwanie.Image = global::magazyn.Properties.Resources.Wyszukiwanie;
            this.btnWyszukiwanie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWyszukiwanie.Name = "btnWyszukiwanie";
            this.btnWyszukiwanie.Size = new System.Drawing.Size(36, 36);
            this.btnWyszukiwanie.Text = "Wyszukiwanie";
            this.btnWyszukiwanie.ToolTipText = "Wyszukiwanie";
            this.btnWyszukiwanie.Click += new System.EventHandler(this.znajdźTowarToolStripMenuItem_Click);
            // 
            // btnKartotekaTowarow
            // 
            this.btnKartotekaTowarow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnKartotekaTowarow.Enabled = false;
            this.btnKartotekaTowarow.Image = global::magazyn.Properties.Resources.KartotekaTowarow;
            this.btnKartotekaTowarow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnKartotekaTowarow.Name = "btnKartotekaTowarow";
            this.btnKartotekaTowarow.Size = new System.Drawing.Size(36, 36);
            this.btnKartotekaTowarow.Text = "Kartoteka towarów";
            this.btnKartotekaTowarow.ToolTipText = "Kartoteka towarów";
            this.btnKartotekaTowarow.Click += new System.EventHandler(this.kartotekaTowarówToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // btnNowyPZ
            // 
            this.btnNowyPZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowyPZ.Enabled = false;
            this.btnNowyPZ.Image = global::magazyn.Properties.Resources.NowyPZ;
            this.btnNowyPZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowyPZ.Name = "btnNowyPZ";
            this.btnNowyPZ.Size = new System.Drawing.Size(36, 36);
            this.btnNowyPZ.Text = "Nowy dokument PZ ";
            this.btnNowyPZ.ToolTipText = "Nowy dokument PZ";
            this.btnNowyPZ.Click += new System.EventHandler(this.btnNowyPZ_Click);
            // 
            // btnNowyWZ
            // 
            this.btnNowyWZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowyWZ.Enabled = false;
            this.btnNowyWZ.Image = global::magazyn.Properties.Resources.NowyWZ;
            this.btnNowyWZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowyWZ.Name = "btnNowyWZ";
            this.btnNowyWZ.Size = new System.Drawing.Size(36, 36);
            this.btnNowyWZ.Text = "Nowy dokument WZ";
            this.btnNowyWZ.ToolTipText = "Nowy dokument WZ";
            this.btnNowyWZ.Click += new System.EventHandler(this.btnNowyWZ_Click);
            // 
            // btnNowaKPZ
            // 
            this.btnNowaKPZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowaKPZ.Enabled = false;
            this.btnNowaKPZ.Image = global::magazyn.Properties.Resources.NowaKPZ;
            this.btnNowaKPZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowaKPZ.Name = "btnNowaKPZ";
            this.btnNowaKPZ.Size = new System.Drawing.Size(36, 36);
            this.btnNowaKPZ.Text = "Korekta PZ";
            this.btnNowaKPZ.ToolTipText = "Korekta PZ";
            this.btnNowaKPZ.Click += new System.EventHandler(this.btnNowaKPZ_Click);
            // 
            // btnNowaKWZ
            // 
            this.btnNowaKWZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowaKWZ.Enabled = false;
            this.btnNowaKWZ.Image = global::magazyn.Properties.Resources.NowaKWZ;
            this.btnNowaKWZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowaKWZ.Name = "btnNowaKWZ";
            this.btnNowaKWZ.Size = new System.Drawing.Size(36, 36);
            this.btnNowaKWZ.Text = "Korekta WZ";
            this.btnNowaKWZ.ToolTipText = "Korekta WZ";
            this.btnNowaKWZ.Click += new System.EventHandler(this.btnNowaKWZ_Click);
            // 
            // btnNowaKorekta
            // 
            this.btnNowaKorekta.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowaKorekta.Enabled = false;
            this.btnNowaKorekta.Image = global::magazyn.Properties.Resources.NowaKorekta;
            this.btnNowaKorekta.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowaKorekta.Name = "btnNowaKorekta";
            this.btnNowaKorekta.Size = new System.Drawing.Size(36, 36);
            this.btnNowaKorekta.Text = "Nowa korekta stanu magazynu";
            this.btnNowaKorekta.ToolTipText = "Nowa korekta stanu magazynu";
            this.btnNowaKorekta.Click += new System.EventHandler(this.btnNowaKorekta_Click);
            // 
            // btnNowyMM
            // 
            this.btnNowyMM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowyMM.Enabled = false;
            this.btnNowyMM.Image = global::magazyn.Properties.Resources.NowyMM;
            this.btnNowyMM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowyMM.Name = "btnNowyMM";
            this.btnNowyMM.Size = new System.Drawing.Size(36, 36);
            this.btnNowyMM.Text = "Nowe przesunięcie międzymagazynowe (MM)";
            this.btnNowyMM.ToolTipText = "Nowe przesunięcie międzymagazynowe (MM)";
            this.btnNowyMM.Click += new System.EventHandler(this.btnNowyMM_Click);
            // 
            // btnNowaPrzecena
            // 
            this.btnNowaPrzecena.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowaPrzecena.Enabled = false;
            this.btnNowaPrzecena.Image = global::magazyn.Properties.Resources.NowaPrzecena;
            this.btnNowaPrzecena.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowaPrzecena.Name = "btnNowaPrzecena";
            this.btnNowaPrzecena.Size = new System.Drawing.Size(36, 36);
            this.btnNowaPrzecena.Text = "Nowa przecena";
            this.btnNowaPrzecena.ToolTipText = "Nowa przecena";
            this.btnNowaPrzecena.Click += new System.EventHandler(this.btnNowaPrzecena_Click);
            // 
            // btnNowyPW
            // 
            this.btnNowyPW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowyPW.Enabled = false;
            this.btnNowyPW.Image = global::magazyn.Properties.Resources.NowyPW;
            this.btnNowyPW.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowyPW.Name = "btnNowyPW";
            this.btnNowyPW.Size = new System.Drawing.Size(36, 36);
            this.btnNowyPW.Text = "Nowy przychód wewnętrzny PW";
            this.btnNowyPW.ToolTipText = "Nowy przychód wewnętrzny PW";
            this.btnNowyPW.Click += new System.EventHandler(this.btnNowyPW_Click);
            // 
            // btnNowyRW
            // 
            this.btnNowyRW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNowyRW.Enabled = false;
            this.btnNowyRW.Image = global::magazyn.Properties.Resources.NowyRW;
            this.btnNowyRW.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNowyRW.Name = "btnNowyRW";
            this.btnNowyRW.Size = new System.Drawing.Size(36, 36);
            this.btnNowyRW.Text = "Nowy rozchód wewnętrzny RW";
            this.btnNowyRW.ToolTipText = "Nowy rozchód wewnętrzny RW";
            this.btnNowyRW.Click += new System.EventHandler(this.btnNowyRW_Click);
            // 
            // btnRemanent
            // 
            this.btnRemanent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRemanent.DoubleClickEnabled = true;
            this.btnRemanent.Enabled = false;
            this.btnRemanent.Image = global::magazyn.Properties.Resources.Remanent;
            this.btnRemanent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemanent.Name = "btnRemanent";
            this.btnRemanent.Size = new System.Drawing.Size(36, 36);
            this.btnRemanent.Text = "Nowy remanent";
            this.btnRemanent.ToolTipText = "Nowy remanent";
            this.btnRemanent.Click += new System.EventHandler(this.utwórzNowyToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsbSuppOrder
            // 
            this.tsbSuppOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSuppOrder.Enabled = false;
            this.tsbSuppOrder.Image = ((System.Drawing.Image)(resources.GetObject("tsbSuppOrder.Image")));
            this.tsbSuppOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSuppOrder.Name = "tsbSuppOrder";
            this.tsbSuppOrder.Size = new System.Drawing.Size(36, 36);
            this.tsbSuppOrder.Tag = "Zamówienia";
            this.tsbSuppOrder.Text = "Zamówienie do dostawcy";
            this.tsbSuppOrder.Click += new System.EventHandler(this.tsbSuppOrder_Click);
            // 
            // tsbOffer
            // 
            this.tsbOffer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOffer.Enabled = false;
            this.tsbOffer.Image = ((System.Drawing.Image)(resources.GetObject("tsbOffer.Image")));
            this.tsbOffer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOffer.Name = "tsbOffer";
            this.tsbOffer.Size = new System.Drawing.Size(36, 36);
            this.tsbOffer.Tag = "Zamówienia";
            this.tsbOffer.Text = "Oferta";
            this.tsbOffer.Click += new System.EventHandler(this.tsbOffer_Click);
            // 
            // tsbRecOrder
            // 
            this.tsbRecOrder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRecOrder.Enabled = false;
            this.tsbRecOrder.Image = ((System.Drawing.Image)(resources.GetObject("tsbRecOrder.Image")));
            this.tsbRecOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRecOrder.Name = "tsbRecOrder";
            this.tsbRecOrder.Size = new System.Drawing.Size(36, 36);
            this.tsbRecOrder.Tag = "Zamówienia";
            this.tsbRecOrder.Text = "Zamówienie od odbiorcy";
            this.tsbRecOrder.Click += new System.EventHandler(this.tsbRecOrder_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 23);
            // 
            // btnNewProforma
            // 
            this.btnNewProforma.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewProforma.Enabled = false;
            this.btnNewProforma.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProforma.Image")));
            this.btnNewProforma.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewProforma.Name = "btnNewProforma";
            this.btnNewProforma.Size = new System.Drawing.Size(36, 36);
            this.btnNewProforma.Text = "Nowa faktura proforma";
            this.btnNewProforma.Click += new System.EventHandler(this.btnNewProforma_Click);
            // 
            // btnSellDocumentWizard
            // 
            this.btnSellDocumentWizard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSellDocumentWizard.Enabled = false;
            this.btnSellDocumentWizard.Image = ((System.Drawing.Image)(resources.GetObject("btnSellDocumentWizard.Image")));
            this.btnSellDocumentWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSellDocumentWizard.Name = "btnSellDocumentWizard";
            this.btnSellDocumentWizard.Size = new System.Drawing.Size(36, 36);
            this.btnSellDocumentWizard.Text = "Kreator faktur";
            this.btnSellDocumentWizard.Click += new System.EventHandler(this.btnSellDocumentWizard_Click);
            // 
            // btnNewInvoice
            // 
            this.btnNewInvoice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewInvoice.Enabled = false;
            this.btnNewInvoice.Image = ((System.Drawing.Image)(resources.GetObject("btnNewInvoice.Image")));
            this.btnNewInvoice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewInvoice.Name = "btnNewInvoice";
            this.btnNewInvoice.Size = new System.Drawing.Size(36, 36);
            this.btnNewInvoice.Text = "Nowa faktura";
            this.btnNewInvoice.ToolTipText = "Nowa faktura";
            this.btnNewInvoice.Click += new System.EventHandler(this.btnNewInvoice_Click);
            // 
            // btnNewInvoiceCorr
            // 
            this.btnNewInvoiceCorr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewInvoiceCorr.Enabled = false;
            this.btnNewInvoiceCorr.Image = ((System.Drawing.Image)(resources.GetObject("btnNewInvoiceCorr.Image")));
            this.btnNewInvoiceCorr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewInvoiceCorr.Name = "btnNewInvoiceCorr";
            this.btnNewInvoiceCorr.Size = new System.Drawing.Size(36, 36);
            this.btnNewInvoiceCorr.Text = "Nowa faktura korygująca";
            this.btnNewInvoiceCorr.Click += new System.EventHandler(this.btnNewInvoiceCorr_Click);
            // 
            // btnNewReceipt
            // 
            this.btnNewReceipt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewReceipt.Enabled = false;
            this.btnNewReceipt.Image = ((System.Drawing.Image)(resources.GetObject("btnNewReceipt.Image")));
            this.btnNewReceipt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewReceipt.Name = "btnNewReceipt";
            this.btnNewReceipt.Size = new System.Drawing.Size(36, 36);
            this.btnNewReceipt.Text = "Nowy paragon";
            this.btnNewReceipt.Click += new System.EventHandler(this.btnNewReceipt_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 23);
            // 
            // btnNewRentalDocument
            // 
            this.btnNewRentalDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewRentalDocument.Enabled = false;
            this.btnNewRentalDocument.Image = global::magazyn.Properties.Resources.Wypożyczenie;
            this.btnNewRentalDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewRentalDocument.Name = "btnNewRentalDocument";
            this.btnNewRentalDocument.Size = new System.Drawing.Size(36, 36);
            this.btnNewRentalDocument.Text = "Nowe Wypożyczenie";
            this.btnNewRentalDocument.Click += new System.EventHandler(this.btnNewRentalDocument_Click);
            // 
            // btnNewRentRenturnDocument
            // 
            this.btnNewRentRenturnDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewRentRenturnDocument.Enabled = false;
            this.btnNewRentRenturnDocument.Image = global::magazyn.Properties.Resources.ZwrotWypożyczenia;
            this.btnNewRentRenturnDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewRentRenturnDocument.Name = "btnNewRentRenturnDocument";
            this.btnNewRentRenturnDocument.Size = new System.Drawing.Size(36, 36);
            this.btnNewRentRenturnDocument.Text = "Nowy Zwrot Wypożyczenia";
            this.btnNewRentRenturnDocument.Click += new System.EventHandler(this.btnNewRentRenturnDocument_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 23);
            // 
            // btnNewReservation
            // 
            this.btnNewReservation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewReservation.Image = global::magazyn.Properties.Resources.Rezerwacja_32;
            this.btnNewReservation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewReservation.Name = "btnNewReservation";
            this.btnNewReservation.Size = new System.Drawing.Size(36, 36);
            this.btnNewReservation.Text = "Nowa rezerwacja";
            this.btnNewReservation.Click += new System.EventHandler(this.btnNewReservation_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 23);
            // 
            // btnHistoriaTowaru
            // 
            this.btnHistoriaTowaru.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHistoriaTowaru.Enabled = false;
            this.btnHistoriaTowaru.Image = global::magazyn.Properties.Resources.HistoriaTowaru;
            this.btnHistoriaTowaru.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHistoriaTowaru.Name = "btnHistoriaTowaru";
            this.btnHistoriaTowaru.Size = new System.Drawing.Size(36, 36);
            this.btnHistoriaTowaru.Text = "Historia towarów";
            this.btnHistoriaTowaru.Click += new System.EventHandler(this.historiaTowaruToolStripMenuItem_Click);
            // 
            // btnStanMagazynu
            // 
            this.btnStanMagazynu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStanMagazynu.Enabled = false;
            this.btnStanMagazynu.Image = global::magazyn.Properties.Resources.StanMagazynu;
            this.btnStanMagazynu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStanMagazynu.Name = "btnStanMagazynu";
            this.btnStanMagazynu.Size = new System.Drawing.Size(36, 36);
            this.btnStanMagazynu.Text = "Stan magazynu w dniu";
            this.btnStanMagazynu.ToolTipText = "Stan magazynu w dniu";
            this.btnStanMagazynu.Click += new System.EventHandler(this.stanMagazynuToolStripMenuItem_Click);
            // 
            // btnDatyWaznosci
            // 
            this.btnDatyWaznosci.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDatyWaznosci.Enabled = false;
            this.btnDatyWaznosci.Image = ((System.Drawing.Image)(resources.GetObject("btnDatyWaznosci.Image")));
            this.btnDatyWaznosci.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDatyWaznosci.Name = "btnDatyWaznosci";
            this.btnDatyWaznosci.Size = new System.Drawing.Size(36, 36);
            this.btnDatyWaznosci.Text = "Daty ważności towaru";
            this.btnDatyWaznosci.Click += new System.EventHandler(this.btnDatyWaznosci_Click);
            // 
            // btnZysk
            // 
            this.btnZysk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZysk.Enabled = false;
            this.btnZysk.Image = global::magazyn.Properties.Resources.Zysk;
            this.btnZysk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZysk.Name = "btnZysk";
            this.btnZysk.Size = new System.Drawing.Size(36, 36);
            this.btnZysk.Text = "Wyniki";
            this.btnZysk.ToolTipText = "Zysk ze sprzedaży";
            this.btnZysk.Click += new System.EventHandler(this.wynikiToolStripMenuItem_Click);
            // 
            // btnUstawienia
            // 
            this.btnUstawienia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUstawienia.Image = global::magazyn.Properties.Resources.Ustawienia;
            this.btnUstawienia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUstawienia.Name = "btnUstawienia";
            this.btnUstawienia.Size = new System.Drawing.Size(36, 36);
            this.btnUstawienia.Text = "Ustawienia";
            this.btnUstawienia.Click += new System.EventHandler(this.btnUstawienia_Click);
            // 
            // utworzBackupDialog
            // 
            this.utworzBackupDialog.Description = "Wybór katalogu do archiwizacji";
            // 
            // przywrocBackupDialog
            // 
            this.przywrocBackupDialog.Description = "Wybór katalogu do dearchiwizacji bazy";
            this.przywrocBackupDialog.ShowNewFolderButton = false;
            // 
            // tmrOdswierzanieLicencji
            // 
            this.tmrOdswierzanieLicencji.Enabled = true;
            this.tmrOdswierzanieLicencji.Interval = 60000;
            this.tmrOdswierzanieLicencji.Tick += new System.EventHandler(this.tmrOdswierzanieLicencji_Tick);
            // 
            // mdiTabControl
            // 
            this.mdiTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.mdiTabControl.Location = new System.Drawing.Point(0, 63);
            this.mdiTabControl.Name = "mdiTabControl";
            this.mdiTabControl.Size = new System.Drawing.Size(956, 24);
            this.mdiTabControl.TabIndex = 3;
            // 
            // strpPEF
            // 
            this.strpPEF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslblTitle,
            this.sslblMessage,
            this.sslblNoMessages,
            this.ssbtnMessages,
            this.sslblDocuments,
            this.sslblNoDocuments,
            this.ssbtnDocuments,
            this.sslblError,
            this.sslblCheckTimeLabel,
            this.sslblCheckTime,
            this.ssbtnCheck});
            this.strpPEF.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.strpPEF.Location = new System.Drawing.Point(0, 407);
            this.strpPEF.Name = "strpPEF";
            this.strpPEF.ShowItemToolTips = true;
            this.strpPEF.Size = new System.Drawing.Size(956, 24);
            this.strpPEF.TabIndex = 5;
            this.strpPEF.Visible = false;
            // 
            // sslblTitle
            // 
            this.sslblTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.sslblTitle.Name = "sslblTitle";
            this.sslblTitle.Size = new System.Drawing.Size(61, 19);
            this.sslblTitle.Text = "e-Faktury";
            // 
            // sslblMessage
            // 
            this.sslblMessage.Name = "sslblMessage";
            this.sslblMessage.Size = new System.Drawing.Size(92, 19);
            this.sslblMessage.Text = "Powiadomienia:";
            // 
            // sslblNoMessages
            // 
            this.sslblNoMessages.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslblNoMessages.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.sslblNoMessages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.sslblNoMessages.Name = "sslblNoMessages";
            this.sslblNoMessages.Size = new System.Drawing.Size(35, 19);
            this.sslblNoMessages.Text = "brak";
            // 
            // ssbtnMessages
            // 
            this.ssbtnMessages.AutoToolTip = false;
            this.ssbtnMessages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssmnuSetMessagesAsRead,
            this.toolStripSeparator20});
            this.ssbtnMessages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ssbtnMessages.ForeColor = System.Drawing.Color.Red;
            this.ssbtnMessages.Image = global::magazyn.Properties.Resources.bell;
            this.ssbtnMessages.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ssbtnMessages.Name = "ssbtnMessages";
            this.ssbtnMessages.Size = new System.Drawing.Size(201, 22);
            this.ssbtnMessages.Text = "Masz nowe powiadomienia: 2";
            this.ssbtnMessages.Visible = false;
            this.ssbtnMessages.ButtonClick += new System.EventHandler(this.ssbtnMessages_ButtonClick);
            // 
            // ssmnuSetMessagesAsRead
            // 
            this.ssmnuSetMessagesAsRead.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ssmnuSetMessagesAsRead.Name = "ssmnuSetMessagesAsRead";
            this.ssmnuSetMessagesAsRead.Size = new System.Drawing.Size(254, 22);
            this.ssmnuSetMessagesAsRead.Text = "Oznacz wszystkie jako przeczytane";
            this.ssmnuSetMessagesAsRead.Click += new System.EventHandler(this.ssmnuSetMessagesAsRead_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(251, 6);
            // 
            // sslblDocuments
            // 
            this.sslblDocuments.Name = "sslblDocuments";
            this.sslblDocuments.Size = new System.Drawing.Size(145, 19);
            this.sslblDocuments.Text = "Dokumenty do odebrania:";
            this.sslblDocuments.Visible = false;
            // 
            // sslblNoDocuments
            // 
            this.sslblNoDocuments.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslblNoDocuments.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.sslblNoDocuments.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.sslblNoDocuments.Name = "sslblNoDocuments";
            this.sslblNoDocuments.Size = new System.Drawing.Size(35, 19);
            this.sslblNoDocuments.Text = "brak";
            // 
            // ssbtnDocuments
            // 
            this.ssbtnDocuments.AutoToolTip = false;
            this.ssbtnDocuments.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssmnuGetAllDocuments,
            this.toolStripSeparator21});
            this.ssbtnDocuments.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ssbtnDocuments.ForeColor = System.Drawing.Color.Red;
            this.ssbtnDocuments.Image = global::magazyn.Properties.Resources.bell;
            this.ssbtnDocuments.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ssbtnDocuments.Name = "ssbtnDocuments";
            this.ssbtnDocuments.Size = new System.Drawing.Size(181, 22);
            this.ssbtnDocuments.Text = "Masz nowe dokumenty: 2";
            this.ssbtnDocuments.Visible = false;
            this.ssbtnDocuments.ButtonClick += new System.EventHandler(this.ssbtnDocuments_ButtonClick);
            // 
            // ssmnuGetAllDocuments
            // 
            this.ssmnuGetAllDocuments.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ssmnuGetAllDocuments.Name = "ssmnuGetAllDocuments";
            this.ssmnuGetAllDocuments.Size = new System.Drawing.Size(167, 22);
            this.ssmnuGetAllDocuments.Text = "Odbierz wszystkie";
            this.ssmnuGetAllDocuments.Click += new System.EventHandler(this.ssmnuGetAllDocuments_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(164, 6);
            // 
            // sslblError
            // 
            this.sslblError.ForeColor = System.Drawing.Color.Red;
            this.sslblError.Name = "sslblError";
            this.sslblError.Size = new System.Drawing.Size(10, 19);
            this.sslblError.Text = ".";
            this.sslblError.Visible = false;
            this.sslblError.Click += new System.EventHandler(this.tslblError_Click);
            // 
            // sslblCheckTimeLabel
            // 
            this.sslblCheckTimeLabel.Name = "sslblCheckTimeLabel";
            this.sslblCheckTimeLabel.Size = new System.Drawing.Size(122, 19);
            this.sslblCheckTimeLabel.Text = "Ostatnie sprawdzenie:";
            // 
            // sslblCheckTime
            // 
            this.sslblCheckTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslblCheckTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.sslblCheckTime.Name = "sslblCheckTime";
            this.sslblCheckTime.Size = new System.Drawing.Size(14, 19);
            this.sslblCheckTime.Text = ".";
            // 
            // ssbtnCheck
            // 
            this.ssbtnCheck.AutoToolTip = false;
            this.ssbtnCheck.DropDownButtonWidth = 0;
            this.ssbtnCheck.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.ssbtnCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ssbtnCheck.Name = "ssbtnCheck";
            this.ssbtnCheck.Size = new System.Drawing.Size(72, 22);
            this.ssbtnCheck.Text = "Sprawdź";
            this.ssbtnCheck.ButtonClick += new System.EventHandler(this.ssbtnCheck_ButtonClick);
            // 
            // ctxCustomizeUI
            // 
            this.ctxCustomizeUI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGustomizeUI});
            this.ctxCustomizeUI.Name = "ctxCustomizeUI";
            this.ctxCustomizeUI.Size = new System.Drawing.Size(121, 26);
            // 
            // mnuGustomizeUI
            // 
            this.mnuGustomizeUI.Name = "mnuGustomizeUI";
            this.mnuGustomizeUI.Size = new System.Drawing.Size(120, 22);
            this.mnuGustomizeUI.Text = "Dostosuj";
            this.mnuGustomizeUI.Click += new System.EventHandler(this.mnuCustomizeUI_Click);
            // 
            // strpKsef
            // 
            this.strpKsef.Location = new System.Drawing.Point(0, 409);
            this.strpKsef.Name = "strpKsef";
            this.strpKsef.Size = new System.Drawing.Size(956, 22);
            this.strpKsef.TabIndex = 7;
            this.strpKsef.Text = "ksefStatusStrip1";
            // 
            // ksefToolTip
            // 
            this.ksefToolTip.IsBalloon = true;
            this.ksefToolTip.ShowAlways = true;
            this.ksefToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ksefToolTip.ToolTipTitle = "KSeF";
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 431);
            this.Controls.Add(this.strpKsef);
            this.Controls.Add(this.strpPEF);
            this.Controls.Add(this.mdiTabControl);
            this.Controls.Add(this.mainToolbar);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "frmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmMain_MdiChildActivate);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.mainToolbar.ResumeLayout(false);
            this.mainToolbar.PerformLayout();
            this.strpPEF.ResumeLayout(false);
            this.strpPEF.PerformLayout();
            this.ctxCustomizeUI.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
