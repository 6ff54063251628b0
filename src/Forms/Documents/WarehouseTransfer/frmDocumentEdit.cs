/*
 * Edits one warehouse document in a form whose controls are tuned to the document kind (DocType)
 * and to Ustawienia settings. The kind-based constructor prepares a DAO and manager for a new
 * document. The ID-based constructor first loads the kind, the document, its warehouse, its date
 * and, for three kinds, a related document, and only then builds the controls. CreateTemporaryID
 * gives a new document its database ID, InitValues shows, hides and fills controls, and LoadValues
 * reads the stored header into them. Fields such as DocID, DocType, m_doc, m_warehouseID and
 * m_relatedDocumentID carry data between these steps, and EnableEdit locks or unlocks the editable
 * controls as one group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.Modules;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Items;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Forms.Base;
using magazyn.Forms.Utils;
using magazyn.DynamicGrid.UI.Controls;
using PopupButton=magazyn.Controls.PopupButton;
using TextBox=magazyn.Controls.LMTextBox;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;
using magazyn.MIRALIO;
using Label=System.Windows.Forms.Label;
using Button=System.Windows.Forms.Button;
using magazyn.Logika.Accelerators;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    /// <summary>
    ///     Okno do edycji dokumentów magazynowych.
    /// </summary>
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm
    {
        #region Constants

        /// <summary>
        /// Height given to pnlDate in InitValues when neither the payment row nor the related
        /// document row is shown, so the panel shrinks to 25 pixels.
        /// </summary>
        private const int PnlDateLowHeight = 25;

        #endregion

        #region Private fields

        private bool m_initialized = false;

        private int m_contractorID;
        private int m_warehouseID;
        /// <summary>
        /// These three flags are set only in InitCustomers. Each becomes true when its contractor
        /// setting is on and DocType is one of the kinds listed there, and any of them being true
        /// keeps the contractor picker visible.
        /// </summary>
        private bool m_suppliers;
        private bool m_recipents;
        private bool m_emploees;
        /// <summary>
        /// Starts equal to the stored document date when an existing document is opened.
        /// </summary>
        private DateTime m_lastVerifiedDocumentDate;
        /// <summary>
        /// One of the three conditions ORed together by UpdateRealization.
        /// </summary>
        private bool m_updateRealization;

        /// <summary>
        /// Stays -1 until LoadValues finds a selected currency rate, and then holds that rate's ID.
        /// </summary>
        private int m_recentCurrencyRateID = -1;

        /// <summary>
        /// Loaded by the existing-document constructor or by CreateTemporaryID. LoadValues reads
        /// its SupplyAddressID, so one of those must have run before LoadValues.
        /// </summary>
        private Document m_doc;

        #endregion

        int m_defaultDstWarehouseID = -1;
        /// <summary>
        /// The field initializer reads the current warehouse when the form object is created,
        /// before either constructor body runs.
        /// </summary>
        int m_defaultSrcWarehouseID = Magazyny.AktualnyMagazyn.Id;
        int m_defaultDstLocationID = -1;

        frmProgress m_frmProgress;
        /// <summary>
        /// Created only by InitDateTimePickers when UseWeekBasedDateControl is on. Otherwise it
        /// stays null and DtpDateValue and DtpDateEnabled fall back to dtpDate.
        /// </summary>
        LMWeekBasedDateTimePicker wbdtpDate;

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkSumDocuments;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Label lblTransportKind;
        private System.Windows.Forms.ComboBox cmbTransportKind;
        private System.Windows.Forms.Label lblGroupOfCosts;
        private magazyn.HintTextBoxNS.HintTextBox cmbContractor;
        private magazyn.Controls.LMTextBox txtNumber;
        private System.Windows.Forms.Button btnAddContractor;
        private System.Windows.Forms.Panel pnlCustomer;
        private System.Windows.Forms.Label lblContractor;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Panel pnlExtra;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel plnButtons;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlRemarks;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnCollector;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.ToolStripDropDownButton btnMIRALIO;
        private System.Windows.Forms.Panel panelDG;
        private System.Windows.Forms.GroupBox grpImport;
        private System.Windows.Forms.ProgressBar proImport;
        private System.Windows.Forms.Button btnLabel;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.TextBox txtTransportNumber;
        private System.Windows.Forms.Label lblTransportNumber;
        private System.Windows.Forms.ToolStripButton btnDocumentRelations;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton btnAddAll;
        private magazyn.HintTextBoxNS.HintTextBox cmbGroupOfCosts;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields ucDedFields;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel pnlCurrencies;
        private System.Windows.Forms.Label lblCurrencyRates;
        private System.Windows.Forms.Label lblCurrency;
        private magazyn.Controls.LMComboBox cmbCurrencyRates;
        private magazyn.Controls.LMComboBox cmbCurrencies;
        private System.Windows.Forms.Button btnCurrencies;
        private magazyn.Controls.LMButton btnCurrencyRates;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAllItems;
        private System.Windows.Forms.TextBox txtRelatedDoc;
        private System.Windows.Forms.Button btnOpenRelatedDoc;
        private System.Windows.Forms.Label lblRelatedDoc;
        private System.Windows.Forms.RichTextBox txtComment;
        private magazyn.Controls.PopupButton pbtnGenerate;
        private System.Windows.Forms.ContextMenuStrip ctxMenuGenerate;
        private System.Windows.Forms.ToolStripMenuItem ctxApproveInventory;
        private System.Windows.Forms.ToolStripMenuItem ctxApproveOB;
        private System.Windows.Forms.ToolStripButton btnAddSN;
        private magazyn.Controls.PopupButton pbtnNBP;
        private System.Windows.Forms.ContextMenuStrip ctxNBP;
        private System.Windows.Forms.ToolStripMenuItem mnuNBPCurrentDay;
        private System.Windows.Forms.ToolStripMenuItem mnuNBPPrevDay;
        private System.Windows.Forms.ToolStripButton btnDeleteAll;
        private System.Windows.Forms.ToolStripButton btnItemCompose;
        private magazyn.Controls.LMComboBox cmbPayment;
        private System.Windows.Forms.Button btnPayments;
        private System.Windows.Forms.Label lblPayment;
        private System.Windows.Forms.ComboBox cmbCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.ToolStripButton btnEditItem;
        private System.Windows.Forms.ContextMenuStrip ctxLabels;
        private System.Windows.Forms.ToolStripMenuItem ctxLabelsSN;
        private System.Windows.Forms.ToolStripMenuItem ctxLabelsSelectedItems;
        private System.Windows.Forms.ToolStripMenuItem ctxLabelsAllItems;
        private System.Windows.Forms.ToolStripMenuItem ctxLabelsSelectedItemsWithAmount1;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsSN;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsItemsAmount1;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsSelectedItems;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsAllItems;
        private System.Windows.Forms.Button btnTemplates;
        private magazyn.Controls.StatusStrips.DocStatusStrip docStatusStrip;
        private System.Windows.Forms.Button btnAccountEdit;
        private System.Windows.Forms.ToolStripButton btnAddCost;
        private magazyn.Controls.PopupButton pbtnRecalculatePrices;
        private System.Windows.Forms.ContextMenuStrip ctxRecalculate;
        private System.Windows.Forms.ToolStripMenuItem mnuRecalculateForeignToBase;
        private System.Windows.Forms.ToolStripMenuItem mnuRecalculateBaseToForeign;
        private System.Windows.Forms.ToolStripDropDownButton mnuChange;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeItemProp;
        private System.Windows.Forms.ToolStripMenuItem mnuChangePurchasePrice;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeLocation;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeRemarks;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeDiscountedValue;
        private System.Windows.Forms.Button btnAccountHistory;
        private System.Windows.Forms.Button btnCreateDocumentCopy;
        private System.Windows.Forms.StatusStrip strpDocStatusBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripDropDownButton btnBlockade;
        private System.Windows.Forms.ToolStripMenuItem mnuUnblock;
        private System.Windows.Forms.ToolStripMenuItem mnuBlock;

        #endregion

        /// <summary>
        /// Switches all header fields, toolbar buttons, the currency panel, the save button and the
        /// dedicated fields together. On false, text boxes become read-only instead of disabled,
        /// while the other controls are disabled.
        /// </summary>
        public bool EnableEdit
        {
            get { return m_enableEdit; }
            set
            {
                m_enableEdit = value;
                cmbContractor.Enabled = value;
                btnAddContractor.Enabled = value;
                btnLabel.Enabled = value;
                DtpDateEnabled = value;
                txtNumber.ReadOnly = !value;
                cmbGroupOfCosts.Enabled = value;
                cmbTransportKind.Enabled = value;
                txtTransportNumber.ReadOnly = !value;
                txtComment.ReadOnly = !value;

                btnCopy.Enabled = value;
                btnCollector.Enabled = value;
                btnImport.Enabled = value;
                // The chained assignment gives btnAddSN and btnAddAll the same enabled state.
                btnAddSN.Enabled = btnAddAll.Enabled = value;
                btnDeleteAll.Enabled = value;
                mnuChange.Enabled = value;
                // These grid buttons are also written by EditElementPermission and
                // DeleteElementPermission, so whichever setter runs last decides whether they are
                // shown.
                gridToolbar.ShowBtnEditRow = value;
                gridToolbar.ShowBtnDeleteRow = value;

                docStatusStrip.Enabled = value;
                pnlCurrencies.Enabled = value;
                btnSave.Enabled = value;
                btnAddCost.Enabled = value;
                btnCreateDocumentCopy.Enabled = value;
                ucDedFields.Enabled = value;
            }
        }

        /// <summary>
        /// Pole określające, czy można edytować nagłówek w dokumencie, oraz listę produktów, które z tego dokumentu wyszły
        /// </summary>
        public bool EnableEditIfIssuesExist
        {
            get { return m_enableEditIfIssuesExist; }
            set
            {
                m_enableEditIfIssuesExist = value;
                // Editing is forced off only for an existing document of a positive type that has
                // issues recorded against it and with the flag set to false. Setting the flag back
                // to true only stores it and does not re-enable editing.
                if (!IsNew && DocHlpr.IsPositiveType(DocType) && !m_enableEditIfIssuesExist && Dao.ExistIssuessFromDocument(DocID))
                {
                    EnableEdit = false;
                }
            }
        }

        /// <summary>
        /// Write-only permission hook. btnAddSN becomes visible only if it is already Available and
        /// the permission is granted, while btnAddAll follows the permission directly.
        /// </summary>
        protected override bool AddElementPermission
        {
            set
            {
                gridToolbar.ShowBtnAddRow = value;
                btnAddSN.Visible = btnAddSN.Available && value;
                btnAddAll.Visible = value;
            }
        }

        /// <summary>
        /// Besides the grid edit button, this permission also enables or disables btnAddCost.
        /// </summary>
        protected override bool EditElementPermission
        {
            set
            {
                gridToolbar.ShowBtnEditRow = value;
                btnAddCost.Enabled = value;
            }
        }

        /// <summary>
        /// The same permission also controls whether the delete-all button is visible.
        /// </summary>
        protected override bool DeleteElementPermission
        {
            set
            {
                gridToolbar.ShowBtnDeleteRow = value;
                btnDeleteAll.Visible = value;
            }
        }

        private DateTime m_documentDate = DateTime.Now;
        /// <summary>
        /// -1 means no row has been selected.
        /// </summary>
        public int SelectedRowID { get; set; } = -1;

        /// <summary>
        /// Widoczność btnDeleteAll
        /// </summary>
       public bool ShowBtnDeleteAll
       {
           get
           {
               // Returns false while the button does not exist yet, for example before
               // InitializeComponent has run.
               return btnDeleteAll != null && btnDeleteAll.Visible;
           }
           set
           {
               if (btnDeleteAll != null)
               {
                   btnDeleteAll.Visible = value;
               }
           }
       }

       bool m_enableEdit = true;
       bool m_enableEditIfIssuesExist = true;

        /// <summary>
        /// Identyfikator dokumentu.
        /// </summary>
        public override DocumentID DocumentID
        {
            // A new DocumentID is built from DocID and DocType on every read, so it always
            // reflects the current values of both.
            get { return new DocumentID(DocID, DocType); }

        }

        /// <summary>
        /// DAO dokumentu, Uwaga konkretna implementacja, do sprawdzania czy istnieje interfejs należy rzutować !
        /// </summary>
        public DocumentDAO Dao
        {
            get { return (DocumentDAO)base.Dao; }
            set { base.Dao = value; }
        }

        private bool SupportForRelatedDocument
        {
            get 
            {
                // True only when the constructor found a related document and DocType is one of
                // the three listed kinds. For example, an RRM.Sprzedaz linked to an
                // RRM.ZamowienieOdOdbiorcy returns true, while the same sale with no order returns
                // false.
                if (m_relatedDocumentID != null && DocHlpr.In(DocType, RRM.ZwrotDoDostawcy, RRM.ZwrotOdOdbiorcy, RRM.Sprzedaz))
                {
                    return true;
                }

                return false;
            }
        }

        private bool SupportForPaymentType
        {
            get
            {
                // Payment type controls apply only to RRM.Sprzedaz, and only while the invoices
                // module is active.
                return DocType == RRM.Sprzedaz && ModuleManager.IsInvoicesActive();
            }
        }

        private bool UseCurrencies
        {
            get
            {
                // Currencies are used only when the setting is on and the document is an
                // RRM.Dostawa or an RRM.Sprzedaz.
                if (Ustawienia.UseCurrenciesOnWT && DocHlpr.In(DocType, RRM.Dostawa, RRM.Sprzedaz))
                {
                    return true;
                }
                return false;
            }
        }

        private DocumentID m_relatedDocumentID;

        /// <summary>
        /// identyfikator dokumentu powiązanego
        /// </summary>
        public DocumentID RelatedDocumentID
        {
            get { return m_relatedDocumentID; }
            set { m_relatedDocumentID = value; }
        }

        protected DateTime DtpDateValue
        {
            // Both accessors use the week-based picker only when the setting is on and the picker
            // was actually created. In every other case they read and write dtpDate.
            get => Ustawienia.UseWeekBasedDateControl && wbdtpDate != null ? wbdtpDate.Value : dtpDate.Value;
            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDate != null)
                {
                    wbdtpDate.Value = value;
                }
                else
                {
                    dtpDate.Value = value;
                }
            }
        }

        protected bool DtpDateEnabled
        {
            // Uses the same picker choice as DtpDateValue, so enabling or disabling the date
            // always reaches the picker that is on screen.
            get => Ustawienia.UseWeekBasedDateControl && wbdtpDate != null ? wbdtpDate.Enabled: dtpDate.Enabled;
            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDate != null)
                {
                    wbdtpDate.Enabled = value;
                }
                else
                {
                    dtpDate.Enabled = value;
                }
            }
        }
  
        /// <summary>
        /// True for a new document, for one marked to be deleted on cancel, or when
        /// m_updateRealization is set.
        /// </summary>
        protected  bool UpdateRealization => IsNew || DeleteIfCancel || m_updateRealization;

        /// <summary>
        /// Inicjuje instancję nowego dokumentu.
        /// </summary>
        /// <param name="documentKind">Rodzaj dokumentu magazynowego.</param>
        public frmDocumentEdit(RRM documentKind)
        {
            Dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(documentKind); //podczas inicjalizacji komponentów używane jest DAO
            // The manager is chosen from the same kind as the DAO.
            Manager = DocumentManagerFactory.CreateManager(documentKind);

            // DocType must be set before InitializeComponent because InitDocumentStatusStrip below
            // reads it.
            DocType = documentKind;
            IsNew = true;
            InitializeComponent();
            // Both initializers work on controls created by InitializeComponent, so they must
            // follow it.
            InitDateTimePickers();
            InitDocumentStatusStrip();
            // Only the kind is known here. RowID is given later, once CreateTemporaryID obtains a
            // database ID.
            ucDedFields.DocumentType = documentKind;
        }

        /// <summary>
        /// Inicjuje instancję istniejącego dokumentu.
        /// </summary>
        /// <param name="documentID">Identyfikator dokumentu.</param>
        public frmDocumentEdit(int documentID) : this(documentID, false)
        {

        }

        /// <summary>
        /// Inicjuje instancję istniejącego dokumentu.
        /// </summary>
        /// <param name="documentID">Identyfikator dokumentu.</param>
        /// <param name="isArchive">Parametr wskazujący, czy dokument należy do archiwum.</param>
        public frmDocumentEdit(int documentID, bool isArchive)
        {
            IsArchive = isArchive;
            // The DAO is picked from the document ID and archive flag. It is needed before
            // anything else because the document type itself is read through it.
            Dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(documentID, isArchive);
            
            DocID = documentID;
            DocType = Dao.GetDocumentType(documentID);
            Manager = DocumentManagerFactory.CreateManager(DocType);
            m_doc = Dao.GetDocument(new DocumentID(DocID, DocType));
            IsNew = false;
            IsSaved = true;
            
            // The warehouse is fetched through db.SqlInt with this document's ID as the parameter.
            m_warehouseID = db.SqlInt("RuchMagazynowy.IDMagazynu.sql", new SqlParameter("@IDRuchuMagazynowego", DocID));
            // The stored date seeds both the displayed date and the last verified date.
            m_documentDate = m_lastVerifiedDocumentDate = Dao.GetDocumentDate(documentID);

            // Each of the three kinds looks for a different source document. A result of -1 means
            // none was found, which leaves m_relatedDocumentID null and turns
            // SupportForRelatedDocument off.
            if (DocType == RRM.ZwrotOdOdbiorcy)
            {
                int saleID = Dao.FindRelatedDocument(DocID, DocType, RRM.Sprzedaz);
                if (saleID != -1)
                {
                    m_relatedDocumentID = new DocumentID(saleID, RRM.Sprzedaz);
                }
            }

            if (DocType == RRM.ZwrotDoDostawcy)
            {
                // Three source kinds are accepted here, so the actual type of the match is read
                // back from the DAO instead of being assumed.
                int sourceID = Dao.FindRelatedDocument(DocID, DocType, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.Przecena);
                if (sourceID != -1)
                {
                    m_relatedDocumentID = new DocumentID(sourceID, Dao.GetDocumentType(sourceID));
                }
            }

            if (DocType == RRM.Sprzedaz)
            {
                int orderID = Dao.FindRelatedDocument(DocID, DocType, RRM.ZamowienieOdOdbiorcy);
                if (orderID != -1)
                {
                    m_relatedDocumentID = new DocumentID(orderID, RRM.ZamowienieOdOdbiorcy);
                }
            }
                
            // Controls are built only after all document data is loaded, so the initializers below
            // see the final DocType.
            InitializeComponent();
            InitDateTimePickers();
            InitDocumentStatusStrip();
            ucDedFields.DocumentType = DocType;
            // An existing document already has its ID, so the dedicated fields can be bound to its
            // row right away.
            ucDedFields.RowID = documentID;
        }

        private void InitDocumentStatusStrip() 
        {
            // The status strip is shown only for RRM.PrzesuniecieMM when rollback of interbranch
            // transfers is allowed or permissions design mode is on. In that case its texts are
            // replaced and the early return keeps it visible, and every other case falls through
            // to hiding it.
            if(DocType == RRM.PrzesuniecieMM)
            {
                if (Ustawienia.AllowRollbackInterbranchTransfer || IsPermissionsDesignMode)
                {
                    docStatusStrip.LabelAcceptedText = T.R("Przesunięcie potwierdzone - modyfikuje stany w magazynach docelowych.");
                    docStatusStrip.LabelNotAcceptedText = T.R("Przesunięcie niepotwierdzone - nie modyfikuje stanów w magazynach docelowych.");
                    docStatusStrip.BtnAcceptText = T.R("Nie wymagaj potwierdzenia");
                    docStatusStrip.BtnRollbackText = T.R("Wymagaj potwierdzenia w magazynie docelowym");
                    docStatusStrip.Visible = true;
                    return;
                }
            }
            
            docStatusStrip.Visible = false;
        }

        private void InitDateTimePickers()
        {
            if (Ustawienia.UseWeekBasedDateControl)
            {
                // Builds the week-based picker from dtpDate and attaches dtpDate_Leave to its
                // Leave event, so leaving this picker runs the same handler.
                InitWeekBasedDateTimePicker(ref wbdtpDate, dtpDate);
                wbdtpDate.Leave += new EventHandler(dtpDate_Leave);
            }
        }

        /// <summary>
        /// Tworzy tymczasowy identyfikator dokumentu w bazie danych (wskazuje, że dokument jest anulowany).
        /// </summary>
        /// <returns>Obiekt przechowujący wartość <c>true</c> w przypadku poprawnego stworzenia dokumentu, 
        ///     w przeciwnym wypadku <c>false</c>.</returns>
        private bool CreateTemporaryID()
        {
            // A new document is always created in the current warehouse, together with the current
            // user's ID.
            m_warehouseID = Magazyny.AktualnyMagazyn.Id;

            DocID = Dao.CreateDocument(DocType, m_warehouseID, Ustawienia.IdUzytkownika);
            // -1 from CreateDocument means creation failed. The method then returns without
            // loading the date, m_doc or the dedicated fields' row.
            if (DocID == -1)
            {
                return false;
            }
            m_documentDate = Dao.GetDocumentDate(DocID);
            m_doc = Dao.GetDocument(new DocumentID(DocID, DocType));
            // From here on the dedicated fields are tied to the new document's row.
            ucDedFields.RowID = DocID;
            return true;
        }

        /// <summary>
        /// Nadaje wartości początkowe dla kontrolek formatki.
        /// </summary>
        private void InitValues()
        {
            #region Basic configuration

            // Change the language ...
            T.Translate(this, toolTip1);
            T.TranslateMenuStrip(ctxMenuGenerate.Items);
            T.TranslateMenuStrip(ctxNBP.Items);

            // Change the title.
            this.Text = (IsNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") +
                        T.R(DocumentTypeManager.Instance[DocType].Name);
            // The print button gets the kind's short name only when the language is "PL".
            if (T.Language=="PL")
            {
                btnPrint.Text = T.R("Drukuj") + " " + T.R(DocumentTypeManager.Instance[DocType].ShortName);
            }
            // Set Icon.
            Icon = ResourcesUtils.GetIconForDocumentType(DocType);

            // Generate the Number.
            if (IsNew)
            {
                // A new number is generated from the kind and from whatever company cmbCompany
                // holds at this point, which is before ReloadCompanyAccounts runs further down. An
                // existing document shows its stored number instead.
                txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber(DocType, ComboHelper.GetSelectedValueInt(cmbCompany));
            }
            else
            {
                txtNumber.Text = Dao.GetNumber(DocID);
            }

            // Goes through DtpDateValue, so the date reaches whichever picker is active.
            DtpDateValue = m_documentDate;
            
            // Item composition is offered only when the setting is on and the kind is RRM.Dostawa,
            // RRM.PrzychodWewnetrzny or RRM.ArkuszSpisowy.
            btnItemCompose.Visible = Ustawienia.AllowItemComponents &&
                                     DocHlpr.In(DocType, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.ArkuszSpisowy);

            if (Ustawienia.HideBtnPrintOnDocEditGTC)
                gridToolbar.ShowBtnPrint = false;

            #endregion

            #region Group of costs & Transport kind

            lblGroupOfCosts.Visible = Ustawienia.GrupyKosztow;
            cmbGroupOfCosts.Visible = Ustawienia.GrupyKosztow; 
            
            // The groups of costs combo is bound only when that setting is on, and it is filtered
            // by m_warehouseID.
            if(Ustawienia.GrupyKosztow)
                cmbGroupOfCosts.BindFromFile("GrupyKosztow.ComboLORMENEX.sql", "IDGrupyKosztow", "Nazwa", new SqlParameter("@IDMagazynu", m_warehouseID));

            lblTransportKind.Visible = Ustawienia.RodzajeTransportu;
            cmbTransportKind.Visible = Ustawienia.RodzajeTransportu;
            txtTransportNumber.Visible = Ustawienia.RodzajeTransportu;
            lblTransportNumber.Visible = Ustawienia.RodzajeTransportu;

            if (Ustawienia.RodzajeTransportu)
                db.BindCombo(cmbTransportKind, "RodzajTransportu.Combo.sql", "IDRodzajuTransportu", "Nazwa");

            // pnlExtra holds only these two features, so it is hidden when both are off.
            if (!Ustawienia.GrupyKosztow && !Ustawienia.RodzajeTransportu)
                pnlExtra.Visible = false;

            // The checkbox is both shown and pre-checked from the same setting.
            chkSumDocuments.Visible = Ustawienia.SumowanieNaDokumentach;
            chkSumDocuments.Checked = Ustawienia.SumowanieNaDokumentach;

            #endregion

            // -1 is passed as the template ID.
            ReloadTemplates();
            #region Related documents

            txtRelatedDoc.Visible = btnOpenRelatedDoc.Visible = lblRelatedDoc.Visible = SupportForRelatedDocument;
            if (SupportForRelatedDocument)
            {
                // Only a new document gets a relation written here, and only when the related type
                // passes IsWarehouseTransferType and is not DocumentID.None. Any other related
                // document is still displayed below but is not linked at this point.
                if (IsNew && m_relatedDocumentID != null && DocHlpr.IsWarehouseTransferType(m_relatedDocumentID.Type) && m_relatedDocumentID != DocumentID.None)
                {
                    Dao.CreateRelation(DocID, DocType, m_relatedDocumentID.ID, m_relatedDocumentID.Type);
                }
                
                if (DocHlpr.IsOrderType(m_relatedDocumentID.Type))
                {
                    lblRelatedDoc.Text = T.R("Nr powiązanego zamówienia:");
                }

                // A separate DAO is created for the related kind, because it can differ from this
                // document's kind, for example an order linked to a sale.
                IDocumentDAO dao = DocumentDAOFactory.CreateDAO(m_relatedDocumentID.Type);
                txtRelatedDoc.Text = dao.GetNumber(m_relatedDocumentID.ID);
            }
            #endregion

            #region Payment Types

            btnPayments.Visible = cmbPayment.Visible = lblPayment.Visible = SupportForPaymentType;
            if (SupportForPaymentType)
            {
                db.BindCombo(cmbPayment, "PaymentTypes.Payments.sql", "IDPaymentType", "Name");
                // The default payment type from PaymentTypesDAO is preselected.
                ComboHelper.SelectItemWithValue(cmbPayment, PaymentTypesDAO.Instance.GetDefault());
            }

            #endregion

            // With neither optional row shown, pnlDate collapses to PnlDateLowHeight.
            if (!SupportForPaymentType && !SupportForRelatedDocument)
            {
                pnlDate.Height = PnlDateLowHeight;
            }

            // Purchase price changes are offered only for RRM.Dostawa and RRM.BilansOtwarcia, and
            // for the latter the menu item is renamed.
            mnuChangePurchasePrice.Visible = DocType == RRM.Dostawa || DocType == RRM.BilansOtwarcia;
            if (DocType == RRM.BilansOtwarcia)
                mnuChangePurchasePrice.Text = T.R("Ceny");

            // Available, unlike Visible, also removes the item from the menu layout when it is
            // false.
            mnuChangeDiscountedValue.Available = DocType == RRM.Przecena;

            #region Serial numbers

            // The serial-number button is forced visible only for three kinds, and only when
            // serial numbers are on and unique per item.
            if (DocHlpr.In(DocType, RRM.Sprzedaz, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji) &&
                Ustawienia.NumerySeryjne && Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Item)
            {
                btnAddSN.Visible = true;
            }

            #endregion

            // These run before WidocznoscKontrolek applies its visibility rules, so the checks
            // after those calls get the final say.
            InitCustomers();
            InitCurrencies();
            ReloadCompanyAccounts();

            WidocznoscKontrolek.UstawDlaObiektu(this);
            // The second call also passes the kind and whether the document is still being
            // created, that is, IsNew or DeleteIfCancel.
            WidocznoscKontrolek.UstawDlaObiektu(this, DocType, IsNew || DeleteIfCancel);

            if (!SupportForPaymentType)
                btnPayments.Visible = false; // nie chcemy, by uaktywniło się z uprawnień

            // Buttons are hidden when the named operation is not allowed for the current user.
            if (!PermissionsDAO.Instance.IsOperationAllowed("Dodaj kontrahenta", Ustawienia.IdUzytkownika))
                btnAddContractor.Visible = false;

            if (!PermissionsDAO.Instance.IsOperationAllowed("Edytuj Towar", Ustawienia.IdUzytkownika))
                btnEditItem.Visible = false;

            // The generate button is refreshed only if the earlier steps left it visible.
            if (pbtnGenerate.Visible)
            {
                RefreshGenerateButton();
            }

            // Location changes need warehouse locations to be enabled and one of the five listed
            // kinds; any other case hides the menu item.
            if (!DocHlpr.In(DocType, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji, RRM.ZmianaNrSerii) || !Ustawienia.WarehouseLocations)
            {
                mnuChangeLocation.Visible = false;
            }

            if (DocType != RRM.Dostawa)
            {
                // Adding costs applies only to RRM.Dostawa.
                btnAddCost.Visible = false;
            }

            UpdateDateReadonlyness();//na podstawie aktualnego statusu
            // The order matters: the status-based date lock comes first, then viewer mode locks
            // the whole form, and an archiving opening balance disables the date last.
            if (ViewerMode)
            {
                gridToolbar.Enabled = false;
                EnableEdit = false;
                pnlCustomer.Enabled = pnlCurrencies.Enabled = plnButtons.Enabled = false;
            }
            // For RRM.BilansOtwarcia the DAO is treated as an OpeningBalanceDAO to ask whether
            // this document is archiving.
            if ((DocType == RRM.BilansOtwarcia) && ((Dao as OpeningBalanceDAO).IsArchivingOB(DocID)))
            {
                DtpDateEnabled = false;
            }
        }

        private void ReloadTemplates(int templateID)
        {
            // Loads templates of type Dokumenty into cmbTemplate, with templateID passed on to the
            // loader.
            ReloadTemplates(cmbTemplate, templateID, TemplateType.Dokumenty);
        }

        private void ReloadTemplates()
        {
            ReloadTemplates(-1);
        }

        private void LoadValues()
        {
            // Fills the bound controls from the row whose IdRuchuMagazynowego equals DocID.
            MyBinding.Read(this, "IdRuchuMagazynowego=" + DocID.ToString());
            // A multi-line comment enlarges the box to 15 pixels per line plus one spare line, and
            // the panel to that height plus 4. For example, 3 lines give a box 60 high and a panel
            // 64 high.
            if (txtComment.Lines.Length > 1)
            {
                txtComment.Height = 15 * (txtComment.Lines.Length + 1);
                pnlRemarks.Height = txtComment.Height + 4;
            }
            if (UseCurrencies)
            {
                // The stored currency rate is read from RuchMagazynowy only while the rate combo
                // is enabled. Whatever rate ends up selected is remembered in
                // m_recentCurrencyRateID before the currency controls are refreshed.
                if (cmbCurrencyRates.Enabled)
                { 
                    cmbCurrencyRates.SelectedValue = db.SqlIntQ("SELECT IDCurrencyRate FROM dbo.RuchMagazynowy WHERE IdRuchuMagazynowego = @IdRuchuMagazynowego",
                        new SqlParameter("@IdRuchuMagazynowego", DocID));
                }
                if(cmbCurrencyRates.SelectedValue != null)
                { 
                    m_recentCurrencyRateID = (int) cmbCurrencyRates.SelectedValue;
                }
                RefreshCurrenciesControls();
            }

            // The supply address is restored only with CRM active, an address combo that has a
            // data source, and an address stored on the document, where -1 means none is stored.
            if (ModuleManager.IsCRMActive() && CmbSupplyAddr != null)
            {
                if (CmbSupplyAddr.DataSource != null)
                {
                    if (m_doc.SupplyAddressID != -1)
                        CmbSupplyAddr.SelectedValue = m_doc.SupplyAddressID;
                }
            }
            // Reloading the data comes last, after the header controls hold their stored values.
            ReloadData();
        }

        /// <summary>
        /// Sprawdza dostępność trybów tworzenia dokumentu.
        /// </summary>
        private void InitCustomers()
        {
            // The supplier flag applies to RRM.Dostawa and RRM.ZwrotDoDostawcy when supplier
            // contractors are enabled.
            if (Ustawienia.KontrahenciDostawcy)
            {
                if (DocType == RRM.Dostawa || DocType == RRM.ZwrotDoDostawcy)
                m_suppliers = true;
            }

            if (Ustawienia.KontrahenciOdbiorcy)
            {
                // The recipient flag covers sales, customer returns and the three transfer-like
                // kinds when recipient contractors are enabled.
                if (DocType == RRM.Sprzedaz || DocType == RRM.ZwrotOdOdbiorcy || DocType == RRM.PrzesuniecieMM ||
                    DocType == RRM.ZmianaLokalizacji || DocType == RRM.ZmianaNrSerii)
                    m_recipents = true;
            }

            if (Ustawienia.KontrahenciPracownicy)
            {
                // The employee flag covers internal receipts and issues and the same three
                // transfer-like kinds when employee contractors are enabled.
                if (DocType == RRM.PrzychodWewnetrzny || DocType == RRM.RozchodWewnetrzny ||
                    DocType == RRM.PrzesuniecieMM || DocType == RRM.ZmianaLokalizacji || DocType == RRM.ZmianaNrSerii)
                    m_emploees = true;
            }

            //Jeżeli typ dokumetnu wymaga podania Kontrahenta to pokazujemy kontrolki
            if (m_suppliers || m_recipents || m_emploees)
            {
                // The contractor box acts as a combo with LIKE-style search.
                cmbContractor.SearchAlgorithm = HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.OnlyLike;
                cmbContractor.HintTextBoxMode = HintTextBoxNS.HintTextBoxModes.ComboBox;
                
                // The contractor list is bound with the kind's AccCustomer, AccSupplier and
                // AccWorker flags, the current language and the document's account ID from the
                // DAO.
                cmbContractor.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                    new SqlParameter("@Odbiorcy", magazyn.Logika.Accelerators.doctype.get(DocType).AccCustomer),
                    new SqlParameter("@Dostawcy", magazyn.Logika.Accelerators.doctype.get(DocType).AccSupplier),
                    new SqlParameter("@Pracownicy", magazyn.Logika.Accelerators.doctype.get(DocType).AccWorker),
                    new SqlParameter("@Lang", T.Language),
                    new SqlParameter("@SelectedAccountID", Dao.GetAccountID(DocID))
                );
            }
            else //w przeciwnym wpadku usuwamy.
            {
                pnlCustomer.Visible = false;
            }
            // A nonzero m_contractorID is preselected. This check runs even when the contractor
            // panel is hidden.
            if (m_contractorID != 0)
            {
                cmbContractor.SelectedID = m_contractorID;
            }
        }
    }
}
