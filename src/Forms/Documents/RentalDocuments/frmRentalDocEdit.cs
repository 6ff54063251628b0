/*
 * Edits one rental or rental-return document. The constructor picks the DAO and manager for the
 * document type. Load creates the database row for a new document, reads it into m_document, fills
 * the controls, binds the lines grid and takes an edit lock. Most actions (print, PDF, email,
 * adding or editing lines, generating documents) first call SaveData, which checks dates, number
 * and account, copies the controls into m_document through FillDataObject and saves it through
 * DocDAO. On closing, a document with lines is saved and an empty new one is deleted; FormClosed
 * then unsubscribes from status events and releases the lock. Dates are read and written through
 * the DtpDate* properties, which use either the standard pickers or the week-based pickers,
 * depending on a setting.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Articles;
using magazyn.Forms.Documents.Relations;
using magazyn.Forms.Mails;
using magazyn.Forms.Reports.RentalReports;
using magazyn.Forms.SerialNumbers;
using magazyn.Forms.Utils;
using magazyn.Forms.Warehouses;
using magazyn.Controls;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Modules;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.StatusManagers;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Forms.Base;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.MIRALIO.UI.Forms;
using magazyn.Properties;
using magazyn.GridToolbar.UI;
using magazyn.Forms.Documents.Import;
using magazyn.Commons.Enums;
using System.Linq;
using System.IO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.HintTextBoxNS.Model;
using static magazyn.Logika.DocumentEvents.EventArg.DocumentFields;

#endregion

namespace magazyn.Forms.Documents.RentalDocuments
{
    /// <summary>
    /// Edycja dokumentu.
    /// </summary>
    public partial class frmRentalDocEdit : SelvaRioDocForm
    {
        /// <summary>
        /// Null until Load reads it with GetDocument, so any member that uses it must not run
        /// before Load. FillDataObject writes the form state back into it before each save.
        /// </summary>
        private RentalDocument m_document;
        /// <summary>
        /// Created in the constructor for the document type and never replaced. It supplies the
        /// print template type and adds lines for scanned serial numbers.
        /// </summary>
        private readonly RentalDocumentManager m_manager;
        /// <summary>
        /// Set only at the end of a successful Load. cmbTemplate_SelectedIndexChanged and the price
        /// recalculation in lormenexAccount_SelectedItemChanged check it, so the combo and lookup
        /// changes made while the form is being filled do not store a default template or ask to
        /// recalculate prices.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// These three pickers are created together in InitDateTimePickers, and only when
        /// Ustawienia.UseWeekBasedDateControl is on; otherwise all three stay null. Because they
        /// are created together, EnableEdit tests only wbdtpDate before touching all three.
        /// </summary>
        private LMWeekBasedDateTimePicker wbdtpDate;
        private LMWeekBasedDateTimePicker wbdtpDateFrom;
        private LMWeekBasedDateTimePicker wbdtpDateTo;

        /// <summary>
        /// W danym obiekcie mamy dostęp metod do bazy dla tego dokumentu. 
        /// </summary>
        private RentalDocDAO DocDAO
        {
            // Casts the base Dao that the constructor set from DocumentDAOFactory. It throws
            // InvalidCastException if the factory returns a DAO of another type for this document
            // type.
            get { return (RentalDocDAO)Dao; }
        }

        /// <summary>
        /// True by default, so the form stays editable unless Load turns editing off for viewer
        /// mode, a time blockade or a lock held by another user.
        /// </summary>
        private bool m_enableEdit = true;

        /// <summary>
        /// Czy możliwa jest zmiana zawartości.
        /// </summary>
        public bool EnableEdit
        {
            get { return m_enableEdit; }
            // The getter returns only the stored flag. If other code enables or disables one of
            // these controls directly, the flag no longer matches the controls.
            set
            {
                m_enableEdit = value;
                // The week-based pickers exist only when the setting is on. The standard pickers
                // below are switched in both modes, even when they are hidden.
                if (wbdtpDate != null)
                {
                    wbdtpDate.Enabled = value;
                    wbdtpDateFrom.Enabled = value;
                    wbdtpDateTo.Enabled = value;
                }
                dtpDateFrom.Enabled = dtpDateTo.Enabled = value;
                lormenexAccount.Enabled = value;
                btnAddContractor.Enabled = value;
                btnLabel.Enabled = value;
                dtpDate.Enabled = value;
                txtNumber.ReadOnly = !value;
                txtComment.ReadOnly = !value;
                btnStatus.Enabled = value;
                cmbStatus.Enabled = value;

                ucDedicatedFields1.Enabled = value;

                // Only the delete and edit row buttons follow this flag. The add row button is
                // hidden separately in Load when a time blockade applies, and turning editing back
                // on does not restore it.
                gridToolbar.ShowBtnDeleteRow = gridToolbar.ShowBtnEditRow = value;
                btnSave.Enabled = value;
                cmbGroupOfCosts.Enabled = value;

                btnImport.Enabled = value;
                btnAddSN.Enabled = value;

                cmbPayment.Enabled = value;
                btnPayments.Enabled = value;
            }
        }

        /// <summary>
        /// Pozwala uzyskać DocumentID zdefiniowane w klasie <see cref="DocumentID"/>.
        /// </summary>
        public override DocumentID DocumentID
        {
            get
            {
                // A new DocumentID is built from DocID and DocType on each read. After Load
                // replaces DocID with the ID of a newly created row, this property therefore
                // points at that row.
                return new DocumentID(DocID, DocType);
            }
        }

        /// <summary>
        /// Wartość komponentu <see cref="wbdtpDate"/> lub <see cref="dtpDate"/>
        /// </summary>
        protected DateTime DtpDateValue
        {
            get
            {
                // Both conditions must hold to use the week-based picker, and the setter uses the
                // same test, so a value that is written is read back from the same control. If the
                // setting is on but the picker was never created, the standard picker is used.
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDate != null)
                    return wbdtpDate.Value;
                else
                    return dtpDate.Value;
            }
            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDate != null)
                    wbdtpDate.Value = value;
                else
                    dtpDate.Value = value;
            }
        }

        /// <summary>
        /// Wartość komponentu <see cref="wbdtpDateFrom"/> lub <see cref="dtpDateFrom"/>
        /// </summary>
        protected DateTime DtpDateFromValue
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDateFrom != null)
                    return wbdtpDateFrom.Value;
                else
                    return dtpDateFrom.Value;
            }
            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDateFrom != null)
                    wbdtpDateFrom.Value = value;
                else
                    dtpDateFrom.Value = value;
            }
        }

        /// <summary>
        /// Komponent <see cref="wbdtpDateFrom"/> lub <see cref="dtpDateFrom"/>
        /// </summary>
        protected Control DtpDateFrom
        {
            get
            {
                // Returns whichever control is in use, so VerifyDocumentDates puts its error icon
                // on the visible picker rather than on a hidden one.
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDateFrom != null)
                    return wbdtpDateFrom;
                else
                    return dtpDateFrom;
            }
        }

        /// <summary>
        /// Wartość komponentu <see cref="wbdtpDateTo"/> lub <see cref="dtpDateTo"/>
        /// </summary>
        protected DateTime DtpDateToValue
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDateTo != null)
                    return wbdtpDateTo.Value;
                else
                    return dtpDateTo.Value;
            }
            set
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDateTo != null)
                    wbdtpDateTo.Value = value;
                else
                    dtpDateTo.Value = value;
            }
        }

        /// <summary>
        /// Komponent <see cref="wbdtpDateTo"/> lub <see cref="dtpDateTo"/>
        /// </summary>
        protected Control DtpDateTo
        {
            get
            {
                if (Ustawienia.UseWeekBasedDateControl && wbdtpDateTo != null)
                    return wbdtpDateTo;
                else
                    return dtpDateTo;
            }
        }

        /// <summary>
        /// Tworzy formularz dodawania dokumentu.
        /// </summary>
        /// <param name="docType">Typ edytowanego dokumentu.</param>
        public frmRentalDocEdit(RRM docType)
            : this(docType, -1)
        {
        }

        /// <summary>
        /// A docID of -1 marks a new document: IsNew becomes true, and the database row is created
        /// later in Load, not here. IsSaved starts true, so VerifyDocumentNr skips its
        /// duplicate-number check while the flag stays set.
        /// </summary>
        public frmRentalDocEdit(RRM docType, int docID)
        {
            // Pola obowiązkowe:
            DocID = docID;
            DocType = docType;
            IsNew = docID == -1;
            IsSaved = true;
            // Both objects are chosen by document type. The manager cast throws if the factory
            // returns something other than a RentalDocumentManager.
            Dao = DocumentDAOFactory.CreateDAO(docType);
            m_manager = (RentalDocumentManager)DocumentManagerFactory.CreateManager(docType);

            InitializeComponent();
            // Must run after InitializeComponent, because each week-based picker is built from the
            // designer picker passed to it.
            InitDateTimePickers();

            // Zainicjalizowanie wymaganych pól dla ucDedicatedFields:
            ucDedicatedFields1.DocumentType = docType;


            // Only a rental (RRM.Wypozyczenie) shows the rental-from date; other types keep just
            // the issue date and return date. The visibility change is applied to whichever picker
            // the setting makes active.
            bool showWbdtpDateFrom = (docType == RRM.Wypozyczenie);
            lblDateFrom.Visible = showWbdtpDateFrom;
            if (Ustawienia.UseWeekBasedDateControl)
                wbdtpDateFrom.Visible = showWbdtpDateFrom;
            else
                dtpDateFrom.Visible = showWbdtpDateFrom;
        }

        /// <summary>
        /// Inicjalizuje elementy wskazujące datę. Komponenty <see cref="wbdtpDate"/>, <see cref="wbdtpDateFrom"/>
        /// oraz <see cref="wbdtpDateTo"/> będą ukryte lub widoczne w zależności od wartości pola
        /// <see cref="Ustawienia.UseWeekBasedDateControl"/>
        /// </summary>
        private void InitDateTimePickers()
        {
            // The designer wires Leave handlers only to the standard pickers, so the same date
            // checks are attached here to the week-based ones. As with dtpDate, wbdtpDate gets no
            // Leave handler.
            if (Ustawienia.UseWeekBasedDateControl)
            {
                InitWeekBasedDateTimePicker(ref wbdtpDate, dtpDate);
                InitWeekBasedDateTimePicker(ref wbdtpDateFrom, dtpDateFrom);
                InitWeekBasedDateTimePicker(ref wbdtpDateTo, dtpDateTo);
                wbdtpDateFrom.Leave += new EventHandler(dtpDateFrom_Leave);
                wbdtpDateTo.Leave += new EventHandler(dtpDateTo_Leave);
            }
        }

        /// <summary>
        /// Wyświetla formularz.
        /// </summary>
        /// <param name="sender">Obiekt wywołujący.</param>
        /// <param name="e">Argumenty.</param>
        private void frmRentalDocEdit_Load(object sender, EventArgs e)
        {
            // In permissions design mode nothing is loaded, so no document row is created and no
            // lock is taken.
            if (IsPermissionsDesignMode) return;

            try
            {
                // The steps below run in order. DocID must be final before the document, grid and
                // lock are read, and the visibility rules near the end may hide controls that
                // earlier steps showed.
                T.Translate(this, toolTip1);
                this.Text = (IsNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") + T.R(DocumentTypeManager.Instance[DocType].Name);
                Icon = ResourcesUtils.GetIconForDocumentType(DocType);
                if (Ustawienia.HideBtnPrintOnDocEditGTC)
                    gridToolbar.ShowBtnPrint = false;
                
                // pola wyliczane
                if (IsNew)
                    DocID = DocDAO.CreateDocument(DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

                // For a new document, CreateDocument has already put the new row ID into DocID, so
                // this reads back the freshly created row with its default dates.
                m_document = (RentalDocument)DocDAO.GetDocument(DocumentID);
                
                // Wypełnij pola formularza
                if (DocType == RRM.Wypozyczenie)
                {
                    // The default status comes from a query. A negative result falls back to the
                    // first item, and an empty combo is left with no selection. For an existing
                    // document, FillControlsWithDataObject later replaces this with the stored
                    // status.
                    db.BindCombo(cmbStatus, "RentalStatus.Combo.sql", "IDRentalStatus", "Name");
                    int defaultStatus = db.SqlInt("RentalStatus.DefaultStatus.sql");
                    if (defaultStatus >= 0)
                        cmbStatus.SelectedValue = defaultStatus;
                    else if (cmbStatus.Items.Count > 0)
                        cmbStatus.SelectedIndex = 0;
                }
                else
                {
                    // Return documents have no rental status, so the label, combo and edit button
                    // are hidden.
                    lblStatus.Visible = btnStatus.Visible = cmbStatus.Visible = false;
                }

                //ostatnio uzywany szablon wydruku
                ReloadTemplates();

                // The account lookup is bound only when at least one contractor category is
                // enabled. The customer, supplier and worker flags come from the document type,
                // and the document's stored account is passed as @SelectedAccountID.
                if (Ustawienia.KontrahenciDostawcy || Ustawienia.KontrahenciOdbiorcy ||
                    Ustawienia.KontrahenciPracownicy)
                {
                    lormenexAccount.SearchAlgorithm = LORMENEXSearchAlgorithms.OnlyLike;
                    lormenexAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                        new SqlParameter("@Odbiorcy", doctype.Get(DocType).AccCustomer),
                        new SqlParameter("@Dostawcy", doctype.Get(DocType).AccSupplier),
                        new SqlParameter("@Pracownicy", doctype.Get(DocType).AccWorker),
                        new SqlParameter("@Lang", T.Language),
                        new SqlParameter("@SelectedAccountID", DocDAO.GetAccountID(DocID)));
                }
                else
                {
                    // With the panel hidden, the mandatory-account check in VerifyData, which
                    // requires lormenexAccount.Visible, does not apply.
                    pnlAccount.Visible = false;
                }

                // The cost-group lookup is shown and bound only when cost groups are enabled. It
                // is filtered to the current warehouse.
                lblGroupOfCosts.Visible = cmbGroupOfCosts.Visible = Ustawienia.GrupyKosztow;
                if (Ustawienia.GrupyKosztow)
                    cmbGroupOfCosts.BindFromFile("GrupyKosztow.ComboLORMENEX.sql", "IDGrupyKosztow", "Nazwa",
                        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                // New documents start on the default payment type; existing ones are switched to
                // their stored type in FillControlsWithDataObject.
                db.BindCombo(cmbPayment, "PaymentTypes.Payments.sql", "IDPaymentType", "Name");
                ComboHelper.SelectItemWithValue(cmbPayment, PaymentTypesDAO.Instance.GetDefault());

                // Reads m_document.CompanyID, so it must follow GetDocument. It must also precede
                // number generation, which uses the selected company.
                ReloadCompanyAccounts();

                // The grid's session key becomes the strong key with the document type appended,
                // so rental and return grids use different keys.
                dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
                dgElements.Session.Key = dgElements.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + DocType;

                if (IsNew)
                {
                    // A new document gets a generated number for the selected company and the
                    // dates of the freshly created row. An existing one is filled from m_document,
                    // and MyBinding then reads the bound controls for the row with this
                    // RentalDocumentID.
                    txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber(DocType, ComboHelper.GetSelectedValueInt(cmbCompany));
                    DtpDateValue = m_document.IssuedDate;
                    DtpDateFromValue = m_document.DateFrom;
                    DtpDateToValue = m_document.DateTo;
                }
                else
                {
                    FillControlsWithDataObject();
                    MyBinding.Read(this, "IDRentalDocument = " + m_document.RentalDocumentID);
                    // The remarks box is resized to fit only when remarks are not empty; otherwise
                    // it keeps its designer height.
                    if (!Str.IsEmpty(m_document.Remarks))
                        UpdatePnlRemarksHeight();
                }
                // The company selector is shown only when more than one company account exists.
                lblCompany.Visible = cmbCompany.Visible = ContractorDAO.Instance.GetCompanyAccountsCount() > 1;

                // nie dodajemy ręcznie numerów jeżeli serialsUniqueness jest ustawione na stan lokalny dokumentu
                if(Ustawienia.NumerySeryjne && Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Global)
                    btnAddSN.Visible = true;
                else
                    btnAddSN.Visible = false;

                // Binds the lines grid to DocID, which is final by this point.
                ReloadElements();
                
                // The accept/rollback strip applies only to rentals, and only when rolling back
                // rental documents is allowed.
                docStatusStrip.Visible = DocType == RRM.Wypozyczenie && Ustawienia.AllowRollbackRentalDocuments;
                docStatusStrip.RefreshStripControls();

                // Visibility rules run after the controls are set up, so their settings win over
                // earlier Visible assignments.
                WidocznoscKontrolek.UstawDlaObiektu(this);
                WidocznoscKontrolek.UstawDlaObiektu(this, DocType, IsNew);

                // The Generate menu is built only if the visibility rules left the button shown.
                // PrepareGenerateButton can still hide it if no menu item is allowed.
                if (pbtnGenerate.Visible)
                    PrepareGenerateButton();

                // FormClosed removes this handler. Without that, the singleton would keep the
                // closed form alive and keep calling it.
                DocumentEventManager.Instance.RentalDocumentStatusChanged += DocumentEventManager_RentalDocumentStatusChanged;

                m_initialized = true;
            }
            catch (Exception ex)
            {
                // Any failure while loading shows the error and closes the form. The viewer,
                // blockade and lock steps below are then skipped.
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                BeginClose(true);
                return;
            }

            // Viewer mode disables the toolbar and the buttons panel as well as the fields.
            if (ViewerMode)
            {
                gridToolbar.Enabled = false;
                EnableEdit = false;
                pnlButtons.Enabled = false;
            }

            // Dokument utworzony z istotnego okresu - nie możemy edytować dokumentu oraz dodawać towarów / kontrahentów
            if (!IsNew && DocDAO.IsTimeBlockadeForDocument(DocType, DocDAO.GetDocumentDate(DocID)))
            {
                // If the document date falls in a blocked period, the form becomes read-only and
                // adding lines is hidden. This check applies only to existing documents.
                EnableEdit = false;
                gridToolbar.ShowBtnAddRow = false;
            }

            // A lock is taken only for an editable form. If another user holds it, the
            // LockException turns the form read-only and names that user and computer. Locked
            // stays false in that case, so FormClosed does not release a lock it never took.
            if (EnableEdit)
            {
                try
                {
                    LocksDAO.Instance.AcquireLock(DocType, DocID);
                    Locked = true;
                }
                catch (LockException exc)
                {
                    EnableEdit = false;
                    MsgBox.ShowWarning("Dokument został otwarty w trybie tylko do odczytu ponieważ " +
                        "użytkownik @1 edytuje ten dokument na komputerze @2.", exc.User, exc.ComputerName);
                }
            }
        }

        /// <summary>
        /// Wypełnia pola formularza danymi pobranymi z bazy danych
        /// oraz filtrami poprzednich uzytkowników
        /// </summary>
        private void FillControlsWithDataObject()
        {
            // Mirror of FillDataObject. An account or cost group of -1 means none, so the lookup
            // keeps its empty selection.
            DtpDateValue = m_document.IssuedDate;
            DtpDateFromValue = m_document.DateFrom;
            DtpDateToValue = m_document.DateTo;

            cmbStatus.SelectedValue = m_document.Status;
            txtComment.Text = m_document.Remarks;
            if (m_document.ContractorID != -1)
                lormenexAccount.SelectedID = m_document.ContractorID;
            txtNumber.Text = m_document.Number;
            cmbCompany.SelectedValue = m_document.CompanyID;
            ComboHelper.SelectItemWithValue(cmbPayment, m_document.PaymentType);
            if (Ustawienia.GrupyKosztow && m_document.GroupOfCostsID != -1)
                cmbGroupOfCosts.SelectedID = m_document.GroupOfCostsID;
        }

        /// <summary>
        /// Copies the controls into m_document before saving. The document Date follows the
        /// rental-from date for a rental and the return date for a return. For example, a rental
        /// from the 3rd to the 10th is dated the 3rd, and a return with return date the 10th is
        /// dated the 10th. Other types keep their previous Date.
        /// </summary>
        private void FillDataObject()
        {
            //zapisywanie daty
            m_document.IssuedDate = DtpDateValue;
            m_document.DateFrom = DtpDateFromValue;
            m_document.DateTo = DtpDateToValue;

            if (m_document.Type == RRM.Wypozyczenie)
                m_document.Date = m_document.DateFrom;
            else if (m_document.Type == RRM.ZwrotWypozyczenia)
                m_document.Date = m_document.DateTo;

            m_document.Status = ComboHelper.GetSelectedValueInt(cmbStatus);
            m_document.Remarks = txtComment.Text;
            // The lookup reports int.MinValue when nothing is selected; this is stored as -1, the
            // value FillControlsWithDataObject treats as no account.
            m_document.ContractorID = lormenexAccount.SelectedID != int.MinValue ? lormenexAccount.SelectedID : -1;
            m_document.Number = txtNumber.Text;
            // When the company combo holds no int value, for example when it has no items, the
            // company falls back to Ustawienia.Firm.Id.
            m_document.CompanyID = cmbCompany.SelectedValue is int ? (int)cmbCompany.SelectedValue : Ustawienia.Firm.Id;
            m_document.PaymentType = ComboHelper.GetSelectedValueInt(cmbPayment);

            // The cost group is written only when the feature is on; otherwise the stored
            // GroupOfCostsID is kept. Here too int.MinValue becomes -1.
            if (Ustawienia.GrupyKosztow)
            {
                int x = -1;
                if (cmbGroupOfCosts.SelectedID != int.MinValue)
                    x = cmbGroupOfCosts.SelectedID;
                m_document.GroupOfCostsID = x;
            }
        }

        /// <summary>
        /// Rebuilds the Generate menu from scratch. A rental gets the designer's return item back,
        /// plus a proforma for unreturned goods if permitted. A return gets invoice and receipt
        /// items (only with the invoices module active), plus transfer and rental items, each
        /// subject to its permission. If nothing is left, the button is hidden. PrepareButton runs
        /// last so that it sees the final item list.
        /// </summary>
        private void PrepareGenerateButton()
        {
            ctxMenuGenerate.Items.Clear();
            if (DocType == RRM.Wypozyczenie)
            {
                ctxMenuGenerate.Items.Add(ctxGenerateRentalReturnDoc);
                if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj PRO"))
                {
                    // The proforma item gets a long menu text and a shorter ShortText as well.
                    LMToolStripMenuItem mnuItem = AddGenerateMenuItem(ctxMenuGenerate, RRM.FakturaProforma, ctxGenerateUnreturnedPRO_Click);
                    mnuItem.Text = T.R("Generuj Fakturę Proforma za niezwrócone towary");
                    mnuItem.ShortText = T.R("Generuj PRO Ø");
                }
            }
            else if (DocType == RRM.ZwrotWypozyczenia)
            {
                if (ModuleManager.IsInvoicesActive())
                {
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj FV"))
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Faktura, ctxGenerateFV_Click);

                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj PAR"))
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Paragon, ctxGeneratePAR_Click);
                }

                if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj MM"))
                    AddGenerateMenuItem(ctxMenuGenerate, RRM.PrzesuniecieMM, ctxGenerateMM_Click);

                if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WY"))
                    AddGenerateMenuItem(ctxMenuGenerate, RRM.Wypozyczenie, ctxGenerateWY_Click);
            }

            if (ctxMenuGenerate.Items.Count == 0)
                pbtnGenerate.Visible = false;

            pbtnGenerate.PrepareButton();
        }

        /// <summary>
        /// Przeładowuje szablony do danego komboboksa
        /// </summary>
        private void ReloadTemplates()
        {
            // -1 passes no explicit template ID to the shared overload, which fills
            // cmbPrintTemplate with templates of the manager's type.
            ReloadTemplates(-1);
        }
        private void ReloadTemplates(int templateID)
        {
            ReloadTemplates(cmbPrintTemplate, templateID, m_manager.GetTemplateType());
        }

        /// <summary>
        /// Obsługuje generowanie PDF
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            // Saves without requiring lines and without refreshing warehouse views, so a document
            // that is not yet complete can still be exported. An early return inside the try still
            // resets the cursor through finally.
            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // ComboHelper gives -1 when no template is selected; exporting is refused then.
                int tplID = ComboHelper.GetSelectedValueInt(cmbPrintTemplate);
                if (tplID == -1)
                {
                    MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                    return;
                }
                string query = GetTemplateQuery(tplID);
                List<SubQuery> subQueries = GenerateSubQueries();

                // The validator lets VerifyTemplate align VAT columns before rendering. The file
                // name is made from the document number, passed through
                // FileUtils.ToProperFileName.
                TemplatePrinting engine = new TemplatePrinting(txtNumber.Text) {TemplateValidator = VerifyTemplate};
                string error = engine.ExportToPDF(tplID, query, subQueries.ToArray(), 1, 
                    new TemplatePrinting.FileName(FileUtils.ToProperFileName(txtNumber.Text), true),
                    null, new TemplateSettings());
                
                this.Cursor = Cursors.Default;
                // An empty string means success, and only then is IsPrinted set. This is the flag
                // that later stops DeleteDocument from removing the document.
                // RentalDocumentPrinted runs after either outcome.
                if (error != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
                }
                else
                {
                    IsPrinted = true;
                }

                RentalDocumentPrinted();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Obsługuje drukowanie dokumentu
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Same flow as the PDF export, but the document goes to the printer, and
            // TemplateSettings is built with the current language.
            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                int tplID = ComboHelper.GetSelectedValueInt(cmbPrintTemplate);
                if (tplID == -1)
                {
                    MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                    return;
                }
                string query = GetTemplateQuery(tplID);
                List<SubQuery> subQueries = GenerateSubQueries();

                string error = new TemplatePrinting(txtNumber.Text) { TemplateValidator = VerifyTemplate }.PrintTemplate(tplID, query, subQueries.ToArray(), -1, null, new TemplateSettings(T.Language));
                this.Cursor = Cursors.Default;
                if (error != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
                }
                else
                {
                    IsPrinted = true;
                }

                RentalDocumentPrinted();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Weryfikuje poprawność szablonu wydruku.
        /// </summary>
        private void VerifyTemplate(ref string xmlTemplate, int templateID)
        {
            // When rental costs are calculated, the template's VAT mode is matched to
            // Ustawienia.UseVat. The translation pairs map each net or gross column to its
            // single-price counterpart, and VAT rate to nothing. If the template was changed, it
            // is saved back under its ID, so later prints already match.
            if (Ustawienia.CalculateRentalCosts)
            {
                bool useVat = Ustawienia.UseVat;
                TemplatesHelper.VatColumnTranslation[] colTranslations = new TemplatesHelper.VatColumnTranslation[]
                {
                    new TemplatesHelper.VatColumnTranslation("Cena brutto", "Cena"),
                    new TemplatesHelper.VatColumnTranslation("Cena netto", "Cena"),

                    new TemplatesHelper.VatColumnTranslation("Kaucja netto", "Kaucja"),
                    new TemplatesHelper.VatColumnTranslation("Kaucja brutto", "Kaucja"),
                    
                    new TemplatesHelper.VatColumnTranslation("Koszt wypożyczenia netto", "Koszt wypożyczenia"),
                    new TemplatesHelper.VatColumnTranslation("Koszt wypożyczenia brutto", "Koszt wypożyczenia"),
                    new TemplatesHelper.VatColumnTranslation("Stawka VAT", "")
                };
                if (TemplatesHelper.IsVatEnabled(xmlTemplate, true) != useVat)
                    if (TemplatesHelper.EnableVAT(ref xmlTemplate, useVat, colTranslations))
                        TemplatesHelper.SaveTemplate(templateID, xmlTemplate);
            }
            else
            {
                // Without rental costs, all price, deposit, VAT and settlement-unit columns are
                // hidden. This changes only the in-memory copy; the stored template is not saved.
                xmlTemplate = TemplatesHelper.HideColumns(xmlTemplate, "Cena netto", "Cena brutto", "Cena", "Kaucja netto",
                                                      "Kaucja brutto", "Kaucja", "Stawka VAT", "Jedn. rozliczeniowa",
                                                      "Ilość jedn. rozliczeniowych", "Koszt wypożyczenia netto",
                                                      "Koszt wypożyczenia brutto", "Koszt wypożyczenia");
            }
        }

        private List<SubQuery> GenerateSubQueries()
        {
            string sql;
            if (DocType == RRM.Wypozyczenie)
                sql = db.R("Szablony.14.RentalDocumentLines.sql");
            else
                sql = db.R("Szablony.15.RentalReturnDocumentLines.sql");

            string pricesMode = SqlUtils.ToSQLString(Ustawienia.PricesMode == PricesModes.Netto);
            sql = sql.Replace("@IsPricesModeNetto", pricesMode);
            sql = TemplatesHelper.SetQueryOrderBy(sql, dgElements.SortingInfo, "@ID");

            List<SubQuery> subQueries = new List<SubQuery>();

            subQueries.Add(new SubQuery("Pozycje dokumentu", sql));

            // Rentals also get lines grouped by item group and by batch number. A serial-number
            // source is added only when serial numbers are enabled.
            if (DocType == RRM.Wypozyczenie)
            {
                subQueries.Add(new SubQuery(T.R("Pozycje grupowane po grupie towarów"), db.R("Szablony.14.RentalDocumentLinesGroups.sql").Replace("@IsPricesModeNetto", pricesMode)));
                subQueries.Add(new SubQuery(T.R("Pozycje grupowane po nr serii"), db.R("Szablony.14.RentalDocumentLinesBatchGrp.sql").Replace("@IsPricesModeNetto", pricesMode)));
                if (Ustawienia.NumerySeryjne)
                    subQueries.Add(new SubQuery(T.R("Numery seryjne"), db.R("Szablony.14.RentalDocumentLinesSN.sql").Replace("@IsPricesModeNetto", pricesMode)));
            }

            return subQueries;
        }

        /// <summary>
        /// Ustawienia obsługi wydruków
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Saves first so that the editor's queries see current data. With no template selected
            // (-1), the editor opens with nothing loaded for a new design.
            if (!SaveData(false, false))
                return;

            MIRALIOMainForm miralioForm = new MIRALIOMainForm();
            int templateID = ComboHelper.GetSelectedValueInt(cmbPrintTemplate);
            this.Cursor = Cursors.WaitCursor;
            try
            {
                string query = GetTemplateQuery(templateID);
                List<SubQuery> subQueries = GenerateSubQueries();

                miralioForm.Initialize(m_manager.GetTemplateType(), db.GetConnection(), query, subQueries.ToArray());
                if (templateID != -1)
                {
                    // Complex templates are refused. The return skips ShowDialog, and finally
                    // still resets the cursor.
                    if (TemplatesHelper.IsComplexTemplate(templateID))
                    {
                        MsgBox.ShowWarning("Nie można edytować szablonów złożonych. Aby zmienić szablon złożony, należy edytować szablony składowe.");
                        return;
                    }
                    // Szablony z BD.
                    string template = TemplatesHelper.GetTemplate(templateID);
                    VerifyTemplate(ref template, templateID);
                    miralioForm.Open(template);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            miralioForm.ShowDialog();
            // Reloads the templates with the ID that was being edited, so the combo keeps pointing
            // at it after the editor closes.
            ReloadTemplates(templateID);
        }

        /// <summary>
        /// Obsługuje generowanie PDF i jego wysłanie na maila
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            // Writes the PDF into the temp folder, named after the document number, and then
            // offers an email. If exporting fails, no email is attempted.
            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                int tplID = ComboHelper.GetSelectedValueInt(cmbPrintTemplate);
                if (tplID == -1)
                {
                    MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                    return;
                }
                string query = GetTemplateQuery(tplID);
                List<SubQuery> subQueries = GenerateSubQueries();

                string pdfPath = Path.GetTempPath() + FileUtils.CreateValidPath(txtNumber.Text) + ".pdf";
                TemplatePrinting engine = new TemplatePrinting(txtNumber.Text);
                string error = engine.ExportToPDF(tplID, query, subQueries.ToArray(), 1, 
                    new TemplatePrinting.FileName(pdfPath, false), null, new TemplateSettings());
                
                if (error != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
                    return;
                }

                IsPrinted = true;

                this.Cursor = Cursors.Default;
                // IsPrinted is already set by this point, so the exported PDF counts as printed
                // even if email is not configured and the method stops here.
                if (Ustawienia.CurrentUser.EmailPassword == "")
                {
                    MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
                    return;
                }


                //email kontrahenta, jesli zaznaczony
                string contractorEmail = db.SqlString(
                                    "Kontrahent.Email.sql",
                                    new SqlParameter("@IDKontrahenta", lormenexAccount.SelectedID));

                // The contractor's address pre-fills the email form. If no contractor is selected,
                // int.MinValue is passed as the ID. The printed-status step runs only when the
                // email form returns OK.
                frmSendEmail emailForm = new frmSendEmail(pdfPath, contractorEmail, DocID, (int)DocType);
                if (emailForm.ShowDialog() == DialogResult.OK)
                    RentalDocumentPrinted();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Zapisuje zmiany w dokumencie 
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SkipCloseEvent is set so that FormClosing does not save or delete a second time. If
            // saving fails it is cleared again, so a later close goes through the normal
            // save-or-delete logic. SaveData(true, true) requires at least one line and refreshes
            // warehouse movement views.
            SkipCloseEvent = true;
            if (!SaveData(true, true))
            {
                SkipCloseEvent = false;
                return;
            }

            Dedicated_Telrifen_ClearDedicatedColumns();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // If DeleteDocument returns false (the user declined to delete a document that has
            // lines), the form stays open.
            SkipCloseEvent = true;
            if (!DeleteDocument())
                return;

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            if (DocType != RRM.Wypozyczenie)
                return;
            // Musimy dopilnować, aby po zapisaniu do wyboru zostal wybrany wyjściowy z combo, a nie nowo dodany.
            object selected = cmbStatus.SelectedValue;

            // Opened modally. The combo is rebound afterwards because statuses may have been added
            // or removed in the dialog.
            frmComplexStatuses frmStatuses = new frmComplexStatuses(ComplexStatusTypes.RentalDocument);
            frmStatuses.Text = T.R("Statusy wypożyczeń");
            frmStatuses.ShowDialog(this);

            db.BindCombo(cmbStatus, "RentalStatus.Combo.sql", "IDRentalStatus", "Name");
            cmbStatus.SelectedValue = selected;
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Saves first, so the line editor works against the stored header. While
            // Ustawienia.OtworzOknoDodawania is set, the add dialog reopens after each OK and
            // selects the new row; Cancel ends the loop. Without the setting, the dialog opens
            // once.
            if (!SaveData(false, false))
                return;

            frmDocumentElementEdit elementForm;
            DialogResult state = DialogResult.OK;
            while (state == DialogResult.OK)
            {
                elementForm = CreateElementEditForm(0);
                state = elementForm.ShowDialog();

                if (state == DialogResult.OK)
                    dgElements.SelectRowWithID(elementForm.ElementID);
                if (!Ustawienia.OtworzOknoDodawania)
                    break;
            }
        }

        /// <summary>
        /// An elementID of 0 opens the editor for a new line. Only rentals and returns have line
        /// editors; any other type throws.
        /// </summary>
        private frmDocumentElementEdit CreateElementEditForm(int elementID)
        {
            if (DocType == RRM.Wypozyczenie)
                return new frmRentalElementEdit(m_document, elementID);
            else if (DocType == RRM.ZwrotWypozyczenia)
                return new frmRentalReturnElementEdit(m_document, elementID);
            throw new Exception("No element edit form for document " + DocType);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            List<object> ids = dgElements.GetSelectedRowsIDs();
            if (ids == null || ids.Count == 0) return;
            if (
                MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") !=
                System.Windows.Forms.DialogResult.Yes)
                return;
            try
            {
                foreach (int id in ids)
                {
                    List<string> dependentDocs = DocDAO.GetReturnDocsForRentalElementID(id);
                    if (dependentDocs.Count > 0)
                    {
                        MsgBox.ShowWarning(
                            "Nie można usunąć elementu, gdyż towar został już zwrócony dokumentami: @1.",
                            ListHelper.ToString(dependentDocs));
                        continue;
                    }

                    DocDAO.DeleteElement(id);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć wiersza: @1", ex.Message);
            }

            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            RefreshStatus();
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            // int.MinValue means no row is selected.
            int elementID = e.SelectedRowID;
            if (elementID == int.MinValue)
                return;

            if (!SaveData(false, false))
                return;

            if (CreateElementEditForm(elementID).ShowDialog() == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
            RefreshStatus();
        }

        private void btnAddContractor_Click(object sender, EventArgs e)
        {
            // The new contractor form gets the supplier, customer and worker flags of this
            // document type. Its returned AccountID is selected in the lookup, which raises
            // SelectedItemChanged.
            frmEdytujKontrahenta frm = new frmEdytujKontrahenta(doctype.Get(DocType).AccSupplier, doctype.Get(DocType).AccCustomer, doctype.Get(DocType).AccWorker);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                lormenexAccount.SelectedID = frm.AccountID;
            }
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            // A contractor must be selected before the label is printed. Its int ID is written
            // straight into the query text in place of @WHERE_ID.
            int kontrID = lormenexAccount.SelectedID;
            if (kontrID == int.MinValue)
            {
                MessageBox.Show(T.R("Wybierz kontrahenta"), T.R("Brak wybranego kontrahenta"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            string query = db.R("Szablony.2.Kontrahenci.sql");
            query = query.Replace("@WHERE_ID", kontrID.ToString());

            using (frmWydrukEtykiet frmW = new frmWydrukEtykiet(2, query))
            {
                frmW.ShowDialog();
            }
            this.Cursor = Cursors.Default;
        }

        private void frmRentalDocEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The status manager is notified on every close attempt, even when the close is later
            // cancelled. After that, a document with lines is fully saved (a failed save cancels
            // the close), and an empty one goes through DeleteDocument.
            RentalStatusManager.Instance.RentalDocumentChanged(DocID, DocType);
            if (SkipCloseEvent) return;
            if (DocDAO.GetElementsCount(DocID) > 0)
                e.Cancel = !SaveData(true, true);
            else
                e.Cancel = !DeleteDocument();
        }

        private void frmRentalDocEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the toolbar explicitly, unsubscribes from status changes and releases the
            // lock, but only if Load acquired it.
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();            

            DocumentEventManager.Instance.RentalDocumentStatusChanged -= DocumentEventManager_RentalDocumentStatusChanged;
            if (Locked)
                LocksDAO.Instance.ReleaseLock(DocType, DocID);
        }

        private void lormenexAccount_FocusLeave(object sender, EventArgs e)
        {
            // Passes only the customer-contractor setting into the shared base handler; the other
            // two flags are fixed at false.
            OnLormenexAccountFocusLeave(lormenexAccount, false, Ustawienia.KontrahenciOdbiorcy, false);
        }

        private void btnDocumentRelations_Click(object sender, EventArgs e)
        {
            // The relations view opens as a non-modal MDI child, and the grid is reloaded when it
            // closes, to pick up any changes made there.
            frmRelationsVisualization frm = new frmRelationsVisualization(DocID, DocType);
            frm.FormClosed += frmRelationsVisualization_FormClosed;
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        private void frmRelationsVisualization_FormClosed(object sender, FormClosedEventArgs e)
        {
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void DocumentEventManager_RentalDocumentStatusChanged(object sender, DocumentChangedEventArgs e)
        {
            // The event is raised for any document, so only events for this ID and type are
            // handled. For rentals, the status is read again from the database, and -1 (no status)
            // leaves the combo unchanged.
            if (e.DocumentID.ID == DocID && DocType == e.DocumentID.Type)
            {
                if (DocType == RRM.Wypozyczenie)
                {
                    int currentStatus = DocDAO.GetStatus(DocID);
                    if (currentStatus != -1)
                        ComboHelper.SelectItemWithValue(cmbStatus, currentStatus);
                }
            }
        }


        private void frmRentalDocEdit_RefreshView(object sender, EventArgs e)
        {
            ReloadElements();
        }

        private void gridToolbar_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            // The grid row ID is a warehouse movement element ID. A parameterized query turns it
            // into the item ID whose history is opened.
            Dictionary<string, object> row = dgElements.GetFirstSelectedRow();
            if (row == null || !row.ContainsKey("ID"))
                return;

            try
            {
                int itemID = db.SqlIntQ("SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID",
                    new SqlParameter("@ID", row["ID"]));
                frmArticlesHistory form = new frmArticlesHistory(itemID, ModuleCodes.Warehouse);
                Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(form);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się otworzyć historii dla zaznaczonego wiersza.");
            }
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during Load, so filling the combo does not overwrite the user's default.
            // Only an int value is stored as the default template for this document type.
            if (!m_initialized)
                return;
            
            if (cmbPrintTemplate.SelectedValue != null)
            {
                if (cmbPrintTemplate.SelectedValue is int)
                {
                    int tplID = (int)cmbPrintTemplate.SelectedValue;
                    Ustawienia.CurrentUser.UserSettings.SetDefaultTemplate(DocType, tplID);
                }
            }
        }

        private void txtComment_KeyUp(object sender, KeyEventArgs e)
        {
            // handled delete, backspace and enter pressing
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Return || e.KeyCode == Keys.Back)
                UpdatePnlRemarksHeight();
        }

        /// <summary>
        /// Height is one text line per line of remarks plus one, with at least two, capped at 100
        /// pixels. With a line height of 13: no lines gives 13×2=26, three lines give 13×4=52, and
        /// seven lines give 13×8=104, which is capped to 100. The panel is the box height plus its
        /// vertical margin.
        /// </summary>
        private void UpdatePnlRemarksHeight()
        {
            int maxRemarksHeight = 100;
            int remarksHeight = (TextRenderer.MeasureText("Xy", txtComment.Font).Height) * Math.Max(txtComment.Lines.Length + 1, 2);
            if (remarksHeight > maxRemarksHeight)
                remarksHeight = maxRemarksHeight;
            txtComment.Height = remarksHeight;
            pnlRemarks.Height = txtComment.Height + txtComment.Margin.Vertical;
        }

        private void ReloadElements()
        {
            // Also runs on RefreshView, so the hide and summed-column calls repeat each time.
            // Prices are hidden first when price visibility is off. Then the rental-cost setting
            // chooses between the net/gross columns (with VAT), the single-price columns (without
            // VAT), or no price columns at all.
            if (!Ustawienia.WidocznoscCen)
            {
                dgElements.HideColumn("Cena");
                dgElements.HideColumn("Cena netto");
                dgElements.HideColumn("Cena brutto");
                dgElements.HideColumn("Wartość");
                dgElements.HideColumn("Wartość netto");
                dgElements.HideColumn("Wartość brutto");
                dgElements.HideColumn("Cena w magazynie");
            }

            dgElements.AddSummedColumn("Ilość", T.R("Ilość razem:"));

            if (Ustawienia.CalculateRentalCosts)
            {
                if (Ustawienia.UseVat)
                {
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                    dgElements.HideColumn("Kaucja");
                    dgElements.AddSummedColumn("Wartość netto", T.R("Wartość netto razem:"));
                    dgElements.AddSummedColumn("Wartość brutto", T.R("Wartość brutto razem:"));
                }
                else
                {
                    dgElements.HideColumn("Cena netto");
                    dgElements.HideColumn("Cena brutto");
                    dgElements.HideColumn("Wartość netto");
                    dgElements.HideColumn("Wartość brutto");
                    dgElements.HideColumn("Stawka VAT");
                    dgElements.HideColumn("Kaucja netto");
                    dgElements.HideColumn("Kaucja brutto");
                    dgElements.AddSummedColumn("Wartość", T.R("Wartość razem:"));
                }
            }
            else
            {
                dgElements.HideColumn("Cena netto");
                dgElements.HideColumn("Cena brutto");
                dgElements.HideColumn("Wartość netto");
                dgElements.HideColumn("Wartość brutto");
                dgElements.HideColumn("Stawka VAT");
                dgElements.HideColumn("Kaucja netto");
                dgElements.HideColumn("Kaucja brutto");
                dgElements.HideColumn("Cena");
                dgElements.HideColumn("Wartość");
                dgElements.HideColumn("Kaucja");
            }

            // The location column is hidden when warehouse locations are off. The returned and
            // still-rented quantities apply only to rental lines.
            if (!Ustawienia.WarehouseLocations)
                dgElements.HideColumn("Lokalizacje");

            if (DocType != RRM.Wypozyczenie)
            {
                dgElements.HideColumn("Ilość zwrócona");
                dgElements.HideColumn("Ilość pozostająca w wypożyczeniu");
            }

            bool isPricesModeNetto = Ustawienia.PricesMode == PricesModes.Netto;

            gridToolbar.ShowHintTextBox("Nazwa", 100);
            // Return documents read their lines from a different SQL file. The VAT flag and the
            // price mode are passed as real parameters here.
            string fileName = "RentalDocuments.RentalDocumentLines.sql";
            if (DocType == RRM.ZwrotWypozyczenia)
                fileName = "RentalDocuments.RentalReturnDocumentLines.sql";

            dgElements.BindFromFile(fileName, "ID",
                new SqlParameter("@DocID", DocID),
                new SqlParameter("@UseVat", Ustawienia.UseVat),
                new SqlParameter("@IsPricesModeNetto", isPricesModeNetto));
        }

        /// <summary>
        /// A read-only form reports success without saving, so callers such as print still go on.
        /// The lock is refreshed before each save. A binding exception marks the control that
        /// caused it; any other exception shows a message. Both cases return false.
        /// </summary>
        protected override bool SaveData(bool CheckElements, bool reloadDocuments)
        {
            if (!EnableEdit)
                return true;

            LocksDAO.Instance.RefreshLock(DocType, DocID);

            if (!VerifyData(CheckElements))
                return false;

            try
            {
                FillDataObject();
                DocDAO.SaveDocument(m_document);
                MyBinding.Save(this, "IDRentalDocument", m_document.RentalDocumentID);
                // The supply address combo exists only after a rental's account was chosen through
                // ManageAccountSupplyAddressCombo. A hidden combo stores DBNull.
                if (CmbSupplyAddr != null)
                    DocDAO.Update(DocID, "IDSupplyAddress", CmbSupplyAddr.Visible ? CmbSupplyAddr.SelectedValue : DBNull.Value);            
                IsSaved = true;

                // Warehouse movement views are refreshed only when the caller asks for it. Only
                // the final save-and-close paths do so.
                if (reloadDocuments)
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, DocType);
                return true;
            }
            catch (LMBindingException exc)
            {
                if (exc.Control != null)
                {
                    errorProvider.SetError(exc.Control, exc.Message);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać dokumentu: @1", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: dates, number, account. Only with
        /// checkElements are these also checked: the document has lines, a mandatory account is
        /// chosen (only when the lookup is visible), and returns of goods rented by another
        /// contractor are confirmed.
        /// </summary>
        private bool VerifyData(bool checkElements)
        {
            errorProvider.Clear();

            if (!VerifyDocumentDates(false))
                return false;

            if (!VerifyDocumentNr())
                return false;

            if (!VerifyAccount(lormenexAccount.SelectedID))
                return false;

            if (checkElements && DocDAO.GetElementsCount(DocID) <= 0)
            {
                MsgBox.ShowInfo("Brak towarów na dokumencie. Przed zapisaniem dokumentu dodaj towary.");
                return false;
            }

            if (checkElements && DocDAO.IsAccountMandatory(DocType) && lormenexAccount.Visible && lormenexAccount.SelectedID == int.MinValue)
            {
                errorProvider.SetError(lormenexAccount, T.R("Proszę wybrać kontrahenta."));
                MsgBox.ShowWarning("Proszę wybrać kontrahenta.");
                return false;
            }

            List<int> itemsBorrowedByDifferentAccounts;
            // Applies only to returns with a contractor chosen. The names of items rented by other
            // contractors are listed, and anything but Yes blocks the save.
            if (checkElements &&
                DocType == RRM.ZwrotWypozyczenia &&
                !lormenexAccount.NothingSelected &&
                DocDAO.ReturnsFromDifferentAccount(DocID, lormenexAccount.SelectedID, out itemsBorrowedByDifferentAccounts))
            {
                if (MsgBox.ShowQuestion("Uwaga: zwracasz towary wypożyczone przez innego kontrahenta: \n @1 \n Czy na pewno chcesz kontynuować?", ArticlesHelper.Instance.GetItemNamesAsString(itemsBorrowedByDifferentAccounts)) != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// With silent set (as from the Leave handlers), errors are shown only as icons. For a
        /// rental, the from date must be strictly before the to date; equal timestamps fail. The
        /// from date must also be earlier than the earliest related return. For a return, the to
        /// date must be later than the latest related rental. db.ERROR_DATE from the DAO means
        /// there is no related document.
        /// </summary>
        private bool VerifyDocumentDates(bool silent)
        {
            errorProvider.SetError(DtpDateFrom, "");
            errorProvider.SetError(DtpDateTo, "");

            if (DocType == RRM.Wypozyczenie && DtpDateFromValue >= DtpDateToValue)
            {
                string msgTxt = T.R("Data wypożyczenia musi być wcześniejsza niż data zwrotu.");
                errorProvider.SetError(DtpDateFrom, msgTxt);
                errorProvider.SetError(DtpDateTo, msgTxt);
                if (!silent)
                    MsgBox.ShowWarningT(msgTxt);
                return false;
            }

            // For a rental the document date checked below is the from date, and for a return it
            // is the to date; any other type passes db.ERROR_DATE. VerifyDocumentDate signals a
            // rejected date by throwing.
            DateTime dtpDateVal = db.ERROR_DATE;
            if (DocType == RRM.Wypozyczenie)
            {
                dtpDateVal = DtpDateFromValue;

                DateTime earliestReturnDate = DocDAO.GetEarliestReturnDate(m_document);
                if (earliestReturnDate != db.ERROR_DATE && earliestReturnDate <= DtpDateFromValue)
                {
                    string str = string.Format(T.R("Data nie może być późniejsza niż {0}."), earliestReturnDate);
                    errorProvider.SetError(DtpDateFrom, str);
                    if (!silent)
                        MsgBox.ShowWarningT(str);
                    return false;
                }
            }

            if (DocType == RRM.ZwrotWypozyczenia)
            {
                dtpDateVal = DtpDateToValue;

                DateTime latestRentDate = DocDAO.GetLatestRentDate(m_document);
                if (latestRentDate != db.ERROR_DATE && latestRentDate >= DtpDateToValue)
                {
                    string msg = string.Format(T.R("Data nie może być wcześniejsza niż {0}."), latestRentDate);
                    errorProvider.SetError(DtpDateTo, msg);
                    if (!silent)
                        MsgBox.ShowWarningT(msg);

                    return false;
                }
            }

            try
            {
                 DocDAO.VerifyDocumentDate(DocType, DocID, dtpDateVal);
            }
            catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Niepoprawna data dokumentu: @1", exc.Message);
                return false;
            }

            // For each rental line with a reservation in the period, available stock is on-hand
            // plus returned minus reserved, and the outstanding amount is amount minus returned.
            // Example: on hand 10, returned 2, reserved 5 gives 7 available; an amount of 12
            // leaves 10 outstanding, which is more than 7, so the line conflicts. The answer for
            // the first conflicting line decides the result, and later lines are not checked.
            if (ModuleManager.IsReservationsActive() && DocType == RRM.Wypozyczenie)
            {
                List<DocumentElement> lst = DocDAO.GetElements(DocID);
                foreach (DocumentElement dElement in lst)
                {
                    decimal reservedQty = ArticlesHelper.Instance.CalculateReservation(dElement.ArticleID, DtpDateFromValue, DtpDateToValue);
                    if (reservedQty > 0)
                    {
                        decimal onStock = ArticlesHelper.Instance.OnStock(dElement.ArticleID, DtpDateFromValue);
                        decimal qtyReturnedInRentaEle = DocDAO.GetReturnedQty(dElement.ID);
                        if (onStock + qtyReturnedInRentaEle - reservedQty < dElement.Amount - qtyReturnedInRentaEle)
                        {
                            string msg = Str.FormatMessage(T.R("W wybranym terminie towar @1 jest już zarezerwowany."), ArticlesDAO.Instance.GetArticleName(dElement.ArticleID));
                            errorProvider.SetError(dtpDateTo, msg);
                            errorProvider.SetError(dtpDateFrom, msg);
                            if (!silent)
                                return MsgBox.ShowQuestionT(msg + " " + T.R("Czy na pewno chcesz kontynuować?")) == DialogResult.Yes;
                            else
                                return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A number over 50 characters is marked on the field without a message box. Duplicate
        /// numbers are checked only while IsSaved is false. If the user accepts, a fresh number is
        /// generated for the selected company.
        /// </summary>
        private bool VerifyDocumentNr()
        {
            if (txtNumber.Text.Length > 50)
            {
                string str = string.Format(T.R("Długość numeru dokumentu nie może przekroczyć {0} znaków."), 50);
                errorProvider.SetError(txtNumber, str);
                return false;
            }

            if (IsSaved)
                return true;

            string number = txtNumber.Text;
            if (!DocDAO.VerifyDocumentNumber(number, DocID))
            {
                if (MsgBox.ShowQuestion("Dokument o numerze @1 już istnieje w bazie. Czy zapisać z kolejnym numerem dokumentu?",
                    number) != DialogResult.Yes)
                {
                    return true;
                }
                txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber(DocType, ComboHelper.GetSelectedValueInt(cmbCompany));
            }
            return true;
        }

        /// <summary>
        /// Only new documents, or ones opened with DeleteIfCancel, are deleted, and only if they
        /// were never printed, exported or emailed. When the block setting is on and the user lacks
        /// delete permission, a document with lines is kept but true is returned, so the close goes
        /// on. Declining the confirmation returns false and keeps the form open. Empty documents
        /// are deleted without a prompt, and the lock is released first.
        /// </summary>
        private bool DeleteDocument()
        {
            if (this.IsNew || DeleteIfCancel)
            {
                // Jeżeli dokument został już wydrukowany zachowaj ( nawet jesli jest pusty )
                if (!IsPrinted)
                {
                    int c = DocDAO.GetElementsCount(DocID);
                    if (
                        Ustawienia.BlockDeletingNewDocsIfNoPermissions
                        && c > 0
                        && !PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetDeleteDocumentOperationName(DocType))
                        )
                    {
                        return true;
                    }
                    if (c > 0 && MsgBox.ShowQuestion("Czy usunąć dokument wraz z dodanymi towarami?") != DialogResult.Yes)
                    {
                        return false;
                    }
                    LocksDAO.Instance.ReleaseLock(DocType, DocID);
                    DocDAO.DeleteDocument(DocID);
                }
            }
            return true;
        }

        private void ReloadCompanyAccounts()
        {
            // Fills the company combo, selecting the document's own company and passing the
            // default currency ID.
            ReloadCompanyAccounts(m_document.CompanyID, cmbCompany, Ustawienia.DefaultCurrency.ID);
        }

        private void RefreshStatus()
        {
        }

        /// <summary>
        /// Zmiana daty - sprawdzamy czy nadal wszystko jest na miejscu.
        /// </summary>
        /// <param name="sender">Obiekt generujący zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void dtpDateFrom_Leave(object sender, EventArgs e)
        {
            // Only refreshes the error icons while the user moves between fields; the blocking
            // check happens again in SaveData.
            VerifyDocumentDates(true);
        }

        /// <summary>
        /// Zmiana daty - sprawdzamy czy nadal wszystko jest na miejscu.
        /// </summary>
        /// <param name="sender">Obiekt generujący zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void dtpDateTo_Leave(object sender, EventArgs e)
        {
            // After a valid change of the return date on a return that has lines, the user may
            // recalculate prices. The document is saved first (lines required). Then each
            // non-service line gets new net and gross prices, written to the RentalDocumentLines
            // rows whose IDRelatedDocumentLine equals the line ID. A failed update throws
            // db.LastError, which stops the loop.
            if (!VerifyDocumentDates(true))
                return;

            if (DocType == RRM.ZwrotWypozyczenia && dgElements.GetRowsCount() > 0 && m_document.DateTo != DtpDateToValue)
            {
                if (MsgBox.ShowQuestion("Data zwrotu uległa zmianie. Czy przeliczyć ceny elementów zwrotu?") == DialogResult.Yes)
                {
                    if (!SaveData(true, false))
                        return;

                    try
                    {
                        foreach (int id in DocDAO.GetElementsIDs(DocID))
                        {
                            int itemID = DocDAO.GetElementArticleID(id);

                            bool isService = ArticlesDAO.Instance.IsService(itemID);
                            if (!isService)
                            {
                                decimal priceNet = DocDAO.CalculateRentalReturnElementPrice(id, PricesModes.Netto);
                                decimal priceGross = DocDAO.CalculateRentalReturnElementPrice(id, PricesModes.Brutto);

                                if (!db.SqlNonQueryQ("UPDATE dbo.RentalDocumentLines SET PriceNet = @PriceNet, PriceGross = @PriceGross WHERE IDRelatedDocumentLine = @ID",
                                    new SqlParameter("@PriceNet", priceNet),
                                    new SqlParameter("@PriceGross", priceGross),
                                    new SqlParameter("@ID", id)))
                                    throw new Exception(db.LastError);
                            }
                        }
                        dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                    }
                }
            }

            // Recording the new date means the question is not asked again for the same value. If
            // the check or the save fails, the method returns before this line, so the next Leave
            // compares against the old date again.
            m_document.DateTo = DtpDateToValue;
        }

        /// <summary>
        /// Zwraca zapytanie dokumentu dla szablonu wydruku.
        /// </summary>
        protected string GetTemplateQuery(int templateID)
        {
            // Tokens are replaced in the SQL text. @Lang gets the UI language, and @TemplateLang
            // gets the template's own language, or the UI language when no template is selected
            // (-1).
            string sql;

            if (DocType == RRM.Wypozyczenie)
                sql = db.R("Szablony.14.RentalDocuments.sql");
            else
                sql = db.R("Szablony.15.RentalReturnDocuments.sql");

            string tplLang = T.Language;
            if (templateID != -1)
                tplLang = TemplatesHelper.GetTemplateLanguage(templateID);

            sql = sql.Replace("@ID", DocID.ToString());
            sql = sql.Replace("@Lang", SqlUtils.ToSQLString(T.Language));
            sql = sql.Replace("@TemplateLang", SqlUtils.ToSQLString(tplLang));

            return sql;
        }


        private void ctxGenerateMM_Click(object sender, EventArgs e)
        {
            // The clicked item's target type decides the action; only a transfer continues. If a
            // related transfer already exists, the user is offered to open it instead of creating
            // another. Otherwise a destination warehouse is chosen, the transfer is generated from
            // this document's issue side only, and it is opened with the DeleteIfCancel flag.
            RRM dstDocType = GetMenuItemDstDocumentType(sender, RRM.Paragon);
            if (dstDocType != RRM.PrzesuniecieMM)
                return;

            try
            {
                if (!SaveData(true, false))
                    return;

                if (!ValidateDocumentGeneration(DocID, DocType, dstDocType))
                    return;

                DocumentDAO doc = (DocumentDAO)DocumentDAOFactory.CreateDAO(dstDocType);
                int mmId = doc.FindRelatedDocument(DocID, DocType, dstDocType);
                if (mmId != -1)
                {
                    if (MsgBox.ShowQuestion("Dokument @1 już istnieje. Czy chcesz go otworzyć?", doc.GetNumber(mmId)) == DialogResult.Yes)
                    {
                        Program.g_FormaGlowna.OtworzDokument(mmId, dstDocType);
                    }
                    return;
                }

                frmWarehouseSelect frmChoose = new frmWarehouseSelect();
                if (frmChoose.ShowDialog(this) != DialogResult.OK)
                    return;


                mmId = doc.GenerateWTFromWTDocument(DocID, DocType, dstDocType, DocumentDAO.GenerateWTFromWTDocumentFlags.SourceDocIssueOnly, frmChoose.DstWarehouseID,
                                                    -1);
                Program.g_FormaGlowna.OtworzDokument(mmId, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch(Exception ex)
            {
                if (ParseException(ex))
                    return;

                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// A reservation failure becomes a warning that names the item, its reserved quantity as of
        /// now and its unit. Returning true tells the caller to skip its generic error message.
        /// </summary>
        private bool ParseException(Exception exc)
        {
            if (exc is LMReservationsException)
            {
                LMReservationsException reservationException = exc as LMReservationsException;
                MsgBox.ShowWarning("Nie udało się wykonać operacji ze względu na istniejące rezerwacje towaru @1 na @2 @3.",
                                   reservationException.ItemName,
                                   ArticlesHelper.Instance.CalculateReservation(reservationException.ItemID, DateTime.Now).ToString(Fmt.FormatIlosci()),
                                   ArticlesDAO.Instance.GetArticleUnit(reservationException.ItemID));
                return true;
            }

            return false;
        }

        private void ctxGeneratePAR_Click(object sender, EventArgs e)
        {
            // The fallback type is used when the sender carries no target type of its own.
            RRM dstDocType = GetMenuItemDstDocumentType(sender, RRM.Paragon);
            GenerateSellDocument(dstDocType);
        }

        private void ctxGenerateFV_Click(object sender, EventArgs e)
        {
            RRM dstDocType = GetMenuItemDstDocumentType(sender, RRM.Faktura);
            GenerateSellDocument(dstDocType);
        }

        /// <summary>
        /// A rental that is fully returned cannot be invoiced for unreturned goods. Choosing the
        /// Question algorithm is treated as cancelling. An existing proforma does not block a new
        /// one; the user only has to confirm.
        /// </summary>
        private void ctxGenerateUnreturnedPRO_Click(object sender, EventArgs e)
        {
            if (DocType != RRM.Wypozyczenie)
                return;
            if (!SaveData(true, false))
                return;
            if (!ValidateDocumentGeneration(DocID, DocType, RRM.FakturaProforma))
                return;

            if (DocDAO.IsFullyReturned(DocID))
            {
                MsgBox.ShowWarning("Wypożyczenie zostało w pełni zwrócone.");
                return;
            }

            InvoiceAlgorithms selProformaAlgorithm = UIHelper.GetInvoiceAlgorithm(true);
            if (selProformaAlgorithm == InvoiceAlgorithms.Question)
                return;

            InvoiceDAO doc = new InvoiceDAO();
            int invoiceId = DocDAO.FindRelatedDocument(DocID, DocType, RRM.FakturaProforma);
            if (invoiceId != -1)
            {
                if (MsgBox.ShowQuestion("Powiązany dokument już istnieje: @1. Czy na pewno chcesz kontynuować?", doc.GetNumber(invoiceId)) == DialogResult.No)
                    return;
            }

            try
            {
                invoiceId = DocDAO.GenerateInvoiceForUnreturnedItems(DocID, RRM.FakturaProforma, selProformaAlgorithm);
                // -1 means there was nothing left to invoice. On success, the user may switch to
                // the status set for the fully returned action. Firing the event updates the
                // status combos of open forms, this one included.
                if (invoiceId == -1)
                {
                    MsgBox.ShowWarning("Wypożyczenie zostało w pełni zwrócone.");
                }
                else
                {
                    int statusID = DocDAO.GetStatusForAction(RentalStatusSetUpActions.FireIfFullyReturned);
                    if (statusID != -1 && MsgBox.ShowQuestion("Czy zmienić status zamówienia na @1?", DocDAO.GetStatusName(statusID)) == DialogResult.Yes)
                    {
                        DocDAO.UpdateDocumentStatus(DocID, statusID);
                        DocumentEventManager.Instance.FireRentalDocumentStatusChanged(this, DocumentID);
                    }

                    Program.g_FormaGlowna.OtworzDokument(invoiceId, RRM.FakturaProforma, frmMain.OpenDocumentFlags.DeleteIfCancel);
                }
            }
            catch (Exception exc)
            {
                MsgBox.ShowExceptionMonit(exc);
            }
        }

        /// <summary>
        /// Saves with lines required and validates generation first. An existing related sale
        /// document is offered for opening instead of being generated again. A new one opens with
        /// the DeleteIfCancel flag.
        /// </summary>
        private void GenerateSellDocument(RRM dstDocType)
        {
            try
            {
                if (!SaveData(true, false))
                    return;

                if (!ValidateDocumentGeneration(DocID, DocType, dstDocType))
                    return;

                int invoiceId = DocDAO.FindRelatedDocument(DocID, DocType, dstDocType);
                if (invoiceId != -1)
                {
                    InvoiceDAO doc = (InvoiceDAO)DocumentDAOFactory.CreateDAO(dstDocType);
                    if (MsgBox.ShowQuestion("Dokument @1 już istnieje. Czy chcesz go otworzyć?",
                                            doc.GetNumber(invoiceId)) == DialogResult.Yes)
                    {
                        Program.g_FormaGlowna.OtworzDokument(invoiceId, dstDocType);
                    }

                    return;
                }

                invoiceId = DocDAO.GenerateInvoice(DocID, DocType, dstDocType);

                Program.g_FormaGlowna.OtworzDokument(invoiceId, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                if (ParseException(ex))
                    return;

                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Lists the document's serial numbers that are not in stock. The check passes when the
        /// list is empty or when the user answers Yes.
        /// </summary>
        protected bool VerifySerialsOnStock()
        {
            List<string> errSerials = db.SelectStringList(
                "SerialNumbers.NumbersOutOfStock.sql",
                "Number",
                db.Par("@DocID", DocID));

            if (errSerials.Count > 0 && MsgBox.ShowQuestion("UWAGA: brak jest na stanie następujących numerów seryjnych. Czy chcesz kontynuować? \n\n@1", ListHelper.ToString(errSerials)) !=
                DialogResult.Yes)
                return false;

            return true;
        }

        /// <summary>
        /// Checks stock as of the document's issue date shown on the form; the rest of the flow
        /// matches the serial check.
        /// </summary>
        protected override bool VerifyItemsExceedingStock()
        {
            List<string> errItems = db.SelectStringList(
                "RuchMagazynowy.ItemsExceedingStock.sql",
                "Nazwa",
                db.Par("@DocDate", DtpDateValue),
                db.Par("@DocID", DocID));

            if (errItems.Count > 0 && MsgBox.ShowQuestion("UWAGA: brak stanów magazynowych dla poniższych towarów. Czy chcesz kontynuować? \n\n@1", ListHelper.ToString(errItems)) !=
                DialogResult.Yes)
                return false;

            return true;
        }

        #region Zwroty

        /// <summary>
        /// Only a return can generate a rental. Serial numbers must be in stock (or confirmed), and
        /// PreGenerateDocument must pass, before the rental is created and opened with the
        /// DeleteIfCancel flag.
        /// </summary>
        private void ctxGenerateWY_Click(object sender, EventArgs e)
        {
            if (!SaveData(true, false))
                return;

            if (DocType != RRM.ZwrotWypozyczenia) return;

            if (!VerifySerialsOnStock())
                return;

            if (!PreGenerateDocument(true, false, RRM.Wypozyczenie))
                return;

            try
            {
                int rentId = DocDAO.GenerateRentalFromRentalReturn(DocID);
                Program.g_FormaGlowna.OtworzDokument(rentId, RRM.Wypozyczenie, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                if (ParseException(ex))
                    return;

                MsgBox.ShowWarningOrError(ex, "Błąd: @1", ex.Message);
            }


        }

        /// <summary>
        /// A return can be generated only from an accepted rental that is not yet fully returned.
        /// The new return opens with the DeleteIfCancel flag, and the status manager is told about
        /// it so that the rental's status can follow.
        /// </summary>
        private void ctxGenerateRentalReturnDoc_Click(object sender, EventArgs e)
        {
            if (!SaveData(true, false))
                return;

            if (DocType != RRM.Wypozyczenie) return;

            if (!ValidateDocumentGeneration(DocID, DocType, RRM.ZwrotWypozyczenia))
                return;

            if (!DocDAO.IsDocumentAccepted(DocID, DocType))
            {
                MsgBox.ShowWarning("Nie można zwracać towarów z wycofanych wypożyczeń.");
                return;
            }

            try
            {
                if (DocDAO.IsFullyReturned(DocID))
                {
                    MsgBox.ShowWarning("Wypożyczenie zostało już całkowicie zwrócone.");
                    return;
                }

                int rentRetId = DocDAO.GenerateRentalReturnDocument(DocID);
                Program.g_FormaGlowna.OtworzDokument(rentRetId, RRM.ZwrotWypozyczenia, frmMain.OpenDocumentFlags.DeleteIfCancel);
                RentalStatusManager.Instance.RentalReturnDocumentChanged(rentRetId, RRM.ZwrotWypozyczenia);
            }
            catch (LMException ex)
            {
                MsgBox.ShowError("Błąd: @1", ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// For rentals, only the combo selection changes. The status set for the rented action is
        /// stored by the next SaveData, not here. Returns pass the event on to the status manager.
        /// </summary>
        private void RentalDocumentPrinted()
        {
            if (DocType == RRM.Wypozyczenie)
            {
                int statusID = DocDAO.GetStatusForAction(RentalStatusSetUpActions.FireIfRented);
                if (statusID != -1)
                    ComboHelper.SelectItemWithValue(cmbStatus, statusID);
            }
            else if (DocType == RRM.ZwrotWypozyczenia)
                RentalStatusManager.Instance.RentalReturnDocumentPrinted(DocID, DocType);
        }

        #endregion

        /// <summary>
        /// Saves first, because the import writes lines to this document's ID. The
        /// barcode-plus-serial question is asked only when serial numbers are enabled. The import
        /// window is non-modal, so the grid reloads when its ImportDone event fires.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            bool hasSNsSameAsBarcode = false;
            if (Ustawienia.NumerySeryjne && MsgBox.ShowQuestion("Czy importowane dane obsługują numery seryjne w formacie <Kod kreskowy>+<SN>?") == DialogResult.Yes)
                hasSNsSameAsBarcode = true;

            // The import uses the document's issue date as shown on the form.
            frmRentalImport frmImport = new frmRentalImport(DocID, DocType, DtpDateValue, hasSNsSameAsBarcode);
            frmImport.ImportDoneEventHandler += frmRentalImport_ImportDoneEventHandler;
            Program.g_FormaGlowna.OtworzFormeMDI(frmImport);
        }

        private void frmRentalImport_ImportDoneEventHandler(object sender, EventArgs e)
        {
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void cmbCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            // The base class regenerates the document number when the company changes.
            base.UpdateNumberOnCmbCompanySelectedIndexChanged(cmbCompany, txtNumber);
        }

        private void btnTemplates_Click(object sender, EventArgs e)
        {
            // Templates are only viewed here. The combo is reloaded afterwards in case templates
            // were added or removed.
            frmTemplates frm = new frmTemplates(TemplateMode.View,
                m_manager.GetTemplateType());
            frm.ShowDialog(this);
            ReloadTemplates();
        }

        private void lormenexAccount_Load(object sender, EventArgs e)
        {
            // Shows the selected contractor's tooltip, or clears it when none is selected
            // (int.MinValue).
            if (lormenexAccount.SelectedID != int.MinValue)
                SetToolTipForAccount(lormenexAccount);
            else
                lormenexAccount.ClearToolTip();
        }

        private void btnRentalHistoryForAccount_Click(object sender, EventArgs e)
        {
            // The history report is opened with the selected contractor pre-filled, or unfiltered
            // when none is selected.
            frmRentalHistoryReport frm = new frmRentalHistoryReport();
            if (!lormenexAccount.NothingSelected)
                frm.InitAccountID = lormenexAccount.SelectedID;
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        private void lormenexAccount_SelectedItemChanged(object sender, EventArgs e)
        {
            // For rentals, the supply address combo is rebuilt for the new account, and its Tag is
            // cleared.
            if (DocType == RRM.Wypozyczenie)
            {
                ManageAccountSupplyAddressCombo(lormenexAccount.SelectedID, pnlAccount, lormenexAccount, lblContractor);
                if (CmbSupplyAddr != null)
                    CmbSupplyAddr.Tag = "";
            }

            if (lormenexAccount.NothingSelected)
                return;

            int newAccountID = lormenexAccount.SelectedID;

            // Prices are recalculated only for rentals, after Load, for LORMENEX change events,
            // and where price lists are supported. The new account must have a price list of the
            // rental type.
            if (DocType == RRM.Wypozyczenie
                && m_initialized
                && e is LORMENEXItemChangedEventArgs
                && PriceListHelper.IsPriceListSupported(DocType))
            {
                int newPriceListID = ContractorDAO.Instance.GetPriceList(newAccountID);
                if (newPriceListID == -1
                    || PriceListsDAO.Instance.GetPriceListType(newPriceListID) != Logika.Model.Prices.PriceListTypes.Rental)
                    return;

                // OldValue is cast to int without a null check. Every LORMENEXItemChangedEventArgs
                // raised here is expected to carry the previous id.
                int oldAccountID = (int)((LORMENEXItemChangedEventArgs)e).OldValue;

                // The helper picks the lines whose prices differ between the old and new
                // contractor. Recalculating is refused while returns exist, because returned lines
                // would no longer match. Lines with no price in the new list (Price.Empty) keep
                // their prices.
                List<DocumentElement> toBeRecalculated = PriceListHelper.SelectDocumentElementsToBeRecalculated(oldAccountID, newAccountID, Dao.GetElements(DocID), Ustawienia.DefaultCurrency.ID);
                if (toBeRecalculated != null && toBeRecalculated.Count > 0)
                {
                    if (DocDAO.ExistReturnDocuments(DocID))
                    {
                        MsgBox.ShowWarning("Uwaga: nie można przeliczyć cen zgodnie z cennikiem nowego kontrahenta ze względu na istniejące zwroty z tego wypożyczenia.");
                        return;
                    }
                    if (MsgBox.ShowQuestion("Czy przeliczyć ceny zgodnie z cennikiem nowego kontrahenta?") ==
                        DialogResult.Yes)
                    {
                        try
                        {
                            foreach (RentalDocumentElement elem in toBeRecalculated)
                            {
                                Logika.Model.Prices.Price rent = PriceListsDAO.Instance.GetPrice(newPriceListID, elem.ArticleID, false, elem.VatRateID);
                                if (rent != Logika.Model.Prices.Price.Empty)
                                {
                                    DocDAO.UpdateElement(elem.RentalDocLineID, "PriceNet", rent.Net);
                                    DocDAO.UpdateElement(elem.RentalDocLineID, "PriceGross", rent.Gross);
                                }
                            }
                            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                        }
                        catch (Exception ex)
                        {
                            MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                        }
                    }
                }
            }
        }

        private void btnAccountEdit_Click(object sender, EventArgs e)
        {
            if (!lormenexAccount.NothingSelected)
            {                
                // Opens the contractor's record only when one is selected.
                FormDispatcher.OpenAccountForm(lormenexAccount.SelectedID);
            }
        }

        private void btnAddSN_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            // Manual serial entry works only with global serial uniqueness; the same rule decides
            // the button's visibility in Load.
            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
                return;

            try
            {
                frmSelectSerials frmSerials;
                // For a return with a contractor chosen, the serial picker is also given that
                // contractor's ID. The date used is m_document.Date, which the SaveData above has
                // just refreshed from the form.
                if (DocType == RRM.ZwrotWypozyczenia && !lormenexAccount.NothingSelected)
                {
                    frmSerials = new frmSelectSerials(DocType, m_document.Date, lormenexAccount.SelectedID);
                }
                else
                {
                    frmSerials = new frmSelectSerials(DocType, m_document.Date);
                }
                if (DocType == RRM.Wypozyczenie)
                    frmSerials.SubTitle = T.R("Wprowadź numery seryjne towarów które chcesz wypożyczyć:");
                else if (DocType == RRM.ZwrotWypozyczenia)
                    frmSerials.SubTitle = T.R("Wprowadź numery seryjne towarów które chcesz zwrócić:");

                if (frmSerials.ShowDialog() == DialogResult.OK)
                {
                    m_manager.AddItemsForSerials(DocID, m_document.Date, -1, -1, frmSerials.SerialNumbers);
                    dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
                }
            }catch (Exception exc)
            {
                MsgBox.ShowError(exc, "Operacja nie powiodła się: @1", exc.Message);
            }
        }

        private void btnItemChange_Click(object sender, EventArgs e)
        {
            // Uses every row of the grid, not just the selection. Each line is mapped to its item
            // ID, so an item that appears on several lines is passed more than once.
            List<object> articlesIDs = new List<object>();
            foreach (var x in dgElements.FetchAllRowsIDs())
                articlesIDs.Add(DocDAO.GetElementArticleID((int)x));
            frmUpdateArticlesWizard frmW = new frmUpdateArticlesWizard(articlesIDs);
            if (frmW.ShowDialog() == DialogResult.OK)
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void frmRentalDocEdit_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the stretched account lookup from overlapping the buttons to its right after a
            // resize.
            EnsureSpannedControlDontHideNeighbours(lormenexAccount, btnAddContractor);
        }

        protected override void OnFieldChanged(DocumentFields fields, Logika.Model.Documents.DocumentID docID)
        {
            // Reacts only when the Account flag is set. The account is read again from the
            // database, and -1 becomes int.MinValue, which the lookup treats as no selection.
            if ((fields & Account) == Account)
            {
                int accountID = Dao.GetAccountID(docID.ID);
                lormenexAccount.SelectedID = (accountID == -1) ? int.MinValue : accountID;
            }
        }

        private void docStatusStrip_AcceptDocumentEventHandler(object sender, EventArgs e)
        {
            ModifyRentalOperator(true);
        }

        private void docStatusStrip_RollbackDocumentEventHandler(object sender, EventArgs e)
        {
            ModifyRentalOperator(false);
        }

        private void ModifyRentalOperator(bool accept)
        {
            // Applies only to rentals when rollback is allowed. Acceptance or rollback is refused
            // while returns exist for the rental. After either action, the strip is refreshed to
            // show the new state.
            if (!Ustawienia.AllowRollbackRentalDocuments || DocType != RRM.Wypozyczenie) return;

            if (DocDAO.ExistReturnDocuments(DocID))
            {
                MsgBox.ShowWarning("Nie można wycofywać wypożyczeń dla których istnieją zwroty.");
                return;
            }

            try
            {
                if (accept)
                    DocDAO.AcceptDocument(DocID, DocType, true);
                else
                    DocDAO.RollbackDocument(DocID, DocType);

                RefreshDocStatusStrip();
            }
            catch (Exception exc)
            {
                MsgBox.ShowExceptionMonit(exc);
            }
        }

        private void RefreshDocStatusStrip()
        {
            if (DocType != RRM.Wypozyczenie || !Ustawienia.AllowRollbackRentalDocuments) return;
            docStatusStrip.RefreshStripControls();
        }

        private void btnPayments_Click(object sender, EventArgs e)
        {
            // Musimy dopilnować, aby po zapisaniu do wyboru zostal wybrany wyjściowy z combo, a nie nowo dodany.
            object selected = cmbPayment.SelectedValue;
            // The payment types editor also edits an integer Days column. The combo is then
            // rebound to show any added or removed types.
            frmComboItemsEdit frmPT = new frmComboItemsEdit(T.R("Rodzaje płatności"), T.R("Rodzaj płatności"),
                "PaymentTypes", 100, "IDPaymentType", "Name", "IsDefault", null, Resources.platnosc_16);
            frmPT.AdditionalColumns.Add(new ComboItemsEditColumnData("Days", T.R("Liczba dni"),
                            ComboItemsEditColumnDataTypes.Int));
            frmPT.ShowDialog(this);

            db.BindCombo(cmbPayment, "PaymentTypes.Payments.sql", "IDPaymentType", "Name");
            cmbPayment.SelectedValue = selected;
        }
    }
}
