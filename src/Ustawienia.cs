/*
 * Keeps the program's settings as process-wide static state. WczytajUstawieniaZBazy loads them in
 * one pass from the Ustawienia table and fills the fields and auto-properties that the rest of the
 * code reads through plain accessors. Booleans are stored as the text "Tak" or "Nie" and numbers
 * as integer text; single settings can also be read or written directly through WczytajUstawienie,
 * ReadBool, ReadInt, ZapiszUstawienie and Write. The endpoint properties choose PEF and KSeF base
 * URLs from the broker and server flags combined with Properties.Settings. The current user is
 * tracked by id: assigning IdUzytkownika saves the outgoing user's settings, reloads the user and
 * raises ZmienionoUzytkownikaEvent.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Logika.eFaktury.KSeF.Model;
using magazyn.Logika.eFaktury.PEF.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Currencies;

namespace magazyn
{
    /// <summary>
    /// Every setting is a static field or auto-property, so all callers share one copy with no
    /// locking, and a value set in one place is seen at once everywhere else. Until
    /// WczytajUstawieniaZBazy runs, each member holds its initializer. Several initializers differ
    /// from the fallbacks that the load passes: FiscalItemLengthLimit starts at -1 but is loaded
    /// with fallback 56, and PefUseTestServer starts false but is loaded with fallback true.
    /// </summary>
    public static class Ustawienia
    {
        // Current default endpoint address
        internal const string TEST_PEF_AUTH_API_URL = "https://api-int-integrator.lab.brokerinfinite.efaktura.gov.pl";
        /// <summary>
        /// Each of these *_API_URL constants is its auth base plus the "/api/v1" suffix, which is
        /// the same suffix that PefApiUrl appends to the configured auth URLs.
        /// </summary>
        private const string TEST_PEF_API_URL = TEST_PEF_AUTH_API_URL + "/api/v1";
        internal const string PEF_AUTH_API_URL = "https://api-int.brokerinfinite.efaktura.gov.pl";
        private const string PEF_API_URL = PEF_AUTH_API_URL + "/api/v1";
        // Current broker address
        internal const string TEST_PEFEXPERT_AUTH_API_URL = "https://api.int-brokerpefexpert.efaktura.gov.pl";
        private const string TEST_PEFEXPERT_API_URL = TEST_PEFEXPERT_AUTH_API_URL + "/api/v1";
        internal const string PEFEXPERT_AUTH_API_URL = "https://api.brokerpefexpert.efaktura.gov.pl";
        private const string PEFEXPERT_API_URL = PEFEXPERT_AUTH_API_URL + "/api/v1";

        // KSeF
        public const string KSEF_TEST_API_URL = "https://ksef-test.mf.gov.pl/api";
        /// <summary>
        /// Fixed KSeF base URLs, one per environment. KSeFApiUrl reads its values from
        /// Properties.Settings, not from these constants.
        /// </summary>
        public const string KSEF_DEMO_API_URL = "https://ksef-demo.mf.gov.pl/api";
        public const string KSEF_PROD_API_URL = "https://ksef.mf.gov.pl/api";

        /// <summary>
        /// Chooses one of four configured auth base URLs from two inputs: the broker and the test
        /// flag. Only PefBrokers.Infinite has its own case, so any other broker value falls into
        /// the default branch and gets the PefExpert settings. Example: PefBroker = Infinite with
        /// PefUseTestServer = true yields Properties.Settings.Default.PefInfiniteTestAuthUrl.
        /// </summary>
        public static string PefAuthApiUrl
        {
            get
            {
                switch (PefBroker)
                {
                    case PefBrokers.Infinite:
                        return PefUseTestServer ? Properties.Settings.Default.PefInfiniteTestAuthUrl : Properties.Settings.Default.PefInfiniteAuthUrl;

                    default:
                        return PefUseTestServer ? Properties.Settings.Default.PefExpertTestAuthUrl : Properties.Settings.Default.PefExpertAuthUrl;
                }
            }
        }

        /// <summary>
        /// Makes the same broker and test-server choice as PefAuthApiUrl and appends "/api/v1" to
        /// the chosen auth URL, so authentication and API calls go to the same host. If a branch
        /// changes here but not in PefAuthApiUrl, the two would point at different servers.
        /// </summary>
        public static string PefApiUrl
        {
            get
            {
                switch (PefBroker)
                {
                    case PefBrokers.Infinite:
                        return PefUseTestServer ? Properties.Settings.Default.PefInfiniteTestAuthUrl + "/api/v1" : Properties.Settings.Default.PefInfiniteAuthUrl + "/api/v1";

                    default:
                        return PefUseTestServer ? Properties.Settings.Default.PefExpertTestAuthUrl + "/api/v1" : Properties.Settings.Default.PefExpertAuthUrl + "/api/v1";
                }
            }
        }

        /// <summary>
        /// The demo flag is checked first, so it wins even when KsefUseTestServer is also true.
        /// Production is reached only when both flags are false. With the property initializers
        /// (test true, demo false) this returns KsefTestApiUrl. KsefEnvironment applies the same
        /// order, and the two must stay in step.
        /// </summary>
        public static string KSeFApiUrl
        {
            get
            {
                if (KsefUseDemoServer)
                    return Properties.Settings.Default.KsefDemoApiUrl;

                if (KsefUseTestServer)
                    return Properties.Settings.Default.KsefTestApiUrl;

                return Properties.Settings.Default.KsefProdApiUrl;
            }
        }

        public const int MaxSettingsNameLength = 100;
        /// <summary>
        /// Raised only by OdswiezDaneUstawien, which lets subscribers refresh whatever they derived
        /// from the settings. Its delegate type is declared at the end of this class.
        /// </summary>
        public static event ZmodyfikowanoDaneUstawienDelegate ZmodyfikowanoDaneUstawienEvent;

        private static bool m_ignoreVerification = false;

        private static bool kontrahenciDostawcy = true;
        private static bool kontrahenciOdbiorcy = true;
        private static bool kontrahenciPracownicy = true;
        /// <summary>
        /// Unlike the other precision fields, WczytajUstawieniaZBazy does not assign this one, so
        /// it stays at 4 unless code sets CurrencyRatePrecision.
        /// </summary>
        private static int m_currencyRatePrecision = 4;

        /// <summary>
        /// Decimal places for prices, sums and quantities. The database load overwrites the first
        /// two unconditionally, and it overwrites the quantity value only when its stored text is
        /// non-empty.
        /// </summary>
        private static int miejscaCeny = 2;
        private static int miejscaSumy = 2;
        private static int miejscaIlosci = 2;
        private static int m_dedicatedFieldPrec = 2;

        private static bool widocznoscCen = true;
        private static bool cenaBranaZKartoteki = false;
        private static bool cenaJakoMarza = true;
        private static bool obslugaOpakowan = true;
        private static bool kursorWPoluKodu = true;
        private static bool otworzOknoDodawania = false;
        private static bool rabatNaWZ = false;
        private static bool grupyKosztow = false;
        private static bool rodzajeTransportu = false;
        private static bool serie = false;
        private static bool numerySeryjne = false;
        private static bool autoConfirmQuantity = false;
        private static bool sumowanieNaDokumentach = false;
        /// <summary>
        /// Starts at 1, but the load passes this field straight to int.TryParse. TryParse stores 0
        /// when the stored text is missing or not a number.
        /// </summary>
        private static int domyslnaIlosc = 1;

        /// <summary>
        /// These start empty. The load replaces them with the stored text or with a fallback path
        /// that contains the literal &lt;KATALOG_PROGRAMU&gt; token; nothing in this class
        /// substitutes that token.
        /// </summary>
        private static string importProgram = "";
        private static string importParamtery = "";
        private static string importPlik = "";
        private static string importLog = "";
        private static string importSeparator = "";

        private static string eksportProgram = "";
        private static string eksportParametry = "";
        private static string eksportPlik = "";

        private static bool automatycznieSN = false;

        /// <summary>
        /// -1 stands for no logged-in user. ReloadUserData fetches a user only for ids of zero or
        /// more, and _WidocznoscCen lets -1 pass even when the price-visibility permission check
        /// fails.
        /// </summary>
        private static int idUzytkownika = -1;
        /// <summary>
        /// Kept in step with idUzytkownika by ReloadUserData. The IdUzytkownika setter checks it to
        /// decide whether there are user settings to save before switching.
        /// </summary>
        private static User m_currentUser = null;
        public static event EventHandler ZmienionoUzytkownikaEvent;

        private static bool m_sumDuplicatesAtImport = false;
        private static bool m_preciseCollectorImport = false;
        private static bool m_warehouseLocations = false;
        private static bool m_keepOneLocationOnDocuments = false;
        private static bool m_printWithDate = false;
        private static bool m_printWithSygnature = false;
        private static bool m_showRoundingsOnReports = false;
        private static bool m_saveDocElementAsSeparateLines = false;

        /// <summary>
        /// Filled from ContractorDAO during the settings load rather than from the Ustawienia rows.
        /// It is written back only through ZapiszDaneFirmy.
        /// </summary>
        private static Contractor m_firm = null;

        private static bool m_useVat = false;
        /// <summary>
        /// Starts as Netto, but after a load any stored text other than exactly "Netto", including
        /// a missing value, leaves Brutto here.
        /// </summary>
        private static PricesModes m_pricesMode = PricesModes.Netto;

        /// <summary>
        /// WczytajUstawieniaZBazy fills both algorithms. The sell algorithm comes from the stored
        /// InvoiceAlgorithm key; the purchase algorithm falls back to the sell text or to the
        /// resolved sell value.
        /// </summary>
        public static InvoiceAlgorithms SellInvoiceAlgorithm { get; set; } = InvoiceAlgorithms.Netto;
        public static InvoiceAlgorithms PurchaseInvoiceAlgorithm { get; set; } = InvoiceAlgorithms.Netto;

        /// <summary>
        /// The stored "InvoiceAlgorithm" setting (SettingType.InvoiceAlgorithm), which is read into
        /// SellInvoiceAlgorithm.
        /// </summary>
        public static InvoiceAlgorithms InvoiceAlgorithm
        {
            get { return SellInvoiceAlgorithm; }
        }
        private static int m_invoicePrecision = 2;
        private static bool m_useDiscounts = true;
        private static bool m_selectBestDiscount = false;
        private static bool m_blockSrcWarehouseOnMM = false;

        /// <summary>
        /// These two have no setters and the load does not touch them, so they keep their
        /// initializers for the life of the process.
        /// </summary>
        private static bool m_useActivation = true;
        private static int m_activationRandomFactor = 10;
        /// <summary>
        /// Read from the application's Properties.Settings when the class is first initialized, not
        /// from the database table. A later load does not change it.
        /// </summary>
        private static string m_activatorUrl = Properties.Settings.Default.ActivatorUrl;

        private static bool m_useMinSellPrice = false;

        private static SerialNumbersUniquenessTypes m_serialsUniqueness = SerialNumbersUniquenessTypes.Global;

        private static bool m_useCurrenciesOnInvoicesAndOrders = true;
        private static bool m_useCurrenciesOnWT = true;
        private static bool m_allowVatCurrencyChange = true;
        private static bool m_showCurrencySymbolOnInvoicesAndOrders = false;
        /// <summary>
        /// Stays null until the load finds a stored integer id. While it is null, DefaultCurrency
        /// throws and DefaultCurrencySafe returns null.
        /// </summary>
        private static Currency m_defaultCurrency = null;

        private static VatCurrencyOnInvoice m_vatCurrencyOnInvoice = VatCurrencyOnInvoice.InvoiceCurrency;

        private static bool m_updateInvoiceStatusBasedOnPaymentDocuments = true;
        private static bool m_updateInvoiceStatusBasedOnPaymentDocumentsMonit = false;

        private static bool m_showTabBar = true;
        private static bool m_useRecentlySelectedTemplate = true;

        private static SendingMailsDefaultActions m_sendingMailsDefaultAction = SendingMailsDefaultActions.ContractorMail;
        private static string m_sendingMailsDefaultAddress;

        private static bool m_logging = false;

        private static int m_inactiveSessionTimeout = 30;
        private static bool m_inactiveSessionLock = true;

        private static bool m_openExportedXlsFile = true;

        private static bool m_BELBEVIK = false;

        private static int m_lormenexAlgoritmMap = 65535;

        private static bool m_monitorInvoiceNumerationLeaks = false;

        private static bool m_strongPasswords = false;

        private static bool m_useFiscalPrintoutsOnReceipt = false;

        private static bool m_itemGroupingOnFvAndOrders = false;
        public static bool ItemGroupingOnWarehouseDocuments { get; set; }
        private static AutoNeverAsk m_autoGenerateWZ = AutoNeverAsk.Never;
        private static bool m_showPrintDlgBeforePrintout = false;
        private static bool m_autoRefreshSearchForm = false;
        private static int m_optimizeDbDays = 14;
        /// <summary>
        /// Starts as db.ERROR_DATE, and the database load does not assign it, so it changes only
        /// through the OptimizeDbDate setter.
        /// </summary>
        private static DateTime m_optimizeDbDate = db.ERROR_DATE;
        private static bool m_hideForeignTemplates = true;
        private static bool m_allowItemComponents = false;
        private static bool m_enforceBarcodes = false;
        private static bool m_autoGenerateBarcode = false;
        private static bool m_usePricesOnLibraries = false;
        private static bool m_addItemAfterAccountSelect = true;
        private static bool m_addItemOnDocumentLoad = false;
        private static bool m_allowExportToOptima = false;
        private static bool m_isGalbera = false;
        private static bool m_blockOrderedItems = false;
        private static bool m_blockItemsOnProformaInvoices = false;
        /// <summary>
        /// Filled from KA.ProduktLicencji() by OdswiezProduktLicencji, which the settings load
        /// calls near its end.
        /// </summary>
        private static int m_produktLicencji;
        private static bool m_isOBREREN = false;
        private static bool m_allowItemNameChangeOnInvoices = false;
        public static bool AllowItemNameChangeOnOrders { get; set; } = false;
        private static bool m_autoCreateItemsWhileAddingToOrders = false;
        private static bool m_blockWhenInvoiceNumberOrderIsViolated = false;
        private static bool m_autoCreateItemsOnPZ = false;
        private static bool m_useWeekBasedDateControl = false;
        private static bool m_blockDocumentsForAdmins = false;
        private static bool m_hideBtnPrintOnDocEditGTC = true;
        private static bool m_generateSeparateBarcodesForProducts = false;
        private static bool m_optimizeSelvaRio = false;
        /// <summary>
        /// Has no initializer, so it reads 0 before the load. The load passes -1 as its fallback.
        /// </summary>
        public static int Optimization_RowLimit { get; set; }
        public static bool Optimization_ForcePaging { get; set; } = true;
        public static bool Optimization_HideColumns { get; set; } = true;

        private static bool m_gridSettingsWarehouseDependent = false;

        private static bool m_blockDeletingNewDocsIfNoPermissions = false;
        private static bool m_calculateRentalCosts = true;
        private static int m_maxDedColAttachmentSize = 2000;

        private static bool m_autoUpdateWZPricesAfterPZModification = false;
        private static bool m_openFrmSearchAfterWarehouseOpended = true;
        private static bool m_archiveXlsFilesAfterImport = false;
        private static string m_archiveXlsFilesDirName;
        private static bool m_allowNegativeStock = false;
        private static int m_fiscalItemLengthLimit = -1;
        private static bool m_itemBarcodeUniqueness = false;
        private static string m_synchronizedDbName;
        private static bool m_isMPI = false;
        private static bool m_isTelrifen = false;
        private static bool m_innova = false;
        /// <summary>
        /// Not cached: every read runs the Ustawienia.Select.sql query through WczytajUstawienie,
        /// so each access is one database round trip.
        /// </summary>
        public static string SortowanieNaDokumentach => WczytajUstawienie("SortowanieNaDokumentach");
        private static bool m_fiscalUseSysNumber = false;
        private static bool m_allowCurrencyChangeOnlyOnNewDocs = false;
        private static bool m_allowItemChangeOnExistingWZ = false;
        private static bool m_autoCalculateProductsPriceOnAssembly = false;
        private static bool m_lansato = false;
        private static bool m_autoRecalculateCurrencyPricesOnInvoices = false;
        private static bool m_selviVik = false;
        private static bool m_allowRollbackAssemblyDocuments = false;
        private static bool m_allowTwoStepAssembly = false;
        private static bool m_blockEmissionsOfReservedItems = true;
        private static bool m_autoAddItemsWhileImportDocs = false;
        private static CSVDataSeparators m_csvDataSeparator = CSVDataSeparators.Comma;
        private static bool m_isEntalpia = false;
        private static bool m_suggestMajorityLocation = false;
        private static bool m_autoAssemblyProductsWZ = false;
        private static bool m_autoAssemblyProductsFV = false;
        private static bool m_allowAddLackingLibrariesOnAssembly = false;
        private static bool m_autoUpdateSuggestedPurchasePriceOnPZ = false;
        private static bool m_autoUpdateSuggestedPurchasePriceOnFVZ = false;
        private static bool m_forceLocationSpecifying = false;
        private static bool m_activateDgcLinks = true;
        private static bool m_allowRollbackInterbranchTransfer = false;
        private static bool m_openDrawerAfterFiscalPrintout = false;
        public static bool FiscalPrintVatLetter { get; set; } = false;

        private static bool m_includeProformaInOrderedItems = false;
        private static bool m_includePriceListsWhileCopyingItem = true;

        /// <summary>
        /// Czy używać PEF
        /// </summary>
        public static bool UsePEF { get; set; } = false;
        /// <summary>
        /// Login do usług PEF
        /// </summary>
        public static string PefLogin { get; set; } = null;
        /// <summary>
        /// Hasło do usług PEF
        /// </summary>
        public static string PefPass { get; set; } = null;
        /// <summary>
        /// Broker PEF
        /// </summary>
        public static PefBrokers PefBroker { get; set; } = PefBrokers.Infinite;
        /// <summary>
        /// Interwał czasowy w minutach do sprawdzania nowych wiadomości PEF
        /// </summary>
        public static int PefMsgCheckTimeSpan { set; get; } = 5;
        /// <summary>
        /// Czy używać serwera testowego PEF
        /// </summary>
        public static bool PefUseTestServer { get; set; } = false;

        public static bool RequireLotNr { get; set; } = false;
        public static bool IgnoreRequireLotNrForSNItems { get; set; } = false;

        public static bool LotNrAsCombo { get; set; } = false;
        public static bool LimitMaterialQty { get; set; } = false;
        public static bool BlockPriceRecalcOnWzIfRelatedToZO { get; set; } = false;
        public static bool HierarchicalItemGroups { get; set; } = false;
        public static bool SetProductPriceBasedOnMaterialPrice { get; set; } = false;
        public static bool AutoGenerateSerialNumbersOnPZ { get; set; } = false;
        public static bool AutoUpdateCurrencyRatesOnGeneratedDocs { get; set; } = false;
        public static bool PriceSupportOnInterbranchTransfer { get; set; } = false;
        /// <summary>
        /// -1 means the price-change block is off. Any other value turns it on and also serves as
        /// the limit, as exposed by BlockPriceChangeOnGeneratedDocsZD and
        /// BlockPriceChangeOnGeneratedDocsZDLimit.
        /// </summary>
        private static int m_blockPriceChangeOnGeneratedDocsZD = -1;
        public static bool DocumentFieldsEditOnGrid { get; set; } = true;
        public static bool DuplexPrinting { get; set; } = false;
        public static bool AlertIfProductsAndMaterialsValsDiffer { get; set; } = false;
        public static bool GenerateLotNumbers { get; set; } = false;
        public static string LotNumberPattern { get; set; } = null;
        public static bool CopyDedicatedFieldsFromItemToElement { get; set; } = false;

        /// <summary>
        /// KSeF - Token
        /// </summary>
        public static string KsefToken { get; internal set; }
        /// <summary>
        /// Używaj usług KSeF
        /// </summary>
        public static bool UseKsef { get; internal set; } = false;
        /// <summary>
        /// KSeF - Serwer testowy
        /// </summary>
        public static bool KsefUseTestServer { get; set; } = true;
        /// <summary>
        /// KSeF - Serwer demo
        /// </summary>
        public static bool KsefUseDemoServer { get; set; } = false;
        /// <summary>
        /// Pobierz środowisko KSeF (Test/Demo/Prod)
        /// </summary>
        public static KsefEnvironments KsefEnvironment
        {
            get
            {
                if (KsefUseDemoServer)
                    return KsefEnvironments.Demo;

                if (KsefUseTestServer)
                    return KsefEnvironments.Test;

                return KsefEnvironments.Prod;
            }
        }

        /// <summary>
        /// Blokuj ponowne wczytywanie siatki przy przełączaniu zakładek
        /// </summary>
        public static bool Optimization_BlockDgcReloadOnTabChange { get; set; } = false;

        /// <summary>
        /// Ceny sprzedaży równe cenom zakupu dla produktów.
        /// </summary>
        public static bool SalesPricesEqualToPurchasePrices { get; set; } = false;

        /// <summary>
        /// Pozwól na zmianę wartości faktury.
        /// </summary>
        public static bool AllowInvoiceValueChange { get; set; } = false;

        /// <summary>
        /// Automatycznie waliduj kontrahentów w VIES.
        /// </summary>
        public static bool AutoValidateAccountInVies { get; set; } = false;

        /// <summary>
        /// Długość kodu kreskowego produktu przy automatycznym generowaniu
        /// </summary>
        public static int ItemBarcodeGeneratedLength { get; set; } = -1;

        /// <summary>
        /// Czy status faktury jest obowiązkowy.
        /// </summary>
        public static bool InvoiceStatusMandatory { get; set; } = false;

        /// <summary>
        /// Zawieś blokadę niezgodności wartości netto z wartością brutto.
        /// </summary>
        public static bool SuspendNetGrossValidation { get; set; } = false;

        /// <summary>
        /// Loaded from the stored key SuggestReceiptB2BGenerationValueLimit, whose name differs
        /// from this property's name. -1 is both the initializer and the load fallback.
        /// </summary>
        public static int SuggestReceiptGenerationValueLimit { get; set; } = -1;

        /// <summary>
        /// Zawsze rezerwować towar na wszelkich dostawach w fazie RZ
        /// </summary>
        public static bool AlwaysReserveDeliveriesOnRZ { get; set; } = false;

        /// <summary>
        /// Zezwól na wycofywanie dokumentów wypożyczeń
        /// </summary>
        public static bool AllowRollbackRentalDocuments { get; set; } = false;

        public static bool MonitAlteredDgcSettingsOnSave { get; set; } = false;

        /// <summary>
        /// Automatycznie generuj dokumenty gotówkowe
        /// </summary>
        public static bool AutoGenerateCashDocuments { get; set; } = false;

        /// <summary>
        /// Outside its declaring class, a C# event can only be subscribed to or unsubscribed from.
        /// This method is therefore the only way for other code to test whether any handler is
        /// attached.
        /// </summary>
        public static bool isZmienionoUzytkownikaEventNull()
        {
            return ZmienionoUzytkownikaEvent == null;
        }

        /// <summary>
        /// The database load does not assign this flag, so it stays false unless code sets it at
        /// run time.
        /// </summary>
        public static bool IgnoreVerification
        {
            get => m_ignoreVerification;
            set => m_ignoreVerification = value;
        }

        public static bool KontrahenciDostawcy
        {
            get => kontrahenciDostawcy;
            set => kontrahenciDostawcy = value;
        }

        public static bool KontrahenciOdbiorcy
        {
            get => kontrahenciOdbiorcy;
            set => kontrahenciOdbiorcy = value;
        }

        public static bool KontrahenciPracownicy
        {
            get => kontrahenciPracownicy;
            set => kontrahenciPracownicy = value;
        }

        /// <summary>
        /// True when at least one of the three contractor kinds is enabled; false only when all
        /// three are off.
        /// </summary>
        public static bool WidocznoscKontrahentow => KontrahenciDostawcy || KontrahenciOdbiorcy || KontrahenciPracownicy;

        public static int CurrencyRatePrecision
        {
            get => m_currencyRatePrecision;
            set => m_currencyRatePrecision = value;
        }

        public static int MiejscaCeny
        {
            get => miejscaCeny;
            set => miejscaCeny = value;
        }

        public static int MiejscaSumy
        {
            get => miejscaSumy;
            set => miejscaSumy = value;
        }

        public static int MiejscaIlosci
        {
            get => miejscaIlosci;
            set => miejscaIlosci = value;
        }

        public static int DedicatedFieldPrec
        {
            get => m_dedicatedFieldPrec;
            set => m_dedicatedFieldPrec = value;
        }

        public static bool WidocznoscCen
        {
            get => widocznoscCen;
            set => widocznoscCen = value;
        }

        /// <summary>
        /// Asks PermissionsDAO on every call; nothing here caches the answer.
        /// </summary>
        public static bool WidocznoscCenAllowed()
        {
            return PermissionsDAO.Instance.IsSettingAllowed("WidocznoscCen");
        }

        /// <summary>
        /// Applies two permission gates. The warehouse-level permission is required for every
        /// document type, and sell-type documents, as judged by DocHlpr.IsSellType, also need
        /// WidocznoscCenZakupu. Example: with the warehouse permission granted and
        /// WidocznoscCenZakupu denied, a non-sell type gives true and a sell type gives false.
        /// </summary>
        public static bool WidocznoscCenZakupuAllowed(RRM docType)
        {
            if (!WidocznoscCenZakupuWMagazynie)
                return false;
            if (DocHlpr.IsSellType(docType) && !WidocznoscCenZakupu)
                return false;
            return true;
        }

        /// <summary>
        /// Each access queries PermissionsDAO afresh, so one call to WidocznoscCenZakupuAllowed can
        /// trigger two permission lookups.
        /// </summary>
        public static bool WidocznoscCenZakupu => PermissionsDAO.Instance.IsSettingAllowed("WidocznoscCenZakupu");

        public static bool WidocznoscCenZakupuWMagazynie => PermissionsDAO.Instance.IsSettingAllowed("WidocznoscCenZakupuWMagazynie");

        /// <summary>
        /// The permission is fetched first, but a false answer is overridden when no user is logged
        /// in (IdUzytkownika == -1). The stored WidocznoscCen flag must be true in every case.
        /// Example: id -1 with WidocznoscCen = true gives true whatever the permission says; with
        /// WidocznoscCen = false it always gives false.
        /// </summary>
        public static bool _WidocznoscCen()
        {
            return (WidocznoscCenAllowed() || IdUzytkownika == -1) && WidocznoscCen;
        }

        public static bool CenaBranaZKartoteki
        {
            get => cenaBranaZKartoteki;
            set => cenaBranaZKartoteki = value;
        }

        /// <summary>
        /// Loaded as a plain "Tak" comparison, so a missing row turns it off even though the
        /// initializer is true.
        /// </summary>
        public static bool CenaJakoMarza
        {
            get => cenaJakoMarza;
            set => cenaJakoMarza = value;
        }

        public static bool ObslugaOpakowan
        {
            get => obslugaOpakowan;
            set => obslugaOpakowan = value;
        }

        public static bool KursorWPoluKodu
        {
            get => kursorWPoluKodu;
            set => kursorWPoluKodu = value;
        }

        public static bool OtworzOknoDodawania
        {
            get => otworzOknoDodawania;
            set => otworzOknoDodawania = value;
        }

        public static bool RabatNaWZ
        {
            get => rabatNaWZ;
            set => rabatNaWZ = value;
        }

        public static bool GrupyKosztow
        {
            get => grupyKosztow;
            set => grupyKosztow = value;
        }

        public static bool RodzajeTransportu
        {
            get => rodzajeTransportu;
            set => rodzajeTransportu = value;
        }

        public static bool Serie
        {
            get => serie;
            set => serie = value;
        }

        public static bool NumerySeryjne
        {
            get => numerySeryjne;
            set => numerySeryjne = value;
        }

        public static bool AutoConfirmQuantity
        {
            get => autoConfirmQuantity;
            set => autoConfirmQuantity = value;
        }

        public static bool SumowanieNaDokumentach
        {
            get => sumowanieNaDokumentach;
            set => sumowanieNaDokumentach = value;
        }

        public static int DomyslnaIlosc
        {
            get => domyslnaIlosc;
            set => domyslnaIlosc = value;
        }

        public static string ImportProgram
        {
            get => importProgram;
            set => importProgram = value;
        }

        public static string ImportParamtery
        {
            get => importParamtery;
            set => importParamtery = value;
        }

        public static string ImportPlik
        {
            get => importPlik;
            set => importPlik = value;
        }

        public static string ImportLog
        {
            get => importLog;
            set => importLog = value;
        }

        public static string ImportSeparator
        {
            get => importSeparator;
            set => importSeparator = value;
        }

        public static string EksportProgram
        {
            get => eksportProgram;
            set => eksportProgram = value;
        }

        public static string EksportParametry
        {
            get => eksportParametry;
            set => eksportParametry = value;
        }

        public static string EksportPlik
        {
            get => eksportPlik;
            set => eksportPlik = value;
        }

        /// <summary>
        /// The database load does not assign this flag, so it holds false until code sets it.
        /// </summary>
        public static bool AutomatycznieSN
        {
            get => automatycznieSN;
            set => automatycznieSN = value;
        }

        public static int IdUzytkownika
        {
            get => idUzytkownika;
            set
            {
                // Saves the outgoing user's settings only when a user object is loaded and the id
                // actually changes. Assigning the same id again skips the save, but it still
                // reloads the user and raises the event below.
                if (m_currentUser != null && idUzytkownika != value)
                {
                    // The save runs when there is no main form yet, or when the last database
                    // version check reported OK; otherwise it is skipped. The old id is passed,
                    // which is why this must happen before the field is overwritten.
                    if (Program.g_FormaGlowna == null || Program.g_FormaGlowna.KontrolaWersji.LastResult == KontrolaWersji.AktualizujBazeDanychResults.OK)
                        UserDAO.Instance.SaveUserSettings(m_currentUser.UserSettings, idUzytkownika);
                }
                idUzytkownika = value;
                // Reloads against the new id. A negative value clears CurrentUser, and zero or
                // more fetches the user from UserDAO.
                ReloadUserData();
                // Raised on every assignment, with a fresh object as sender. By this point
                // CurrentUser already reflects the new id, so handlers can read it.
                if (ZmienionoUzytkownikaEvent != null)
                {
                    ZmienionoUzytkownikaEvent(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// Assigning this directly does not change IdUzytkownika, save settings or raise
        /// ZmienionoUzytkownikaEvent; only the IdUzytkownika setter does those things.
        /// </summary>
        public static User CurrentUser
        {
            get => m_currentUser;
            set => m_currentUser = value;
        }

        /// <summary>
        /// Runs the named SQL script for the current user id. Only a result of exactly 1 counts as
        /// access to every warehouse; any other result, including 0, gives false.
        /// </summary>
        public static bool UprawnieniaDoWszystkichMagazynow()
        {
            var res = db.SqlInt("UprawnieniaDoMagazynow.CzyWszystkie.sql",
                new SqlParameter("@IdUzytkownika", idUzytkownika));
            return res == 1;
        }

        public static bool SumDuplicatesAtImport
        {
            get => m_sumDuplicatesAtImport;
            set => m_sumDuplicatesAtImport = value;
        }

        public static bool PreciseCollectorImport
        {
            get => m_preciseCollectorImport;
            set => m_preciseCollectorImport = value;
        }

        public static bool WarehouseLocations
        {
            get => m_warehouseLocations;
            set => m_warehouseLocations = value;
        }

        public static bool KeepOneLocationOnDocuments
        {
            get => m_keepOneLocationOnDocuments;
            set => m_keepOneLocationOnDocuments = value;
        }

        public static bool PrintWithDate
        {
            get => m_printWithDate;
            set => m_printWithDate = value;
        }

        public static bool PrintWithSygnature
        {
            get => m_printWithSygnature;
            set => m_printWithSygnature = value;
        }

        public static bool ShowRoundingsOnReports
        {
            get => m_showRoundingsOnReports;
            set => m_showRoundingsOnReports = value;
        }

        public static bool SaveDocElementAsSeparateLines
        {
            get => m_saveDocElementAsSeparateLines;
            set => m_saveDocElementAsSeparateLines = value;
        }

        public static Contractor Firm
        {
            get => m_firm;
            set => m_firm = value;
        }

        /// <summary>
        /// Returns an empty string rather than null when no firm has been loaded.
        /// </summary>
        public static string NazwaFirmy => m_firm != null ? m_firm.Name : "";

        public static bool UseVat
        {
            get => m_useVat;
            set => m_useVat = value;
        }

        public static PricesModes PricesMode
        {
            get => m_pricesMode;
            set => m_pricesMode = value;
        }

        public static bool IsPricesModeNet => m_pricesMode == PricesModes.Netto;

        /// <summary>
        /// Unlike GetOrderAlgorithm, this returns the stored value unchanged, so
        /// InvoiceAlgorithms.Question can reach the caller.
        /// </summary>
        internal static InvoiceAlgorithms GetInvoiceAlgorithm(bool isSellRecord)
        {
            return isSellRecord ? SellInvoiceAlgorithm : PurchaseInvoiceAlgorithm;
        }

        /// <summary>
        /// Only RRM.ZamowienieDoDostawcy uses the purchase algorithm; every other order type uses
        /// the sell algorithm.
        /// </summary>
        public static InvoiceAlgorithms GetOrderAlgorithm(RRM orderType)
        {
            var algorithm = orderType == RRM.ZamowienieDoDostawcy ? PurchaseInvoiceAlgorithm : SellInvoiceAlgorithm;
            // A Question value is resolved from the prices mode so that orders get a concrete
            // algorithm. Example: a supplier order with PurchaseInvoiceAlgorithm = Question and
            // PricesMode = Brutto yields Brutto. If PricesMode is neither Netto nor Brutto,
            // Question is returned as is.
            if (algorithm == InvoiceAlgorithms.Question)
            {
                if (PricesMode == PricesModes.Netto)
                    return InvoiceAlgorithms.Netto;
                if (PricesMode == PricesModes.Brutto)
                    return InvoiceAlgorithms.Brutto;
            }
            return algorithm;
        }

        public static int InvoicePrecision
        {
            get => m_invoicePrecision;
            set => m_invoicePrecision = value;
        }

        public static bool UseDiscounts
        {
            get => m_useDiscounts;
            set => m_useDiscounts = value;
        }

        public static bool SelectBestDiscount
        {
            get => m_selectBestDiscount;
            set => m_selectBestDiscount = value;
        }

        public static bool BlockSrcWarehouseOnMM
        {
            get => m_blockSrcWarehouseOnMM;
            set => m_blockSrcWarehouseOnMM = value;
        }

        public static bool UseActivation => m_useActivation;

        public static int ActivationRandomFactor => m_activationRandomFactor;

        public static string ActivatorUrl
        {
            get => m_activatorUrl;
            set => m_activatorUrl = value;
        }

        public static bool UseMinSellPrice
        {
            get => m_useMinSellPrice;
            set => m_useMinSellPrice = value;
        }

        public static SerialNumbersUniquenessTypes SerialsUniqueness
        {
            get => m_serialsUniqueness;
            set => m_serialsUniqueness = value;
        }

        /// <summary>
        /// True when currencies are enabled on invoices and orders, on WT documents, or on both.
        /// </summary>
        public static bool UseCurrencies => UseCurrenciesOnInvoicesAndOrders || UseCurrenciesOnWT;

        public static bool UseCurrenciesOnInvoicesAndOrders
        {
            get => m_useCurrenciesOnInvoicesAndOrders;
            set => m_useCurrenciesOnInvoicesAndOrders = value;
        }

        public static bool UseCurrenciesOnWT
        {
            get => m_useCurrenciesOnWT;
            set => m_useCurrenciesOnWT = value;
        }

        public static bool AllowVatCurrencyChange
        {
            get => m_allowVatCurrencyChange;
            set => m_allowVatCurrencyChange = value;
        }

        public static bool ShowCurrencySymbolOnInvoicesAndOrders
        {
            get => m_showCurrencySymbolOnInvoicesAndOrders;
            set => m_showCurrencySymbolOnInvoicesAndOrders = value;
        }

        public static Currency DefaultCurrency
        {
            get
            {
                // Throws SettingsValueNullException, with a label translated through T.R, while no
                // default currency is set. Code that can cope with null should read
                // DefaultCurrencySafe instead.
                if (m_defaultCurrency == null)
                    throw new SettingsValueNullException(T.R("Domyślna waluta programu"));
                return m_defaultCurrency;
            }
            set => m_defaultCurrency = value;
        }

        /// <summary>
        /// Bez wyjątków, może być nullem
        /// </summary>
        public static Currency DefaultCurrencySafe
        {
            get { return m_defaultCurrency; }
            set { m_defaultCurrency = value; }
        }

        public static VatCurrencyOnInvoice VatCurrencyOnInvoice
        {
            get => m_vatCurrencyOnInvoice;
            set => m_vatCurrencyOnInvoice = value;
        }

        public static bool UpdateInvoiceStatusBasedOnPaymentDocuments
        {
            get => m_updateInvoiceStatusBasedOnPaymentDocuments;
            set => m_updateInvoiceStatusBasedOnPaymentDocuments = value;
        }
        public static bool UpdateInvoiceStatusBasedOnPaymentDocumentsMonit
        {
            get => m_updateInvoiceStatusBasedOnPaymentDocumentsMonit;
            set => m_updateInvoiceStatusBasedOnPaymentDocumentsMonit = value;
        }

        public static bool ShowTabBar
        {
            get => m_showTabBar;
            set => m_showTabBar = value;
        }

        public static bool UseRecentlySelectedTemplate
        {
            get => m_useRecentlySelectedTemplate;
            set => m_useRecentlySelectedTemplate = value;
        }

        public static SendingMailsDefaultActions SendingMailsDefaultAction
        {
            get => m_sendingMailsDefaultAction;
            set => m_sendingMailsDefaultAction = value;
        }

        public static string SendingMailsDefaultAddress
        {
            get => m_sendingMailsDefaultAddress;
            set => m_sendingMailsDefaultAddress = value;
        }

        public static bool Logging
        {
            get => m_logging;
            set => m_logging = value;
        }

        public static int InactiveSessionTimeout
        {
            get => m_inactiveSessionTimeout;
            set => m_inactiveSessionTimeout = value;
        }

        public static bool InactiveSessionLock
        {
            get => m_inactiveSessionLock;
            set => m_inactiveSessionLock = value;
        }

        public static bool OpenExportedXlsFile
        {
            get => m_openExportedXlsFile;
            set => m_openExportedXlsFile = value;
        }

        public static bool BELBEVIK
        {
            get => m_BELBEVIK;
            set => m_BELBEVIK = value;
        }

        public static int LormenexAlgoritmMap
        {
            get => m_lormenexAlgoritmMap;
            set => m_lormenexAlgoritmMap = value;
        }

        public static bool MonitorInvoiceNumerationLeaks
        {
            get => m_monitorInvoiceNumerationLeaks;
            set => m_monitorInvoiceNumerationLeaks = value;
        }

        public static bool StrongPasswords
        {
            get => m_strongPasswords;
            set => m_strongPasswords = value;
        }

        public static bool UseFiscalPrintoutsOnReceipt
        {
            // The stored flag counts only while Program.AllowFiscalPrinters is true; otherwise the
            // getter returns false. The setter still stores the value either way.
            get => Program.AllowFiscalPrinters ? m_useFiscalPrintoutsOnReceipt : false;
            set => m_useFiscalPrintoutsOnReceipt = value;
        }

        public static bool ItemGroupingOnFvAndOrders
        {
            get => m_itemGroupingOnFvAndOrders;
            set => m_itemGroupingOnFvAndOrders = value;
        }

        public static AutoNeverAsk AutoGenerateWZ
        {
            get => m_autoGenerateWZ;
            set => m_autoGenerateWZ = value;
        }

        public static bool ShowPrintDlgBeforePrintout
        {
            get => m_showPrintDlgBeforePrintout;
            set => m_showPrintDlgBeforePrintout = value;
        }

        public static bool AutoRefreshSearchForm
        {
            get => m_autoRefreshSearchForm;
            set => m_autoRefreshSearchForm = value;
        }

        public static int OptimizeDbDays
        {
            get => m_optimizeDbDays;
            set => m_optimizeDbDays = value;
        }

        public static DateTime OptimizeDbDate
        {
            get => m_optimizeDbDate;
            set => m_optimizeDbDate = value;
        }

        public static bool HideForeignTemplates
        {
            get => m_hideForeignTemplates;
            set => m_hideForeignTemplates = value;
        }

        public static bool AllowItemComponents
        {
            get => m_allowItemComponents;
            set => m_allowItemComponents = value;
        }

        public static bool EnforceBarcodes
        {
            get => m_enforceBarcodes;
            set => m_enforceBarcodes = value;
        }

        public static bool AutoGenerateBarcode
        {
            get => m_autoGenerateBarcode;
            set => m_autoGenerateBarcode = value;
        }

        public static bool UsePricesOnLibraries
        {
            get => m_usePricesOnLibraries;
            set => m_usePricesOnLibraries = value;
        }

        public static bool AddItemAfterAccountSelect
        {
            get => m_addItemAfterAccountSelect;
            set => m_addItemAfterAccountSelect = value;
        }

        public static bool AddItemOnDocumentLoad
        {
            get => m_addItemOnDocumentLoad;
            set => m_addItemOnDocumentLoad = value;
        }

        public static bool AllowExportToOptima
        {
            get => m_allowExportToOptima;
            set => m_allowExportToOptima = value;
        }

        public static bool IsGalbera
        {
            get => m_isGalbera;
            set => m_isGalbera = value;
        }

        public static bool BlockOrderedItems
        {
            get => m_blockOrderedItems;
            set => m_blockOrderedItems = value;
        }

        public static bool BlockItemsOnProformaInvoices
        {
            get => m_blockItemsOnProformaInvoices;
            set => m_blockItemsOnProformaInvoices = value;
        }

        public static int ProduktLicencji
        {
            get => m_produktLicencji;
            set => m_produktLicencji = value;
        }

        public static bool IsOBREREN
        {
            get => m_isOBREREN;
            set => m_isOBREREN = value;
        }

        public static bool AllowItemNameChangeOnInvoices
        {
            get => m_allowItemNameChangeOnInvoices;
            set => m_allowItemNameChangeOnInvoices = value;
        }

        public static bool AutoCreateItemsWhileAddingToOrders
        {
            get => m_autoCreateItemsWhileAddingToOrders;
            set => m_autoCreateItemsWhileAddingToOrders = value;
        }

        public static bool BlockWhenInvoiceNumberOrderIsViolated
        {
            get => m_blockWhenInvoiceNumberOrderIsViolated;
            set => m_blockWhenInvoiceNumberOrderIsViolated = value;
        }

        public static bool AutoCreateItemsOnPZ
        {
            get => m_autoCreateItemsOnPZ;
            set => m_autoCreateItemsOnPZ = value;
        }

        public static bool UseWeekBasedDateControl
        {
            get => m_useWeekBasedDateControl;
            set => m_useWeekBasedDateControl = value;
        }

        public static bool BlockDocumentsForAdmins
        {
            get => m_blockDocumentsForAdmins;
            set => m_blockDocumentsForAdmins = value;
        }

        public static bool HideBtnPrintOnDocEditGTC
        {
            get => m_hideBtnPrintOnDocEditGTC;
            set => m_hideBtnPrintOnDocEditGTC = value;
        }

        public static bool GenerateSeparateBarcodesForProducts
        {
            get => m_generateSeparateBarcodesForProducts;
            set => m_generateSeparateBarcodesForProducts = value;
        }

        public static bool OptimizeSelvaRio
        {
            get => m_optimizeSelvaRio;
            set => m_optimizeSelvaRio = value;
        }

        public static bool GridSettingsWarehouseDependent
        {
            get => m_gridSettingsWarehouseDependent;
            set => m_gridSettingsWarehouseDependent = value;
        }

        public static bool BlockDeletingNewDocsIfNoPermissions
        {
            get => m_blockDeletingNewDocsIfNoPermissions;
            set => m_blockDeletingNewDocsIfNoPermissions = value;
        }

        public static bool CalculateRentalCosts
        {
            get => m_calculateRentalCosts;
            set => m_calculateRentalCosts = value;
        }

        public static int MaxDedColAttachmentSize
        {
            get => m_maxDedColAttachmentSize;
            set => m_maxDedColAttachmentSize = value;
        }

        public static bool AutoUpdateWZPricesAfterPZModification
        {
            get => m_autoUpdateWZPricesAfterPZModification;
            set => m_autoUpdateWZPricesAfterPZModification = value;
        }

        public static bool OpenFrmSearchAfterWarehouseOpended
        {
            get => m_openFrmSearchAfterWarehouseOpended;
            set => m_openFrmSearchAfterWarehouseOpended = value;
        }

        public static bool ArchiveXlsFilesAfterImport
        {
            get => m_archiveXlsFilesAfterImport;
            set => m_archiveXlsFilesAfterImport = value;
        }

        public static string ArchiveXlsFilesDirName
        {
            get => m_archiveXlsFilesDirName;
            set => m_archiveXlsFilesDirName = value;
        }

        public static bool AllowNegativeStock
        {
            get => m_allowNegativeStock;
            set => m_allowNegativeStock = value;
        }

        public static int FiscalItemLengthLimit
        {
            get => m_fiscalItemLengthLimit;
            set => m_fiscalItemLengthLimit = value;
        }

        public static bool ItemBarcodeUniqueness
        {
            get => m_itemBarcodeUniqueness;
            set => m_itemBarcodeUniqueness = value;
        }

        public static string SynchronizedDbName
        {
            get => m_synchronizedDbName;
            set => m_synchronizedDbName = value;
        }

        public static bool IsMPI
        {
            get => m_isMPI;
            set => m_isMPI = value;
        }

        /// <summary>
        /// Funkcje dedykowane TELRIFEN (włączane z menu ukrytych opcji, zapisywane jako "IsTelrifen").
        /// </summary>
        public static bool IsTelrifen
        {
            get => m_isTelrifen;
            set => m_isTelrifen = value;
        }

        /// <summary>
        /// Obsługa drukarek INNOVA (włączana z menu ukrytych opcji, zapisywana jako "Innova").
        /// </summary>
        public static bool Innova
        {
            get => m_innova;
            set => m_innova = value;
        }

        public static bool FiscalUseSysNumber
        {
            get => m_fiscalUseSysNumber;
            set => m_fiscalUseSysNumber = value;
        }

        public static bool AllowCurrencyChangeOnlyOnNewDocs
        {
            get => m_allowCurrencyChangeOnlyOnNewDocs;
            set => m_allowCurrencyChangeOnlyOnNewDocs = value;
        }

        public static bool AllowItemChangeOnExistingWZ
        {
            get => m_allowItemChangeOnExistingWZ;
            set => m_allowItemChangeOnExistingWZ = value;
        }

        public static bool AutoCalculateProductsPriceOnAssembly
        {
            get => m_autoCalculateProductsPriceOnAssembly;
            set => m_autoCalculateProductsPriceOnAssembly = value;
        }

        public static bool Lansato
        {
            get => m_lansato;
            set => m_lansato = value;
        }

        public static bool AutoRecalculateCurrencyPricesOnInvoices
        {
            get => m_autoRecalculateCurrencyPricesOnInvoices;
            set => m_autoRecalculateCurrencyPricesOnInvoices = value;
        }
        public static bool SelviVik
        {
            get => m_selviVik;
            set => m_selviVik = value;
        }
        public static bool AllowRollbackAssemblyDocuments
        {
            get => m_allowRollbackAssemblyDocuments;
            set => m_allowRollbackAssemblyDocuments = value;
        }
        public static bool AllowTwoStepAssembly
        {
            get => m_allowTwoStepAssembly;
            set => m_allowTwoStepAssembly = value;
        }
        public static bool BlockEmissionsOfReservedItems
        {
            get => m_blockEmissionsOfReservedItems;
            set => m_blockEmissionsOfReservedItems = value;
        }

        public static bool AutoAddItemsWhileImportDocs
        {
            get => m_autoAddItemsWhileImportDocs;
            set => m_autoAddItemsWhileImportDocs = value;
        }

        public static CSVDataSeparators CsvDataSeparator
        {
            get => m_csvDataSeparator;
            set => m_csvDataSeparator = value;
        }

        public static bool IsEntalpia
        {
            get => m_isEntalpia;
            set => m_isEntalpia = value;
        }

        public static bool SuggestMajorityLocation
        {
            get => m_suggestMajorityLocation;
            set => m_suggestMajorityLocation = value;
        }

        public static bool AutoAssemblyProductsWZ
        {
            get => m_autoAssemblyProductsWZ;
            set => m_autoAssemblyProductsWZ = value;
        }

        public static bool AutoAssemblyProductsFV
        {
            get => m_autoAssemblyProductsFV;
            set => m_autoAssemblyProductsFV = value;
        }

        public static bool AllowAddLackingLibrariesOnAssembly
        {
            get => m_allowAddLackingLibrariesOnAssembly;
            set => m_allowAddLackingLibrariesOnAssembly = value;
        }

        public static bool AutoUpdateSuggestedPurchasePriceOnPZ
        {
            get => m_autoUpdateSuggestedPurchasePriceOnPZ;
            set => m_autoUpdateSuggestedPurchasePriceOnPZ = value;
        }

        public static bool AutoUpdateSuggestedPurchasePriceOnFVZ
        {
            get => m_autoUpdateSuggestedPurchasePriceOnFVZ;
            set => m_autoUpdateSuggestedPurchasePriceOnFVZ = value;
        }

        public static bool ForceLocationSpecifying
        {
            get => m_forceLocationSpecifying;
            set => m_forceLocationSpecifying = value;
        }

        public static bool ActivateDgcLinks
        {
            get => m_activateDgcLinks;
            set => m_activateDgcLinks = value;
        }

        public static bool AllowRollbackInterbranchTransfer
        {
            get => m_allowRollbackInterbranchTransfer;
            set => m_allowRollbackInterbranchTransfer = value;
        }

        public static bool OpenDrawerAfterFiscalPrintout
        {
            get => m_openDrawerAfterFiscalPrintout;
            set => m_openDrawerAfterFiscalPrintout = value;
        }

        public static bool IncludeProformaInOrderedItems
        {
            get => m_includeProformaInOrderedItems;
            set => m_includeProformaInOrderedItems = value;
        }

        public static bool IncludePriceListsWhileCopyingItem
        {
            get => m_includePriceListsWhileCopyingItem;
            set => m_includePriceListsWhileCopyingItem = value;
        }

        public static bool BlockPriceChangeOnGeneratedDocsZD
        {
            // Example: a stored 5 makes this true and the limit 5, and a stored 0 also turns it on
            // with a limit of 0. Only -1, which is also the load fallback, turns it off.
            get => m_blockPriceChangeOnGeneratedDocsZD != -1;
        }

        public static int BlockPriceChangeOnGeneratedDocsZDLimit
        {
            get => m_blockPriceChangeOnGeneratedDocsZD;
        }

        #region Zarzadzanie danymi oraz statyczny dostep do danych

        /// <summary>
        /// Booleans are persisted as the text "Tak" or "Nie", the same pair that every boolean
        /// reader in this class compares against.
        /// </summary>
        public static void ZapiszUstawienie(bool wartosc, string nazwa)
        {
            ZapiszUstawienie(wartosc ? "Tak" : "Nie", nazwa);
        }

        public static void ZapiszUstawienie(string wartosc, string nazwa)
        {
            // Writes through the Ustawienia.Update.sql script and passes the value and setting
            // name as SQL parameters, not as concatenated text.
            db.SqlNonQuery("Ustawienia.Update.sql",
                new SqlParameter("@Wartosc", wartosc),
                new SqlParameter("@Nazwa", nazwa)
            );
        }

        /// <summary>
        /// Only the exact text "Tak" gives true. "Nie", different casing, an empty string or a
        /// missing value all give false.
        /// </summary>
        public static bool WczytajUstawienieBool(string nazwa)
        {
            return WczytajUstawienie(nazwa) == "Tak" ? true : false;
        }

        /// <summary>
        /// Three-way read: "Tak" gives true, "Nie" gives false, and anything else gives
        /// defaultValue. The setting is queried once per comparison, so a value that is neither
        /// costs two reads; ReadBool gives the same result with one.
        /// </summary>
        public static bool WczytajUstawienieBool(string nazwa, bool defaultValue)
        {
            if (WczytajUstawienie(nazwa) == "Tak")
                return true;
            if (WczytajUstawienie(nazwa) == "Nie")
                return false;
            return defaultValue;
        }

        /// <summary>
        /// Reads one setting directly from the database through Ustawienia.Select.sql. Nothing is
        /// cached, unlike the bulk load, which reads all rows at once.
        /// </summary>
        public static string WczytajUstawienie(string nazwa)
        {
            var wartosc = db.SqlString("Ustawienia.Select.sql",
                new SqlParameter("@Nazwa", nazwa)
            );
            return wartosc;
        }

        /// <summary>
        /// Runs the same query, but passes domyslnaWartosc to db.SqlStringDef as its fallback.
        /// </summary>
        public static string WczytajUstawienie(string nazwa, string domyslnaWartosc)
        {
            var wartosc = db.SqlStringDef("Ustawienia.Select.sql", domyslnaWartosc,
                new SqlParameter("@Nazwa", nazwa));
            return wartosc;
        }

        /// <summary>
        /// Handlers run synchronously inside the invoke, so the logged time is the total time all
        /// subscribers took to refresh. With no subscribers, only the two clock reads are measured.
        /// </summary>
        public static void OdswiezDaneUstawien()
        {
            var t1 = DateTime.Now;
            if (ZmodyfikowanoDaneUstawienEvent != null)
                ZmodyfikowanoDaneUstawienEvent(new object(), new EventArgs());
            var t2 = DateTime.Now;
            Trace.TraceInformation("Odświerzenia ustawień: " + t2.Subtract(t1).TotalMilliseconds + " [ms]");
        }

        /// <summary>
        /// The settings load calls this near its end, and it can also be called on its own to
        /// refresh only the license product value.
        /// </summary>
        public static void OdswiezProduktLicencji()
        {
            ProduktLicencji = KA.ProduktLicencji();
        }

        public static bool ReadBool(string name)
        {
            return ReadBool(name, false);
        }

        /// <summary>
        /// Reads the value once, then maps "Tak" to true and "Nie" to false. Any other text,
        /// including an empty string, returns defaultValue.
        /// </summary>
        public static bool ReadBool(string name, bool defaultValue)
        {
            var wartosc = WczytajUstawienie(name);
            if (wartosc == "Tak")
                return true;
            else if (wartosc == "Nie")
                return false;
            else
                return defaultValue;
        }

        /// <summary>
        /// Example: a stored "12" returns 12, while "abc", "" or a missing value returns
        /// defaultValue. The -1 initializer is never returned, because int.TryParse overwrites it
        /// and the false branch uses defaultValue.
        /// </summary>
        public static int ReadInt(string name, int defaultValue)
        {
            var wartosc = WczytajUstawienie(name);
            var intValue = -1;
            if (int.TryParse(wartosc, out intValue))
                return intValue;
            else
                return defaultValue;
        }

        /// <summary>
        /// Dispatches on the runtime type of value and accepts only bool, int and string. A boxed
        /// long, short or decimal is not an int, so Write("X", 5L) reaches the final throw.
        /// </summary>
        public static void Write(string name, object value)
        {
            // Null is rejected first because it has no runtime type to dispatch on.
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            if (value is bool)
            {
                // Uses the same "Tak"/"Nie" encoding as ZapiszUstawienie(bool, string), so
                // ReadBool and WczytajUstawienieBool read it back.
                ZapiszUstawienie((bool)value ? "Tak" : "Nie", name);
                return;
            }
            if (value is int)
            {
                // Integers are stored as their ToString text, which ReadInt parses back with
                // int.TryParse.
                ZapiszUstawienie(value?.ToString() ?? "", name);
                return;
            }
            if (value is string)
            {
                ZapiszUstawienie(value?.ToString() ?? "", name);
                return;
            }

            throw new Exception($"Write: Unknown type {value.GetType()}");
        }

        /// <summary>
        /// Any negative id clears the current user. An id of zero or more replaces it with what
        /// UserDAO returns, so the call also picks up user changes made since the last load.
        /// </summary>
        public static void ReloadUserData()
        {
            if (idUzytkownika >= 0)
                m_currentUser = UserDAO.Instance.GetUser(idUzytkownika);
            else
                m_currentUser = null;
        }

        /// <summary>
        /// Has no effect when no firm has been loaded, including before WczytajUstawieniaZBazy has
        /// run.
        /// </summary>
        public static void ZapiszDaneFirmy()
        {
            if (m_firm != null)
                ContractorDAO.Instance.SaveFirm(m_firm);
        }

        /// <summary>
        /// Reads every row of the Ustawienia table once into a DbCachedReader keyed by Nazwa with
        /// values from Wartosc, then assigns each setting from that cache. Any exception is logged
        /// and swallowed. Settings assigned before the failing step keep their new values, the rest
        /// keep what they held before, and the license product and dedicated columns at the end are
        /// not refreshed.
        /// </summary>
        public static void WczytajUstawieniaZBazy()
        {
            try
            {
                var t1 = DateTime.Now;

                // One SELECT replaces a query per setting, and the later lookups read from the
                // cache. Only the currency, firm, license and dedicated-column calls go to their
                // own DAOs.
                var cachedReader = new DbCachedReader("SELECT * FROM Ustawienia", "Nazwa", "Wartosc");
                var ksKontrahenciDostawcy = cachedReader.GetString("Dostawcy");
                var ksKontrahenciOdbiorcy = cachedReader.GetString("Odbiorcy");
                var ksKontrahenciPracownicy = cachedReader.GetString("Pracownicy");

                // These flags and many below use a plain "Tak" comparison, so any other text,
                // including a missing row, reads as false regardless of the field initializer.
                KontrahenciDostawcy = ksKontrahenciDostawcy == "Tak" ? true : false;
                KontrahenciOdbiorcy = ksKontrahenciOdbiorcy == "Tak" ? true : false;
                KontrahenciPracownicy = ksKontrahenciPracownicy == "Tak" ? true : false;

                // int.Parse throws on missing or non-numeric text. That jumps to the outer catch
                // and leaves every setting after this point unloaded, so these two keys must hold
                // integers.
                MiejscaCeny = int.Parse(cachedReader.GetString("MiejscaCeny"));
                MiejscaSumy = int.Parse(cachedReader.GetString("MiejscaSumy"));

                // Unlike the two lines above, an empty value here keeps the current precision
                // instead of ending the load.
                var miejscaIlosci = cachedReader.GetString("MiejscaIlosci");
                if (!string.IsNullOrEmpty(miejscaIlosci))
                    MiejscaIlosci = int.Parse(miejscaIlosci);

                var dedPrec = cachedReader.GetString("DedicatedFieldPrecision");
                if (!string.IsNullOrEmpty(dedPrec))
                    DedicatedFieldPrec = int.Parse(dedPrec);

                // This is the stored flag only; _WidocznoscCen combines it with the user's
                // permission.
                WidocznoscCen = cachedReader.GetString("WidocznoscCen") == "Tak" ? true : false;
                CenaBranaZKartoteki = cachedReader.GetString("CenaBranaZKartoteki") == "Tak" ? true : false;
                CenaJakoMarza = cachedReader.GetString("CenaJakoMarza") == "Tak" ? true : false;
                m_useMinSellPrice = cachedReader.GetString("UseMinSellPrice") == "Tak" ? true : false;
                ObslugaOpakowan = cachedReader.GetString("ObslugaOpakowan") == "Tak" ? true : false;
                m_sumDuplicatesAtImport = cachedReader.GetString("SumDuplicatesAtImport") == "Tak" ? true : false;
                m_warehouseLocations = cachedReader.GetString("WarehouseLocations") == "Tak" ? true : false;
                // From here on, many flags use GetStrBool. Where a second argument is given, it is
                // the fallback passed for that key, and it may differ from the field initializer;
                // for example, Logging starts false but is passed true.
                m_keepOneLocationOnDocuments = cachedReader.GetStrBool("KeepOneLocationOnDocuments");
                m_preciseCollectorImport = cachedReader.GetString("PreciseCollectorImport") == "Tak" ? true : false;
                m_logging = cachedReader.GetStrBool("Logging", true);
                m_BELBEVIK = cachedReader.GetStrBool("BELBEVIK", false);
                KursorWPoluKodu = cachedReader.GetString("KursorWPoluKodu") == "Tak" ? true : false;
                OtworzOknoDodawania = cachedReader.GetString("OtworzOknoDodawania") == "Tak" ? true : false;
                RabatNaWZ = cachedReader.GetString("RabatNaWZ") == "Tak" ? true : false;
                m_useDiscounts = cachedReader.GetString("UseDiscounts") == "Tak" ? true : false;
                GrupyKosztow = cachedReader.GetString("GrupyKosztow") == "Tak" ? true : false;
                Serie = cachedReader.GetString("Serie") == "Tak" ? true : false;
                NumerySeryjne = cachedReader.GetString("NumerySeryjne") == "Tak" ? true : false;
                AutoConfirmQuantity = cachedReader.GetString("AutoConfirmQuantity") == "Tak" ? true : false;
                SumowanieNaDokumentach = cachedReader.GetString("SumowanieNaDokumentach") == "Tak" ? true : false;
                RodzajeTransportu = cachedReader.GetString("RodzajeTransportu") == "Tak" ? true : false;
                // int.TryParse writes into the field directly and sets it to 0 on failure. A
                // missing or invalid DomyslnaIlosc therefore gives a default quantity of 0, not
                // the initializer 1.
                int.TryParse(cachedReader.GetString("DomyslnaIlosc"), out domyslnaIlosc);
                m_printWithDate = cachedReader.GetStrBool("PrintWithDate");
                // The stored key is spelled PrintWithSignature while the field uses Sygnature;
                // renaming either side breaks the mapping.
                m_printWithSygnature = cachedReader.GetStrBool("PrintWithSignature");
                m_showTabBar = cachedReader.GetStrBool("ShowTabBar", true);
                m_showRoundingsOnReports = cachedReader.GetString("ShowRoundingsOnReports") == "Tak" ? true : false;
                // Only text equal to the name of SerialNumbersUniquenessTypes.Item selects Item.
                // Anything else, including a missing value, selects Global.
                m_serialsUniqueness = cachedReader.GetString("SerialsUniqueness") ==
                                      SerialNumbersUniquenessTypes.Item.ToString()
                    ? SerialNumbersUniquenessTypes.Item
                    : SerialNumbersUniquenessTypes.Global;
                m_useRecentlySelectedTemplate = cachedReader.GetStrBool("UseRecentlySelectedTemplate", true);

                // Each fallback path keeps <KATALOG_PROGRAMU> as literal text; whoever uses these
                // values must resolve it.
                importProgram = cachedReader.GetString("ImportProgram", @"<KATALOG_PROGRAMU>\kolektor\232_read.exe");
                importPlik = cachedReader.GetString("ImportPlik", @"<KATALOG_PROGRAMU>\kolektor\dane.txt");
                importLog = cachedReader.GetString("ImportLog", @"<KATALOG_PROGRAMU>\kolektor\log.txt");
                importParamtery = cachedReader.GetString("ImportParamtery", @"dane.txt,0");
                importSeparator = cachedReader.GetString("ImportSeparator", @",");

                eksportProgram = cachedReader.GetString("EksportProgram", @"<KATALOG_PROGRAMU>\kolektor\dlookup.exe");
                eksportPlik = cachedReader.GetString("EksportPlik", @"<KATALOG_PROGRAMU>\kolektor\baza.txt");
                eksportParametry = cachedReader.GetString("EksportParametry", @"baza.txt,0");

                // Stored key names do not always match property names: UseCurrenciesOnPZ fills the
                // WT flag, UseCurrenciesOnInvAndOrd fills the invoices-and-orders flag, and
                // ShowCurrencySymbolOnInvoices fills the symbol flag.
                m_useCurrenciesOnWT = cachedReader.GetStrBool("UseCurrenciesOnPZ");
                // Both of these are passed false as their fallback, although their fields start
                // true.
                m_useCurrenciesOnInvoicesAndOrders = cachedReader.GetStrBool("UseCurrenciesOnInvAndOrd", false);
                m_allowVatCurrencyChange = cachedReader.GetStrBool("AllowVatCurrencyChange", false);
                m_showCurrencySymbolOnInvoicesAndOrders =
                    cachedReader.GetStrBool("ShowCurrencySymbolOnInvoices", true);
                // UpdateFVStatusBasedOnKPDocs and its Monit variant are the stored keys for the
                // two invoice-status update properties.
                m_updateInvoiceStatusBasedOnPaymentDocuments =
                    cachedReader.GetStrBool("UpdateFVStatusBasedOnKPDocs", true);
                m_updateInvoiceStatusBasedOnPaymentDocumentsMonit =
                    cachedReader.GetStrBool("UpdateFVStatusBasedOnKPDocsMonit", false);
                // ItemGroupingOnSellDocs is the stored key for the invoices-and-orders grouping
                // flag.
                m_itemGroupingOnFvAndOrders = cachedReader.GetStrBool("ItemGroupingOnSellDocs", false);
                ItemGroupingOnWarehouseDocuments = cachedReader.GetStrBool("ItemGroupingOnWarehouseDocuments", false);

                int defaultCurrencyId;
                // The default currency is looked up only when the stored value parses as an
                // integer id. Otherwise the previous currency is kept, which is null on the first
                // load, and DefaultCurrency will throw.
                if (int.TryParse(cachedReader.GetString("DefaultCurrency"), out defaultCurrencyId))
                    m_defaultCurrency = CurrencyDAO.Instance.GetCurrency(defaultCurrencyId);

                m_firm = ContractorDAO.Instance.GetFirm();

                m_useVat = cachedReader.GetString("UseVAT") == "Tak" ? true : false;
                // Only the exact name Netto selects net prices. Any other text, including a
                // missing value, selects Brutto, even though the field starts as Netto.
                m_pricesMode = cachedReader.GetString("PricesMode") == PricesModes.Netto.ToString()
                    ? PricesModes.Netto
                    : PricesModes.Brutto;

                // PricesMode must already be loaded at this point, because the fallback below
                // derives the sell algorithm from it.
                var invoiceAlgorithm = cachedReader.GetString("InvoiceAlgorithm");
                try
                {
                    // Enum.Parse throws on null, empty or unknown names, and the catch then
                    // supplies a fallback: Netto when PricesMode is Netto, otherwise Brutto.
                    SellInvoiceAlgorithm =
                        (InvoiceAlgorithms)Enum.Parse(typeof(InvoiceAlgorithms), invoiceAlgorithm);
                }
                catch (Exception e)
                {
                    Trace.TraceWarning("Błąd podczas czytania ustawienia InvoiceAlgorithm: " + e.Message);
                    SellInvoiceAlgorithm =
                        PricesMode == PricesModes.Netto ? InvoiceAlgorithms.Netto : InvoiceAlgorithms.Brutto;
                }

                // The raw sell text is passed as GetString's fallback for
                // PurchaseInvoiceAlgorithm. If the result still fails to parse, the purchase
                // algorithm copies the resolved sell algorithm. Example: an unknown
                // InvoiceAlgorithm, PricesMode Brutto and no valid purchase text leave both
                // algorithms as Brutto.
                invoiceAlgorithm = cachedReader.GetString("PurchaseInvoiceAlgorithm", invoiceAlgorithm);
                try
                {
                    PurchaseInvoiceAlgorithm =
                        (InvoiceAlgorithms)Enum.Parse(typeof(InvoiceAlgorithms), invoiceAlgorithm);
                }
                catch (Exception e)
                {
                    Trace.TraceWarning("Błąd podczas czytania ustawienia PurchaseInvoiceAlgorithm: " + e.Message);
                    PurchaseInvoiceAlgorithm = SellInvoiceAlgorithm;
                }

                // SeparateLinesOnWZ is the stored key for SaveDocElementAsSeparateLines.
                m_saveDocElementAsSeparateLines =
                    cachedReader.GetString("SeparateLinesOnWZ") == "Tak" ? true : false;
                m_selectBestDiscount = cachedReader.GetString("SelectBestDiscount") == "Tak" ? true : false;
                m_blockSrcWarehouseOnMM = cachedReader.GetString("BlockSrcWarehouseOnMM") == "Tak" ? true : false;
                // Stored as an integer and cast directly to the enum, with 0 as the fallback.
                m_sendingMailsDefaultAction =
                    (SendingMailsDefaultActions)cachedReader.GetStrInt(
                        "SendingMailsDefaultAction", 0);
                m_sendingMailsDefaultAddress = cachedReader.GetString("SendingMailsDefaultAddress");

                m_inactiveSessionLock = cachedReader.GetStrBool("InactiveSessionLock", true);
                // The timeout changes only when the stored text parses, so a bad value keeps the
                // previous timeout, which is 30 on the first load.
                int inactiveSessionTimeout;
                if (int.TryParse(cachedReader.GetString("InactiveSessionTimeout"), out inactiveSessionTimeout))
                    m_inactiveSessionTimeout = inactiveSessionTimeout;

                m_openExportedXlsFile = cachedReader.GetStrBool("OpenExportedXlsFile", true);

                m_lormenexAlgoritmMap = cachedReader.GetStrInt("LormenexAlgoritmMap", 65535);

                // Passed true as its fallback, although the field starts false.
                m_monitorInvoiceNumerationLeaks =
                    cachedReader.GetStrBool("MonitorInvoiceNumerationLeaks", true);

                m_invoicePrecision = cachedReader.GetStrInt("InvoicePrecision", 2);
                m_strongPasswords = cachedReader.GetStrBool("StrongPasswords", false);
                m_useFiscalPrintoutsOnReceipt = cachedReader.GetStrBool("UseFiscalPrintoutsOnReceipt", false);
                // Loaded before AddItemOnDocumentLoad, which reads it when its own stored value is
                // empty.
                m_autoGenerateWZ = (AutoNeverAsk)cachedReader.GetStrInt("AutoGenerateWZ", 0);
                m_showPrintDlgBeforePrintout = cachedReader.GetStrBool("ShowPrintDlgBeforePrintout", false);
                m_autoRefreshSearchForm = cachedReader.GetStrBool("AutoRefreshSearchForm", false);
                m_optimizeDbDays = cachedReader.GetStrInt("OptimizeDbDays", 14);
                // HideForeignTemplatesWT is the stored key. It is passed false as the fallback,
                // while the field starts true.
                m_hideForeignTemplates = cachedReader.GetStrBool("HideForeignTemplatesWT", false);
                m_allowItemComponents = cachedReader.GetStrBool("AllowItemComponents", false);
                m_enforceBarcodes = cachedReader.GetStrBool("EnforceBarcodes", false);
                m_autoGenerateBarcode = cachedReader.GetStrBool("AutoGenerateBarcode", false);
                m_usePricesOnLibraries = cachedReader.GetStrBool("UsePricesOnLibraries", false);
                m_addItemAfterAccountSelect = cachedReader.GetStrBool("AddItemAfterAccountSelect", true);
                m_isGalbera = cachedReader.GetStrBool("IsGalbera", false);
                m_blockOrderedItems = cachedReader.GetStrBool("BlockOrderedItems", false);
                m_isOBREREN = cachedReader.GetStrBool("IsOBREREN", false);
                m_allowItemNameChangeOnInvoices =
                    cachedReader.GetStrBool("AllowItemNameChangeOnInvoices", false);
                AllowItemNameChangeOnOrders =
                    cachedReader.GetStrBool("AllowItemNameChangeOnOrders", false);
                // An empty stored value derives the flag from AutoGenerateWZ, true only when that
                // is Auto. Any other value enables the flag only when it is "Tak".
                var addItemOnDocumentLoad = cachedReader.GetString("AddItemOnDocumentLoad");
                if (addItemOnDocumentLoad == "")
                {
                    m_addItemOnDocumentLoad = AutoGenerateWZ == AutoNeverAsk.Auto;
                }
                else
                    m_addItemOnDocumentLoad = addItemOnDocumentLoad == "Tak" ? true : false;
                m_autoCreateItemsWhileAddingToOrders =
                    cachedReader.GetStrBool("AutoCreateItemsWhileAddingToOrders");
                m_blockWhenInvoiceNumberOrderIsViolated =
                    cachedReader.GetStrBool("BlockWhenInvoiceNumberOrderIsViolated;");
                m_autoCreateItemsOnPZ = cachedReader.GetStrBool("AutoCreateItemsOnPZ", false);
                m_useWeekBasedDateControl = cachedReader.GetStrBool("UseWeekBasedDateControl", false);
                m_blockDocumentsForAdmins = cachedReader.GetStrBool("BlockDocumentsForAdmins", false);
                m_hideBtnPrintOnDocEditGTC = cachedReader.GetStrBool("HideBtnPrintOnDocEditGTC", true);
                m_generateSeparateBarcodesForProducts =
                    cachedReader.GetStrBool("GenerateSeparateBarcodesForProducts", false);
                m_optimizeSelvaRio = cachedReader.GetStrBool("OptimizeSelvaRio", false);
                // The fallback is -1 here, while the auto-property has no initializer and reads 0
                // before the load.
                Optimization_RowLimit = cachedReader.GetStrInt("Optimization_RowLimit", -1);
                Optimization_ForcePaging = cachedReader.GetStrBool("Optimization_ForcePaging", true);
                Optimization_HideColumns = cachedReader.GetStrBool("Optimization_HideColumns", true);
                m_gridSettingsWarehouseDependent =
                    cachedReader.GetStrBool("GridSettingsWarehouseDependent", false);
                m_blockDeletingNewDocsIfNoPermissions =
                    cachedReader.GetStrBool("BlockDeletingNewDocsIfNoPermissions", false);
                m_calculateRentalCosts = cachedReader.GetStrBool("CalculateRentalCosts", true);
                m_maxDedColAttachmentSize = cachedReader.GetStrInt("MaxDedColAttachmentSize", 2000);
                m_autoUpdateWZPricesAfterPZModification =
                    cachedReader.GetStrBool("AutoUpdateWZPricesAfterPZModification", false);
                m_openFrmSearchAfterWarehouseOpended =
                    cachedReader.GetStrBool("OpenFrmSearchAfterWarehouseOpended", true);
                m_archiveXlsFilesAfterImport = cachedReader.GetStrBool("ArchiveXlsFilesAfterImport");
                // The fallback folder name is the translated text for "Archiwum" from T.R.
                m_archiveXlsFilesDirName = cachedReader.GetString("ArchiveXlsFilesDirName", T.R("Archiwum"));

                m_allowNegativeStock = cachedReader.GetStrBool("AllowNegativeStock", false);
                m_itemBarcodeUniqueness = cachedReader.GetStrBool("ItemBarcodeUniqueness", false);
                m_synchronizedDbName = cachedReader.GetString("SynchronizedDbName");
                m_isMPI = cachedReader.GetStrBool("IsMPI", false);
                m_isTelrifen = cachedReader.GetStrBool("IsTelrifen", false);
                m_innova = cachedReader.GetStrBool("Innova", false);
                m_allowCurrencyChangeOnlyOnNewDocs =
                    cachedReader.GetStrBool("AllowCurrencyChangeOnlyOnNewDocs", false);
                m_blockItemsOnProformaInvoices =
                    cachedReader.GetStrBool("BlockItemsOnProformaInvoices", false);
                m_allowItemChangeOnExistingWZ =
                    cachedReader.GetStrBool("AllowItemChangeOnExistingWZ", false);
                m_autoCalculateProductsPriceOnAssembly =
                    cachedReader.GetStrBool("AutoCalculateProductsPriceOnAssembly", false);
                m_lansato = cachedReader.GetStrBool("Lansato", false);
                m_autoRecalculateCurrencyPricesOnInvoices =
                    cachedReader.GetStrBool("AutoRecalculateCurrencyPricesOnInvoices", false);
                m_selviVik = cachedReader.GetStrBool("SelviVik", false);
                m_autoAddItemsWhileImportDocs = cachedReader.GetStrBool("AutoAddItemsWhileImportDocs", false);
                m_isEntalpia = cachedReader.GetStrBool("IsEntalpia", false);
                m_suggestMajorityLocation = cachedReader.GetStrBool("SuggestMajorityLocation", false);
                // AutoAssemblyProducts is the stored key for the WZ variant, while the FV variant
                // has its own suffixed key.
                m_autoAssemblyProductsWZ = cachedReader.GetStrBool("AutoAssemblyProducts", false);
                m_autoAssemblyProductsFV = cachedReader.GetStrBool("AutoAssemblyProductsFV", false);
                m_allowAddLackingLibrariesOnAssembly =
                    cachedReader.GetStrBool("AllowAddLackingLibrariesOnAssembly", false);
                m_autoUpdateSuggestedPurchasePriceOnFVZ =
                    cachedReader.GetStrBool("AutoUpdateSuggestedPurchasePriceOnFVZ");
                m_autoUpdateSuggestedPurchasePriceOnPZ =
                    cachedReader.GetStrBool("AutoUpdateSuggestedPurchasePriceOnPZ");
                m_forceLocationSpecifying = cachedReader.GetStrBool("ForceLocationSpecifying", false);
                m_activateDgcLinks = cachedReader.GetStrBool("ActivateDgcLinks", true);
                m_includeProformaInOrderedItems = cachedReader.GetStrBool("IncludeProformaInOrderedItems", false);
                m_includePriceListsWhileCopyingItem = cachedReader.GetStrBool("IncludePriceListsWhileCopyingItem", true);

                // RequireSeries and SeriesAsCombo are the stored keys for RequireLotNr and
                // LotNrAsCombo. Further down, DocElementFieldsEditOnGrid fills
                // DocumentFieldsEditOnGrid.
                RequireLotNr = cachedReader.GetStrBool("RequireSeries", false);
                IgnoreRequireLotNrForSNItems = cachedReader.GetStrBool("IgnoreRequireLotNrForSNItems", false);
                LotNrAsCombo = cachedReader.GetStrBool("SeriesAsCombo", false);
                LimitMaterialQty = cachedReader.GetStrBool("LimitMaterialQty", false);
                BlockPriceRecalcOnWzIfRelatedToZO = cachedReader.GetStrBool("BlockPriceRecalcOnWzIfRelatedToZO", false);
                HierarchicalItemGroups = cachedReader.GetStrBool("HierarchicalItemGroups", false);
                SetProductPriceBasedOnMaterialPrice = cachedReader.GetStrBool("SetProductPriceBasedOnMaterialPrice", false);
                AutoGenerateSerialNumbersOnPZ = cachedReader.GetStrBool("AutoGenerateSerialNumbersOnPZ", false);
                AutoUpdateCurrencyRatesOnGeneratedDocs = cachedReader.GetStrBool("AutoUpdateCurrencyRatesOnGeneratedDocs", false);
                PriceSupportOnInterbranchTransfer = cachedReader.GetStrBool("PriceSupportOnInterbranchTransfer", false);
                // Stored as an integer with -1 (off) as the fallback;
                // BlockPriceChangeOnGeneratedDocsZD and its Limit property read this field.
                m_blockPriceChangeOnGeneratedDocsZD = cachedReader.GetStrInt("BlockPriceChangeOnGeneratedDocsZD", -1);
                DocumentFieldsEditOnGrid = cachedReader.GetStrBool("DocElementFieldsEditOnGrid", true);
                DuplexPrinting = cachedReader.GetStrBool("DuplexPrinting", false);
                AlertIfProductsAndMaterialsValsDiffer = cachedReader.GetStrBool("AlertIfProductsAndMaterialsValsDiffer", false);
                GenerateLotNumbers = cachedReader.GetStrBool("GenerateLotNumbers", false);
                LotNumberPattern = cachedReader.GetString("LotNumberPattern");
                CopyDedicatedFieldsFromItemToElement = cachedReader.GetStrBool("CopyDedicatedFieldsFromItemToElement", false);
                // BlockDgcReloadOnTabChange is the stored key for
                // Optimization_BlockDgcReloadOnTabChange.
                Optimization_BlockDgcReloadOnTabChange = cachedReader.GetStrBool("BlockDgcReloadOnTabChange", false);
                SalesPricesEqualToPurchasePrices = cachedReader.GetStrBool("SalesPricesEqualToPurchasePrices", false);
                AllowInvoiceValueChange = cachedReader.GetStrBool("AllowInvoiceValueChange", false);
                AutoValidateAccountInVies = cachedReader.GetStrBool("AutoValidateAccountInVies", false);
                ItemBarcodeGeneratedLength = cachedReader.GetStrInt("ItemBarcodeGeneratedLength", -1);
                InvoiceStatusMandatory = cachedReader.GetStrBool("InvoiceStatusMandatory", false);
                SuspendNetGrossValidation = cachedReader.GetStrBool("SuspendNetGrossValidation", false);
                SuggestReceiptGenerationValueLimit = cachedReader.GetStrInt("SuggestReceiptB2BGenerationValueLimit", -1);
                AlwaysReserveDeliveriesOnRZ = cachedReader.GetStrBool("AlwaysReserveDeliveriesOnRZ", false);
                AllowRollbackRentalDocuments = cachedReader.GetStrBool("AllowRollbackRentalDocuments", false);
                MonitAlteredDgcSettingsOnSave = cachedReader.GetStrBool("MonitAlteredDgcSettingsOnSave", false);
                AutoGenerateCashDocuments = cachedReader.GetStrBool("AutoGenerateCashDocuments", false);

                // Accepted only if it names a defined CSVDataSeparators member. For example, a
                // stored 99 is ignored and the separator stays as it was, which is Comma on the
                // first load.
                int csvDataSeparator = cachedReader.GetStrInt("CsvDataSeparator", 0);
                if (Enum.IsDefined(typeof(CSVDataSeparators), csvDataSeparator))
                {
                    m_csvDataSeparator = (CSVDataSeparators)csvDataSeparator;
                }

                // 56 is the fallback here, while the field itself starts at -1.
                m_fiscalItemLengthLimit = cachedReader.GetStrInt("FiscalItemLengthLimit", 56);
                m_fiscalUseSysNumber = cachedReader.GetStrBool("FiscalUseSysNumber", false);
                FiscalPrintVatLetter = cachedReader.GetStrBool("FiscalPrintVatLetter", false);

                m_allowRollbackAssemblyDocuments = cachedReader.GetStrBool("AllowRollbackAssemblyDocuments", false);
                m_allowTwoStepAssembly = cachedReader.GetStrBool("AllowTwoStepAssembly", false);
                m_blockEmissionsOfReservedItems = cachedReader.GetStrBool("BlockEmissionsOfReservedItems", true);
                m_allowRollbackInterbranchTransfer = cachedReader.GetStrBool("AllowRollbackInterbranchTransfer", false);

                UsePEF = cachedReader.GetStrBool("UsePEF", false);
                PefLogin = cachedReader.GetString("PefLogin");
                PefPass = cachedReader.GetString("PefPass");
                PefMsgCheckTimeSpan = cachedReader.GetStrInt("PefMsgCheckTimeSpan", 5);
                // Stored as an integer and cast to PefBrokers, with Infinite as the fallback. This
                // choice drives PefAuthApiUrl and PefApiUrl.
                PefBroker = (PefBrokers)cachedReader.GetStrInt("PefBroker", (int)PefBrokers.Infinite);

                UseKsef = cachedReader.GetStrBool("UseKsef", false);
                KsefToken = cachedReader.GetString("KsefToken");
                // These two flags drive KSeFApiUrl and KsefEnvironment, and demo takes precedence
                // when both are true.
                KsefUseTestServer = cachedReader.GetStrBool("KsefUseTestServer", true);
                KsefUseDemoServer = cachedReader.GetStrBool("KsefUseDemoServer", false);

                // This override must come after UsePEF is read above; otherwise the stored UsePEF
                // value would win.
                if (UseKsef)
                    UsePEF = false; // Only one e-format message can be used at the same time

                // Passed true as its fallback, while the property initializer is false.
                PefUseTestServer = cachedReader.GetStrBool("PefUseTestServer", true);

                // These two calls run last and inside the try, so any earlier exception leaves the
                // license product and the dedicated columns unrefreshed.
                OdswiezProduktLicencji();

                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();

                var t2 = DateTime.Now;
                // This timing is logged in seconds, while OdswiezDaneUstawien logs in
                // milliseconds.
                Trace.TraceInformation("Wczytywanie ustawień z bazy danych (opt): " + t2.Subtract(t1).TotalSeconds +
                                       " sek.");
            }
            catch (Exception e)
            {
                // The full exception text is logged and nothing is rethrown, so callers cannot
                // tell from the call that loading stopped partway.
                Trace.TraceError("Wyjątek podczas wczytywania ustawień z bazy. Ignoruję. " + e);
            }
        }

        #endregion

        /// <summary>
        /// A distinct delegate type with EventHandler's shape. A matching method can subscribe to
        /// ZmodyfikowanoDaneUstawienEvent, but an existing EventHandler instance cannot be added
        /// directly.
        /// </summary>
        public delegate void ZmodyfikowanoDaneUstawienDelegate(object sender, EventArgs e);
    }
}
