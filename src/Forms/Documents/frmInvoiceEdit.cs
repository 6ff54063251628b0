/*
 * Edits one invoice document of the type given as RRM. The constructor picks the DAO. For a new
 * document, Load creates the database row before anything else, then binds the combos, the line
 * grid and the header fields to that row's ID. Header changes stay on the form until SaveData
 * writes them through MyBinding. The print, PDF, e-mail, label and line handlers call SaveData
 * first, so queries that read the document by ID see what is on screen. Lines are added and edited
 * in frmInvoiceElementEdit dialogs or deleted through the DAO, and the grid is reloaded
 * afterwards. Closing saves a document that has lines and deletes one that has none, and
 * PostSaveGenerateDocuments can then create linked stock documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.Binding;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DataImport;
using magazyn.Forms.Mails;
using magazyn.Logika.Model.Documents.Invoices;

namespace magazyn.Forms.Documents.Invoices
{
    /// <summary>
    /// The virtual methods (LoadContractors, LoadPrintoutTypes, LoadGenerateButton,
    /// GetElementEditForm, CanModifyElements, PostSaveElement, VerifyDocumentNr,
    /// PostSaveGenerateDocuments, OnAddContractor, OnLormenexAccountFocusLeave) let derived editors
    /// change what Load offers and what happens around line edits and saving.
    /// </summary>
    public class frmInvoiceEdit : SelvaRioDocForm
    {
        /// <summary>
        /// True for a document created by this form. It decides whether Load creates a row and
        /// fills defaults, whether PostSaveGenerateDocuments offers GenerateWZFromInvoice, and
        /// whether DeleteDocument may remove the row.
        /// </summary>
        private bool m_isNew;
        /// <summary>
        /// Picks the DAO, the template type, the visible buttons and the query files used for
        /// printing.
        /// </summary>
        private RRM m_docType;
        /// <summary>
        /// The factory's DAO for m_docType, cast to InvoiceDAO; the cast throws
        /// InvalidCastException if the factory returns another DAO type.
        /// </summary>
        private InvoiceDAO m_dao;
        /// <summary>The invoice as read on load; derived editors compare the number and the correction link with it.</summary>
        protected magazyn.Logika.Model.Documents.Invoices.Invoice m_invoice;
        /// <summary>
        /// Set by the Save and Cancel buttons just before they close the form, so FormClosing does
        /// not run its own save-or-delete step a second time.
        /// </summary>
        private bool m_skipCloseEvent;
        /// <summary>
        /// Starts as !isNew and turns true after the first successful SaveData; while it is false,
        /// VerifyDocumentNr checks the typed number for duplicates.
        /// </summary>
        private bool m_isSaved;
        /// <summary>
        /// False while Load runs, so the events fired while Load fills dtpSellDate and cmbPayment
        /// do not recompute the payment date. It is set to true in Load's finally block, even when
        /// Load failed.
        /// </summary>
        protected bool m_initialized;

        /// <summary>
        /// When true, the visibility setup at the end of Load treats an existing document like a
        /// new one. Load is the only reader, so the flag must be set before the form loads.
        /// </summary>
        private bool m_guiLikeNew;
        public bool GuiLikeNew
        {
            get { return m_guiLikeNew; }
            set { m_guiLikeNew = value; }
        }

        /// <summary>DAO of the edited invoice, for derived editors.</summary>
        protected InvoiceDAO InvDao
        {
            get { return m_dao; }
        }

        /// <summary>Sell date shown on the form (the purchase date on a purchase invoice).</summary>
        protected DateTime DtpSellDateValue
        {
            get { return dtpSellDate.Value; }
            set { dtpSellDate.Value = value; }
        }

        /// <summary>Issue date shown on the form.</summary>
        protected DateTime DtpIssuedDateValue
        {
            get { return dtpIssuedDate.Value; }
            set { dtpIssuedDate.Value = value; }
        }

        /// <summary>
        /// -1 until known; for a new document Load replaces it with the ID returned by the create
        /// query.
        /// </summary>
        private int m_docID = -1;
        /// <summary>
        /// ID of the invoice that a RRM.KorektaFaktury refers to, read in Load; otherwise it stays
        /// -1, and btnOpenSrcInvoice does nothing unless it is positive.
        /// </summary>
        private int m_relatedInvoiceID = -1;

        /// <summary>
        /// Built on each read from the current ID and type, so it reports -1 for a new document
        /// until Load has created the row.
        /// </summary>
        public DocumentID DocumentID
        {
            get { return new DocumentID(m_docID, m_docType); }
        }

        /// <summary>
        /// Write-only; the chained assignment gives every listed header control the same Enabled
        /// value. The line grid and its toolbar are not in the list.
        /// </summary>
        public bool EnableEdit
        {
            set
            {
                lormenexAccount.Enabled
                = btnAddContractor.Enabled
                = btnLabel.Enabled
                = dtpIssuedDate.Enabled = dtpPaymentDate.Enabled = dtpSellDate.Enabled
                = txtNumber.Enabled
                = cmbGroupOfCosts.Enabled
                = cmbTransportKind.Enabled
                = txtTransportNumber.Enabled
                = txtComment.Enabled
                = cmbTemplate.Enabled
                = cmbStatus.Enabled
                = cmbPayment.Enabled
                = btnStatuses.Enabled
                = btnPayments.Enabled
                = uxDedicatedFields.Enabled = value;
            }
        }

        /// <summary>
        /// New document of the given type: ID -1 and isNew true, so Load creates the row.
        /// </summary>
        public frmInvoiceEdit(RRM docType)
            : this(docType, -1, true)
        {
        }

        /// <summary>
        /// Same as the three-argument constructor, then sets the base class's IsArchive, which
        /// CanModifyElements reads to block line changes.
        /// </summary>
        public frmInvoiceEdit(RRM docType, int docID, bool isNew, bool isArchive)
            : this(docType, docID, isNew)
        {
            IsArchive = isArchive;
        }

        /// <summary>
        /// Keeps the arguments in private fields and also in the base-class properties DocID,
        /// DocType, IsNew and Dao. DocID is set again in Load once a new row has its ID.
        /// InitializeComponent runs last, after all fields are set.
        /// </summary>
        public frmInvoiceEdit(RRM docType, int docID, bool isNew)
        {
            m_docID = docID;
            m_docType = docType;
            m_isNew = isNew;
            m_isSaved = !isNew;
            m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(docType);
            DocID = docID;
            DocType = docType;
            IsNew = isNew;
            Dao = m_dao;

            InitializeComponent();
        }

        private void frmInvoiceEdit_Load(object sender, EventArgs e)
        {
            try
            {
                T.Translate(this);
                // The icon and the caption both come from the Magazyny.RuchyMagazynowe entry for
                // m_docType, reached by casting through int to RodzajRuchowMagazynowych. Both
                // enums must therefore give the same number to the same document type.
                Icon = (Icon)ResourcesUtils.GetLocalizedObject(GetType().Assembly, "magazyn.Properties.Resources", Magazyny.RuchyMagazynowe[(RodzajRuchowMagazynowych)(int)m_docType].ShortName);
                if (m_isNew)
                {   // Tworzenie nowego dokumentu                
                    // The row is created first because every later step (the algorithm lookup,
                    // grid binding, MyBinding.Read) uses m_docID. The algorithm passed depends on
                    // whether the type is a sales record.
                    m_docID = db.SqlInt("Invoices.CreateInvoice.sql",
                        new SqlParameter("@IDInvoiceType", m_docType),
                        new SqlParameter("@IDUser", Ustawienia.IdUzytkownika),
                        new SqlParameter("@IDWarehouse", Magazyny.AktualnyMagazyn.Id),
                        new SqlParameter("@Algorithm", Ustawienia.GetInvoiceAlgorithm(m_docType.IsSalesRecord())));
                    // -1 is the failure value; the exception is caught by Load's own handler,
                    // shown to the user, and the rest of Load is skipped.
                    if (m_docID == -1)
                    {
                        throw new Exception(T.R("Nie udało się utworzyć dokumentu") + ": " + db.LastError);
                    }
                    DocID = m_docID;
                }

                Text = (m_isNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") + T.R(Magazyny.RuchyMagazynowe[(RodzajRuchowMagazynowych)(int)m_docType].Name);
                // The trailing asterisk marks documents stored with algorithm 1 ("v1" in SettingType.InvoiceAlgorithm).
                if (m_dao.GetInvoiceAlgorithm(m_docID) == InvoiceAlgorithms.Brutto)
                {
                    Text += " *";
                }

                // Cost groups and transport kinds are shown and bound only when their settings are
                // on; with both off, the whole pnlTransport is hidden.
                lblGroupOfCosts.Visible = cmbGroupOfCosts.Visible = Ustawienia.GrupyKosztow;
                if (Ustawienia.GrupyKosztow)
                {
                    db.BindCombo(cmbGroupOfCosts, "GrupyKosztow.ComboNull.sql", "IDGrupyKosztow", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                }
                lblTransportKind.Visible = cmbTransportKind.Visible = txtTransportNumber.Visible = lblTransportNumber.Visible = Ustawienia.RodzajeTransportu;
                if (Ustawienia.RodzajeTransportu)
                {
                    db.BindCombo(cmbTransportKind, "RodzajTransportu.ComboNull.sql", "IDRodzajuTransportu", "Nazwa");
                }
                if (!Ustawienia.GrupyKosztow && !Ustawienia.RodzajeTransportu) // ukryj kolukcję na ekranie ze względu na brak kontrolek jej dotyczących
                {
                    pnlTransport.Visible = false;
                }

                // The template list is filtered by this document's template type, then the stored
                // default template for m_docType is selected.
                int templateType = (int)GetTemplateType();
                db.BindCombo(
                    cmbTemplate,
                    "Szablony.Select.sql",
                    "IDSzablonu",
                    "NazwaSzablonu",
                new SqlParameter("@IDTypuSzablonu", templateType));
                cmbTemplate.SelectedValue = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_docType));

                LoadContractors();

                db.BindCombo(cmbPayment, "PaymentTypes.Payments.sql", "IDPaymentType", "Name");
                db.BindCombo(cmbStatus, "Invoices.Statuses.sql", "IDInvoiceStatus", "Name");

                lblSrcInvoice.Visible = btnOpenSrcInvoice.Visible = txtSrcInvoice.Visible = m_docType == RRM.KorektaFaktury;
                // Only an already created correction (ID > 0) has a source invoice to look up; its
                // number is shown read-only in txtSrcInvoice.
                if (m_docType == RRM.KorektaFaktury && m_docID > 0)
                {
                    m_relatedInvoiceID = db.SqlInt("Invoices.RelatedInvoice.sql", new SqlParameter("@CorrectionID", m_docID));
                    txtSrcInvoice.Text = m_dao.GetNumber(m_relatedInvoiceID);
                }

                LoadPrintoutTypes();

                // Hidden first, so an override of LoadGenerateButton that never touches
                // btnGenerate leaves it hidden.
                btnGenerate.Visible = false;
                LoadGenerateButton();
                pbtnGenerate.Visible = ctxMenuGenerate.Items.Count > 0;

                // The predefined key is the strong grid key plus the enum name, e.g. ending in
                // "_Faktura" for RRM.Faktura, so each document type gets its own grid session key.
                dgElements.Session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Predefined;
                dgElements.Session.Key = dgElements.GenerateSessionKey(magazyn.DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_docType.ToString();
                ReloadElements();

                // The relations button shows for RRM.Paragon, RRM.Faktura and RRM.KorektaFaktury,
                // the WZ link button only for the first two.
                if (m_docType == RRM.Paragon
                    || m_docType == RRM.Faktura
                    || m_docType == RRM.KorektaFaktury)
                {
                    btnDocumentRelations.Visible = true;
                }
                else
                {
                    btnDocumentRelations.Visible = false;
                }
                if (m_docType == RRM.Paragon
                    || m_docType == RRM.Faktura)
                {
                    btnLinkToWZ.Visible = true;
                }
                else
                {
                    btnLinkToWZ.Visible = false;
                }

                // MyBinding.Read runs after all combos are bound, so the stored values can be
                // selected in them; m_invoice is then read from the DAO as a separate object.
                MyBinding.Read(this, "IDInvoice=" + m_docID.ToString());
                m_invoice = (magazyn.Logika.Model.Documents.Invoices.Invoice)m_dao.GetDocument(new DocumentID(m_docID, m_docType));

                // Defaults for a new document overwrite what Read loaded: the number from the
                // numbering pattern and warehouse symbol, now as payment date, and the default
                // payment type and status. m_initialized is still false here, so
                // EstimatePaymentDate is called directly instead of through the combo events.
                if (m_isNew)
                {
                    txtNumber.Text = NumeracjaDokumentow.NumeracjaZeWzoru((RodzajRuchowMagazynowych)(int)m_docType, db.SqlString("Magazyn.Symbol.sql",
                        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)));
                    dtpPaymentDate.Value = DateTime.Now;
                    cmbPayment.SelectedValue = db.SqlInt("PaymentTypes.DefaultPayment.sql");
                    cmbStatus.SelectedValue = db.SqlInt("Invoices.DefaultStatus.sql");
                    EstimatePaymentDate();
                }

                // Visibility rules are applied after every visibility change above; the second
                // call also gets the type and whether to treat the document as new.
                WidocznoscKontrolek.UstawDlaObiektu(this);
                WidocznoscKontrolek.UstawDlaObiektu(this, m_docType, m_isNew || (GuiLikeNew == true));
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            finally
            {
                m_initialized = true;
            }
        }

        /// <summary>
        /// Binds the contractor box; only buyers are offered, and with buyers switched off the
        /// account panel is hidden.
        /// </summary>
        protected virtual void LoadContractors()
        {
            if (Ustawienia.KontrahenciOdbiorcy)
            {
                lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.OnlyLike;
                // On this branch the setting is true, so the query asks for receivers and no
                // suppliers or workers.
                lormenexAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                    new SqlParameter("@Odbiorcy", Ustawienia.KontrahenciOdbiorcy),
                    new SqlParameter("@Dostawcy", false),
                    new SqlParameter("@Pracownicy", false));
            }
            else
            {
                pnlAccount.Visible = false;
            }
        }

        /// <summary>
        /// Fills the printout type combo (original, copy, ...); bills have none.
        /// </summary>
        protected virtual void LoadPrintoutTypes()
        {
            List<ComboItem<InvoicePrintoutTypes>> pot;
            if (m_docType != RRM.Paragon)
            {
                pot = new List<ComboItem<InvoicePrintoutTypes>>();
                pot.Add(new ComboItem<InvoicePrintoutTypes>(T.R("Oryginał"), InvoicePrintoutTypes.Original));
                pot.Add(new ComboItem<InvoicePrintoutTypes>(T.R("Kopia"), InvoicePrintoutTypes.Copy));
                pot.Add(new ComboItem<InvoicePrintoutTypes>(T.R("Oryginał i kopia"), InvoicePrintoutTypes.OriginalAndCopy));
                pot.Add(new ComboItem<InvoicePrintoutTypes>(T.R("Duplikat"), InvoicePrintoutTypes.Duplicate));
                cmbPrintoutType.DisplayMember = "Text";
                cmbPrintoutType.ValueMember = "Value";
                cmbPrintoutType.DataSource = pot;
                // Original is preselected; each print handler turns the choice into values through
                // PrintoutTypeToValues.
                cmbPrintoutType.SelectedValue = InvoicePrintoutTypes.Original;
            }
            else
            {
                cmbPrintoutType.Visible = lblPrintout.Visible = false;
            }
        }

        /// <summary>
        /// Only a pro-forma offers generating an invoice, through btnGenerate; derived editors fill
        /// ctxMenuGenerate instead, and pbtnGenerate is shown when it has items.
        /// </summary>
        protected virtual void LoadGenerateButton()
        {
            btnGenerate.Visible = m_docType == RRM.FakturaProforma;
        }

        /// <summary>
        /// Line editor for a new line (-1) or an existing one.
        /// </summary>
        protected virtual frmInvoiceElementEdit GetElementEditForm(int elementID)
        {
            // The sell date goes to the line editor in both cases; -1 selects the constructor
            // without a line ID.
            if (elementID == -1)
                return new frmInvoiceElementEdit(m_docType, m_docID, dtpSellDate.Value);
            else
                return new frmInvoiceElementEdit(m_docType, m_docID, dtpSellDate.Value, elementID);
        }

        /// <summary>
        /// Lines of an archived document are not changed.
        /// </summary>
        protected virtual bool CanModifyElements()
        {
            return !IsArchive;
        }

        /// <summary>
        /// Runs after lines were added, edited or deleted. element holds the line as it was before
        /// the change; null after an add, where every line above prevTopElementID is new.
        /// </summary>
        protected virtual void PostSaveElement(magazyn.Logika.Model.Elements.InvoiceElement element, PostSaveElementModes mode, int prevTopElementID)
        {
            // The edit handler has no grid reload of its own, so an override that skips this base
            // call leaves an edited line stale in the grid.
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Highest line ID of the document, -1 with no lines.
        /// </summary>
        private int GetTopElementID()
        {
            // Example: IDs 12, 15 and 9 give 15; an empty list gives -1. The add handler reads
            // this before opening the line editor, so any line with a higher ID afterwards was
            // added.
            List<int> ids = m_dao.GetElementsIDs(m_docID);
            return ids.Count > 0 ? ids.Max() : -1;
        }

        /// <summary>
        /// The payment date follows the sell date once Load has finished.
        /// </summary>
        protected virtual void OnDtpSellDateValueChanged(object sender, EventArgs e)
        {
            if (m_initialized)
                EstimatePaymentDate();
        }

        private void frmInvoiceEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Save and Cancel buttons set this flag after doing their own save or delete.
            if (m_skipCloseEvent)
                return;

            // With lines, the document is saved with the line check, and the close is cancelled
            // when the save fails. Without lines, DeleteDocument runs (it keeps an existing
            // document), and the close is cancelled when the user declines the deletion.
            int ec = m_dao.GetElementsCount(m_docID);
            if (ec > 0)
            {   // Zapisz dokument jeśli zawiera elementy, ale nie zamykaj okna
                e.Cancel = (SaveData(true, true) == false);
            }
            else
            {
                e.Cancel = (DeleteDocument() == false);
            }
            // The toolbar is disposed only when the form really closes.
            if (!e.Cancel && gridToolbar != null && !(gridToolbar.IsDisposed))
            {
                gridToolbar.Dispose();
            }
        }

        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each Enter resizes the box to 15 px per line plus two spare lines while the panel is
            // under 100 px. With 2 lines the box becomes 60 px and the panel 64 px. At 5 lines
            // they become 105 and 109 px, and further Enters leave them as they are.
            if (e.KeyChar == (char)Keys.Enter && pnlRemarks.Height < 100)
            {
                txtComment.Height = (15 * (txtComment.Lines.Length + 2));
                pnlRemarks.Height = txtComment.Height + 4;
            }
        }

        /// <summary>
        /// Both SelectedIndexChanged and TextChanged recompute, so a payment type picked from the
        /// list or set in code moves the payment date, but only once Load has finished.
        /// </summary>
        private void cmbPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_initialized)
                EstimatePaymentDate();
        }

        private void cmbPayment_TextChanged(object sender, EventArgs e)
        {
            if (m_initialized)
                EstimatePaymentDate();
        }

        private void lormenexAccount_FocusLeave(object sender, EventArgs e)
        {
            // Only receivers may be created here, following the KontrahenciOdbiorcy setting.
            OnLormenexAccountFocusLeave(lormenexAccount, false, Ustawienia.KontrahenciOdbiorcy, false);
        }

        /// <summary>
        /// The contractor kinds the editor offers for a new contractor are passed in.
        /// </summary>
        protected virtual void OnLormenexAccountFocusLeave(magazyn.HintTextBoxNS.HintTextBox lormenexAccount, bool supplier, bool receiver, bool worker)
        {   // Kontrahent nie wybrany
            // The code treats int.MinValue as no selection, so text without a selection is a name
            // that matched no contractor.
            if (lormenexAccount.SelectedID == int.MinValue && lormenexAccount.Text != "")
            {
                String accountName = lormenexAccount.Text;
                // The text is cleared before asking, so declining or cancelling the contractor
                // editor leaves the box empty.
                lormenexAccount.Text = "";
                if (MsgBox.ShowQuestion("Kontrahent o nazwie @1 nie istnieje. Czy chcesz go teraz utworzyć?", accountName) == DialogResult.Yes)
                {
                    frmEdytujKontrahenta f = new frmEdytujKontrahenta(supplier, receiver, worker);
                    f.AccountName = accountName;
                    if (f.ShowDialog() == DialogResult.OK)
                        lormenexAccount.SelectedID = f.m_idKontrahenta;
                }
            }
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {   // Domyślna forma płatności dla kontrahenta
            // Picking a contractor with a default payment type sets cmbPayment, whose change event
            // then recomputes the payment date once Load has finished. -1 means the contractor has
            // no default, and the current payment stays.
            int contractorID = lormenexAccount.SelectedID;
            if (contractorID != int.MinValue)
            {
                magazyn.Logika.Model.Contractor contractor = ContractorDAO.Instance.GetContractor(contractorID);
                if (contractor != null && contractor.DefaultPaymentTypeID != -1)
                {
                    cmbPayment.SelectedValue = contractor.DefaultPaymentTypeID;
                }
            }
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            // btnPDF, btnPrint, btnSettings and btnEmail share one sequence. Each saves the header
            // without the line check, builds @OriginalCopy from cmbPrintoutType, chooses the
            // template, assembles the queries for the type and hands them to MIRALIO.
            if (!SaveData(false, false))
                return;

            magazyn.MIRALIO.Model.DAO.MIRALIOParameter miralioParam = null;
            // RRM.Paragon has no printout type combo, so it gets no parameter here.
            if (m_docType != RRM.Paragon && cmbPrintoutType.SelectedValue != null)
            {
                miralioParam = new magazyn.MIRALIO.Model.DAO.MIRALIOParameter("@OriginalCopy", PrintoutTypeToValues((InvoicePrintoutTypes)cmbPrintoutType.SelectedValue));
            }

            Cursor = Cursors.WaitCursor;

            // The combo value is used when it parses as an int; otherwise the default template for
            // m_docType is read, with the same query Load uses to preselect it.
            int templateID;
            if (cmbTemplate.SelectedValue == null ||
                !int.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID))
            {
                templateID = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_docType));
            }

            String mainQuery = null;
            List<magazyn.MIRALIO.Model.DAO.SubQuery> subQueries = new List<magazyn.MIRALIO.Model.DAO.SubQuery>();
            // @InvoiceID is filled by text replacement in the main query only; the sub-queries are
            // passed unchanged.
            if (m_docType == RRM.FakturaProforma || m_docType == RRM.Faktura)
            {
                mainQuery = db.R("Szablony.6.Invoices.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT", db.R("Szablony.6.Invoices.Vat.sql")));
            }
            else if (m_docType == RRM.KorektaFaktury)
            {
                // A correction uses its own main query and four sub-queries for new and old lines
                // and VAT tables. With an English template, a fixed CASE fragment is swapped for
                // English text, which only works while the SQL file holds that exact text, double
                // space included.
                mainQuery = db.R("Szablony.7.InvoicesCorr.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());

                if (db.SqlInt("Szablony.IsLangEN.sql", new SqlParameter("@TemplateID", templateID)) == 1)
                {
                    mainQuery = mainQuery.Replace("THEN 'Do zapłaty' ELSE  'Do zwrotu'", "THEN 'Amount due' ELSE  'Amount refundable'");
                }


                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu nowe", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT nowa", db.R("Szablony.6.Invoices.Vat.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu stare", db.R("Szablony.7.InvoicesCorrElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT stara", db.R("Szablony.7.InvoicesCorr.Vat.sql")));
            }

            else
            {
                throw new Exception("unsupported type of document: " + m_docType);
            }

            // Sorting by goods name changes only subQueries[0], the first line list; other
            // sub-queries keep their order, and the swap depends on the exact text "Order by Nr".
            if (Ustawienia.WczytajUstawienie("SortowanieNaDokumentach") == "Nazwa Towaru")
            {
                subQueries[0].Query = subQueries[0].Query.Replace("Order by Nr", "Order by [Nazwa towaru]");
            }

            // An empty result means success; any other string is the error text that is shown. The
            // destination here is empty, while btnEmail passes a temp file path.
            string result = MIRALIO.Printing.ExportToPDF(templateID, mainQuery, subQueries.ToArray(), 1, "", miralioParam, false);
            if (result != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
            }

            Cursor = Cursors.Default;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            magazyn.MIRALIO.Model.DAO.MIRALIOParameter miralioParam = null;
            if (m_docType != RRM.Paragon && cmbPrintoutType.SelectedValue != null)
            {
                miralioParam = new magazyn.MIRALIO.Model.DAO.MIRALIOParameter("@OriginalCopy", PrintoutTypeToValues((InvoicePrintoutTypes)cmbPrintoutType.SelectedValue));
            }
            else if (m_docType == RRM.Paragon)   // a receipt has no original/copy choice: its template gets an empty one, as TemplatesHelper.PrepareTemplate gives it
                miralioParam = new magazyn.MIRALIO.Model.DAO.MIRALIOParameter("@OriginalCopy", new object[] { "" });

            Cursor = Cursors.WaitCursor;

            int templateID;
            if (cmbTemplate.SelectedValue == null ||
                !int.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID))
            {
                templateID = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_docType));
            }

            String mainQuery;
            List<magazyn.MIRALIO.Model.DAO.SubQuery> subQueries = new List<magazyn.MIRALIO.Model.DAO.SubQuery>();
            // Unlike the PDF, settings and e-mail handlers, printing also accepts RRM.Paragon and
            // sends it through the invoice queries.
            if (m_docType == RRM.FakturaProforma || m_docType == RRM.Faktura || m_docType == RRM.Paragon)
            {
                mainQuery = db.R("Szablony.6.Invoices.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT", db.R("Szablony.6.Invoices.Vat.sql")));
            }
            else if (m_docType == RRM.KorektaFaktury)
            {
                mainQuery = db.R("Szablony.7.InvoicesCorr.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());

                if (db.SqlInt("Szablony.IsLangEN.sql", new SqlParameter("@TemplateID", templateID)) == 1)
                {
                    mainQuery = mainQuery.Replace("THEN 'Do zapłaty' ELSE  'Do zwrotu'", "THEN 'Amount due' ELSE  'Amount refundable'");
                }

                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu nowe", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT nowa", db.R("Szablony.6.Invoices.Vat.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu stare", db.R("Szablony.7.InvoicesCorrElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT stara", db.R("Szablony.7.InvoicesCorr.Vat.sql")));
            }
            else
            {
                throw new Exception("unsupported type of document: " + m_docType);
            }

            if (Ustawienia.WczytajUstawienie("SortowanieNaDokumentach") == "Nazwa Towaru")
            {
                subQueries[0].Query = subQueries[0].Query.Replace("Order by Nr", "Order by [Nazwa towaru]");
            }

            // Same empty-string success rule as in btnPDF_Click.
            string result = MIRALIO.Printing.PrintTemplate(templateID, mainQuery, subQueries.ToArray(), -1, miralioParam, false);
            if (result != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
            }

            Cursor = Cursors.Default;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            magazyn.MIRALIO.Model.DAO.MIRALIOParameter miralioParam = null;
            if (m_docType != RRM.Paragon && cmbPrintoutType.SelectedValue != null)
            {
                miralioParam = new magazyn.MIRALIO.Model.DAO.MIRALIOParameter("@OriginalCopy", PrintoutTypeToValues((InvoicePrintoutTypes)cmbPrintoutType.SelectedValue));
            }

            Cursor = Cursors.WaitCursor;
            // The template editor is initialized with the template type, the connection and the
            // same queries as a printout, then opens the chosen template in a modal dialog.
            magazyn.MIRALIO.UI.Forms.MIRALIOMainForm vmf = new magazyn.MIRALIO.UI.Forms.MIRALIOMainForm();

            String mainQuery;
            List<magazyn.MIRALIO.Model.DAO.SubQuery> subQueries = new List<magazyn.MIRALIO.Model.DAO.SubQuery>();

            int templateID;
            if (cmbTemplate.SelectedValue == null ||
                !int.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID))
            {
                templateID = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_docType));
            }

            if (m_docType == RRM.FakturaProforma || m_docType == RRM.Faktura)
            {
                mainQuery = db.R("Szablony.6.Invoices.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT", db.R("Szablony.6.Invoices.Vat.sql")));
            }
            else if (m_docType == RRM.KorektaFaktury)
            {
                mainQuery = db.R("Szablony.7.InvoicesCorr.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());

                if (db.SqlInt("Szablony.IsLangEN.sql", new SqlParameter("@TemplateID", templateID)) == 1)
                {
                    mainQuery = mainQuery.Replace("THEN 'Do zapłaty' ELSE  'Do zwrotu'", "THEN 'Amount due' ELSE  'Amount refundable'");
                }

                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu nowe", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT nowa", db.R("Szablony.6.Invoices.Vat.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu stare", db.R("Szablony.7.InvoicesCorrElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT stara", db.R("Szablony.7.InvoicesCorr.Vat.sql")));
            }
            else
            {
                throw new Exception("unsupported type of document: " + m_docType);
            }

            if (Ustawienia.WczytajUstawienie("SortowanieNaDokumentach") == "Nazwa Towaru")
            {
                subQueries[0].Query = subQueries[0].Query.Replace("Order by Nr", "Order by [Nazwa towaru]");
            }

            vmf.Initialize(GetTemplateType(), db.GetConnection(), mainQuery, subQueries.ToArray(), miralioParam);
            vmf.TemplateSettings.AllowShowRoundingsOnReports = false;
            vmf.Open(templateID);
            vmf.ShowDialog();

            Cursor = Cursors.Default;
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            magazyn.MIRALIO.Model.DAO.MIRALIOParameter miralioParam = null;
            if (m_docType != RRM.Paragon && cmbPrintoutType.SelectedValue != null)
            {
                miralioParam = new magazyn.MIRALIO.Model.DAO.MIRALIOParameter("@OriginalCopy", PrintoutTypeToValues((InvoicePrintoutTypes)cmbPrintoutType.SelectedValue));
            }

            Cursor = Cursors.WaitCursor;
            int templateID;
            if (cmbTemplate.SelectedValue == null ||
                !int.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID))
            {
                templateID = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_docType));
            }

            String mainQuery;
            List<magazyn.MIRALIO.Model.DAO.SubQuery> subQueries = new List<magazyn.MIRALIO.Model.DAO.SubQuery>();
            if (m_docType == RRM.FakturaProforma || m_docType == RRM.Faktura)
            {
                mainQuery = db.R("Szablony.6.Invoices.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT", db.R("Szablony.6.Invoices.Vat.sql")));
            }
            else if (m_docType == RRM.KorektaFaktury)
            {
                mainQuery = db.R("Szablony.7.InvoicesCorr.sql");
                mainQuery = mainQuery.Replace("@InvoiceID", m_docID.ToString());

                if (db.SqlInt("Szablony.IsLangEN.sql", new SqlParameter("@TemplateID", templateID)) == 1)
                {
                    mainQuery = mainQuery.Replace("THEN 'Do zapłaty' ELSE  'Do zwrotu'", "THEN 'Amount due' ELSE  'Amount refundable'");
                }

                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu nowe", db.R("Szablony.6.InvoicesElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT nowa", db.R("Szablony.6.Invoices.Vat.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Pozycje dokumentu stare", db.R("Szablony.7.InvoicesCorrElements.sql")));
                subQueries.Add(new magazyn.MIRALIO.Model.DAO.SubQuery("Tabela VAT stara", db.R("Szablony.7.InvoicesCorr.Vat.sql")));
            }

            else
            {
                throw new Exception("unsupported type of document: " + m_docType);
            }

            if (Ustawienia.WczytajUstawienie("SortowanieNaDokumentach") == "Nazwa Towaru")
            {
                subQueries[0].Query = subQueries[0].Query.Replace("Order by Nr", "Order by [Nazwa towaru]");
            }

            // The PDF goes to the temp folder, named after the document number made path-safe by
            // FileUtils.CreateValidPath, so sending the same number again reuses that file name.
            string destinationFile = Path.GetTempPath() + FileUtils.CreateValidPath(txtNumber.Text) + ".pdf";
            string result = MIRALIO.Printing.ExportToPDF(templateID, mainQuery, subQueries.ToArray(), 1, destinationFile, miralioParam, false);
            // On error the cursor is reset before the message, and nothing is sent.
            if (result != "")
            {
                Cursor = Cursors.Default;
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
                return;
            }
            Cursor = Cursors.Default;

            // Mail settings are checked only after the PDF is written; with no stored password the
            // user is told to configure mail, and the file stays in the temp folder.
            if (Ustawienia.WczytajUstawienie("EmailPassword") == "")
            {
                MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
                return;
            }

            // The contractor's e-mail is looked up by the selected ID and passed to frmSendEmail
            // with the file path.
            string contractorEmail = db.SqlString("Kontrahent.Email.sql", new SqlParameter("@IDKontrahenta", lormenexAccount.SelectedID));
            frmSendEmail f = new frmSendEmail(destinationFile, contractorEmail);
            f.ShowDialog();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The flag is raised before saving so that Close below skips FormClosing's logic. It
            // is cleared after a failed save, so a later window close still saves or deletes.
            m_skipCloseEvent = true;
            if (!SaveData(true, true))
            {
                m_skipCloseEvent = false;
                return;
            }

            // Stock documents are offered before the form closes; DialogResult becomes OK
            // afterwards.
            PostSaveGenerateDocuments();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// After a successful save: offers the stock documents that follow from the invoice.
        /// </summary>
        protected virtual void PostSaveGenerateDocuments()
        {
            // Both branches need the warehouse module.
            if (ModuleManager.IsActive(ModuleCodes.Warehouse))
            {
                // Only a new RRM.Faktura that has no RRM.Sprzedaz document yet is offered one.
                if (m_isNew && m_docType == RRM.Faktura)
                {
                    if (m_dao.FindRelatedDocument(m_docID, m_docType, RRM.Sprzedaz) == -1)
                    {
                        if (MsgBox.ShowQuestion("Czy chcesz utworzyć dokument WZ dla tego dokumentu?") == DialogResult.Yes)
                        {
                            try
                            {
                                // The invoice and the new document are compared by
                                // Invoices.CompareInvoiceToWZ.sql. Each returned Nazwa is a
                                // product that the message reports as reduced for lack of stock.
                                int wzID = m_dao.GenerateWZFromInvoice(m_docID, RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                                var styka = new List<string>();
                                using (dbReader dr = new dbReader("Invoices.CompareInvoiceToWZ.sql",
                                    new SqlParameter("@IDInvoice", m_docID), new SqlParameter("@IDWZ", wzID)))
                                {
                                    while (dr.Read())
                                    {
                                        styka.Add(dr.Column("Nazwa"));
                                    }
                                }
                                if (styka.Count > 0)
                                {
                                    var warn = string.Join(", ", styka.ToArray());
                                    MsgBox.ShowInfo("Ze względu na brak stanów magazynowych zostały zredukowane ilości na WZ dla następujących towarów:\r\n@1", warn);
                                }

                                // Every line of the new document is checked for articles that
                                // require serial numbers; their names are collected, and the user
                                // is warned that those lines hold quantity 0.
                                List<string> serialStyka = new List<string>();
                                using (dbReader dr = new dbReader($"SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = {wzID}"))
                                {
                                    while (dr.Read())
                                    {
                                        var id = dr.ColumnInt("IDTowaru");
                                        if (SerialNumbersDAO.Instance.RequireSerials(id))
                                        {
                                            serialStyka.Add(ArticlesDAO.Instance.GetArticleName(id));
                                        }
                                    }
                                }
                                if (serialStyka.Count > 0)
                                {
                                    MsgBox.ShowWarning("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.", m_dao.GetNumber(wzID));
                                }

                                // The new document opens for editing; a failure at any step above
                                // is shown instead and skips the opening.
                                Program.g_FormaGlowna.OtworzDokument(wzID, RRM.Sprzedaz);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                            }
                        }
                    }
                }
                // An RRM.Korekta is offered only when none exists yet, the corrected RRM.Faktura
                // has an RRM.Sprzedaz, and IsCorrectionTheSame reports a difference.
                if (m_docType == RRM.KorektaFaktury)
                {
                    if (m_dao.FindRelatedDocument(m_docID, m_docType, RRM.Korekta) == -1)
                    {
                        int invoiceID = m_dao.FindRelatedDocument(m_docID, m_docType, RRM.Faktura);
                        if (invoiceID != -1)
                        {
                            if (m_dao.FindRelatedDocument(invoiceID, RRM.Faktura, RRM.Sprzedaz) != -1)
                            {
                                // The out values are discarded; only the yes/no result decides the
                                // offer.
                                if (!m_dao.IsCorrectionTheSame(invoiceID, m_docID, out _, out _))
                                {
                                    if (MsgBox.ShowQuestion("Czy chcesz utworzyć dokument Korekta Stanu Magazynu dla tego dokumentu?") == DialogResult.Yes)
                                    {
                                        try
                                        {
                                            // The serial-number warning and the opening follow the
                                            // same steps as in the invoice branch above.
                                            int corrID = m_dao.GenerateCorrFromInvCorr(RRM.Korekta, m_docID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, null);

                                            List<string> styka = new List<string>();
                                            using (dbReader dr = new dbReader($"SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = {corrID}"))
                                            {
                                                while (dr.Read())
                                                {
                                                    var id = dr.ColumnInt("IDTowaru");
                                                    if (SerialNumbersDAO.Instance.RequireSerials(id))
                                                    {
                                                        styka.Add(ArticlesDAO.Instance.GetArticleName(id));
                                                    }
                                                }
                                            }
                                            if (styka.Count > 0)
                                            {
                                                MsgBox.ShowWarning("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.", m_dao.GetNumber(corrID));
                                            }

                                            Program.g_FormaGlowna.OtworzDokument(corrID, RRM.Korekta);
                                        }
                                        catch (Exception ex)
                                        {
                                            MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_skipCloseEvent = true;
            // The form closes only if DeleteDocument allows it; when the user declines, it stays
            // open.
            if (DeleteDocument())
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void gridToolbar_BtnAddRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            // The header is saved first without the line check. The top line ID is recorded before
            // the editor opens, so PostSaveElement can find the added lines.
            if (!CanModifyElements())
                return;
            SaveData(false, false);
            int prevTopElementID = GetTopElementID();
            frmInvoiceElementEdit f = GetElementEditForm(-1);
            DialogResult result = f.ShowDialog();
            bool added = result == DialogResult.OK;
            if (result == DialogResult.OK)
                SaveData(false, false);
            // With OtworzOknoDodawania on, the editor reopens after every OK, reloading the grid
            // before each reopen. 'added' reflects only the first dialog, so PostSaveElement runs
            // once in New mode even after several additions, and prevTopElementID is how it finds
            // them all.
            while (result == DialogResult.OK && Ustawienia.OtworzOknoDodawania)
            {
                f = GetElementEditForm(-1);
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                result = f.ShowDialog();
            }
            // With the setting off, the single reload happens here.
            if (!Ustawienia.OtworzOknoDodawania)
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            if (added)
                PostSaveElement(null, PostSaveElementModes.New, prevTopElementID);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Nothing is asked when no row is selected; the permission check comes after that.
            List<object> selectedRows = dgElements.GetSelectedRowsIDs();
            if (selectedRows == null || selectedRows.Count == 0)
                return;
            if (!CanModifyElements())
                return;
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            try
            {
                // Each line is read before deletion, so PostSaveElement receives its last state.
                // An exception stops the loop and leaves the later lines in place; the grid is
                // reloaded either way.
                foreach (int id in selectedRows)
                {
                    magazyn.Logika.Model.Elements.InvoiceElement element = (magazyn.Logika.Model.Elements.InvoiceElement)m_dao.GetElement(id);
                    m_dao.DeleteElement(id);
                    PostSaveElement(element, PostSaveElementModes.Delete, -1);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć wiersza: @1", ex.Message);
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gridToolbar_BtnEditRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            // The header is saved before the row check, so even a click with no selected row saves
            // it.
            SaveData(false, false);
            int rowID = e.SelectedRowID;
            if (rowID == int.MinValue)
                return;

            if (!CanModifyElements())
                return;
            // The line is read before the editor opens, so PostSaveElement gets its values from
            // before the edit; a cancelled editor changes nothing here.
            magazyn.Logika.Model.Elements.InvoiceElement element = (magazyn.Logika.Model.Elements.InvoiceElement)m_dao.GetElement(rowID);
            frmInvoiceElementEdit f = GetElementEditForm(rowID);
            if (f.ShowDialog() == DialogResult.OK)
                PostSaveElement(element, PostSaveElementModes.Edit, -1);
        }

        private void btnStatuses_Click(object sender, EventArgs e)
        {
            // After the status list is edited and rebound, the previous status is restored by its
            // text.
            string oldStatus = cmbStatus.Text;
            Forms.Utils.frmComboItemsEdit f = new Utils.frmComboItemsEdit(
                T.R("Statusy faktur"),
                T.R("Status"),
                "InvoiceStatus",
                100,
                "IDInvoiceStatus",
                "Name",
                "IsDefault",
                null,
                magazyn.Properties.Resources.status_16);
            f.ShowDialog(this);
            db.BindCombo(cmbStatus, "Invoices.Statuses.sql", "IDInvoiceStatus", "Name");
            cmbStatus.Text = oldStatus;
        }

        private void btnPayments_Click(object sender, EventArgs e)
        {
            // Payment types are restored by ID after rebinding; the editor gets an extra integer
            // Days column.
            object oldPayment = cmbPayment.SelectedValue;
            Forms.Utils.frmComboItemsEdit f = new Utils.frmComboItemsEdit(
                T.R("Rodzaje płatności"),
                T.R("Rodzaj płatności"),
                "PaymentTypes",
                100,
                "IDPaymentType",
                "Name",
                "IsDefault",
                null,
                magazyn.Properties.Resources.platnosc_16);

            f.AdditionalColumns.Add(new Utils.ComboItemsEditColumnData("Days", T.R("Liczba dni"), Utils.ComboItemsEditColumnDataTypes.Int));
            f.ShowDialog(this);
            db.BindCombo(cmbPayment, "PaymentTypes.Payments.sql", "IDPaymentType", "Name");
            cmbPayment.SelectedValue = oldPayment;
        }

        private void btnAddContractor_Click(object sender, EventArgs e)
        {
            OnAddContractor(null);
        }

        /// <summary>
        /// Opens the contractor editor, prefilled with defaultName when given, and selects the new
        /// contractor.
        /// </summary>
        protected virtual void OnAddContractor(String defaultName)
        {
            // Receivers follow the setting; suppliers and workers are off.
            frmEdytujKontrahenta f = new frmEdytujKontrahenta(false, Ustawienia.KontrahenciOdbiorcy, false);
            if (defaultName != null)
                f.AccountName = defaultName;
            if (f.ShowDialog() == DialogResult.OK)
            {
                lormenexAccount.SelectedID = f.m_idKontrahenta;
            }
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            // A contractor must be chosen before anything is saved; the @WHERE_ID placeholder in
            // the label query is replaced by its ID as text.
            int contractorID = lormenexAccount.SelectedID;
            if (contractorID == int.MinValue)
            {
                MessageBox.Show(T.R("Wybierz kontrahenta"), T.R("Brak wybranego kontrahenta"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!SaveData(false, false))
                return;

            Cursor = Cursors.WaitCursor;
            String userQuery = db.R("Szablony.2.Kontrahenci.sql");
            userQuery = userQuery.Replace("@WHERE_ID", contractorID.ToString());
            using (frmWydrukEtykiet f = new frmWydrukEtykiet(2, userQuery))
            {
                f.ShowDialog();
            }

            Cursor = Cursors.Default;
        }

        private void btnOpenSrcInvoice_Click(object sender, EventArgs e)
        {
            // The source is opened with type RRM.Faktura.
            if (m_relatedInvoiceID > 0)
            {
                Program.g_FormaGlowna.OtworzDokument(m_relatedInvoiceID, RRM.Faktura);
            }
        }

        private void btnDocumentRelations_Click(object sender, EventArgs e)
        {
            // Opened as an MDI child of the main form.
            Relations.frmRelationsVisualization f = new Relations.frmRelationsVisualization(m_docID, m_docType);
            Program.g_FormaGlowna.OtworzFormeMDI(f);
        }

        private void btnLinkToWZ_Click(object sender, EventArgs e)
        {
            try
            {
                // Pozwól wybrać nowe wz
                frmDocuments f = new frmDocuments(RRM.Sprzedaz, true);
                // The picker lists RRM.Sprzedaz documents of the current warehouse from
                // RuchMagazynowy.DocumentsNotRelated.sql, given this document's type. Only the
                // first selected ID is linked.
                f.Query = db.R("RuchMagazynowy.DocumentsNotRelated.sql");
                f.SqlParameters.Add(new SqlParameter("@RelatedDocumentType", m_docType));
                f.SqlParameters.Add(new SqlParameter("@IDRodzajRuchu", RRM.Sprzedaz));
                f.SqlParameters.Add(new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                if (f.ShowDialog() == DialogResult.OK)
                {
                    m_dao.LinkWithWZ(m_docID, f.SelectedIDs[0], Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                    // With no contractor chosen yet, the linked document's contractor is taken
                    // when it has one (ID > 0).
                    if (lormenexAccount.SelectedID == int.MinValue)
                    {
                        DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
                        Document doc = new Document();
                        doc.ID = f.SelectedIDs[0];
                        dao.FillDocument(doc);
                        if (doc.ContractorID > 0)
                            lormenexAccount.SelectedID = doc.ContractorID;
                    }
                    dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć powiązania z dokumentem WZ: @1", ex.Message);
            }
        }

        private void tsbCollector_Click(object sender, EventArgs e)
        {
            // The importer gets the type, ID, sell date and ArticleValueForAmount as its value
            // callback. The bar starts at 0 to 1000 until ImportStep reports the real total, and
            // Import runs before the grid is reloaded and the count and log are shown.
            CollectorImporter ci = new CollectorImporter(
                m_docType,
                m_docID,
                dtpSellDate.Value, ArticleValueForAmount);
            ci.ImportStep += new EventHandler<CollectorImportEventArgs>(importer_ImportStep);
            grpImport.Visible = true;
            Cursor.Current = Cursors.WaitCursor;
            grpImport.Text = T.R("Odczyt danych z kolektora...");
            proImport.Minimum = 0;
            proImport.Maximum = 1000;
            int rowsCount = ci.Import();
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            MsgBox.ShowInfo("Zaimportowano poprawnie @1 wpisy. \r\n Zawartość pliku log: @2 \r\n", rowsCount, ci.GetLog());
            grpImport.Visible = false;
            Cursor.Current = Cursors.WaitCursor;

        }

        private void importer_ImportStep(object sender, CollectorImportEventArgs e)
        {
            // Maximum is set before Value so Value stays in range, since ProgressBar throws when
            // Value exceeds Maximum; e.g. 40 of 120 sets 120, then 40.
            proImport.Maximum = e.TotalCount;
            proImport.Value = e.ImportedRowsCount;
            grpImport.Text = T.R("Import danych: element") + " " + e.ImportedRowsCount.ToString() + " " + T.R("z") + " " + e.TotalCount.ToString();
        }

        private void tsbImport_Click(object sender, EventArgs e)
        {
            // The import form runs as an MDI child; each loaded document reloads the grid from its
            // first page.
            MetaDane meta = SzablonyImportu.Faktury();
            frmImportDokumentow f = new frmImportDokumentow(meta, m_docID, m_docType, ArticleValueForAmount);
            f.ImportAsSerials = false;
            f.DocumentLoadedEventHandler += new EventHandler<magazyn.Logika.DataImport.ImportDocumentEventArgs>(importer_DocumentLoadedEventHandler);
            Program.g_FormaGlowna.OtworzFormeMDI(f);
        }

        private void importer_DocumentLoadedEventHandler(object sender, magazyn.Logika.DataImport.ImportDocumentEventArgs e)
        {
            dgElements.ReloadData(ReloadDataType.LoadFirstPage);
        }

        private decimal ArticleValueForAmount(int id, decimal ilosc)
        {
            // The document date from RuchMagazynowy.Data.sql is passed as @DataMax together with
            // the article and quantity. Both importers use this method as their callback.
            DateTime dataMax = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", m_docID));
            return db.SqlDec("Towar.WartoscDlaIlosci.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@Ilosc", ilosc),
                new SqlParameter("@DataMax", dataMax));
        }

        private void ReloadElements()
        {
            // Price columns follow the price-visibility setting. Discount columns are hidden when
            // discounts are off, and are not shown again here when discounts are on.
            if (Ustawienia.WidocznoscCen)
            {
                dgElements.ShowColumn("Cena Brutto");
                dgElements.ShowColumn("Cena Netto");
                dgElements.ShowColumn("Cena jednostkowa");
            }
            else
            {
                dgElements.HideColumn("Cena Brutto");
                dgElements.HideColumn("Cena Netto");
                dgElements.HideColumn("Cena jednostkowa");
            }

            if (!Ustawienia.UseDiscounts)
            {
                dgElements.HideColumn("Rabat");
                dgElements.HideColumn("Cena Netto z rabatem");
            }

            // The key column is hidden and three totals are added before binding; Load, grid
            // errors and RefreshView all call this method.
            dgElements.HideColumn("IDInvoiceLine");
            dgElements.AddSummedColumn("Ilość", T.R("Ilość razem:"));
            dgElements.AddSummedColumn("Wartość Netto", T.R("Wartość netto razem:"));
            dgElements.AddSummedColumn("Wartość Brutto", T.R("Wartość brutto razem:"));
            dgElements.BindFromFile("Invoices.Elements.sql",
                "IDInvoiceLine",
                new SqlParameter("@IDInvoice", m_docID));
        }

        protected override bool SaveData(bool CheckElements, bool reloadDocuments)
        {
            // The checks run in order: number, correction date, then line count (only with
            // CheckElements). A failed check returns false before anything is written.
            errorProvider.Clear();
            if (!VerifyDocumentNr())
                return false;

            if (!VerifyDocumentDate())
                return false;

            int rowCount;
            if (CheckElements) // pobierz ilość dodanych pozycji
            {
                rowCount = m_dao.GetElementsCount(m_docID);
                if (rowCount <= 0)
                {
                    MsgBox.ShowInfo("Brak towarów na dokumencie. Przed zapisaniem dokumentu dodaj towary.");
                    return false;
                }
            }

            int _resultID;
            bool result;
            try
            {
                // MyBinding.Save writes the bound controls for IDInvoice = m_docID, with IDUser
                // and IDWarehouse as extra name/value pairs; -1 means nothing was saved.
                _resultID = MyBinding.Save(this, "IDInvoice", m_docID, new string[] { "IDUser", Ustawienia.IdUzytkownika.ToString(), "IDWarehouse", Magazyny.AktualnyMagazyn.ToString() });
                if (_resultID == -1)
                {
                    return false;
                }
                m_isSaved = true;

                // Only callers passing reloadDocuments refresh the document lists; the print and
                // line handlers pass false.
                if (reloadDocuments)
                {
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, m_docType);
                }
                result = true;
            }
            catch (LMBindingException ex)
            {
                if (ex.Control != null)
                    errorProvider.SetError(ex.Control, ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać dokumentu: @1", ex.Message);
                return false;
            }
            return result;
        }

        private bool VerifyDocumentDate()
        {
            // Nie zapisuj dokumentu jeśli data korekty faktury jest przed datą korygowanej faktury
            if (m_docType == RRM.KorektaFaktury)
            {
                // The correction's sell date must not precede the corrected invoice's Date. An
                // invoice of 5 May with a correction of 3 May is refused, while the same day
                // passes; without a related invoice the check passes.
                int invoiceID = m_dao.FindRelatedDocument(m_docID, RRM.KorektaFaktury, RRM.Faktura);
                if (invoiceID != -1)
                {
                    DateTime correctionDate = dtpSellDate.Value;
                    Invoice invoice = new Invoice();
                    invoice.ID = invoiceID;
                    m_dao.FillDocument(invoice);
                    if (invoice.Date > correctionDate)
                    {
                        MsgBox.ShowWarning("Data korekty faktury nie może być wcześniejsza niż data korygowanej faktury @1", invoice.Date);
                        return false;
                    }
                }
            }
            return true;
        }

        protected virtual bool VerifyDocumentNr()
        {
            // Skipped once the document is saved. On a duplicate, the user may take the next
            // number from the pattern; either answer returns true, so the save goes on with the
            // new or the typed number.
            if (m_isSaved)
                return true;

            string numer = txtNumber.Text;
            if (m_dao.FindDocumentByName(numer) != -1)
            {   // Dokument o tej nazwie istnieje już w bazie
                if (MsgBox.ShowQuestion("Dokument o numerze @1 już istnieje w bazie. Czy zapisać z kolejnym numerem dokumentu?", numer) == DialogResult.Yes)
                {
                    txtNumber.Text = NumeracjaDokumentow.NumeracjaZeWzoru((RodzajRuchowMagazynowych)(int)m_docType, db.SqlString("Magazyn.Symbol.sql", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)));
                }
            }
            return true;
        }

        private bool DeleteDocument()
        {
            // Only a new document, or one opened with DeleteIfCancel, is removed; for others the
            // method returns true and deletes nothing. With lines present, the user must confirm;
            // with none, the document is deleted without asking.
            if (m_isNew || DeleteIfCancel)
            {
                int ec = m_dao.GetElementsCount(m_docID);
                if (ec > 0 && MsgBox.ShowQuestion("Czy usunąć dokument wraz z dodanymi towarami?") != DialogResult.Yes)
                    return false;

                db.SqlNonQuery("Invoices.Delete.sql", new SqlParameter("@IDInvoice", m_docID));
            }
            return true;
        }

        private void EstimatePaymentDate()
        {
            // No payment type means no change. Otherwise the date is the sell date plus the type's
            // days, keeping the sell date's time; e.g. 10 March plus 14 days gives 24 March. A day
            // count of 0 or less leaves the date as it is.
            if (cmbPayment.SelectedValue != null)
            {
                int days = db.SqlInt("PaymentTypes.Days.sql", new SqlParameter("@ID", cmbPayment.SelectedValue));
                if (days > 0)
                {
                    dtpPaymentDate.Value = dtpSellDate.Value + new TimeSpan(days, 0, 0, 0);
                }
            }
        }

        private object[] PrintoutTypeToValues(InvoicePrintoutTypes type)
        {
            if (type == InvoicePrintoutTypes.Copy)
                return new object[] { T.R("Kopia") };
            if (type == InvoicePrintoutTypes.Duplicate)
                return new object[] { T.R("Duplikat z dnia: ") + DateTime.Now.ToShortDateString() };
            if (type == InvoicePrintoutTypes.Original)
                return new object[] { T.R("Oryginał") };
            if (type == InvoicePrintoutTypes.OriginalAndCopy)
                return new object[] { T.R("Oryginał"), T.R("Kopia") };

            throw new Exception("unsupported invoice printout type: " + type);
        }

        /// <summary>
        /// Called during Load to bind the template list; the other invoice types take their templates as
        /// their printout does (TemplatesHelper).
        /// </summary>
        private magazyn.MIRALIO.UI.Dialogs.TemplateType GetTemplateType()
        {
            // Explicit types are checked first. For the rest, an advance type (DocHlpr.IsAdvance)
            // wins over RRM.KorektaParagonu, and anything else falls back to Faktury.
            // btnSettings_Click uses this method too.
            if (m_docType == RRM.Paragon)
            {
                return magazyn.MIRALIO.UI.Dialogs.TemplateType.Rachunki;
            }
            else if (m_docType == RRM.Faktura || m_docType == RRM.FakturaProforma)
            {
                return magazyn.MIRALIO.UI.Dialogs.TemplateType.Faktury;
            }
            else if (m_docType == RRM.KorektaFaktury)
            {
                return magazyn.MIRALIO.UI.Dialogs.TemplateType.KorektyFaktur;
            }
            return DocHlpr.IsAdvance(m_docType) ? magazyn.MIRALIO.UI.Dialogs.TemplateType.FakturyZaliczkowe : m_docType == RRM.KorektaParagonu ? magazyn.MIRALIO.UI.Dialogs.TemplateType.KorektyParagonów : magazyn.MIRALIO.UI.Dialogs.TemplateType.Faktury;
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Ignored for any type but RRM.FakturaProforma; the header is saved first.
            if (m_docType != RRM.FakturaProforma)
                return;
            if (!SaveData(false, false))
                return;

            try
            {
                // An invoice already generated from this document is only offered for opening and
                // is never generated again.
                int invoiceID = m_dao.FindRelatedDocument(m_docID, RRM.FakturaProforma, RRM.Faktura);
                if (invoiceID != -1)
                {
                    if (MsgBox.ShowQuestion("Dokument Faktura wygenerowany na podstawie niniejszego dokumentu już istnieje: @1. Czy chcesz go otworzyć?", m_dao.GetNumber(invoiceID)) == DialogResult.Yes)
                    {
                        Program.g_FormaGlowna.OtworzDokument(invoiceID, RRM.Faktura);
                    }
                    return;
                }

                invoiceID = m_dao.GenerateInvoiceFromProforma(m_docID, RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

                // The new invoice opens with OpenDocumentFlags.DeleteIfCancel.
                Program.g_FormaGlowna.OtworzDokument(invoiceID, RRM.Faktura, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // The base handling runs first, then the grid is rebound.
            OnSelvaRioException(sender, e);

            ReloadElements();
        }

        private void frmInvoiceEdit_RefreshView(object sender, RefreshViewEventArgs e)
        {
            ReloadElements();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds errorProvider, toolTip1 and
            // ctxMenuGenerate.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        /// <summary>
        /// Line grid; Load sets its session key and binding.
        /// </summary>
        protected magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        protected System.Windows.Forms.Panel pnlAccount;
        private System.Windows.Forms.Button btnLabel;
        protected magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
        private System.Windows.Forms.Button btnAddContractor;
        private System.Windows.Forms.Label lblContractor;
        private System.Windows.Forms.Panel pnlDate;
        protected System.Windows.Forms.ComboBox cmbTemplate;
        protected System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.DateTimePicker dtpSellDate;
        private System.Windows.Forms.Panel pnlTransport;
        private System.Windows.Forms.Label lblTransportNumber;
        private System.Windows.Forms.TextBox txtTransportNumber;
        private System.Windows.Forms.Label lblTransportKind;
        private System.Windows.Forms.ComboBox cmbTransportKind;
        private System.Windows.Forms.ComboBox cmbGroupOfCosts;
        private System.Windows.Forms.Label lblGroupOfCosts;
        private System.Windows.Forms.Panel pnlRemarks;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Panel pnlButtons;
        protected System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSave;
        protected System.Windows.Forms.Button btnPDF;
        protected System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// Document number; Load fills it from the pattern for a new document, and VerifyDocumentNr
        /// checks it.
        /// </summary>
        protected magazyn.Controls.LMTextBox txtNumber;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolStripButton tsbImport;
        private System.Windows.Forms.ToolStripButton tsbCollector;
        private System.Windows.Forms.Panel pnlElements;
        private System.Windows.Forms.GroupBox grpImport;
        private System.Windows.Forms.ProgressBar proImport;
        private System.Windows.Forms.DateTimePicker dtpIssuedDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnPayments;
        private System.Windows.Forms.Button btnStatuses;
        private magazyn.Controls.LMComboBox cmbPayment;
        private magazyn.Controls.LMComboBox cmbStatus;
        private System.Windows.Forms.DateTimePicker dtpPaymentDate;
        private System.Windows.Forms.Button btnOpenSrcInvoice;
        private magazyn.Controls.LMTextBox txtSrcInvoice;
        private System.Windows.Forms.Label lblSrcInvoice;
        protected System.Windows.Forms.ComboBox cmbPrintoutType;
        protected System.Windows.Forms.Label lblPrintout;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        private System.Windows.Forms.ToolStripButton btnDocumentRelations;
        private System.Windows.Forms.ToolStripButton btnLinkToWZ;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.ToolTip toolTip1;
        protected System.Windows.Forms.Label lblSellDate;
        protected System.Windows.Forms.Panel pnlValue;
        /// <summary>
        /// Derived editors fill this menu; pbtnGenerate sits at btnGenerate's location and pops the
        /// menu up.
        /// </summary>
        protected System.Windows.Forms.ContextMenuStrip ctxMenuGenerate;
        protected magazyn.Controls.PopupButton pbtnGenerate;

        /// <summary>
        /// Designer layout: an eight-row table holds, top to bottom, the contractor panel, the
        /// dates panel, the transport panel, the remarks, the dedicated fields (1 px high), the
        /// buttons, the grid toolbar and the grid, which takes the remaining height. It also wires
        /// every event handler used above; btnGenerate and pbtnGenerate share one position, and
        /// Load decides which shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblNumber;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label lblIssuedDate;
            System.Windows.Forms.Label lblPaymentDate;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoiceEdit));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.lblSrcInvoice = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.tsbCollector = new System.Windows.Forms.ToolStripButton();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.btnLinkToWZ = new System.Windows.Forms.ToolStripButton();
            this.btnDocumentRelations = new System.Windows.Forms.ToolStripButton();
            this.pnlAccount = new System.Windows.Forms.Panel();
            this.btnLabel = new System.Windows.Forms.Button();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnAddContractor = new System.Windows.Forms.Button();
            this.lblContractor = new System.Windows.Forms.Label();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.cmbPrintoutType = new System.Windows.Forms.ComboBox();
            this.lblPrintout = new System.Windows.Forms.Label();
            this.btnOpenSrcInvoice = new System.Windows.Forms.Button();
            this.txtSrcInvoice = new magazyn.Controls.LMTextBox();
            this.dtpPaymentDate = new System.Windows.Forms.DateTimePicker();
            this.cmbPayment = new magazyn.Controls.LMComboBox();
            this.cmbStatus = new magazyn.Controls.LMComboBox();
            this.btnPayments = new System.Windows.Forms.Button();
            this.btnStatuses = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.dtpIssuedDate = new System.Windows.Forms.DateTimePicker();
            this.txtNumber = new magazyn.Controls.LMTextBox();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.dtpSellDate = new System.Windows.Forms.DateTimePicker();
            this.pnlTransport = new System.Windows.Forms.Panel();
            this.lblTransportNumber = new System.Windows.Forms.Label();
            this.txtTransportNumber = new System.Windows.Forms.TextBox();
            this.lblTransportKind = new System.Windows.Forms.Label();
            this.cmbTransportKind = new System.Windows.Forms.ComboBox();
            this.cmbGroupOfCosts = new System.Windows.Forms.ComboBox();
            this.lblGroupOfCosts = new System.Windows.Forms.Label();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlElements = new System.Windows.Forms.Panel();
            this.grpImport = new System.Windows.Forms.GroupBox();
            this.proImport = new System.Windows.Forms.ProgressBar();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            lblNumber = new System.Windows.Forms.Label();
            this.lblSellDate = new System.Windows.Forms.Label();
            this.pnlValue = new System.Windows.Forms.Panel();
            this.ctxMenuGenerate = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pbtnGenerate = new magazyn.Controls.PopupButton();
            lblComment = new System.Windows.Forms.Label();
            lblIssuedDate = new System.Windows.Forms.Label();
            lblPaymentDate = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.pnlAccount.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.pnlTransport.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlElements.SuspendLayout();
            this.grpImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.Location = new System.Drawing.Point(10, 8);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(94, 13);
            lblNumber.TabIndex = 75;
            lblNumber.Text = "Numer dokumentu";
            lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSellDate
            // 
            this.lblSellDate.Location = new System.Drawing.Point(3, 33);
            this.lblSellDate.Name = "lblSellDate";
            this.lblSellDate.Size = new System.Drawing.Size(102, 13);
            this.lblSellDate.TabIndex = 73;
            this.lblSellDate.Text = "Data sprzedaży";
            this.lblSellDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(8, 6);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(98, 13);
            lblComment.TabIndex = 131;
            lblComment.Text = "Uwagi";
            lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIssuedDate
            // 
            lblIssuedDate.Location = new System.Drawing.Point(2, 58);
            lblIssuedDate.Name = "lblIssuedDate";
            lblIssuedDate.Size = new System.Drawing.Size(103, 13);
            lblIssuedDate.TabIndex = 83;
            lblIssuedDate.Text = "Data wystawienia";
            lblIssuedDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPaymentDate
            // 
            lblPaymentDate.Location = new System.Drawing.Point(1, 82);
            lblPaymentDate.Name = "lblPaymentDate";
            lblPaymentDate.Size = new System.Drawing.Size(103, 13);
            lblPaymentDate.TabIndex = 93;
            lblPaymentDate.Text = "Data płatności";
            lblPaymentDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSrcInvoice
            // 
            this.lblSrcInvoice.Location = new System.Drawing.Point(359, 8);
            this.lblSrcInvoice.Name = "lblSrcInvoice";
            this.lblSrcInvoice.Size = new System.Drawing.Size(94, 13);
            this.lblSrcInvoice.TabIndex = 95;
            this.lblSrcInvoice.Text = "Faktura źródłowa";
            this.lblSrcInvoice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gridToolbar, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.pnlAccount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlTransport, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlRemarks, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlElements, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.uxDedicatedFields, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(802, 620);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCollector,
            this.tsbImport,
            this.btnLinkToWZ,
            this.btnDocumentRelations});
            this.gridToolbar.Location = new System.Drawing.Point(0, 255);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(802, 25);
            this.gridToolbar.TabIndex = 1;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // dgElements
            // 
            this.dgElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
            this.dgElements.ConnectionString = null;
            this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgElements.FiltersTable = "Filters";
            this.dgElements.GridSettingsTable = "GridSettings";
            this.dgElements.HiddenColumnsThreshold = 10;
            this.dgElements.IsBinded = false;
            this.dgElements.Location = new System.Drawing.Point(0, 0);
            this.dgElements.MultiSelect = true;
            this.dgElements.Name = "dgElements";
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Weak;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(796, 334);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // tsbCollector
            // 
            this.tsbCollector.Image = magazyn.Properties.Resources.Barcode;
            this.tsbCollector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCollector.Name = "tsbCollector";
            this.tsbCollector.Size = new System.Drawing.Size(71, 22);
            this.tsbCollector.Text = "K&olektor";
            this.tsbCollector.Click += new System.EventHandler(this.tsbCollector_Click);
            // 
            // tsbImport
            // 
            this.tsbImport.Image = magazyn.Properties.Resources.ExcelImport;
            this.tsbImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(63, 22);
            this.tsbImport.Text = "Import";
            this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
            // 
            // btnLinkToWZ
            // 
            this.btnLinkToWZ.Image = magazyn.Properties.Resources.MenuWZ;
            this.btnLinkToWZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLinkToWZ.Name = "btnLinkToWZ";
            this.btnLinkToWZ.Size = new System.Drawing.Size(93, 22);
            this.btnLinkToWZ.Text = "Powiąż z WZ";
            this.btnLinkToWZ.Click += new System.EventHandler(this.btnLinkToWZ_Click);
            // 
            // btnDocumentRelations
            // 
            this.btnDocumentRelations.Image = magazyn.Properties.Resources.link;
            this.btnDocumentRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDocumentRelations.Name = "btnDocumentRelations";
            this.btnDocumentRelations.Size = new System.Drawing.Size(86, 22);
            this.btnDocumentRelations.Text = "Powiązania";
            this.btnDocumentRelations.Click += new System.EventHandler(this.btnDocumentRelations_Click);
            // 
            // pnlAccount
            // 
            this.pnlAccount.Controls.Add(this.btnLabel);
            this.pnlAccount.Controls.Add(this.lormenexAccount);
            this.pnlAccount.Controls.Add(this.btnAddContractor);
            this.pnlAccount.Controls.Add(this.lblContractor);
            this.pnlAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccount.Location = new System.Drawing.Point(3, 3);
            this.pnlAccount.Name = "pnlAccount";
            this.pnlAccount.Size = new System.Drawing.Size(796, 28);
            this.pnlAccount.TabIndex = 2;
            // 
            // btnLabel
            // 
            this.btnLabel.Image = magazyn.Properties.Resources.letter;
            this.btnLabel.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnLabel.Location = new System.Drawing.Point(559, 2);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(131, 24);
            this.btnLabel.TabIndex = 2;
            this.btnLabel.Text = "Etykieta adresowa";
            this.btnLabel.UseVisualStyleBackColor = true;
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(111, 4);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(281, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 0;
            this.lormenexAccount.Tag = "IDAccount";
            this.lormenexAccount.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexAccount_FocusLeave);
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // 
            // btnAddContractor
            // 
            this.btnAddContractor.Image = magazyn.Properties.Resources.Dodaj;
            this.btnAddContractor.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddContractor.Location = new System.Drawing.Point(398, 2);
            this.btnAddContractor.Name = "btnAddContractor";
            this.btnAddContractor.Size = new System.Drawing.Size(152, 24);
            this.btnAddContractor.TabIndex = 1;
            this.btnAddContractor.Tag = "";
            this.btnAddContractor.Text = "&Nowy kontrahent";
            this.btnAddContractor.UseVisualStyleBackColor = true;
            this.btnAddContractor.Click += new System.EventHandler(this.btnAddContractor_Click);
            // 
            // lblContractor
            // 
            this.lblContractor.Location = new System.Drawing.Point(10, 7);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.Size = new System.Drawing.Size(95, 13);
            this.lblContractor.TabIndex = 32;
            this.lblContractor.Text = "Kontrahent";
            this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.cmbPrintoutType);
            this.pnlDate.Controls.Add(this.lblPrintout);
            this.pnlDate.Controls.Add(this.btnOpenSrcInvoice);
            this.pnlDate.Controls.Add(this.txtSrcInvoice);
            this.pnlDate.Controls.Add(this.lblSrcInvoice);
            this.pnlDate.Controls.Add(lblPaymentDate);
            this.pnlDate.Controls.Add(this.dtpPaymentDate);
            this.pnlDate.Controls.Add(this.cmbPayment);
            this.pnlDate.Controls.Add(this.cmbStatus);
            this.pnlDate.Controls.Add(this.btnPayments);
            this.pnlDate.Controls.Add(this.btnStatuses);
            this.pnlDate.Controls.Add(this.label2);
            this.pnlDate.Controls.Add(this.lblStatus);
            this.pnlDate.Controls.Add(lblIssuedDate);
            this.pnlDate.Controls.Add(this.dtpIssuedDate);
            this.pnlDate.Controls.Add(this.txtNumber);
            this.pnlDate.Controls.Add(this.cmbTemplate);
            this.pnlDate.Controls.Add(this.lblTemplate);
            this.pnlDate.Controls.Add(lblNumber);
            this.pnlDate.Controls.Add(this.lblSellDate);
            this.pnlDate.Controls.Add(this.dtpSellDate);
            this.pnlDate.Controls.Add(this.pnlValue);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDate.Location = new System.Drawing.Point(3, 37);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(796, 100);
            this.pnlDate.TabIndex = 0;
            // 
            // cmbPrintoutType
            // 
            this.cmbPrintoutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintoutType.FormattingEnabled = true;
            this.cmbPrintoutType.Location = new System.Drawing.Point(384, 79);
            this.cmbPrintoutType.Name = "cmbPrintoutType";
            this.cmbPrintoutType.Size = new System.Drawing.Size(152, 21);
            this.cmbPrintoutType.TabIndex = 0;
            // 
            // lblPrintout
            // 
            this.lblPrintout.Location = new System.Drawing.Point(290, 84);
            this.lblPrintout.Name = "lblPrintout";
            this.lblPrintout.Size = new System.Drawing.Size(90, 13);
            this.lblPrintout.TabIndex = 190;
            this.lblPrintout.Text = "Rodzaj wydruku";
            this.lblPrintout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOpenSrcInvoice
            // 
            this.btnOpenSrcInvoice.AutoSize = true;
            this.btnOpenSrcInvoice.Location = new System.Drawing.Point(647, 3);
            this.btnOpenSrcInvoice.Name = "btnOpenSrcInvoice";
            this.btnOpenSrcInvoice.Size = new System.Drawing.Size(56, 23);
            this.btnOpenSrcInvoice.TabIndex = 5;
            this.btnOpenSrcInvoice.Text = "Otwórz";
            this.btnOpenSrcInvoice.UseVisualStyleBackColor = true;
            this.btnOpenSrcInvoice.Click += new System.EventHandler(this.btnOpenSrcInvoice_Click);
            // 
            // txtSrcInvoice
            // 
            this.txtSrcInvoice.BackColor = System.Drawing.SystemColors.Window;
            this.txtSrcInvoice.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtSrcInvoice.FormatError = false;
            this.txtSrcInvoice.Location = new System.Drawing.Point(461, 4);
            this.txtSrcInvoice.Mandatory = false;
            this.txtSrcInvoice.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtSrcInvoice.MinValue = new decimal(new int[] { -1, -1, -1, int.MinValue });
            this.txtSrcInvoice.Name = "txtSrcInvoice";
            this.txtSrcInvoice.Precision = 0;
            this.txtSrcInvoice.PrecisionType = magazyn.Controls.PrecisionTypes.Custom;
            this.txtSrcInvoice.ReadOnly = true;
            this.txtSrcInvoice.Size = new System.Drawing.Size(180, 20);
            this.txtSrcInvoice.TabIndex = 4;
            this.txtSrcInvoice.Tag = "Number";
            this.txtSrcInvoice.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtSrcInvoice.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // dtpPaymentDate
            // 
            this.dtpPaymentDate.CustomFormat = "dd MMMM yyyy";
            this.dtpPaymentDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPaymentDate.Location = new System.Drawing.Point(110, 79);
            this.dtpPaymentDate.Name = "dtpPaymentDate";
            this.dtpPaymentDate.Size = new System.Drawing.Size(182, 20);
            this.dtpPaymentDate.TabIndex = 3;
            this.dtpPaymentDate.Tag = "PaymentDate";
            this.dtpPaymentDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // cmbPayment
            // 
            this.cmbPayment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPayment.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbPayment.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayment.FormattingEnabled = true;
            this.cmbPayment.Location = new System.Drawing.Point(461, 54);
            this.cmbPayment.Mandatory = false;
            this.cmbPayment.Name = "cmbPayment";
            this.cmbPayment.Size = new System.Drawing.Size(181, 21);
            this.cmbPayment.TabIndex = 8;
            this.cmbPayment.Tag = "IDPaymentType";
            this.cmbPayment.SelectedIndexChanged += new System.EventHandler(this.cmbPayment_SelectedIndexChanged);
            this.cmbPayment.TextChanged += new System.EventHandler(this.cmbPayment_TextChanged);
            // 
            // cmbStatus
            // 
            this.cmbStatus.BackColor = System.Drawing.SystemColors.Window;
            this.cmbStatus.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbStatus.ComboValueType = magazyn.Controls.ComboValueTypes.Text;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(461, 29);
            this.cmbStatus.Mandatory = false;
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(181, 21);
            this.cmbStatus.TabIndex = 7;
            this.cmbStatus.Tag = "InvoiceStatus";
            // 
            // btnPayments
            // 
            this.btnPayments.Image = magazyn.Properties.Resources.platnosc_161;
            this.btnPayments.Location = new System.Drawing.Point(648, 53);
            this.btnPayments.Name = "btnPayments";
            this.btnPayments.Size = new System.Drawing.Size(28, 21);
            this.btnPayments.TabIndex = 90;
            this.btnPayments.UseVisualStyleBackColor = true;
            this.btnPayments.Click += new System.EventHandler(this.btnPayments_Click);
            // 
            // btnStatuses
            // 
            this.btnStatuses.Image = magazyn.Properties.Resources.status_161;
            this.btnStatuses.Location = new System.Drawing.Point(648, 28);
            this.btnStatuses.Name = "btnStatuses";
            this.btnStatuses.Size = new System.Drawing.Size(28, 21);
            this.btnStatuses.TabIndex = 89;
            this.btnStatuses.UseVisualStyleBackColor = true;
            this.btnStatuses.Click += new System.EventHandler(this.btnStatuses_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(341, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 13);
            this.label2.TabIndex = 87;
            this.label2.Text = "Rodzaj płatności";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(392, 33);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(63, 13);
            this.lblStatus.TabIndex = 85;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpIssuedDate
            // 
            this.dtpIssuedDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpIssuedDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpIssuedDate.Location = new System.Drawing.Point(111, 55);
            this.dtpIssuedDate.Name = "dtpIssuedDate";
            this.dtpIssuedDate.Size = new System.Drawing.Size(182, 20);
            this.dtpIssuedDate.TabIndex = 2;
            this.dtpIssuedDate.Tag = "IssuedDate";
            this.dtpIssuedDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // txtNumber
            // 
            this.txtNumber.BackColor = System.Drawing.Color.MistyRose;
            this.txtNumber.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtNumber.FormatError = false;
            this.txtNumber.Location = new System.Drawing.Point(112, 4);
            this.txtNumber.Mandatory = true;
            this.txtNumber.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtNumber.MinValue = new decimal(new int[] { -1, -1, -1, int.MinValue });
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Precision = 0;
            this.txtNumber.PrecisionType = magazyn.Controls.PrecisionTypes.Custom;
            this.txtNumber.Size = new System.Drawing.Size(180, 20);
            this.txtNumber.TabIndex = 0;
            this.txtNumber.Tag = "Number";
            this.txtNumber.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtNumber.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(607, 78);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(181, 21);
            this.cmbTemplate.TabIndex = 6;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(537, 82);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(63, 13);
            this.lblTemplate.TabIndex = 77;
            this.lblTemplate.Text = "Wydruk";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpSellDate
            // 
            this.dtpSellDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpSellDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSellDate.Location = new System.Drawing.Point(111, 30);
            this.dtpSellDate.Name = "dtpSellDate";
            this.dtpSellDate.Size = new System.Drawing.Size(182, 20);
            this.dtpSellDate.TabIndex = 1;
            this.dtpSellDate.Tag = "InvoiceDate";
            this.dtpSellDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpSellDate.ValueChanged += new System.EventHandler(this.OnDtpSellDateValueChanged);
            // 
            // pnlValue
            // 
            this.pnlValue.Location = new System.Drawing.Point(3, 78);
            this.pnlValue.Name = "pnlValue";
            this.pnlValue.Size = new System.Drawing.Size(290, 20);
            this.pnlValue.TabIndex = 90;
            this.pnlValue.Visible = false;
            // 
            // pnlTransport
            // 
            this.pnlTransport.Controls.Add(this.lblTransportNumber);
            this.pnlTransport.Controls.Add(this.txtTransportNumber);
            this.pnlTransport.Controls.Add(this.lblTransportKind);
            this.pnlTransport.Controls.Add(this.cmbTransportKind);
            this.pnlTransport.Controls.Add(this.cmbGroupOfCosts);
            this.pnlTransport.Controls.Add(this.lblGroupOfCosts);
            this.pnlTransport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTransport.Location = new System.Drawing.Point(3, 143);
            this.pnlTransport.Name = "pnlTransport";
            this.pnlTransport.Size = new System.Drawing.Size(796, 28);
            this.pnlTransport.TabIndex = 4;
            // 
            // lblTransportNumber
            // 
            this.lblTransportNumber.Location = new System.Drawing.Point(560, 6);
            this.lblTransportNumber.Name = "lblTransportNumber";
            this.lblTransportNumber.Size = new System.Drawing.Size(41, 13);
            this.lblTransportNumber.TabIndex = 119;
            this.lblTransportNumber.Text = "Nr";
            this.lblTransportNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTransportNumber
            // 
            this.txtTransportNumber.Location = new System.Drawing.Point(607, 2);
            this.txtTransportNumber.Name = "txtTransportNumber";
            this.txtTransportNumber.Size = new System.Drawing.Size(181, 20);
            this.txtTransportNumber.TabIndex = 2;
            this.txtTransportNumber.Tag = "TransportNumber";
            // 
            // lblTransportKind
            // 
            this.lblTransportKind.Location = new System.Drawing.Point(307, 7);
            this.lblTransportKind.Name = "lblTransportKind";
            this.lblTransportKind.Size = new System.Drawing.Size(71, 13);
            this.lblTransportKind.TabIndex = 116;
            this.lblTransportKind.Text = "Transport";
            this.lblTransportKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTransportKind
            // 
            this.cmbTransportKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransportKind.FormattingEnabled = true;
            this.cmbTransportKind.Location = new System.Drawing.Point(384, 4);
            this.cmbTransportKind.Name = "cmbTransportKind";
            this.cmbTransportKind.Size = new System.Drawing.Size(152, 21);
            this.cmbTransportKind.TabIndex = 1;
            this.cmbTransportKind.Tag = "IDTransport";
            // 
            // cmbGroupOfCosts
            // 
            this.cmbGroupOfCosts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupOfCosts.FormattingEnabled = true;
            this.cmbGroupOfCosts.Location = new System.Drawing.Point(110, 3);
            this.cmbGroupOfCosts.Name = "cmbGroupOfCosts";
            this.cmbGroupOfCosts.Size = new System.Drawing.Size(183, 21);
            this.cmbGroupOfCosts.TabIndex = 0;
            this.cmbGroupOfCosts.Tag = "IDCostType";
            // 
            // lblGroupOfCosts
            // 
            this.lblGroupOfCosts.Location = new System.Drawing.Point(8, 6);
            this.lblGroupOfCosts.Name = "lblGroupOfCosts";
            this.lblGroupOfCosts.Size = new System.Drawing.Size(98, 13);
            this.lblGroupOfCosts.TabIndex = 114;
            this.lblGroupOfCosts.Text = "Grupa kosztów";
            this.lblGroupOfCosts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtComment);
            this.pnlRemarks.Controls.Add(lblComment);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(3, 177);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(796, 40);
            this.pnlRemarks.TabIndex = 5;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(110, 3);
            this.txtComment.MaxLength = 1999;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(678, 35);
            this.txtComment.TabIndex = 0;
            this.txtComment.Tag = "Remarks";
            this.txtComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComment_KeyPress);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnGenerate);
            this.pnlButtons.Controls.Add(this.pbtnGenerate);
            this.pnlButtons.Controls.Add(this.btnEmail);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSettings);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnPDF);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 224);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(796, 28);
            this.pnlButtons.TabIndex = 6;
            // 
            // pbtnGenerate
            // 
            this.pbtnGenerate.ButtonText = "Generuj";
            this.pbtnGenerate.ContextMenuStrip = this.ctxMenuGenerate;
            this.pbtnGenerate.IsTextVisible = true;
            this.pbtnGenerate.Location = new System.Drawing.Point(410, 2);
            this.pbtnGenerate.Name = "pbtnGenerate";
            this.pbtnGenerate.Size = new System.Drawing.Size(128, 24);
            this.pbtnGenerate.TabIndex = 184;
            this.pbtnGenerate.Visible = false;
            // 
            // ctxMenuGenerate
            // 
            this.ctxMenuGenerate.Name = "ctxMenuGenerate";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerate.Image")));
            this.btnGenerate.Location = new System.Drawing.Point(410, 2);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(128, 24);
            this.btnGenerate.TabIndex = 183;
            this.btnGenerate.Text = "Generuj FV";
            this.btnGenerate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Image = magazyn.Properties.Resources.email20;
            this.btnEmail.Location = new System.Drawing.Point(379, 2);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(25, 24);
            this.btnEmail.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnEmail, "Wysyłanie dokumentu PDF na adres email kontrahenta");
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = magazyn.Properties.Resources.Usun;
            this.btnCancel.Location = new System.Drawing.Point(664, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Anuluj i zamknij";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = magazyn.Properties.Resources.PrinterSettings;
            this.btnSettings.Location = new System.Drawing.Point(348, 2);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 24);
            this.btnSettings.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnSettings, "Edytor szablonów");
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSave.Image = magazyn.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(543, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 24);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Zapisz i zamknij";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = magazyn.Properties.Resources.pdf;
            this.btnPDF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPDF.Location = new System.Drawing.Point(110, 2);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(113, 24);
            this.btnPDF.TabIndex = 1;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = magazyn.Properties.Resources.printer;
            this.btnPrint.Location = new System.Drawing.Point(228, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(114, 24);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Drukuj d&okument";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlElements
            // 
            this.pnlElements.Controls.Add(this.grpImport);
            this.pnlElements.Controls.Add(this.dgElements);
            this.pnlElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlElements.Location = new System.Drawing.Point(3, 283);
            this.pnlElements.Name = "pnlElements";
            this.pnlElements.Size = new System.Drawing.Size(796, 334);
            this.pnlElements.TabIndex = 7;
            // 
            // grpImport
            // 
            this.grpImport.Controls.Add(this.proImport);
            this.grpImport.Location = new System.Drawing.Point(13, 3);
            this.grpImport.Name = "grpImport";
            this.grpImport.Size = new System.Drawing.Size(766, 42);
            this.grpImport.TabIndex = 10;
            this.grpImport.TabStop = false;
            this.grpImport.Text = "Import danych";
            this.grpImport.Visible = false;
            // 
            // proImport
            // 
            this.proImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proImport.Location = new System.Drawing.Point(3, 16);
            this.proImport.Name = "proImport";
            this.proImport.Size = new System.Drawing.Size(760, 23);
            this.proImport.TabIndex = 0;
            // 
            // uxDedicatedFields
            // 
            this.uxDedicatedFields.AutoLayoutParentForm = true;
            this.uxDedicatedFields.AutoSpan = false;
            this.uxDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDedicatedFields.Label = null;
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 223);
            this.uxDedicatedFields.MinLabelWidth = 0;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.Size = new System.Drawing.Size(796, 1);
            this.uxDedicatedFields.TabIndex = 8;
            this.uxDedicatedFields.Table = "Invoices";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmInvoiceEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 620);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmInvoiceEdit";
            this.Tag = "Invoices";
            this.Load += new System.EventHandler(this.frmInvoiceEdit_Load);
            this.RefreshView += new System.EventHandler<RefreshViewEventArgs>(this.frmInvoiceEdit_RefreshView);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInvoiceEdit_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.pnlAccount.ResumeLayout(false);
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.pnlTransport.ResumeLayout(false);
            this.pnlTransport.PerformLayout();
            this.pnlRemarks.ResumeLayout(false);
            this.pnlRemarks.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlElements.ResumeLayout(false);
            this.grpImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
