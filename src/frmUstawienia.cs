/*
 * Declares the application's settings dialog, a Windows Forms form whose many tabs group option
 * controls for prices, contractors, company data, network and SQL Server connection, dedicated
 * columns, collector import and export, archiving, mail, fiscal printers and e-invoices. The
 * constructor builds the controls, attaches tooltips to four buttons in the connection area, and
 * removes tab pages depending on the network-only flag and on Program.AllowFiscalPrinters. Two
 * properties keep shared editing state consistent. Marking dedicated columns as changed also
 * raises the close-all-windows flag. Switching the edited document type saves the properties of
 * the previously edited one through DocumentTypeManager.
 */
using System.Collections.Generic;
using System.ComponentModel;

using magazyn.Logika;

using magazyn.Logika.DbUtils;



namespace magazyn
{
    using magazyn.DynamicGrid;
    using magazyn.DynamicGrid.UI.Controls;
    using magazyn.GridToolbar;
    using magazyn.Logika.Exceptions;
    using magazyn.Logika.Managers;
    using magazyn.Logika.Model;
    using magazyn.Logika.Model.DedicatedColumns;
    using magazyn.Logika.Model.Documents;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;

    public partial class frmUstawienia : Form
    {
        /// <summary>
        /// Public constant of 365 tied to the day-count unit of the document blockade. The form
        /// itself does not read it, so other code can use it without an instance.
        /// </summary>
        public const int MaxBlockDocumentDays = 365;

        // Jednostki blokady dokumentów w cmbBlockDocumentDays; Value to BlockadeDocumentTypes.
        private readonly ComboItem ComboItemDays = new ComboItem(T.R("dni"), (int)BlockadeDocumentTypes.Days);
        /// <summary>
        /// Second choice for cmbBlockDocumentDays. Its Value is the integer form of
        /// BlockadeDocumentTypes.DayOfMonth, so the Value of the selected item can be cast back to
        /// the enum.
        /// </summary>
        private readonly ComboItem ComboItemDayOfMonth = new ComboItem(T.R("dzień miesiąca"), (int)BlockadeDocumentTypes.DayOfMonth);

        private Logika.DbUtils.DbCachedWriter m_dbWriter;
        /// <summary>
        /// Integer selection state for the network mode. It starts at 0 before any choice is read
        /// from the controls.
        /// </summary>
        private int wyborSieci = 0;
        private bool czyZmienionoUstawieniaSieci;
        /// <summary>
        /// Starts as true, unlike the other boolean flags here, which start as false.
        /// </summary>
        private bool czyJestBaza = true;
        /// <summary>
        /// Binding list of DedicatedColumn entries. Being a BindingList, it raises list-change
        /// notifications to any control bound to it.
        /// </summary>
        private BindingList<DedicatedColumn> m_dedicatedColumnsBL;
        /// <summary>
        /// Backing field of DedicatedColumnsChanged. Assign it through the property, because only
        /// the property setter also raises m_closeAllWindows.
        /// </summary>
        private bool m_dedicatedColumnsChanged = false;
        /// <summary>
        /// Starts at -1, the value ComboBox.SelectedIndex reports when nothing is selected, so no
        /// earlier selection is recorded at construction.
        /// </summary>
        private int m_previousDedicatedColumnsComboIndex = -1;
        private bool m_isSelectedDocumentTypeChanging = false;
        /// <summary>
        /// Copy of the constructor argument. When true, the dialog was opened for network settings
        /// only and most tab pages were removed.
        /// </summary>
        private bool m_ustawieniaSieci;
        private string m_locadbInstanceName;
        private bool m_isInitialized;
        /// <summary>
        /// Set to true by the DedicatedColumnsChanged setter whenever that property becomes true.
        /// Nothing in this class resets it to false.
        /// </summary>
        private bool m_closeAllWindows;
        private bool m_companyControlValueChanged;
        private Contractor m_editedCompany;
        private bool m_blockCompanyCurrenciesChangeEvent;
        /// <summary>
        /// Backing field of EditedDocumentType. Writing it directly skips the save of the
        /// previously edited type that the property setter performs.
        /// </summary>
        private DocumentType m_editedDocumentType;

        /// <summary>
        /// Designer container and control fields. They are all null until the constructor calls
        /// InitializeComponent, so no member may touch a control before that call.
        /// </summary>
        private IContainer components;
        private Button bntOK;
        private Button btnAnuluj;
        private SplitContainer splitContainer1;
        private TabControl tabMain;
        private TabPage tabObliczenia;
        private GroupBox grpPrices;
        private CheckBox chkCenaJakoMarza;
        private CheckBox chkCenaZKartoteki;
        private CheckBox chkWidocznoscCen;
        private TextBox txtLiczbaMiejscSumy;
        private TextBox txtLiczbaMiejscCeny;
        private Label lblLiczbaMiejscSumy;
        private Label lblLiczbaMiejscCeny;
        private GroupBox groupBox3;
        private ComboBox cbMetodaLiczeniaWartosci;
        private Label label11;
        private TabPage tabKontrahenci;
        private Panel panel3;
        private RadioButton rdoPracownicyNie;
        private RadioButton rdoPracownicyTak;
        private Label label17;
        private Panel panel2;
        private RadioButton rdoOdbiorcyNie;
        private RadioButton rdoOdbiorcyTak;
        private Panel panel1;
        private RadioButton rdoDostawcyNie;
        private RadioButton rdoDostawcyTak;
        private Label label4;
        private Label label3;
        private TabPage tabFirma;
        private GroupBox groupBox4;
        private TextBox txtKodPocztowy;
        private Label lblKod;
        private TextBox txtTelefon;
        private Label lblTelefon;
        private TextBox txtMiasto;
        private Label lblMiasto;
        private TextBox txtUlica;
        private Label lblUlica;
        private Label lblNazwaFirmy;
        private TextBox txtNazwaFirmy;
        private TabPage tabPracaWSieci;
        private TextBox txtComputerName;
        private TextBox txtComputerInstance;
        private TextBox txtServerInst;
        private TextBox txtServer;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        /// <summary>
        /// Three radio buttons for choosing the network role. Their state is presumably what
        /// wyborSieci and czyZmienionoUstawieniaSieci track.
        /// </summary>
        private RadioButton rdoSingle;
        private RadioButton rdoServer;
        private RadioButton rdoClient;
        private TabPage tabKolumny;
        private TabPage tabKolektor;
        private GroupBox grpEksport;
        private Button btnEksportuj;
        private Label lblFormatEksport;
        private TextBox txtEksportPlik;
        private TextBox txtEksportParametry;
        private Label lblEksportPlik;
        private Label lblEksportParametry;
        private TextBox txtEksportProgram;
        private Label lblEksportProgram;
        private GroupBox grpImport;
        private TextBox txtImportLog;
        private TextBox txtImportPlik;
        private Label lblImportLog;
        private TextBox txtImportParamtery;
        private Label lblImportPlik;
        private Label lblImportParamtery;
        private TextBox txtImportProgram;
        private Label lblImportProgram;
        private TabPage tabArchiwizacja;
        private GroupBox grpKatalogArchiwizacji;
        private TextBox txtKatalogArchiwizacji;
        private Button btnKatalogArchiwizacji;
        private GroupBox grpCzestotliwoscArchiwizacji;
        private TextBox txtPoUplywieGodzin;
        private RadioButton rdoPoUplywie;
        private RadioButton rdoCoMiesiac;
        private RadioButton rdoCodziennie;
        private RadioButton rdoCoTydzien;
        private GroupBox grpOpcjeArchiwizacji;
        private RadioButton rdoNiePrzypominaj;
        private RadioButton rdoAutomatycznie;
        private RadioButton rdoPrzypominaj;
        private Label lblNIP;
        private TextBox txtNIP;
        private TabPage tabMail;
        private GroupBox grpServer;
        private CheckBox chkSSL;
        private TextBox txtPort;
        private Label lblPort;
        private TextBox txtPassword;
        private Label lblPassword;
        private TextBox txtLogin;
        private Label lblLogin;
        private TextBox txtServerAddress;
        private Label lblServerAddress;
        private GroupBox grpEmailSettings;
        private TextBox txtEmailSender;
        private Label lblEmailSender;
        private CheckBox chkImportDuplicatesSeparated;
        private GroupBox groupBox1;
        private TextBox txtLiczbaMiejscIlosci;
        private Label lblLiczbaMiejscIlosci;
        private GroupBox gpbReports;
        private CheckBox chkPrintWithSygnature;
        private CheckBox chkPrintWithDate;
        private ErrorProvider errorProvider;
        private Label lblDedicatedColumnsTable;
        private ComboBox cmbDCTable;
        private GroupBox grpVAT;
        private CheckBox chkUseVat;
        private ComboBox cmbPricesMode;
        private Label lblPricesMode;
        private TextBox txtBIC;
        private Label label6;
        private TextBox txtBank;
        private Label label5;
        private TextBox txtIBAN;
        private Label label2;
        private CheckBox chkShowRoundingsOnReports;
        private GroupBox grpColDataFormat;
        private ComboBox cmbTerminal5;
        private ComboBox cmbTerminal4;
        private ComboBox cmbTerminal1;
        private ComboBox cmbTerminal2;
        private ComboBox cmbTerminal3;
        private Label lblImportFormat;
        private TextBox txtImportSeparator;
        private Label lblSeparator;
        private Button btnOpenMdfFolder;
        private ToolTip toolTip1;
        private ComboBox cmbInvoiceAlg;
        private Label lblInvoiceAlg;
        private Button btnServerInstances;
        private Button btnClinetInstances;
        private GroupBox grpSqlServerAuth;
        /// <summary>
        /// Port and timeout inputs for the SQL Server connection. NumericUpDown limits each value
        /// to its Minimum and Maximum range.
        /// </summary>
        private NumericUpDown numSqlPort;
        private CheckBox chkSqlPort;
        private Label lblTimeoutSec;
        private NumericUpDown numTimeout;
        private Label lblTimeout;
        private GroupBox grpLogin;
        private TextBox txtSqlPass;
        private Label lblSqlPass;
        private Label lblSqlLogin;
        private TextBox txtSqlLogin;
        private RadioButton rbSqlAuth;
        private RadioButton rbWindowsAuth;
        private TextBox txtDbName;
        private Label lblDbName;
        private Button btnLocalDBInstance;
        private CheckBox chkUseMinSellPrice;
        private ComboBox cmbDefaultCurrency;
        private Label lblDefCurrency;
        private CheckBox chkUseCurrenciesOnPZ;
        private Button btnCurrencies;
        private CheckBox chkPreciseCollectorImport;
        private GroupBox grpDefaulActionWhileSendingMails;
        private RadioButton rbMailActionOneMail;
        private RadioButton rbMailActionAddressBook;
        private RadioButton rbMailActionContractor;
        private TextBox txtSendingMailsDefaultAddress;
        private Button btnMailAddressBook;
        private CheckBox chkUseCurrenciesOnInvoicesAndOrders;
        private CheckBox chkAllowVatCurrencyChange;
        private CheckBox chkShowCurrencySymbolOnInvoicesAndOrders;
        /// <summary>
        /// Checked list of document types. Each item carries its own checked state, independent of
        /// which item is selected.
        /// </summary>
        private CheckedListBox clbDocTypesWithMandatoryAccount;
        private TabPage tabGeneral;
        private CheckBox chkLogging;
        private CheckBox chkInactiveSessionTimeout;
        private Label lblInactiveSessionTimeout;
        private NumericUpDown numInactiveSessionTimeout;
        private CheckBox chkOpenExportedXlsFile;
        private Button btnJPKWarehouse;
        private GroupBox grpLormenexAlgoritm;
        private CheckBox chkLormenexAlg6and7Step;
        private CheckBox chkLormenexAlg5Step;
        private CheckBox chkLormenexAlg4Step;
        private CheckBox chkLormenexAlg3Step;
        private CheckBox chkLormenexAlg2Step;
        private CheckBox chkLormenexAlg1Step;
        private CheckBox chkStrongPasswords;
        private CheckBox chkCreateDBIfNotPresent;
        private TabPage tabFiscalPrinters;
        private RadioButton rbFscFiscal;
        private RadioButton rbFscStandard;
        private Label label1;
        private ComboBox cmbDefaultFiscalPrinter;
        private GroupBox grpFiscalPrintouts;
        private Button btnFiscalPrinters;
        private CheckBox chkShowPrintDlgBeforePrintout;
        private CheckBox chkAutoRefreshSearchForm;
        private Label lblOptimizeDB;
        private NumericUpDown numOptimizeDays;
        private CheckBox chkOptimizeDB;
        private Button btnJpkInvoices;
        private GroupBox grpJPK;
        private CheckBox chkUsePricesOnLibraries;
        private Button btnServerInfo;
        private ListBox lbCompanyAccounts;
        private GroupBox grpEditedCompanyAccount;
        private CheckedListBox lbCompanyCurrencies;
        private Label label12;
        private Label label13;
        private Button btnDeleteCompanyAccount;
        private Button btnCreateAccountCopy;
        private TextBox txtCompanyAccountName;
        private Label label14;
        private Button btnCompanyCurrencies;
        private Button btnGUS;
        private TabPage tabDocuments;
        private ListBox lbDocumentTypes;
        private Label label15;
        private Label label16;
        private Label label18;
        private Label label19;
        private Label label20;
        private GroupBox groupBox6;
        private TableLayoutPanel tblDocumentOptions;
        private TabPage tabItems;
        private CheckBox chkOpakowania;
        private CheckBox chkSerialNumbers;
        private ComboBox cmbSerialsUniqueness;
        private Label lblSNUniqueness;
        private CheckBox chkAutoGenerateBarcode;
        private CheckBox chkEnforceBarcodes;
        private GroupBox groupBox7;
        private CheckBox chkUseRecentlySelectedTemplate;
        private Button btnEdytorSzablonow;
        private ComboBox cmbSzablonWydruku;
        private TextBox txtSzablonNumeracji;
        private GroupBox groupBox2;
        private CheckBox chkAddItemAfterAccountSelect;
        private CheckBox chkKursorWPoluKodu;
        private CheckBox chkOtworzOknoDodawania;
        private CheckBox chkAutoConfirmQuantity;
        private TextBox txtDomyslnaIlosc;
        private ComboBox cmbSortowanieNaDokumentach;
        private ComboBox cmbBlockDocumentDays;
        private NumericUpDown numBlockDocumentDays;
        private CheckBox chkBlockDocument;
        private CheckBox chkHideForeignPrintoutTemplates;
        private Button btnEditDocumentType;
        private Button btnDeleteDocumentType;
        private Button btnAddDocumentType;
        private Label lblCountry;
        private ComboBox cmbCountry;
        private Label lblMandatoryAccount;
        private GroupBox groupBox5;
        private CheckBox chkUseWeekBasedDateControl;
        private CheckBox chkBlockDocumentsForAdmins;
        private CheckBox chkHideBtnPrintOnDocEditGTC;
        private GroupBox groupBox8;
        private CheckBox chkGenerateSeparateBarcodesForProducts;
        private CheckBox chkOptimizeSelvaRio;
        private CheckBox chkGridSettingsWarehouseDependent;
        private ToolStripContainer toolStripContainerDedCols;
        /// <summary>
        /// Grid for dedicated columns. The col* fields further down are its column objects, so each
        /// edited value lands in one of those columns.
        /// </summary>
        private DataGridView dgvDedicatedColumns;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAddDC;
        private ToolStripButton btnDeleteDC;
        private ToolStripButton btnEditDCValues;
        private ToolStripButton btnEditDCExpression;
        private TextBox txtDedicatedFieldsPrec;
        private Label lblDedicatedFieldPrecision;
        private Label label22;
        private NumericUpDown numMaxDedColAttachmentSize;
        private Label label21;
        private CheckBox chkOpenFrmSearchAfterWarehouseOpended;
        private DynamicGridCtrl dgEMailTemplates;
        private GridToolbarCtrl gtEMailTemplates;
        private CheckBox chkArchiveXlsFilesAfterImport;
        private TextBox txtArchiveXlsFilesDirName;
        private GroupBox grpFiscalOptions;
        private Label label24;
        private NumericUpDown numFiscalItemLengthLimit;
        private Label label23;
        private CheckBox chkItemBarcodeUniqueness;
        private CheckBox chkSyncDb;
        private TextBox txtSyncDbName;
        private CheckBox chkFiscalPrintSysNr;
        private CheckBox chkAllowCurrencyChangeOnlyOnNewDocs;
        private GroupBox groupBox9;
        private CheckBox chkBlockEmissionsOfReservedItems;
        private GroupBox groupBox10;
        private CheckBox chkAutoAddItemsWhileImportDocs;
        private GroupBox grpExportToXlsCsv;
        private ComboBox cmbCsvDataSeparator;
        private Label label25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private Label label26;
        private Label lblSettingsQR;
        private PictureBox picSettingsQR;
        private TextBox txtNetworkSettingsInput;
        private ToolStripButton btnAddGTU;
        private Button btnSetAsMainCompanyAccount;
        private Button btnJpkVat;
        private ContextMenuStrip ctxQRImage;
        private ToolStripMenuItem mnuCopyQRAsTextToClipboard;
        private CheckBox chkActivateDgcLinks;
        private CheckBox chkOpenDrawerAfterFiscalPrintout;
        private CheckBox chkIncludePriceListsWhileCopyingItem;
        private TextBox txtRegon;
        private Label label27;
        private TabPage tabEInvoices;
        private CheckBox chkPEF;
        private GroupBox grpPEF;
        private Label label31;
        private NumericUpDown numPefPopMsgTimeSpan;
        private Label label30;
        private TextBox txtPefPass;
        private Label label29;
        private TextBox txtPefLogin;
        private Label label28;
        private CheckBox chkUseTestPefServer;
        private GroupBox grpLotNr;
        private Button btnLotNrValues;
        private CheckBox chkLotNrAsCombo;
        private CheckBox chkRequireLotNr;
        private GroupBox grpOptimizeSelvaRio;
        private NumericUpDown numOptimizeRowLimit;
        private CheckBox chkOptimizeRowLimit;
        private Button btnTestSmtpConnection;
        private CheckBox chkOptimizeForcePaging;
        private CheckBox chkHierarchicalItemGroups;
        private CheckBox chkAutoGenerateSerialNumbersOnPZ;
        private Button btnCompanyAccHide;
        private Button btnCompanyArchShowArchive;
        private ToolStripButton btnDcDefaultValue;
        private CheckBox chkDocumentFieldsEditOnGrid;
        private CheckBox chkDuplexPrinting;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private ListBox lbBlockades;
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        private Button btnDeleteBlockade;
        private Button btnAddBlockade;
        private Button btnEditBlockade;
        private Label label32;
        private TextBox txtLotNrTemplate;
        private CheckBox chkGenerateLotNr;
        private TabControl tabsEInvoices;
        private TabPage tabKsef;
        private TabPage tabPef;
        private Button btnKsefMapping;
        private CheckBox chkKSEF;
        private GroupBox grpKsef;
        private TextBox txtKsefToken;
        private Label label33;
        private CheckBox chkBlockDgcReloadOnTabChange;
        private RadioButton rbKsefProd;
        private RadioButton rbKsefDemo;
        private RadioButton rbKsefTest;
        private Button btnCheckKsefConnection;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private RadioButton rbPefExpert;
        private RadioButton rbPefInfinite;
        private Label label34;
        private CheckBox chkAutoValidateAccountInVies;
        private NumericUpDown numItemBarcodeGeneratedLength;
        private CheckBox chkItemBarcodeGeneratedLength;
        private CheckBox chkFiscalPrintVatLetter;
        private CheckBox chkOptimizeHideColumns;
        private Label label35;
        private ComboBox cmbPurchaseInvoiceAlg;
        private CheckBox chkDocWorkers;
        private CheckBox chkDocReceivers;
        private CheckBox chkDocSuppliers;
        private Label label36;
        private DataGridViewCheckBoxColumn colVisible;
        private DataGridViewButtonColumn colUp;
        private DataGridViewButtonColumn colDown;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colPrecision;
        private DataGridViewCheckBoxColumn colMandatory;
        private DataGridViewButtonColumn colLimitations;
        private DataGridViewTextBoxColumn colDbName;
        private DataGridViewTextBoxColumn colMaxLength;
        private DataGridViewCheckBoxColumn colIsUnique;
        private DataGridViewCheckBoxColumn colClearAfterWZisSaved;
        private DataGridViewCheckBoxColumn colSearchVisibility;
        private DataGridViewTextBoxColumn colDefaultValue;
        private DataGridViewTextBoxColumn colMinValue;
        private DataGridViewTextBoxColumn colMaxValue;
        private ToolStripButton btnDcIzGs1;

        /// <summary>
        /// Flag for unsaved changes to dedicated columns. The setter is one-way with respect to
        /// m_closeAllWindows. Setting true raises that flag, but setting false later leaves it
        /// raised. For example, setting true, then false, leaves this property false but
        /// m_closeAllWindows still true.
        /// </summary>
        protected bool DedicatedColumnsChanged
        {
            get { return m_dedicatedColumnsChanged; }
            set
            {
                m_dedicatedColumnsChanged = value;
                // Only a true value propagates. A false assignment updates the backing field and
                // stops here.
                if (m_dedicatedColumnsChanged)
                {
                    m_closeAllWindows = true;
                }
            }
        }
        /// <summary>
        /// Document type currently edited on the documents tab. Assigning any value, including null
        /// or the same instance again, first saves the type held until now. This way, switching
        /// between types never discards pending property edits.
        /// </summary>
        protected DocumentType EditedDocumentType
        {
            get {
                return m_editedDocumentType;
            }
            set {

                // On the first assignment the field is still null, so there is nothing to save.
                // From then on, every assignment saves the outgoing type.
                if (m_editedDocumentType != null) {
                    // The save must run before the field is overwritten. After the overwrite, the
                    // reference to the outgoing type, and with it its unsaved edits, would be
                    // lost.
                    DocumentTypeManager.Instance.SaveProperties(m_editedDocumentType);
                }

                // Replaced only after the save call returns. If SaveProperties throws, the
                // previous type stays the edited one.
                m_editedDocumentType = value;
            }
        }


        /// <summary>
        /// Connection string remembered for later comparison. It starts as an empty string, not
        /// null, so string comparisons against it need no null check.
        /// </summary>
        private string m_previousConnectionString = "";
        /// <summary>
        /// Not initialised here, so it stays null until some code assigns a list. Code that reads
        /// it earlier must check for null.
        /// </summary>
        private List<object> SortingOnDocumentsItems;
        /// <summary>
        /// Starts as an empty list, so iterating it before any options are added simply does
        /// nothing.
        /// </summary>
        private List<DocumentOptionItem> m_documentOptionItems = new List<DocumentOptionItem>();
        /// <summary>
        /// Starts at -1, which is outside the usual positive range of database identifiers, meaning
        /// no main company account has been recorded yet.
        /// </summary>
        private int m_mainCompanyAccountID = -1;


        /// <summary>
        /// Created together with the form, so it exists before InitializeComponent runs and for as
        /// long as the form does.
        /// </summary>
        ImageToolTip m_imgToolTip = new ImageToolTip();





        /// <summary>
        /// Builds the dialog. Passing true restricts it to the network settings page. Independently
        /// of that, fiscal printer settings are hidden when Program.AllowFiscalPrinters is false.
        /// </summary>
        public frmUstawienia(bool ustawieniaSieci)
        {
            // Stored before InitializeComponent, so the flag is already available once the
            // controls exist.
            m_ustawieniaSieci = ustawieniaSieci;

            // Must run first among the control steps. Every toolTip1 call and tab removal below
            // dereferences control fields that are null until this call.
            InitializeComponent();

            // Tooltip texts are attached to toolTip1 before toolTip1 is passed to T.Translate
            // together with the form. This keeps the order in which both reach that call.
            toolTip1.SetToolTip(btnLocalDBInstance, T.R("Zmień domyślną nazwę instancji"));
            toolTip1.SetToolTip(btnServerInstances, T.R("Wyszukiwanie instancji SQL"));
            toolTip1.SetToolTip(btnServerInfo, T.R("Informacje o serwerze"));
            toolTip1.SetToolTip(btnOpenMdfFolder, T.R("Otwórz folder z bazą danych"));
            T.Translate(this, toolTip1);


            // Network-only mode removes eleven tab pages. The pages left are those not listed
            // below, among them tabPracaWSieci.
            if (ustawieniaSieci)
            {
                // Selected before the removals. The page is not among those removed, so it stays
                // selected after the collection shrinks.
                tabMain.SelectedTab = tabPracaWSieci;

                // Removal takes the page out of tabMain's collection without disposing the TabPage
                // object. Its fields still refer to live controls, they are just not shown.
                tabMain.TabPages.Remove(tabDocuments);
                tabMain.TabPages.Remove(tabItems);
                tabMain.TabPages.Remove(tabArchiwizacja);
                tabMain.TabPages.Remove(tabFirma);
                tabMain.TabPages.Remove(tabKolektor);
                tabMain.TabPages.Remove(tabKolumny);
                tabMain.TabPages.Remove(tabKontrahenci);
                tabMain.TabPages.Remove(tabObliczenia);
                tabMain.TabPages.Remove(tabMail);
                // tabFiscalPrinters is also removed in the check below when fiscal printers are
                // not allowed. In network-only mode the second Remove call then finds the page
                // already gone.
                tabMain.TabPages.Remove(tabFiscalPrinters);
                tabMain.TabPages.Remove(tabGeneral);
            }

            // Runs whether or not the dialog is network-only, so fiscal printer settings stay
            // hidden whenever Program.AllowFiscalPrinters is false.
            if (!Program.AllowFiscalPrinters)
            {
                tabMain.TabPages.Remove(tabFiscalPrinters);
            }
        }
    }
}
