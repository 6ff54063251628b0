/*
 * Edits a single cash payment document, either on its own or tied to one invoice, and lists the
 * other cash documents for that invoice beside it. A new document is inserted as a row as soon as
 * the form loads, so it has a real ID. If the user leaves without saving, that row is deleted
 * again after a confirmation. Loading runs Initialize, then InitControls, LoadValues and
 * ReloadUnpaidInvoices, and after that takes an edit lock on the document. Saving, printing, PDF
 * export and e-mail all run SaveData first. Several protected virtual hooks are empty here, so a
 * subclass can add invoice-settlement behaviour around the unpaid-invoices grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Mails;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Documents.Payments
{
    /// <summary>
    /// Form for cash payment documents. Data access goes through the base Dao and Manager, cast to
    /// their payment-specific types, plus a separate invoice DAO used to read the related invoice.
    /// </summary>
    public class frmCashDocEdit : SelvaRioDocForm
    {
        /// <summary>
        /// The document being edited. It is replaced when the user switches to another row in the
        /// side grid, so cache nothing derived from it across that switch.
        /// </summary>
        private PaymentDocument m_doc;

        private InvoiceDAO m_invoiceDAO;

        /// <summary>
        /// -1 means no related invoice. The value is passed to CreateDocument when a new row is
        /// inserted, and it also drives the warehouse check in Initialize.
        /// </summary>
        private int m_relatedInvoiceID = -1;

        /// <summary>
        /// Backing field for EnableEdit. When false, SaveData does nothing but report success.
        /// </summary>
        private bool m_enableEdit = true;

        /// <summary>
        /// Stays null unless the week-based date setting is on. DtpDateValue and DtpDateEnabled
        /// fall back to dtpDate whenever it is null.
        /// </summary>
        private LMWeekBasedDateTimePicker wbdtpDate;

        /// <summary>
        /// Account to preselect in an independent payment document. -1 means no preselection.
        /// </summary>
        private int m_initialAccountID = -1;

        private IContainer components;

        private LMTextBox txtNumber;

        private DateTimePicker dtpDate;

        private ComboBox cmbTemplate;

        private Label lblTemplate;

        private ToolTip toolTip1;

        private ErrorProvider errorProvider;

        private ToolStripMenuItem mnuDeleteAllItems;

        private Button btnEmail;

        private Button btnCancel;

        private Button btnSettings;

        private Button btnSave;

        private Button btnPDF;

        private Button btnPrint;

        private Label lblAmount;

        private GroupBox grpCashDocumentEdit;

        private DynamicGridCtrl dgDocuments;

        private GridToolbarCtrl gridToolbar;

        private TableLayoutPanel tableLayoutPanel1;

        protected DataGridView dgvUnpaidInvoices;

        protected HintTextBox lormenexAccount;

        protected Label lblAccount;

        private ToolStripContainer toolStripContainer1;

        private ToolStrip toolStrip1;

        private ToolStripButton btnAdd;

        private ToolStripButton btnDelete;

        private ToolStripButton btnAddAll;

        protected GroupBox grpPaidInvoices;

        protected LMTextBox txtAmount;

        protected GroupBox grpCashDocuments;

        private Label lblCurrency;

        protected ComboBox cmbCurrency;

        private ComboBox cmbCompany;

        private Label lblCompany;

        protected ToolStripLabel lblLeftToAccount;

        protected RichTextBox txtComment;

        private DataGridViewTextBoxColumn colAmount;

        private DataGridViewTextBoxColumn colDocNr;

        private DataGridViewTextBoxColumn colValue;

        private DataGridViewTextBoxColumn colPaid;

        private DataGridViewTextBoxColumn colLeftToPay;

        private DataGridViewTextBoxColumn colDate;

        /// <summary>
        /// Typed view of the base Dao. The cast fails at runtime if Dao holds any other DAO type.
        /// </summary>
        protected CashDocDAO DocDao
        {
            get
            {
                return (CashDocDAO)Dao;
            }
            set
            {
                Dao = value;
            }
        }

        protected PaymentDocument Doc
        {
            get
            {
                return m_doc;
            }
            set
            {
                m_doc = value;
            }
        }

        /// <summary>
        /// Hides base.Manager with the payment-specific manager type. The setter stores the value
        /// in the base property.
        /// </summary>
        protected PaymentDocumentManager Manager
        {
            get
            {
                return (PaymentDocumentManager)base.Manager;
            }
            set
            {
                base.Manager = value;
            }
        }

        protected InvoiceDAO InvDAO
        {
            get
            {
                return m_invoiceDAO;
            }
            set
            {
                m_invoiceDAO = value;
            }
        }

        /// <summary>
        /// Null until a document object exists. The constructors always create one, so in practice
        /// it returns the edited document's ID.
        /// </summary>
        public override DocumentID DocumentID
        {
            get
            {
                if (m_doc != null)
                {
                    return m_doc.DocumentID;
                }
                return null;
            }
        }

        /// <summary>
        /// Setting this switches every editable control and the save button together. The toolbar's
        /// edit and delete buttons are shown or hidden with the same value.
        /// </summary>
        public bool EnableEdit
        {
            get
            {
                return m_enableEdit;
            }
            set
            {
                m_enableEdit = value;
                DtpDateEnabled = value;
                txtNumber.ReadOnly = !value;
                txtComment.ReadOnly = !value;
                txtAmount.ReadOnly = !value;
                cmbCurrency.Enabled = value;
                grpPaidInvoices.Enabled = value;
                lormenexAccount.Enabled = value;
                gridToolbar.ShowBtnDeleteRow = (gridToolbar.ShowBtnEditRow = value);
                btnSave.Enabled = value;
            }
        }

        /// <summary>
        /// Reads the combo when the currency is user-selectable; otherwise returns the currency
        /// stored on the document. ReloadCompanyAccounts depends on this.
        /// </summary>
        protected int CurrencyID
        {
            get
            {
                if (cmbCurrency.Visible)
                {
                    return ComboHelper.GetSelectedValueInt(cmbCurrency);
                }
                return m_doc.CurrencyID;
            }
        }

        public int InitialAccountID
        {
            get
            {
                return m_initialAccountID;
            }
            set
            {
                m_initialAccountID = value;
            }
        }

        /// <summary>
        /// Routes reads and writes to whichever date picker is active, so the rest of the form
        /// never needs to know which one exists.
        /// </summary>
        protected DateTime DtpDateValue
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDate != null)
                {
                    return wbdtpDate.Value;
                }
                return dtpDate.Value;
            }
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

        /// <summary>
        /// Same routing as DtpDateValue, but for the enabled state that EnableEdit toggles.
        /// </summary>
        protected bool DtpDateEnabled
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDate != null)
                {
                    return wbdtpDate.Enabled;
                }
                return dtpDate.Enabled;
            }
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
        /// New document with no related invoice; the -1 makes it an independent payment.
        /// </summary>
        public frmCashDocEdit(RRM documentKind)
            : this(documentKind, -1)
        {
        }

        /// <summary>
        /// Prepares a new document but does not touch the database yet. The row is created later in
        /// Initialize through CreateTemporaryID. ID -1 marks the document as not yet stored.
        /// </summary>
        public frmCashDocEdit(RRM documentKind, int invoiceID)
        {
            SizePersistenceFlags = SPF_IGNORE_ALL;
            DocDao = (CashDocDAO)DocumentDAOFactory.CreateDAO(documentKind);
            Manager = (PaymentDocumentManager)DocumentManagerFactory.CreateManager(documentKind);
            // The invoice DAO is always created because several paths read the related invoice
            // through it, even for independent documents.
            m_invoiceDAO = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            base.DocType = documentKind;
            IsNew = true;
            m_doc = new PaymentDocument();
            m_doc.ID = -1;
            m_relatedInvoiceID = invoiceID;
            // InitializeComponent must run before InitDateTimePickers, because the week-based
            // picker is built from dtpDate.
            InitializeComponent();
            InitDateTimePickers();
            T.Translate(this, toolTip1);
        }

        /// <summary>
        /// Opens an existing document. The DAO and manager are first created for one fixed kind;
        /// the real DocType is then read from the database for this ID and used to load the
        /// document.
        /// </summary>
        public frmCashDocEdit(int documentID)
        {
            SizePersistenceFlags = SPF_IGNORE_ALL;
            DocDao = (CashDocDAO)DocumentDAOFactory.CreateDAO(RRM.KasaPrzyjmie);
            Manager = (PaymentDocumentManager)DocumentManagerFactory.CreateManager(RRM.KasaPrzyjmie);
            m_invoiceDAO = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            base.DocType = DocDao.GetDocumentType(documentID);
            m_doc = (PaymentDocument)DocDao.GetDocument(new DocumentID(documentID, DocType));
            if (!DocDao.Exists(documentID))
            {
                throw new Exception("Cash document does not exist: " + documentID);
            }
            // IsSaved is true for a stored document, which makes VerifyDocumentNr skip the
            // duplicate-number check.
            IsNew = false;
            IsSaved = true;
            InitializeComponent();
            InitDateTimePickers();
            T.Translate(this, toolTip1);
        }

        /// <summary>
        /// When the week-based setting is on, this fills wbdtpDate through the ref argument, based
        /// on dtpDate. It then attaches the same Leave validation that the designer attaches to
        /// dtpDate.
        /// </summary>
        private void InitDateTimePickers()
        {
            if (Ustawienia.UseWeekBasedDateControl)
            {
                InitWeekBasedDateTimePicker(ref wbdtpDate, dtpDate);
                wbdtpDate.Leave += dtpDate_Leave;
            }
        }

        /// <summary>
        /// Inserts the document row right away, in the current warehouse for the current user, and
        /// links it to the related invoice ID. On success it reloads the stored defaults into
        /// m_doc. A return of -1 from CreateDocument is treated as failure, and the ID is left at
        /// -1.
        /// </summary>
        private bool CreateTemporaryID()
        {
            int newID = DocDao.CreateDocument(DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, m_relatedInvoiceID);
            if (newID == -1)
            {
                return false;
            }
            m_doc.ID = newID;
            DocDao.FillDocument(m_doc);
            return true;
        }

        /// <summary>
        /// Sets captions, visibility and data sources for the current DocType and document. It runs
        /// again when the user switches documents, so it must not assume a freshly built form.
        /// </summary>
        protected virtual void InitControls()
        {
            T.Translate(this, toolTip1);
            // The company selector only appears when more than one company account exists. This
            // visibility later decides whether FillDataObject reads the company from the combo.
            cmbCompany.Visible = (lblCompany.Visible = ContractorDAO.Instance.GetCompanyAccountsCount() > 1);
            grpCashDocumentEdit.Text = (IsNew ? (T.R("Nowy dokument:") + " ") : (T.R("Edycja dokumentu:") + " ")) + T.R(DocumentTypeManager.Instance[DocType].Name);
            btnPrint.Text = T.R("Drukuj") + " " + T.R(DocumentTypeManager.Instance[DocType].ShortName);
            Icon = ResourcesUtils.GetIconForDocumentType(DocType);
            if (Ustawienia.HideBtnPrintOnDocEditGTC)
            {
                gridToolbar.ShowBtnPrint = false;
            }
            // The account field is shown if at least one of the three account-type settings is on.
            lblAccount.Visible = (lormenexAccount.Visible = Ustawienia.KontrahenciDostawcy || Ustawienia.KontrahenciOdbiorcy || Ustawienia.KontrahenciPracownicy);
            // The account list is filtered by the customer, supplier and worker flags of the
            // document type. The document's current account is passed in so it is part of the
            // list.
            lormenexAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa", new SqlParameter("@Odbiorcy", doctype.get(DocType).AccCustomer), new SqlParameter("@Dostawcy", doctype.get(DocType).AccSupplier), new SqlParameter("@Pracownicy", doctype.get(DocType).AccWorker), new SqlParameter("@Lang", T.Language), new SqlParameter("@SelectedAccountID", Dao.GetAccountID(DocID)));
            // Independent payments let the user pick the account and, when currencies are enabled,
            // the currency. Invoice payments take the account from the invoice and lock the field.
            if (m_doc.IsIndependentPaymentDocument)
            {
                grpCashDocuments.Text = "";
                Text = T.R("Ewidencja płatności");
                if (m_initialAccountID != -1)
                {
                    lormenexAccount.SelectedID = m_initialAccountID;
                }
                if (Ustawienia.UseCurrenciesOnInvoicesAndOrders)
                {
                    cmbCurrency.Visible = true;
                    lblCurrency.Visible = false;
                    db.BindCombo(cmbCurrency, "Currencies.SelectCurrencies.sql", "IDCurrency", "Kod waluty");
                }
            }
            else
            {
                lormenexAccount.Enabled = false;
                grpCashDocuments.Text = T.R("Lista dokumentów kasowych dla") + " " + m_invoiceDAO.GetNumber(m_doc.RelatedInvoiceID);
                Text = T.R("Ewidencja płatności dla") + ": " + m_invoiceDAO.GetNumber(m_doc.RelatedInvoiceID);
                lormenexAccount.SelectedID = m_invoiceDAO.GetAccountID(m_doc.RelatedInvoiceID);
            }
            // Runs after the currency combo is bound, because CurrencyID reads that combo when it
            // is visible.
            ReloadCompanyAccounts(m_doc.CompanyID, cmbCompany, CurrencyID);
            ReloadTemplates();
            // With rebind true the side grid gets its query. ReloadDocuments returns at once for
            // independent payments.
            ReloadDocuments(rebind: true);
            grpPaidInvoices.Visible = false;
        }

        /// <summary>
        /// Puts values into the controls. New documents get a generated number, a suggested amount
        /// and remarks; stored documents are read back from the database.
        /// </summary>
        protected virtual void LoadValues()
        {
            if (IsNew)
            {
                txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber(DocType, GetRelatedInvoiceCompanyID());
                // Uses the related invoice's currency where Csharp.Coalesce yields it, otherwise
                // the default currency.
                int currencyID = Csharp.Coalesce(new int[] { m_invoiceDAO.GetCurrencyID(m_doc.RelatedInvoiceID), Ustawienia.DefaultCurrency.ID });
                if (m_doc.IsIndependentPaymentDocument)
                {
                    txtAmount.Value = 0m;
                    txtComment.Text = "";
                }
                else
                {
                    // Prefills the amount from the invoice's payment realization multiplied by
                    // Operator, and never lets it go below zero. Example: a realization of 150
                    // with Operator -1 gives -150, which becomes 0.
                    RRM documentType = m_invoiceDAO.GetDocumentType(m_doc.RelatedInvoiceID);
                    decimal invoicePaymentRealization = m_invoiceDAO.GetInvoicePaymentRealization(m_relatedInvoiceID, documentType);
                    invoicePaymentRealization *= Operator(DocType, documentType);
                    txtAmount.Value = Math.Max(invoicePaymentRealization, 0m);
                    txtComment.Text = Manager.GenerateRemarks(m_doc.RelatedInvoiceID);
                }
                if (cmbCurrency.Visible)
                {
                    ComboHelper.SelectItemWithValue(cmbCurrency, currencyID);
                }
                else
                {
                    lblCurrency.Text = CurrencyDAO.Instance.GetCurrencySymbol(currencyID);
                }
                if (cmbCompany.Visible && m_doc.CompanyID != -1)
                {
                    ComboHelper.SelectItemWithValue(cmbCompany, m_doc.CompanyID);
                }
            }
            else
            {
                // Loads the saved values of this cash document row into the form's controls.
                MyBinding.Read(this, "IDCashDocument=" + m_doc.ID);
                // Only the symbol label needs filling here; when the combo is visible, the
                // currency was read into it above.
                if (!cmbCurrency.Visible)
                {
                    lblCurrency.Text = CurrencyDAO.Instance.GetCurrencySymbol(m_doc.CurrencyID);
                }
            }
            // Applied in both branches, so the picker always shows the document's own date.
            DtpDateValue = m_doc.Date;
            // Out-payment documents always show a positive amount. Example: a stored -200 is shown
            // as 200. IsDocModified also compares absolute values for the same reason.
            if (DocHlpr.IsOutPaymentDocument(DocType))
            {
                txtAmount.Value = Math.Abs(txtAmount.DecValue);
            }
        }

        /// <summary>
        /// Fills the template combo with templates of type KasaPrzyjmie and selects the given ID;
        /// -1 is passed when nothing is to be preselected.
        /// </summary>
        private void ReloadTemplates(int templateID)
        {
            ReloadTemplates(cmbTemplate, templateID, TemplateType.KasaPrzyjmie);
        }

        private void ReloadTemplates()
        {
            ReloadTemplates(-1);
        }

        /// <summary>
        /// In permissions design mode the form is only laid out and nothing is loaded from the
        /// database.
        /// </summary>
        private void frmCashDocEdit_Load(object sender, EventArgs e)
        {
            if (!base.IsPermissionsDesignMode)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Order matters here. The document needs an ID before controls load, and the lock is taken
        /// only after the controls show the final state. Each failure path closes the form.
        /// </summary>
        protected virtual void Initialize()
        {
            // A new payment for an invoice from another warehouse is refused before any row is
            // inserted.
            if (IsNew && m_relatedInvoiceID != -1 && InvDAO.GetDocumentWarehouseID(m_relatedInvoiceID) != Magazyny.AktualnyMagazyn.Id)
            {
                MsgBox.ShowWarning("Dokument płatności oraz powiązana z nim faktura muszą pochodzić z tego samego magazynu.");
                BeginClose(true);
            }
            else if (IsNew && !CreateTemporaryID())
            {
                MsgBox.ShowError("Nie udało się utworzyć dokumentu: @1", db.LastError);
                Close();
            }
            else
            {
                // If loading fails, SkipCloseEvent stops FormClosing from asking about deleting
                // the document. The close is queued with BeginInvoke rather than called directly,
                // because this runs inside the Load handler.
                try
                {
                    InitControls();
                    LoadValues();
                    ReloadUnpaidInvoices();
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                    SkipCloseEvent = true;
                    BeginInvoke(new MethodInvoker(Close));
                    return;
                }
                // These subscriptions are removed in frmCashDocEdit_FormClosed.
                Magazyny.ZmodyfikowanoDaneElementowEvent += Magazyny_ZmodyfikowanoDaneElementowEvent;
                Magazyny.ZmodyfikowanoDaneTowarowEvent += Magazyny_ZmodyfikowanoDaneTowarowEvent;
                Ustawienia.ZmodyfikowanoDaneUstawienEvent += Ustawienia_ZmodyfikowanoDaneUstawienEvent;
                WidocznoscKontrolek.UstawDlaObiektu(this);
                WidocznoscKontrolek.UstawDlaObiektu(this, DocType);
                // For independent payments the side grid is hidden and the form is narrowed to the
                // edit group plus its border. Example: with Width 768 and ClientSize.Width 752 the
                // border is 16, so the width becomes 373 + 16 + 3 = 392.
                if (m_doc.IsIndependentPaymentDocument)
                {
                    int width = base.Width - base.ClientSize.Width;
                    base.Width = grpCashDocumentEdit.Right + width + grpCashDocumentEdit.Left;
                    grpCashDocuments.Visible = false;
                    tableLayoutPanel1.ColumnStyles[1].Width = 0f;
                }
                // Stored documents whose date falls under a time blockade open read-only.
                if (!IsNew && DocDao.IsTimeBlockadeForDocument(DocType, m_doc.Date))
                {
                    EnableEdit = false;
                }
                // Only editable documents take a lock. If another user holds it, the form drops to
                // read-only instead of failing. Locked tells FormClosed to release the lock.
                if (EnableEdit)
                {
                    try
                    {
                        LocksDAO.Instance.AcquireLock(DocType, m_doc.ID);
                        base.Locked = true;
                    }
                    catch (LockException lockEx)
                    {
                        EnableEdit = false;
                        MsgBox.ShowWarning("Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.", lockEx.User, lockEx.ComputerName);
                    }
                }
                IsInitializationFinished = true;
            }
        }

        private void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
        }

        private void Magazyny_ZmodyfikowanoDaneTowarowEvent(object sender, ZmodyfikowanoDaneTowarowEventArgs e)
        {
        }

        private void Magazyny_ZmodyfikowanoDaneElementowEvent(object sender, ZmodyfikowanoDaneElementowEventArgs e)
        {
        }

        private void frmImportDokumentow_DocumentLoadedEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes grid exceptions on to the base form's handler.
        /// </summary>
        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        /// <summary>
        /// Saves first so the template query sees current data. The document ID is substituted into
        /// the query as text, and the PDF file name is derived from the document number. An empty
        /// error string from the export means success.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            if (SaveData(reloadDocuments: false))
            {
                errorProvider.SetError(cmbTemplate, "");
                // A template must be selected; the error provider marks the combo until the next
                // attempt clears it.
                if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
                {
                    errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                    MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                    return;
                }
                base.Cursor = Cursors.WaitCursor;
                string query = db.R("Szablony.9.CashDocument.sql");
                query = query.Replace("@ID", m_doc.ID.ToString());
                int.TryParse(cmbTemplate.SelectedValue.ToString(), out var templateID);
                TemplatePrinting templatePrinting = new TemplatePrinting(txtNumber.Text);
                string error = templatePrinting.ExportToPDF(templateID, query, null, 1, new TemplatePrinting.FileName(FileUtils.ToProperFileName(txtNumber.Text), true));
                if (error != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
                }
                base.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same save and template checks as the PDF button, but the file goes to the temp folder.
        /// E-mail needs a configured password. The recipient address is read for the related
        /// invoice's account.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (!SaveData(reloadDocuments: false))
            {
                return;
            }
            errorProvider.SetError(cmbTemplate, "");
            if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                return;
            }
            base.Cursor = Cursors.WaitCursor;
            string query = db.R("Szablony.9.CashDocument.sql");
            query = query.Replace("@ID", m_doc.ID.ToString());
            int.TryParse(cmbTemplate.SelectedValue.ToString(), out var templateID);
            // The temp file name comes from the document number, so two documents with the same
            // number share one path.
            string pdfPath = Path.GetTempPath() + FileUtils.CreateValidPath(txtNumber.Text) + ".pdf";
            TemplatePrinting templatePrinting = new TemplatePrinting(txtNumber.Text);
            string error = templatePrinting.ExportToPDF(templateID, query, null, 1, new TemplatePrinting.FileName(pdfPath, false));
            if (error != "")
            {
                base.Cursor = Cursors.Default;
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
                return;
            }
            base.Cursor = Cursors.Default;
            if (Ustawienia.CurrentUser.EmailPassword == "")
            {
                MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
                return;
            }
            string accountEmail = db.SqlString("Kontrahent.Email.sql", new SqlParameter("@IDKontrahenta", m_invoiceDAO.GetAccountID(m_doc.RelatedInvoiceID)));
            frmSendEmail sendEmailForm = new frmSendEmail(pdfPath, accountEmail, m_doc.ID, (int)DocType);
            sendEmailForm.ShowDialog();
        }

        /// <summary>
        /// Same save and template checks as the PDF button, but sends the template to the printer.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!SaveData(reloadDocuments: false))
            {
                return;
            }
            errorProvider.SetError(cmbTemplate, "");
            if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                return;
            }
            base.Cursor = Cursors.WaitCursor;
            string query = db.R("Szablony.9.CashDocument.sql");
            query = query.Replace("@ID", m_doc.ID.ToString());
            int.TryParse(cmbTemplate.SelectedValue.ToString(), out var templateID);
            TemplatePrinting templatePrinting = new TemplatePrinting(txtNumber.Text);
            string error = templatePrinting.PrintTemplate(templateID, query, null, -1);
            if (error != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
            }
            base.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the template editor for this document's data. An existing template is opened only
        /// if the combo value parses as an int. Afterwards the list is reloaded and that ID
        /// selected again, which is 0 when parsing failed.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (!SaveData(reloadDocuments: false))
            {
                return;
            }
            base.Cursor = Cursors.WaitCursor;
            MIRALIOMainForm miralioMainForm = new MIRALIOMainForm();
            string query = db.R("Szablony.9.CashDocument.sql");
            query = query.Replace("@ID", m_doc.ID.ToString());
            miralioMainForm.Initialize(TemplateType.KasaPrzyjmie, db.GetConnection(), query, null);
            if (int.TryParse(cmbTemplate.SelectedValue?.ToString() ?? "", out var templateID))
            {
                miralioMainForm.Open(templateID, -1, T.R("Edytor szablonów dokumentów"));
            }
            base.Cursor = Cursors.Default;
            miralioMainForm.ShowDialog();
            ReloadTemplates(templateID);
        }

        /// <summary>
        /// After a successful save, SkipCloseEvent keeps FormClosing from offering to delete the
        /// document.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveData(reloadDocuments: true))
            {
                SkipCloseEvent = true;
                Close();
            }
        }

        /// <summary>
        /// A new document, or one flagged DeleteIfCancel, is offered for deletion. The form closes
        /// whether or not the user agrees.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsNew || base.DeleteIfCancel)
            {
                DeleteCurrentDocument();
            }
            SkipCloseEvent = true;
            base.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Covers closes that bypass the buttons, such as the window's close box. Declining the
        /// delete prompt keeps the form open.
        /// </summary>
        private void frmCashDocEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!SkipCloseEvent && (IsNew || base.DeleteIfCancel))
            {
                e.Cancel = !DeleteCurrentDocument();
            }
        }

        /// <summary>
        /// Each unsubscription has its own try block, so one failure cannot stop the others or the
        /// lock release.
        /// </summary>
        private void frmCashDocEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Magazyny.ZmodyfikowanoDaneElementowEvent -= Magazyny_ZmodyfikowanoDaneElementowEvent;
            }
            catch
            {
            }
            try
            {
                Magazyny.ZmodyfikowanoDaneTowarowEvent -= Magazyny_ZmodyfikowanoDaneTowarowEvent;
            }
            catch
            {
            }
            try
            {
                Ustawienia.ZmodyfikowanoDaneUstawienEvent -= Ustawienia_ZmodyfikowanoDaneUstawienEvent;
            }
            catch
            {
            }
            if (base.Locked)
            {
                LocksDAO.Instance.ReleaseLock(DocType, m_doc.ID);
            }
        }

        /// <summary>
        /// Keeps the current selection and does not rebind.
        /// </summary>
        private void frmCashDocEdit_RefreshView(object sender, EventArgs e)
        {
            ReloadDocuments(rebind: false);
        }

        /// <summary>
        /// Every valid template choice becomes the user's default template for this DocType.
        /// </summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTemplate.SelectedValue != null && cmbTemplate.SelectedValue is int)
            {
                int defaultTemplate = (int)cmbTemplate.SelectedValue;
                Ustawienia.CurrentUser.UserSettings.SetDefaultTemplate(DocType, defaultTemplate);
            }
        }

        /// <summary>
        /// Compares only amount, number and remarks against the loaded document. Changes to date,
        /// account or currency alone do not count.
        /// </summary>
        private bool IsDocModified()
        {
            if (Math.Abs(m_doc.Amount) != txtAmount.DecValue || m_doc.Number != txtNumber.Text || m_doc.Remarks != txtComment.Text)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks run in order: date, number, account, then a positive amount. Any failure stops
        /// the save. Exceptions during saving are turned into messages and a false result. A
        /// read-only form returns true without saving, so print and export still run.
        /// </summary>
        private bool SaveData(bool reloadDocuments)
        {
            if (!EnableEdit)
            {
                return true;
            }
            // Refreshes the edit lock before writing.
            LocksDAO.Instance.RefreshLock(DocType, m_doc.ID);
            errorProvider.Clear();
            if (!VerifyDocumentDate())
            {
                return false;
            }
            if (!VerifyDocumentNr())
            {
                return false;
            }
            if (!VerifyAccount(lormenexAccount.SelectedID))
            {
                return false;
            }
            // Zero and negative amounts are rejected separately; out-payment amounts are stored as
            // entered, positive.
            if (txtAmount.DecValue == 0m)
            {
                errorProvider.SetError(txtAmount, T.R("Proszę podać kwotę."));
                MsgBox.ShowWarning("Proszę podać kwotę.");
                return false;
            }
            if (txtAmount.DecValue < 0m)
            {
                errorProvider.SetError(txtAmount, T.R("Kwota nie może być ujemna."));
                MsgBox.ShowWarning("Kwota nie może być ujemna.");
                return false;
            }
            try
            {
                // The controls are copied into m_doc before saving. Afterwards the document is
                // re-read so that database-side values are in m_doc before DocumentSaved is
                // raised.
                FillDataObject();
                SaveDocument(m_doc);
                if (reloadDocuments)
                {
                    // Only callers that pass true refresh warehouse data; print and export pass
                    // false.
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);
                }
                DocDao.FillDocument(m_doc);
                DocumentEventManager.Instance.DocumentSaved(m_doc, false);
                IsSaved = true;
            }
            catch (LMBindingException bindingEx)
            {
                if (bindingEx.Control != null)
                {
                    errorProvider.SetError(bindingEx.Control, bindingEx.Message);
                }
                return false;
            }
            catch (LMLogicException logicEx)
            {
                MsgBox.ShowWarning("Nie udało się zapisać dokumentu: @1", logicEx.Message);
                return false;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Subclasses can override this to save more than the document row.
        /// </summary>
        protected virtual void SaveDocument(PaymentDocument doc)
        {
            DocDao.SaveDocument(doc);
        }

        /// <summary>
        /// Copies the controls into m_doc. An empty account becomes -1.
        /// </summary>
        private void FillDataObject()
        {
            m_doc.Amount = txtAmount.DecValue;
            if (!lormenexAccount.NothingSelected)
            {
                m_doc.ContractorID = lormenexAccount.SelectedID;
            }
            else
            {
                m_doc.ContractorID = -1;
            }
            m_doc.Date = DtpDateValue;
            m_doc.Number = txtNumber.Text;
            m_doc.Remarks = txtComment.Text;
            // A hidden currency combo leaves the stored currency as is. Only -1 is replaced, from
            // the invoice currency or the default.
            if (cmbCurrency.Visible)
            {
                m_doc.CurrencyID = ComboHelper.GetSelectedValueInt(cmbCurrency);
            }
            else if (m_doc.CurrencyID == -1)
            {
                m_doc.CurrencyID = Csharp.Coalesce(new int[] { m_invoiceDAO.GetCurrencyID(m_doc.RelatedInvoiceID), Ustawienia.DefaultCurrency.ID });
            }
            // The company is taken only when the selector is shown.
            if (cmbCompany.Visible)
            {
                m_doc.CompanyID = ComboHelper.GetSelectedValueInt(cmbCompany);
            }
        }

        private bool VerifyDocumentDate()
        {
            return VerifyDocumentDate(DocType, DtpDateValue);
        }

        /// <summary>
        /// Asks first. After deletion the ID is set to -1, so later code sees the document as not
        /// stored.
        /// </summary>
        private bool DeleteCurrentDocument()
        {
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć aktualny dokument?") == DialogResult.Yes)
            {
                DocDao.DeleteDocument(m_doc.ID);
                m_doc.ID = -1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only unsaved documents are checked. If the number is taken and the user agrees, a new
        /// number is generated. The method always returns true, so declining keeps the duplicate
        /// number and the save goes on.
        /// </summary>
        private bool VerifyDocumentNr()
        {
            if (IsSaved)
            {
                return true;
            }
            string number = txtNumber.Text;
            if (!DocDao.VerifyDocumentNumber(number, m_doc.ID) && MsgBox.ShowQuestion("Dokument o numerze @1 już istnieje w bazie. Czy zapisać z kolejnym numerem dokumentu?", number) == DialogResult.Yes)
            {
                txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber(DocType, GetRelatedInvoiceCompanyID());
            }
            return true;
        }

        /// <summary>
        /// -1 when there is no related invoice; the number generator receives this as the company.
        /// </summary>
        private int GetRelatedInvoiceCompanyID()
        {
            if (m_doc.RelatedInvoiceID != -1)
            {
                return m_invoiceDAO.GetCompanyID(m_doc.RelatedInvoiceID);
            }
            return -1;
        }

        /// <summary>
        /// Runs the same path as clicking Print, including the save.
        /// </summary>
        public void FirePrintDocument()
        {
            btnPrint.PerformClick();
        }

        /// <summary>
        /// Independent payments have no side grid. rebind binds the query of cash documents for
        /// this document in the current warehouse, limited to the user's own documents when that
        /// permission applies. Otherwise the current document's row is selected.
        /// </summary>
        protected virtual void ReloadDocuments(bool rebind)
        {
            if (m_doc.IsIndependentPaymentDocument)
            {
                return;
            }
            if (rebind)
            {
                // Sums the amount column into a footer labelled with the total of payments.
                dgDocuments.HiddenColumnsThreshold = 5;
                dgDocuments.AddSummedColumn("Kwota", T.R("Suma wpłat") + ": ");
                dgDocuments.Bind(db.R("CashDocuments.DocumentsForInvoice.sql"), "IDCashDocument", true, new SqlParameter("@CashDocID", m_doc.ID), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));
            }
            if (m_doc != null)
            {
                dgDocuments.SelectRowWithID(m_doc.ID);
            }
            else
            {
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// The document open in the form is skipped with a warning. Other rows that cannot be
        /// deleted report the last database error and the loop continues.
        /// </summary>
        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone dokumenty?") != DialogResult.Yes)
            {
                return;
            }
            foreach (int rowID in e.SelectedRowsIDs)
            {
                if (rowID == m_doc.ID)
                {
                    MsgBox.ShowWarning("Nie można usuwać aktualnie edytowanego dokumentu.");
                }
                else if (!DocDao.DeleteDocument(rowID))
                {
                    MsgBox.ShowWarning("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);
                }
            }
            ReloadDocuments(rebind: false);
        }

        /// <summary>
        /// Switches this form to another document from the side grid. A document of the other cash
        /// kind, by IsCashPaymentType, opens in the main window instead.
        /// </summary>
        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowID == -1 || e.SelectedRowID == m_doc.ID)
            {
                return;
            }
            RRM selectedType = DocDao.GetDocumentType(e.SelectedRowID);
            if (DocHlpr.IsCashPaymentType(selectedType) != DocHlpr.IsCashPaymentType(DocType))
            {
                Program.g_FormaGlowna.OtworzDokument(e.SelectedRowID, selectedType);
                return;
            }
            bool saved = false;
            // The user is offered a save only for new or modified documents. A failed save cancels
            // the switch.
            if ((IsNew || IsDocModified()) && MsgBox.ShowQuestion("Czy chcesz zapisać zmiany w aktualnie edytowanym dokumencie?") == DialogResult.Yes)
            {
                if (!SaveData(reloadDocuments: true))
                {
                    return;
                }
                saved = true;
            }
            // An unsaved new document is deleted without asking, because the form is about to
            // leave it.
            if (IsNew && !saved)
            {
                DocDao.DeleteDocument(m_doc.ID);
            }
            // The lock on the old document must be released before DocType and m_doc change, since
            // the release uses both.
            if (base.Locked)
            {
                LocksDAO.Instance.ReleaseLock(DocType, m_doc.ID);
                base.Locked = false;
            }
            // This repeats the existing-document constructor and the loading part of Initialize
            // for the selected row.
            DocType = DocDao.GetDocumentType(e.SelectedRowID);
            m_doc = (PaymentDocument)DocDao.GetDocument(new DocumentID(e.SelectedRowID, DocType));
            if (!DocDao.Exists(m_doc.ID))
            {
                throw new Exception("Cash document does not exist: " + m_doc.ID);
            }
            IsNew = false;
            IsSaved = true;
            try
            {
                InitControls();
                LoadValues();
                ReloadUnpaidInvoices();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                Close();
                return;
            }
            // Unlike Initialize, the lock is attempted here without checking EnableEdit or a time
            // blockade.
            try
            {
                LocksDAO.Instance.AcquireLock(DocType, m_doc.ID);
                base.Locked = true;
            }
            catch (LockException lockEx)
            {
                EnableEdit = false;
                MsgBox.ShowWarning("Dokument został otwarty w trybie tylko do odczytu ponieważ użytkownik @1 edytuje ten dokument na komputerze @2.", lockEx.User, lockEx.ComputerName);
            }
        }

        /// <summary>
        /// Empty here. This and the other empty protected virtual methods below are extension
        /// points that the private event handlers call.
        /// </summary>
        protected virtual void ReloadUnpaidInvoices()
        {
        }

        private void dtpDate_Leave(object sender, EventArgs e)
        {
            VerifyDocumentDate();
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            OnLormenexAccountSelectedItemChanged(sender, e);
        }

        protected virtual void OnLormenexAccountSelectedItemChanged(object sender, EventArgs e)
        {
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            OnAmountChanged(sender, e);
        }

        protected virtual void OnAmountChanged(object sender, EventArgs e)
        {
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            OnAddAllUnpaidInvoices();
        }

        protected virtual void OnAddAllUnpaidInvoices()
        {
        }

        private void dgvUnpaidInvoices_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            OnDgvUnpaidInvoicesCellValueChanged(sender, e);
        }

        protected virtual void OnDgvUnpaidInvoicesCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Rejects a non-numeric cell entry and keeps the cell in edit mode.
        /// </summary>
        private void dgvUnpaidInvoices_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MsgBox.ShowWarning("Podaj prawidłową wartość numeryczną!");
            e.Cancel = true;
        }

        private void dgvUnpaidInvoices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            OnDgvUnpaidInvoices_CellEndEdit(sender, e);
        }

        protected virtual void OnDgvUnpaidInvoices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// For invoice payments, each key that can change the text shows a tooltip with what is
        /// left: realization times Operator, minus the typed amount, plus the absolute saved
        /// amount. Example: 500 × 1 − 200 + 100 = 400.
        /// </summary>
        private void txtAmount_KeyUp(object sender, KeyEventArgs e)
        {
            OnTxtAmount_KeyUp(sender, e);
            if (m_doc.RelatedInvoiceID != -1 && KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                RRM documentType = m_invoiceDAO.GetDocumentType(m_doc.RelatedInvoiceID);
                decimal leftToPay = m_invoiceDAO.GetInvoicePaymentRealization(m_doc.RelatedInvoiceID, documentType) * Operator(DocType, documentType) - txtAmount.DecValue + Math.Abs(m_doc.Amount);
                int currencyID = Csharp.Coalesce(new int[] { m_invoiceDAO.GetCurrencyID(m_doc.RelatedInvoiceID), Ustawienia.DefaultCurrency.ID });
                string format = (DocHlpr.IsOutPaymentDocument(DocType) ? T.R("Pozostało do zwrotu: @1 @2") : T.R("Pozostało do zapłaty: @1 @2"));
                toolTip1.Show(Str.Fmt(format, Fmt.Price(leftToPay), CurrencyDAO.Instance.GetCurrencySymbol(currencyID)), txtAmount, 0, txtAmount.Height);
            }
        }

        protected virtual void OnTxtAmount_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddInvoice();
        }

        protected virtual void AddInvoice()
        {
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RemoveInvoice();
        }

        protected virtual void RemoveInvoice()
        {
        }

        /// <summary>
        /// The list of company accounts depends on the currency, so it is reloaded on every
        /// currency change.
        /// </summary>
        private void cmbCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadCompanyAccounts(m_doc.CompanyID, cmbCompany, CurrencyID);
        }

        /// <summary>
        /// Returns the sign of the invoice type's integer value, flipped for out-payment documents.
        /// Example: a type value of 3 gives 1 for an in-payment and -1 for an out-payment; a value
        /// of 0 always gives 0.
        /// </summary>
        protected decimal Operator(RRM pmtType, RRM invType)
        {
            int factor = 1;
            if (DocHlpr.IsOutPaymentDocument(pmtType))
            {
                factor = -1;
            }
            return Math.Sign(factor * (int)invType);
        }

        /// <summary>
        /// Hides the tooltip that txtAmount_KeyUp shows.
        /// </summary>
        private void txtAmount_Leave(object sender, EventArgs e)
        {
            toolTip1.Hide(txtAmount);
        }

        /// <summary>
        /// When another place changes the account of a document, the new account is shown here. -1
        /// is mapped to int.MinValue, which is the empty SelectedID the designer sets.
        /// </summary>
        protected override void OnFieldChanged(DocumentFields fields, DocumentID docID)
        {
            if ((fields & DocumentFields.Account) != 0)
            {
                int accountID = Dao.GetAccountID(docID.ID);
                lormenexAccount.SelectedID = ((accountID == -1) ? int.MinValue : accountID);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and error provider, then lets
        /// the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a two-column table with the edit group on the left and the grid of
        /// cash documents on the right. It also wires every control event handler and the form's
        /// Load, FormClosing, FormClosed and RefreshView events. Input controls carry Tag strings,
        /// and the LM controls use ReadAndWrite binding mode. The unpaid-invoices group starts with
        /// almost no height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblNumber;
            System.Windows.Forms.Label lblDate;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(magazyn.Forms.Documents.Payments.frmCashDocEdit));
            magazyn.DalnoZa.Utils.Session session = new magazyn.DalnoZa.Utils.Session();
            this.txtNumber = new magazyn.Controls.LMTextBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mnuDeleteAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new magazyn.Controls.LMTextBox();
            this.grpCashDocumentEdit = new System.Windows.Forms.GroupBox();
            this.cmbCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.grpPaidInvoices = new System.Windows.Forms.GroupBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgvUnpaidInvoices = new System.Windows.Forms.DataGridView();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLeftToPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnAddAll = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.lblLeftToAccount = new System.Windows.Forms.ToolStripLabel();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.grpCashDocuments = new System.Windows.Forms.GroupBox();
            this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblNumber = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpCashDocumentEdit.SuspendLayout();
            this.grpPaidInvoices.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnpaidInvoices)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.grpCashDocuments.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.Location = new System.Drawing.Point(24, 44);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(94, 13);
            lblNumber.TabIndex = 60;
            lblNumber.Text = "Numer dokumentu";
            lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            lblDate.Location = new System.Drawing.Point(23, 70);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(95, 13);
            lblDate.TabIndex = 40;
            lblDate.Text = "Data";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(18, 119);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(98, 13);
            lblComment.TabIndex = 120;
            lblComment.Text = "Tytułem";
            lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumber
            // 
            this.txtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumber.BackColor = System.Drawing.Color.MistyRose;
            this.txtNumber.BindIfNotEnabled = true;
            this.txtNumber.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNumber.CustomBinder = null;
            this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtNumber.FormatError = false;
            this.txtNumber.Location = new System.Drawing.Point(124, 41);
            this.txtNumber.Mandatory = true;
            this.txtNumber.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtNumber.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Precision = 0;
            this.txtNumber.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtNumber.Size = new System.Drawing.Size(240, 20);
            this.txtNumber.TabIndex = 1;
            this.txtNumber.Tag = "Number";
            this.txtNumber.ToolTip = null;
            this.txtNumber.ToolTipDuration = 3000;
            this.txtNumber.Value = null;
            this.txtNumber.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // dtpDate
            // 
            this.dtpDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDate.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(124, 67);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(240, 20);
            this.dtpDate.TabIndex = 2;
            this.dtpDate.Tag = "Date";
            this.dtpDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDate.Leave += new System.EventHandler(this.dtpDate_Leave);
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(124, 195);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(240, 21);
            this.cmbTemplate.TabIndex = 7;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(6, 199);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(112, 13);
            this.lblTemplate.TabIndex = 71;
            this.lblTemplate.Text = "Szablon wydruku:";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEmail
            // 
            this.btnEmail.Image = global::magazyn.Properties.Resources.email20;
            this.btnEmail.Location = new System.Drawing.Point(261, 232);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(25, 24);
            this.btnEmail.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnEmail, "Wysyłanie dokumentu PDF na adres email kontrahenta");
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::magazyn.Properties.Resources.Usun;
            this.btnCancel.Location = new System.Drawing.Point(237, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnCancel, "Anuluj i zamknij");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = global::magazyn.Properties.Resources.PrinterSettings;
            this.btnSettings.Location = new System.Drawing.Point(292, 232);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 24);
            this.btnSettings.TabIndex = 11;
            this.toolTip1.SetToolTip(this.btnSettings, "Edytor szablonów");
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSave.Image = global::magazyn.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(150, 262);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 24);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "&Zapisz";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnSave, "Zapisz");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = global::magazyn.Properties.Resources.pdf;
            this.btnPDF.Location = new System.Drawing.Point(141, 232);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(114, 24);
            this.btnPDF.TabIndex = 9;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnPDF, "Zapisz jako PDF");
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::magazyn.Properties.Resources.printer;
            this.btnPrint.Location = new System.Drawing.Point(43, 232);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(92, 24);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "Drukuj KP";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnPrint, "Drukuj dokument [Ctrl+P]");
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.Location = new System.Drawing.Point(124, 119);
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(240, 44);
            this.txtComment.TabIndex = 5;
            this.txtComment.Tag = "Remarks";
            this.txtComment.Text = "";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // mnuDeleteAllItems
            // 
            this.mnuDeleteAllItems.Name = "mnuDeleteAllItems";
            this.mnuDeleteAllItems.Size = new System.Drawing.Size(232, 22);
            this.mnuDeleteAllItems.Text = "Usuń wszystkie";
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(18, 93);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(100, 20);
            this.lblAmount.TabIndex = 136;
            this.lblAmount.Text = "Kwota:";
            this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAmount
            // 
            this.txtAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAmount.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmount.BindIfNotEnabled = true;
            this.txtAmount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtAmount.CustomBinder = null;
            this.txtAmount.FormatError = false;
            this.txtAmount.Location = new System.Drawing.Point(124, 93);
            this.txtAmount.Mandatory = false;
            this.txtAmount.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtAmount.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Precision = 0;
            this.txtAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtAmount.Size = new System.Drawing.Size(131, 20);
            this.txtAmount.TabIndex = 3;
            this.txtAmount.Tag = "Amount";
            this.txtAmount.ToolTip = null;
            this.txtAmount.ToolTipDuration = 3000;
            this.txtAmount.Value = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
            this.txtAmount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAmount_KeyUp);
            this.txtAmount.Leave += new System.EventHandler(this.txtAmount_Leave);
            // 
            // grpCashDocumentEdit
            // 
            this.grpCashDocumentEdit.Controls.Add(this.cmbCompany);
            this.grpCashDocumentEdit.Controls.Add(this.lblCompany);
            this.grpCashDocumentEdit.Controls.Add(this.cmbCurrency);
            this.grpCashDocumentEdit.Controls.Add(this.grpPaidInvoices);
            this.grpCashDocumentEdit.Controls.Add(this.lormenexAccount);
            this.grpCashDocumentEdit.Controls.Add(this.lblAccount);
            this.grpCashDocumentEdit.Controls.Add(this.lblCurrency);
            this.grpCashDocumentEdit.Controls.Add(this.cmbTemplate);
            this.grpCashDocumentEdit.Controls.Add(this.lblTemplate);
            this.grpCashDocumentEdit.Controls.Add(this.btnSettings);
            this.grpCashDocumentEdit.Controls.Add(this.txtNumber);
            this.grpCashDocumentEdit.Controls.Add(this.btnPrint);
            this.grpCashDocumentEdit.Controls.Add(this.btnCancel);
            this.grpCashDocumentEdit.Controls.Add(this.btnEmail);
            this.grpCashDocumentEdit.Controls.Add(this.btnPDF);
            this.grpCashDocumentEdit.Controls.Add(this.btnSave);
            this.grpCashDocumentEdit.Controls.Add(lblComment);
            this.grpCashDocumentEdit.Controls.Add(lblNumber);
            this.grpCashDocumentEdit.Controls.Add(this.txtComment);
            this.grpCashDocumentEdit.Controls.Add(lblDate);
            this.grpCashDocumentEdit.Controls.Add(this.txtAmount);
            this.grpCashDocumentEdit.Controls.Add(this.dtpDate);
            this.grpCashDocumentEdit.Controls.Add(this.lblAmount);
            this.grpCashDocumentEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCashDocumentEdit.Location = new System.Drawing.Point(3, 3);
            this.grpCashDocumentEdit.Name = "grpCashDocumentEdit";
            this.grpCashDocumentEdit.Size = new System.Drawing.Size(370, 311);
            this.grpCashDocumentEdit.TabIndex = 184;
            this.grpCashDocumentEdit.TabStop = false;
            this.grpCashDocumentEdit.Text = "Nowy dokument - Kasa Przyjmie";
            // 
            // cmbCompany
            // 
            this.cmbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.Location = new System.Drawing.Point(124, 16);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Size = new System.Drawing.Size(237, 21);
            this.cmbCompany.TabIndex = 0;
            this.cmbCompany.Tag = "IDCompany";
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(74, 20);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(44, 13);
            this.lblCompany.TabIndex = 192;
            this.lblCompany.Text = "Firma:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.Location = new System.Drawing.Point(277, 93);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(87, 21);
            this.cmbCurrency.TabIndex = 4;
            this.cmbCurrency.Tag = "IDCurrency";
            this.cmbCurrency.Visible = false;
            this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbCurrency_SelectedIndexChanged);
            // 
            // grpPaidInvoices
            // 
            this.grpPaidInvoices.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grpPaidInvoices.Controls.Add(this.toolStripContainer1);
            this.grpPaidInvoices.Location = new System.Drawing.Point(9, 292);
            this.grpPaidInvoices.Name = "grpPaidInvoices";
            this.grpPaidInvoices.Size = new System.Drawing.Size(355, 16);
            this.grpPaidInvoices.TabIndex = 190;
            this.grpPaidInvoices.TabStop = false;
            this.grpPaidInvoices.Text = "Rozliczane faktury";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgvUnpaidInvoices);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(349, 0);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(349, 0);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // dgvUnpaidInvoices
            // 
            this.dgvUnpaidInvoices.AllowUserToAddRows = false;
            this.dgvUnpaidInvoices.AllowUserToDeleteRows = false;
            this.dgvUnpaidInvoices.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUnpaidInvoices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUnpaidInvoices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUnpaidInvoices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAmount,
            this.colDocNr,
            this.colValue,
            this.colPaid,
            this.colLeftToPay,
            this.colDate});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUnpaidInvoices.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUnpaidInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUnpaidInvoices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvUnpaidInvoices.Location = new System.Drawing.Point(0, 0);
            this.dgvUnpaidInvoices.MultiSelect = false;
            this.dgvUnpaidInvoices.Name = "dgvUnpaidInvoices";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUnpaidInvoices.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvUnpaidInvoices.RowHeadersVisible = false;
            this.dgvUnpaidInvoices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUnpaidInvoices.Size = new System.Drawing.Size(349, 0);
            this.dgvUnpaidInvoices.TabIndex = 189;
            this.dgvUnpaidInvoices.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUnpaidInvoices_CellEndEdit);
            this.dgvUnpaidInvoices.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUnpaidInvoices_CellValueChanged);
            this.dgvUnpaidInvoices.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvUnpaidInvoices_DataError);
            // 
            // colAmount
            // 
            this.colAmount.DataPropertyName = "Amount";
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Info;
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle4;
            this.colAmount.HeaderText = "Kwota";
            this.colAmount.Name = "colAmount";
            this.colAmount.Width = 62;
            // 
            // colDocNr
            // 
            this.colDocNr.DataPropertyName = "DocNr";
            this.colDocNr.HeaderText = "Dokument";
            this.colDocNr.Name = "colDocNr";
            this.colDocNr.ReadOnly = true;
            this.colDocNr.Width = 81;
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Wartość";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 72;
            // 
            // colPaid
            // 
            this.colPaid.DataPropertyName = "Paid";
            this.colPaid.HeaderText = "Poprzednie wpłaty";
            this.colPaid.Name = "colPaid";
            this.colPaid.ReadOnly = true;
            this.colPaid.Width = 110;
            // 
            // colLeftToPay
            // 
            this.colLeftToPay.DataPropertyName = "LeftToPay";
            this.colLeftToPay.HeaderText = "Pozostało do zapłaty";
            this.colLeftToPay.Name = "colLeftToPay";
            this.colLeftToPay.ReadOnly = true;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "DocDate";
            this.colDate.HeaderText = "Data";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 55;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnAddAll,
            this.btnDelete,
            this.lblLeftToAccount});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(346, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::magazyn.Properties.Resources.Add;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 22);
            this.btnAdd.Text = "Dodaj";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Image = global::magazyn.Properties.Resources.Add;
            this.btnAddAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(110, 22);
            this.btnAddAll.Text = "Dodaj wszystkie";
            this.btnAddAll.ToolTipText = "Dodaj wszystkie nieuregulowane dokumenty";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::magazyn.Properties.Resources.Delete;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(54, 22);
            this.btnDelete.Text = "Usuń";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblLeftToAccount
            // 
            this.lblLeftToAccount.Name = "lblLeftToAccount";
            this.lblLeftToAccount.Size = new System.Drawing.Size(136, 22);
            this.lblLeftToAccount.Text = "Pozostało do rozliczenia:";
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexAccount.BindIfNotEnabled = true;
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.CustomBinder = null;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(124, 169);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(240, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 6;
            this.lormenexAccount.Tag = "IDAccount";
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(18, 169);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(100, 20);
            this.lblAccount.TabIndex = 185;
            this.lblAccount.Text = "Kontrahent:";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrency
            // 
            this.lblCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new System.Drawing.Point(261, 96);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(10, 13);
            this.lblCurrency.TabIndex = 184;
            this.lblCurrency.Text = ".";
            // 
            // grpCashDocuments
            // 
            this.grpCashDocuments.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grpCashDocuments.Controls.Add(this.dgDocuments);
            this.grpCashDocuments.Controls.Add(this.gridToolbar);
            this.grpCashDocuments.Location = new System.Drawing.Point(379, 3);
            this.grpCashDocuments.Name = "grpCashDocuments";
            this.grpCashDocuments.Size = new System.Drawing.Size(370, 311);
            this.grpCashDocuments.TabIndex = 185;
            this.grpCashDocuments.TabStop = false;
            this.grpCashDocuments.Text = "Lista dokumetów płatności dla spłacanych faktur";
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
            this.dgDocuments.Location = new System.Drawing.Point(3, 41);
            this.dgDocuments.MultiSelect = false;
            this.dgDocuments.Name = "dgDocuments";
            this.dgDocuments.NoLock = false;
            this.dgDocuments.NoRowsLabel = "Brak pasujących wierszy";
            this.dgDocuments.NoSelectionAtFirstLoad = false;
            this.dgDocuments.PagingMode = true;
            this.dgDocuments.PagingModeSwithingEnabled = true;
            this.dgDocuments.ResizeAllRows = true;
            session.Key = "_DynamicGridCtrl";
            session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session.UserID = -1;
            this.dgDocuments.Session = session;
            this.dgDocuments.SettingsLoaded = false;
            this.dgDocuments.ShowCloseButton = false;
            this.dgDocuments.Size = new System.Drawing.Size(364, 267);
            this.dgDocuments.SortAscending = true;
            this.dgDocuments.SortedColumn = null;
            this.dgDocuments.SqlParameters = null;
            this.dgDocuments.SqlQuery = null;
            this.dgDocuments.TabIndex = 1;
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
            this.gridToolbar.Location = new System.Drawing.Point(3, 16);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(364, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.grpCashDocumentEdit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpCashDocuments, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(752, 317);
            this.tableLayoutPanel1.TabIndex = 186;
            // 
            // frmCashDocEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 317);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmCashDocEdit";
            this.Tag = "CashDocuments";
            this.Toolbar = this.gridToolbar;
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmCashDocEdit_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCashDocEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCashDocEdit_FormClosed);
            this.Load += new System.EventHandler(this.frmCashDocEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpCashDocumentEdit.ResumeLayout(false);
            this.grpCashDocumentEdit.PerformLayout();
            this.grpPaidInvoices.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnpaidInvoices)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grpCashDocuments.ResumeLayout(false);
            this.grpCashDocuments.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
