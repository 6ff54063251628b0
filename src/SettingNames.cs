/*
 * Defines one sealed class of public string constants that spell the setting names the program
 * looks up, plus a few value texts such as the yes and no answers and three item ordering options
 * in a nested class. There are no methods, fields with state or call order here; the class only
 * gives each string one shared spelling. Because each member is const, its text is copied into
 * every assembly that uses it when that assembly is compiled.
 */
namespace magazyn
{
	/// <summary>
	/// Sealed, so it cannot be derived from. Its members are const, so they are reached through the
	/// type name, as in SettingNames.UseVAT. A const string is baked into each consuming assembly
	/// at build time, so after a value is changed, every assembly that reads it must be rebuilt or
	/// it keeps the old text. Being const, these values can also appear in switch case labels and
	/// attribute arguments, which a static readonly field cannot.
	/// </summary>
	public sealed class SettingNames
	{

	    /// <summary>
	    /// For most members the text equals the identifier, but not for all. Renaming an identifier
	    /// leaves the stored text unchanged. Editing the quoted text changes the key every caller
	    /// sees, so any setting already saved under the old spelling is no longer matched.
	    /// </summary>
	    public const string RabatNaWZ = "RabatNaWZ";
	    public const string RodzajeTransportu = "RodzajeTransportu";
	    public const string ObslugaOpakowan = "ObslugaOpakowan";
	    public const string WarehouseLocations = "WarehouseLocations";
	    public const string Serie = "Serie";
	    public const string SumowanieNaDokumentach = "SumowanieNaDokumentach";
        public const string GrupyKosztow = "GrupyKosztow";
        public const string AutoCreateItemsOnPZ = "AutoCreateItemsOnPZ";

	    /// <summary>
	    /// The value is the word Settings, not a setting key like its neighbours.
	    /// </summary>
	    public const string Name = "Settings";
		public const string WidocznoscCen = "WidocznoscCen";
		public const string RunWithWizard = "RunWithWizard";
		public const string PrintWithDate = "PrintWithDate";
		/// <summary>
		/// The identifier spells Sygnature, but the string spells Signature. Only the string is
		/// seen by callers comparing text, so correct only the identifier if needed, never the
		/// value.
		/// </summary>
		public const string PrintWithSygnature = "PrintWithSignature";
		public const string DedicatedFieldPrecision = "DedicatedFieldPrecision";
		public const string UseVAT = "UseVAT";
		public const string PricesMode = "PricesMode";
		/// <summary>
		/// The identifier carries a Sell prefix that the string lacks. The stored text is
		/// InvoiceAlgorithm, while its purchase counterpart keeps the full PurchaseInvoiceAlgorithm
		/// text.
		/// </summary>
		public const string SellInvoiceAlgorithm = "InvoiceAlgorithm";
        public const string PurchaseInvoiceAlgorithm = "PurchaseInvoiceAlgorithm";
	    public const string ShowRoundingsOnReports = "ShowRoundingsOnReports";
	    public const string SeparateLinesOnWZ = "SeparateLinesOnWZ";
		/// <summary>
		/// These two values are Polish words rather than copies of their identifiers. Any equality
		/// check against Yes matches only the exact text Tak, and No matches only Nie.
		/// </summary>
		public const string Yes = "Tak";
		public const string No = "Nie";
	    /// <summary>
	    /// Unlike the plain keys around it, this value is wrapped in angle brackets and written in
	    /// upper case with an underscore, so it cannot collide with any of the identifier-style
	    /// strings here.
	    /// </summary>
	    public const string KatalogProgramu = "<KATALOG_PROGRAMU>";
		public const string SelectBestDiscount = "SelectBestDiscount";
		public const string UseDiscounts = "UseDiscounts";
        public const string BlockSrcWarehouseOnMM = "BlockSrcWarehouseOnMM";
        public const string UseMinSellPrice = "UseMinSellPrice";
        public const string SerialsUniqueness = "SerialsUniqueness";
	    public const string DefaultCurrency = "DefaultCurrency";
	    /// <summary>
	    /// From here on, some currency key strings are shortened compared with their identifiers,
	    /// so search by the quoted text, not the identifier, when tracing stored data.
	    /// </summary>
	    public const string UseCurrenciesOnPZ = "UseCurrenciesOnPZ";
		//currencies
        public const string UseCurrenciesOnInvoicesAndOrders = "UseCurrenciesOnInvAndOrd";
        public const string AllowVatCurrencyChange = "AllowVatCurrencyChange";
		public const string ShowCurrencySymbolOnInvoices = "ShowCurrencySymbolOnInvoices";
		public const string ShowTabBar = "ShowTabBar";
		
		//new item template
		public const string NewItemDefaultUnit = "NewItemDefaultUnit";
		public const string NewItemDefaultVAT = "NewItemDefaultVAT";
		public const string NewItemDefaultGroup = "NewItemDefaultGroup";
        public const string UseRecentlySelectedTemplate = "UseRecentlySelectedTemplate";
        public const string WidocznoscCenZakupu = "WidocznoscCenZakupu";
        public const string WidocznoscCenZakupuWMagazynie = "WidocznoscCenZakupuWMagazynie";
		//drukowanie tabel
		public const string DrukowanieTabel = "DrukowanieTabel";
		public const string EksportowanieTabelDoExcela = "EksportowanieTabelDoExcela";
		public const string ViewAllMails = "ViewAllMails";
		public const string PreciseCollectorImport = "PreciseCollectorImport";
		public const string SendingMailsDefaultAction = "SendingMailsDefaultAction";
        public const string SendingMailsDefaultAddress = "SendingMailsDefaultAddress";
		public const string Logging = "Logging";
		public const string BELBEVIK = "BELBEVIK";

		/// <summary>
		/// Both this constant and the Monit variant below use shortened text, with FV and KPDocs
		/// standing where the identifiers spell out the words. The Monit text is the first text
		/// plus a Monit suffix.
		/// </summary>
		public const string UpdateInvoiceStatusBasedOnPaymentDocuments = "UpdateFVStatusBasedOnKPDocs";
		public const string UpdateInvoiceStatusBasedOnPaymentDocumentsMonit = "UpdateFVStatusBasedOnKPDocsMonit";
		public const string InactiveSessionTimeout = "InactiveSessionTimeout";
		public const string InactiveSessionLock = "InactiveSessionLock";
		public const string OpenExportedXlsFile = "OpenExportedXlsFile";
        public const string LormenexAlgoritmMap = "LormenexAlgoritmMap";
	    public const string KeepOneLocationOnDocuments = "KeepOneLocationOnDocuments";
        public const string MonitorInvoiceNumerationLeaks = "MonitorInvoiceNumerationLeaks";

        public const string InvoicePrecision = "InvoicePrecision";
		
		//bezpieczeństwo
        public const string StrongPasswords = "StrongPasswords";

		//raport na fiskalkę w PWW
        public const string UseFiscalPrintoutsOnReceipt = "UseFiscalPrintoutsOnReceipt";
		public const string ItemGroupingOnSellDocs = "ItemGroupingOnSellDocs";
        public const string AutoGenerateWZ = "AutoGenerateWZ";
        //pokaż okienko drukowania
        public const string ShowPrintDlgBeforePrintout = "ShowPrintDlgBeforePrintout";
        public const string AutoRefreshSearchForm = "AutoRefreshSearchForm";
        /// <summary>
        /// The Days and Date keys are two separate strings differing only in their last word.
        /// Mixing them up would read one value where the other is expected.
        /// </summary>
        public const string OptimizeDbDays = "OptimizeDbDays";
	    public const string OptimizeDbDate = "OptimizeDbDate";

        /// <summary>
        /// The stored text ends in WT, much shorter than the identifier, so a text search for the
        /// identifier will not find saved data under this key.
        /// </summary>
        public const string HideForeignTemplatesOnWarehouseDocuments = "HideForeignTemplatesWT";


        //komponenty towarów
        public const string AllowItemComponents = "AllowItemComponents";
        //wymuszaj kody kreskowe
	    public const string EnforceBarcodes = "EnforceBarcodes";
        public const string AutoGenerateBarcode = "AutoGenerateBarcode";
	    public const string UsePricesOnLibraries = "UsePricesOnLibraries";

        public const string AddItemAfterAccountSelect = "AddItemAfterAccountSelect";
        public const string AddItemOnDocumentLoad = "AddItemOnDocumentLoad";
        public const string IsGalbera = "IsGalbera";
        public const string BlockOrderedItems = "BlockOrderedItems";
	    public const string IsOBREREN = "IsOBREREN";
		public const string AllowItemNameChangeOnInvoices = "AllowItemNameChangeOnInvoices";
		public const string AutoCreateItemsWhileAddingToOrders = "AutoCreateItemsWhileAddingToOrders";

	    public const string BlockWhenInvoiceNumberOrderIsViolated = "BlockWhenInvoiceNumberOrderIsViolated;";
        public const string MetodaLiczeniaWartosci = "MetodaLiczeniaWartosci";


        // liczenie od poniedziałku do niedzieli zamiast od 1go do końca m-ca
        public const string UseWeekBasedDateControl = "UseWeekBasedDateControl";
        public const string BlockDocumentsForAdmins = "BlockDocumentsForAdmins";
	    public const string HideBtnPrintOnDocEditGTC = "HideBtnPrintOnDocEditGTC";
        public const string GenerateSeparateBarcodesForProducts = "GenerateSeparateBarcodesForProducts";
        public const string OptimizeSelvaRio = "OptimizeSelvaRio";
        public const string GridSettingsWarehouseDependent = "GridSettingsWarehouseDependent";
        public const string BlockDeletingNewDocsIfNoPermissions = "BlockDeletingNewDocsIfNoPermissions";
        public const string CalculateRentalCosts = "CalculateRentalCosts";
        public const string MaxDedColAttachmentSize = "MaxDedColAttachmentSize";
        /// <summary>
        /// The identifier spells EMail with a capital M, while the value spells Email. A
        /// case-sensitive comparison against EMailLogoName as text would fail, so only the
        /// constant's value should be used.
        /// </summary>
        public const string EMailLogoName = "EmailLogoName";
        public const string AutoUpdateWZPricesAfterPZModification = "AutoUpdateWZPricesAfterPZModification";
        public const string OpenFrmSearchAfterWarehouseOpended = "OpenFrmSearchAfterWarehouseOpended";
        public const string AllowEditDGCColumnSettings = "AllowEditDGCColumnSettings";
        public const string ArchiveXlsFilesAfterImport = "ArchiveXlsFilesAfterImport";
        public const string ArchiveXlsFilesDirName = "ArchiveXlsFilesDirName";
        public const string AllowNegativeStock = "AllowNegativeStock";

        public const string ItemBarcodeUniqueness = "ItemBarcodeUniqueness";
        public const string SynchronizedDbName = "SynchronizedDbName";
        public const string IsMPI = "IsMPI";
        /// <summary>
        /// The identifier is English, but the value is the Polish word Sortowanie plus
        /// NaDokumentach, so the two do not match when searched for.
        /// </summary>
        public const string DocumentTemplateItemsOrder = "SortowanieNaDokumentach";

        /// <summary>
        /// A public nested class, reachable as
        /// SettingNames.DocumentTemplateItemsOrderTypes.ItemName and so on. It holds three texts
        /// that, unlike the keys, contain spaces and Polish letters. Any comparison against them
        /// must keep that exact spelling, including the diacritics.
        /// </summary>
        public class DocumentTemplateItemsOrderTypes
        {
            /// <summary>
            /// Each of the three texts is distinct, so any match against them picks at most one of
            /// the three.
            /// </summary>
            public const string ItemName = "Nazwa Towaru";
            public const string AddedOrder = "Kolejność dodawania";
            public const string SortOrderDerievedFromDGC = "Sortuj jak w tabeli";
        }
        public const string DescRowsDefaultSettings = "DescRowsDefaultSettings";
        public const string DescRowsAlign = "DescRowsAlign";
        public const string DescRowsFontSize = "DescRowsFontSize";
        public const string DescRowsIsBold = "DescRowsIsBold";
        public const string DescRowsIsItalics = "DescRowsIsItalics";
        
        public const string FiscalItemLengthLimit = "FiscalItemLengthLimit";
        public const string FiscalUseSysNumber = "FiscalUseSysNumber";
        public const string OpenDrawerAfterFiscalPrintout = "OpenDrawerAfterFiscalPrintout";
        public const string FiscalPrintVatLetter = "FiscalPrintVatLetter";
        public const string AllowCurrencyChangeOnlyOnNewDocs = "AllowCurrencyChangeOnlyOnNewDocs";
        public const string BlockItemsOnProformaInvoices = "BlockItemsOnProformaInvoices";

        public const string AllowItemChangeOnExistingWZ = "AllowItemChangeOnExistingWZ";
        public const string AutoCalculateProductsPriceOnAssembly = "AutoCalculateProductsPriceOnAssembly";
        public const string Lansato = "Lansato";
        public const string AutoRecalculateCurrencyPricesOnInvoices = "AutoRecalculateCurrencyPricesOnInvoices";
        public const string SelviVik = "SelviVik";

        public const string AllowRollbackAssemblyDocuments = "AllowRollbackAssemblyDocuments";
        public const string AllowTwoStepAssembly = "AllowTwoStepAssembly";
        public const string BlockEmissionsOfReservedItems = "BlockEmissionsOfReservedItems";
        public const string AutoAddItemsWhileImportDocs = "AutoAddItemsWhileImportDocs";
        public const string CsvDataSeparator = "CsvDataSeparator";
        public const string IsEntalpia = "IsEntalpia";
        public const string AllowAddLackingLibrariesOnAssembly = "AllowAddLackingLibrariesOnAssembly";
        public const string CashReportsLimitedToPointOfSale = "CashReportsLimitedToPointOfSale";
        public const string SuggestMajorityLocation = "SuggestMajorityLocation";
        public const string UpdateDatabase = "UpdateDatabase";
        /// <summary>
        /// The WZ suffix exists only in the identifier. The stored text is plain
        /// AutoAssemblyProducts, while the FV variant below does carry its suffix in the text.
        /// </summary>
        public const string AutoAssemblyProductsWZ = "AutoAssemblyProducts";
        public const string AutoAssemblyProductsFV = "AutoAssemblyProductsFV";
        public const string AutoUpdateSuggestedPurchasePriceOnPZ = "AutoUpdateSuggestedPurchasePriceOnPZ";
        public const string AutoUpdateSuggestedPurchasePriceOnFVZ = "AutoUpdateSuggestedPurchasePriceOnFVZ";
        public const string ForceLocationSpecifying = "ForceLocationSpecifying";
        public const string ActivateDgcLinks = "ActivateDgcLinks";
        public const string AllowRollbackInterbranchTransfer = "AllowRollbackInterbranchTransfer";
        public const string IncludeProformaInOrderedItems = "IncludeProformaInOrderedItems";
        public const string IncludePriceListsWhileCopyingItem = "IncludePriceListsWhileCopyingItem";
        /// <summary>
        /// The identifier says LotNr, but the string says Series. The same holds for LotNrAsCombo
        /// below, whose text is SeriesAsCombo. Note that this differs from the separate Serie key
        /// near the top.
        /// </summary>
        public const string RequireLotNr = "RequireSeries";
        public const string IgnoreRequireLotNrForSNItems = "IgnoreRequireLotNrForSNItems";
        public const string LotNrAsCombo = "SeriesAsCombo";
        public const string LimitMaterialQty = "LimitMaterialQty";
        public const string BlockPriceRecalcOnWzIfRelatedToZO = "BlockPriceRecalcOnWzIfRelatedToZO";
        public const string AllowItemNameChangeOnOrders = "AllowItemNameChangeOnOrders";
        /// <summary>
        /// The three Optimization keys keep the prefix and underscore in their text.
        /// Optimization_BlockDgcReloadOnTabChange further down does not, so the prefix cannot be
        /// relied on to find all of them by their stored text.
        /// </summary>
        public const string Optimization_RowLimit = "Optimization_RowLimit";
        public const string Optimization_ForcePaging = "Optimization_ForcePaging";
        public const string Optimization_HideColumns = "Optimization_HideColumns";
        public const string HierarchicalItemGroups = "HierarchicalItemGroups";
        public const string SetProductPriceBasedOnMaterialPrice = "SetProductPriceBasedOnMaterialPrice";
        public const string AutoGenerateSerialNumbersOnPZ = "AutoGenerateSerialNumbersOnPZ";
        public const string ItemGroupingOnWarehouseDocuments = "ItemGroupingOnWarehouseDocuments";
        public const string AutoUpdateCurrencyRatesOnGeneratedDocs = "AutoUpdateCurrencyRatesOnGeneratedDocs";
        public const string PriceSupportOnInterbranchTransfer = "PriceSupportOnInterbranchTransfer";
        public const string BlockPriceChangeOnGeneratedDocsZD = "BlockPriceChangeOnGeneratedDocsZD";
        public const string DocElementFieldsEditOnGrid = "DocElementFieldsEditOnGrid";
        public const string DuplexPrinting = "DuplexPrinting";

        public const string AlertIfProductsAndMaterialsValsDiffer = "AlertIfProductsAndMaterialsValsDiffer";
        public const string GenerateLotNumbers = "GenerateLotNumbers";
        public const string LotNumberPattern = "LotNumberPattern";

        public const string CopyDedicatedFieldsFromItemToElement = "CopyDedicatedFieldsFromItemToElement";
        /// <summary>
        /// The stored text drops the Optimization_ prefix that the identifier has.
        /// </summary>
        public const string Optimization_BlockDgcReloadOnTabChange = "BlockDgcReloadOnTabChange";
        public const string SalesPricesEqualToPurchasePrices = "SalesPricesEqualToPurchasePrices";
        public const string AllowInvoiceValueChange = "AllowInvoiceValueChange";
        public const string AutoValidateAccountInVies = "AutoValidateAccountInVies";
        public const string ItemBarcodeGeneratedLength = "ItemBarcodeGeneratedLength";
        public const string InvoiceStatusMandatory = "InvoiceStatusMandatory";
        public const string SuspendNetGrossValidation = "SuspendNetGrossValidation";
        /// <summary>
        /// The text adds B2B, which the identifier lacks.
        /// </summary>
        public const string SuggestReceiptGenerationValueLimit = "SuggestReceiptB2BGenerationValueLimit";
        public const string AlwaysReserveDeliveriesOnRZ = "AlwaysReserveDeliveriesOnRZ";
        public const string AllowRollbackRentalDocuments = "AllowRollbackRentalDocuments";

        public const string MonitAlteredDgcSettingsOnSave = "MonitAlteredDgcSettingsOnSave";
        public const string AutoGenerateCashDocuments = "AutoGenerateCashDocuments";

        /// <summary>
        /// Six keys share the Pef prefix in both identifier and text. The whole group must be kept
        /// in step if the prefix is ever changed.
        /// </summary>
        public const string UsePEF = "UsePEF";
        public const string PefBroker = "PefBroker";
        public const string PefLogin = "PefLogin";
        /// <summary>
        /// Only the name under which a password is stored is given here. No credential text appears
        /// in this class.
        /// </summary>
        public const string PefPass = "PefPass";
        public const string PefMsgCheckTimeSpan = "PefMsgCheckTimeSpan";
        public const string PefUseTestServer = "PefUseTestServer";

        /// <summary>
        /// Of the four keys sharing the Ksef prefix, the last two are separate on/off names for two
        /// different server choices. Nothing in this class stops both from being set at once.
        /// </summary>
        public const string UseKsef = "UseKsef";
        /// <summary>
        /// Like PefPass, this is only the key text under which a token is kept. The token itself is
        /// not here.
        /// </summary>
        public const string KsefToken = "KsefToken";
        public const string KsefUseTestServer = "KsefUseTestServer";
        public const string KsefUseDemoServer = "KsefUseDemoServer";

        /// <summary>
        /// The three keys below share one prefix. The last two extend the first with Src and Dst
        /// warehouse suffixes in both identifier and text.
        /// </summary>
        public const string Dedicated1436_OrdersCopy = "Dedicated1436_OrdersCopy";
        public const string Dedicated1436_OrdersCopy_SrcWarehouse = "Dedicated1436_OrdersCopy_SrcWarehouse";
        public const string Dedicated1436_OrdersCopy_DstWarehouse = "Dedicated1436_OrdersCopy_DstWarehouse";
    }
}
