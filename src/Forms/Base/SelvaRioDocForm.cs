/*
 * Base class for document editor windows. It holds the edited document's ID, type, DAO and
 * manager, and gives derived editors shared helpers: menu building, template and company-account
 * combos, credit and blockade checks, printing and PDF export, generating related documents, and
 * settings keys. Every save-dependent action (contractor label, template editor, print, PDF,
 * e-mail, pre-generation checks) first calls the virtual SaveData, which returns false here. So
 * these actions only go ahead once a derived form overrides it. OnLoad, OnFormClosing and
 * DeleteNewDocument handle the window's lifecycle: grid layout, clearing a blocked account,
 * releasing the lock and deleting an unsaved new document.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Controls;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.HintTextBoxNS;
using magazyn.MIRALIO;
using magazyn.Forms.Mails;
using magazyn.Logika;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Modules;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Prices;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Forms.Base
{
    /// <summary>
    /// Bazowa klasa dla okien dokumentów.
    /// </summary>
    public class SelvaRioDocForm: SelvaRioForm
    {
        /// <summary>
        /// Starts at -1 until a derived form assigns the edited document; DocumentID, Dao lookups
        /// and lock release all use this value.
        /// </summary>
        private int m_docID = -1;
        private RRM m_docType;
        private IDocumentDAO m_dao;
        private DocumentManager m_manager;
        /// <summary>
        /// IsNew and DeleteIfCancel are treated alike by VerifyAccount and DeleteNewDocument:
        /// either one marks the document as not yet kept.
        /// </summary>
        private bool m_isNew;
        private bool m_isSaved;
        private bool m_deleteIfCancel;
        private bool m_viewerMode;
        /// <summary>
        /// Only stored and exposed by this class; nothing here reads it.
        /// </summary>
        private bool m_currencyRateChangedDirtyFlag;
        private bool m_skipCloseEvent;
        private bool m_isPrinted;
        /// <summary>
        /// When true, OnFormClosing releases the lock on DocumentID once the close is not
        /// cancelled.
        /// </summary>
        protected bool Locked;
        /// <summary>
        /// Set to true after an admin authorizes a credit-limit overrun in CheckCreditLimit;
        /// nothing in this class resets it, so later checks on this form pass at once.
        /// </summary>
        protected bool ElevatedDebt = false;
        protected Logika.Model.Contractor SelectedContractor;
        /// <summary>true, jeśli formualrz jest otwarty w trybie podglądu archiwum</summary>
        public bool IsArchive { get; protected set; }

        /// <summary>ID dokumendu</summary>
        public virtual DocumentID DocumentID
        {
            // A new DocumentID is built on every read, so it always reflects the current DocID and
            // DocType; derived forms may override it, which also changes which lock OnFormClosing
            // releases.
            get { return new DocumentID(DocID, DocType); }
        }

        /// <summary>ID dokumendu</summary>
        protected int DocID
        {
            get { return m_docID; }
            set { m_docID = value; }
        }

        /// <summary>Typ dokumentu</summary>
        protected RRM DocType
        {
            get { return m_docType; }
            set { m_docType = value; }
        }

        /// <summary>DAO</summary>
        protected IDocumentDAO Dao
        {
            get { return m_dao; }
            set { m_dao = value; }
        }

        /// <summary>Menadżer</summary>
        public DocumentManager Manager
        {
            get { return m_manager; }
            set { m_manager = value; }
        }

        /// <summary>Czy nowy dokument</summary>
        protected bool IsNew
        {
            get { return m_isNew; }
            set { m_isNew = value; }
        }

        /// <summary>Czy zapisano zmiany</summary>
        public bool IsSaved
        {
            get { return m_isSaved; }
            set { m_isSaved = value; }
        }

        /// <summary>
        /// Usunąć dokument przy anulowaniu
        /// </summary>
        public bool DeleteIfCancel
        {
            get { return m_deleteIfCancel; }
            set 
            { 
                // Turning the flag on also clears IsSaved; turning it off leaves IsSaved as it
                // was.
                m_deleteIfCancel = value;
                if (m_deleteIfCancel)
                {
                    m_isSaved = false;
                }
            }
        }

        /// <summary>
        /// Przeglądarka zablokowana - bez mozliwości dodawania elementów
        /// </summary>
        public bool ViewerMode
        {
            get { return m_viewerMode; }
            set { m_viewerMode = value; }
        }

        /// <summary>Flaga - kurs waluty został zmieniony na przypisany do bierzącego dnia, ale jeszcze nie zapisany do DB</summary>
        public bool CurrencyRateChangedDirtyFlag
        {
            get { return m_currencyRateChangedDirtyFlag; }
            set { m_currencyRateChangedDirtyFlag = value; }
        }

        /// <summary>Flaga - pominąć wywołanie pytania w OnFormCLosing</summary>
        public bool SkipCloseEvent
        {
            get { return m_skipCloseEvent; }
            set { m_skipCloseEvent = value; }
        }

        /// <summary>Czy wydrukowano...</summary>
        protected bool IsPrinted
        {
            get { return m_isPrinted; }
            set 
            {
                // IsPrintedChanged is raised only when the value really changes, so assigning the
                // same value twice is silent. The field is written before the event fires, so
                // handlers already see the new value.
                bool fireEvent = false;
                if (m_isPrinted != value)
                {
                    fireEvent = true;
                }
                m_isPrinted = value;
                if (fireEvent)
                {
                    FireIsPrintedChanged();
                }
            }
        }

        /// <summary>
        /// The grid.
        /// </summary>
        public DynamicGridCtrl Grid { get; set; }

        /// <summary>
        /// Pasek narzędzi dla <see cref="DynamicGridCtrl"/>.
        /// </summary>
        public GridToolbarCtrl Toolbar { get; set; }
        /// <summary>
        /// Combo z dostępnymi szablonami.
        /// </summary>
        public ComboBox CmbTemplates { get; set; }
        #region selvaRioForm virtual properties

        /// <summary>Nadaj uprawnienia operacji</summary>
        protected virtual bool AddElementPermission { set { } }
        /// <summary>Nadaj uprawnienia operacji</summary>
        protected virtual bool EditElementPermission { set { } }
        /// <summary>Nadaj uprawnienia operacji</summary>
        protected virtual bool EditElementFromTablePermission { set { } }
        /// <summary>Nadaj uprawnienia operacji</summary>
        protected virtual bool DeleteElementPermission { set { } }

        #endregion

        #region Events

        /// <summary>
        /// Raised through FireIsPrintedChanged from the IsPrinted setter, never directly.
        /// </summary>
        protected event EventHandler IsPrintedChanged;

        #endregion

        /// <summary>Pobierz domyślny formularz wydruku dla danego typu dokumentu</summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        protected int GetDefaultTemplate(RRM docType)
        {
            // Combines the given type with the account currently stored for DocID, so Dao and
            // DocID must be set before calling.
            return TemplatesHelper.GetDefaultTemplate(docType, this.Dao.GetAccountID(DocID));
        }

        /// <summary>
        /// Wykonaj weryfikację daty dla tworzonego dokumentu. Tj. sprawdź, czy dokument nie przekracza 
        /// terminu ostatniej inwentaryzacji obwiązkowej (w razie czego pokazuje błąd).
        /// </summary>
        /// <param name="docType">Typ tworzonego dokumentu</param>
        /// <param name="docDate">Data tworzonego dokumentu</param>
        /// <returns>true jeśli operacja może być kontynuowana (nie wykryto błędu; błąd ewentualnie wyświetlony), false jeśli należy przerwać operację</returns>
        protected bool VerifyDocumentDate(RRM docType, DateTime docDate)
        {
            // Only LMLogicDateException is turned into a warning and a false result; any other
            // exception from the manager factory or the check propagates to the caller.
            try
            {
                DocumentManagerFactory.CreateManager(docType).VerifyBlockingDocumentDate(docDate);
                return true;
            }
            catch (LMLogicDateException ex)
            {
                MsgBox.ShowWarning(ex.Message);
                return false; ;
            }
        }

        /// <summary>Metoda weryfikuje, czy istnieje blokada dla wybranego kontrahenta i wyświetla komunikat błędu</summary>
        protected bool VerifyAccount(int accountID)
        {
            // A negative ID (for example -1 for "no account") is never checked and always passes.
            if (accountID < 0)
            {
                return true;
            }

            // The blockade is only checked for new documents or ones flagged DeleteIfCancel;
            // editing an existing, kept document is never blocked here.
            if (IsNew || DeleteIfCancel)
            {
                object msg;
                if (AccountBlockadesHelper.IsBlocked(accountID, DocType, out msg))
                {
                    MsgBox.ShowWarning("Blokada tworzenia dokumentu dla kontrahenta @1: @2", ContractorDAO.Instance.GetContractorName(accountID), msg);
                    return false;
                }
            }

            return true;
        }

        /// <summary>Dodaje do podanego menu kontekstowego next pozycji
        /// - generowanie dokumentu bazowanego (podbieg do metody schowanej niżej)
        /// </summary>
        /// <param name="ctxMenu"></param>
        /// <param name="dstDocType"></param>
        /// <param name="eventHandler"></param>
        /// <returns> Zwraca handler "obsługiwany" tylko w klamrze kontekstowej itemów typu base doc puste o ile takiego nie ma</returns>
        protected LMToolStripMenuItem AddGenerateMenuItem(ContextMenuStrip ctxMenu, RRM dstDocType, EventHandler eventHandler)
        {
            // Shortest overload: the target type itself is included and no postfix is added.
            return AddGenerateMenuItem(ctxMenu, dstDocType, eventHandler, true, null);
        }

        /// <summary>Dodaje do podanego menu kontekstowego next pozycji
        /// - generowanie dokumentu bazowanego (podbieg do metody schowanej niżej)
        /// </summary>
        /// <param name="ctxMenu"></param>
        /// <param name="dstDocType"></param>
        /// <param name="eventHandler"></param>
        /// <param name="addItemAlsoForBaseType">Jeśli control obsługuje też typ bazowy dokumenty, to również ja dopisz do menu</param>
        /// <returns> Zwraca handler "obsługiwany" tylko w klamrze kontekstowej itemów typu base doc puste o ile takiego nie ma</returns>
        protected LMToolStripMenuItem AddGenerateMenuItem(ContextMenuStrip ctxMenu, RRM dstDocType, EventHandler eventHandler, bool addItemAlsoForBaseType)
        {
            // Casting null to string selects the five-argument overload rather than recursing into
            // this one.
            return AddGenerateMenuItem(ctxMenu, dstDocType, eventHandler, addItemAlsoForBaseType, (string)null);
        }

        /// <summary>Dodaje do podanego menu kontekstowego next pozycji
        /// - generowanie dokumentu bazowanego (podbieg do metody schowanej niżej)
        /// </summary>
        /// <param name="ctxMenu"></param>
        /// <param name="dstDocType"></param>
        /// <param name="eventHandler"></param>
        /// <param name="addItemAlsoForBaseType">Jeśli control obsługuje też typ bazowy dokumenty, to również ja dopisz do menu</param>
        /// <param name="itemTextPostfix">Przyrostek (dodawany po myślniku) elementu menu</param>
        /// <returns> Zwraca handler "obsługiwany" tylko w klamrze kontekstowej itemów typu base doc puste o ile takiego nie ma</returns>
        protected LMToolStripMenuItem AddGenerateMenuItem(ContextMenuStrip ctxMenu, RRM dstDocType, EventHandler eventHandler, bool addItemAlsoForBaseType, string itemTextPostfix)
        {
            // Stays null unless some entry in the list has the same TypeID as dstDocType. With
            // addItemAlsoForBaseType false, that only happens if a child type shares that TypeID.
            LMToolStripMenuItem baseItem = null;
            // Items are added in list order: the target type first (when requested), then its
            // child types as DocumentTypeManager returns them.
            List<RRM> types = new List<RRM>();
            if (addItemAlsoForBaseType)
            {
                types.Add(dstDocType);
            }
            types.AddRange(DocumentTypeManager.Instance.GetChildTypesFor(dstDocType));
            
            foreach (RRM typ in types)
            {
                string txt = DocumentTypeManager.Instance[typ].ShortName;
                
                // Only basic types have their ShortName passed through T.R; the ShortName of other
                // types is used as it is.
                if (typ.IsBasicType())
                {
                    txt = T.R(txt); // tłumacz przedrostek "generuj" gdy dokument bazowy
                }
                
                LMToolStripMenuItem item = new LMToolStripMenuItem();
                item.Text = T.R("Generuj") + " " + txt;
                // ShortText is copied before the postfix is appended, so ShortText never carries
                // the " - postfix" part.
                item.ShortText = item.Text; // wazne dla withouttext w toolbar'ze!
                if (!Str.IsEmpty(itemTextPostfix))
                {
                    item.Text = item.Text + " - " + itemTextPostfix;
                }
                // Every item shares the same handler; Tag stores the item's type so the handler
                // can tell which one was clicked through GetMenuItemDstDocumentType.
                item.Click += eventHandler.Invoke;
                item.Tag = typ;
                ctxMenu.Items.Add(item);
                if (typ.TypeID == dstDocType.TypeID)
                {
                    baseItem = item;
                }
            }
            return baseItem;
        }

        /// <summary>
        /// Zastępczo używany sposób pobranie typu dokumentu docelowego z menu obiektu
        /// </summary>
        /// <param name="senderMenuItem"></param>
        /// <returns></returns>
        protected RRM GetMenuItemDstDocumentType(object senderMenuItem, RRM defaultType)
        {
            // Returns defaultType when the sender is not a ToolStripMenuItem or its Tag does not
            // hold an RRM, for example when the same handler is wired to a plain button.
            if ((senderMenuItem is ToolStripMenuItem) && ((ToolStripMenuItem)senderMenuItem).Tag is RRM)
            {
                return (RRM)((ToolStripMenuItem)senderMenuItem).Tag;
            }
            else
            {
                return defaultType;
            }
        }

        /// <summary>Markuje dokument jako zmieniony, jeśli wystąpiła zmiana w danych wpływających na wydruk </summary>
        private void FireIsPrintedChanged()
        {
            // With no subscribers the event field is null and nothing is raised.
            if (IsPrintedChanged != null)
            {
                IsPrintedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Po załadowaniu okna.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // KeyPreview lets the form's OnKeyDown see Insert before the focused child control
            // does, so the add-row shortcut works from anywhere in the window.
            this.KeyPreview = true;
            base.OnLoad(e);
            // Some editors' designers (rental and return, reservation, weight, custom document) put the lines in the
            // last row of a table with no Percent row: .NET gives that row the height left over, Mono keeps its 20 px.
            Control cell = Grid;
            // Walks up from Grid to the control whose parent is a TableLayoutPanel, which is the
            // cell holding the grid. If Grid is null or no such panel exists, cell and table end
            // up null and the layout stays untouched.
            while (cell != null && !(cell.Parent is TableLayoutPanel))
                cell = cell.Parent;
            TableLayoutPanel table = cell == null ? null : (TableLayoutPanel)cell.Parent;
            // Changes the style only when the grid's cell is in the last row and no row uses
            // Percent. Example: styles Absolute, AutoSize, Absolute with the grid in row 2 turns
            // row 2 into Percent 100, so it takes the remaining height.
            if (table != null && table.GetRow(cell) == table.RowStyles.Count - 1
                && table.RowStyles.Cast<RowStyle>().All(style => style.SizeType != SizeType.Percent))
                table.RowStyles[table.RowStyles.Count - 1] = new RowStyle(SizeType.Percent, 100F);
            // The layout fix above also runs in the designer; everything after this line reads the
            // database, so it is skipped in design or permissions-design mode.
            if (DesignMode || IsPermissionsDesignMode) return;

            if (Grid != null)
            {
                // The text depends on IsNew and the document type's Name, and mentions Insert,
                // which OnKeyDown maps to the toolbar's add-row button.
                Grid.NoRowsLabel = (IsNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ")
                    + T.R(DocumentTypeManager.Instance[DocType].Name) + Environment.NewLine +
                    T.R("Naciśnij [Insert] aby dodać towary");
            }
            
            // For a DeleteIfCancel document whose stored account is blocked for DocType, the
            // account is cleared to -1 in the database. OnFieldChanged then tells the derived form
            // to refresh its account field.
            if (DeleteIfCancel)
            {
                int customerID = Dao.GetAccountID(DocID);
                object msg;
                if (customerID != -1 && AccountBlockadesHelper.IsBlocked(customerID, DocType, out msg))
                {
                    MsgBox.ShowWarning("Ze wzlędu na istniejącą blokadę tworzenia dokumentu dla kontrahenta @1: @2, pole 'kontrahent' na bieżącym dokumencie jest puste.", ContractorDAO.Instance.GetContractorName(customerID), msg);
                    Dao.SetDocumentAccount(DocID, -1);
                    OnFieldChanged(DocumentFields.Account, DocumentID);
                }
            }
        }

        /// <summary>Virtual method on document changes FROM OUTSIDE (i.e. changes made by individula operations)</summary>
        /// <param name="fields"></param>
        /// <param name="docID"></param>
        protected virtual void OnFieldChanged(DocumentFields fields, DocumentID docID) { }

        /// <summary>
        /// Po potwierdzeniu zamknięcia.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // SkipCloseEvent is set before base.OnFormClosing runs, so it is already in place for
            // whatever the base handler does with it.
            if (IsPermissionsDesignMode) SkipCloseEvent = true;
            base.OnFormClosing(e);
            if (!e.Cancel) //Użytkownik potwierdził opuszczenie okna
            {
                // Runs only when the close goes ahead: the window is hidden and detached from its
                // parent before the lock is released.
                this.Hide();
                this.Parent = null;

                if (Locked)
                {
                    LocksDAO.Instance.ReleaseLock(DocumentID.Type, DocumentID.ID);
                }
            }
        }

        /// <summary>
        /// Po naciśnięciu klawisza 'Insert' (bez modyfikatorów) dodaje nowy wiersz.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Needs an assigned Toolbar; Insert with Shift, Ctrl or Alt held is left alone.
            // base.OnKeyDown runs first either way.
            if (e.KeyCode == Keys.Insert && Toolbar != null && !e.Shift && !e.Control && !e.Alt)
            {
                Toolbar.BtnAddRow.PerformClick();
            }
        }

        /// <summary>Metoda załadowuje szablony</summary>
        /// <param name="cmbTemplate">Combo z szablonami</param>
        /// <param name="templateID">Domyślnie wybrany wzorzec</param>
        /// <param name="templateType">typ dokumentu (RW,WZ itp)</param>
        protected void ReloadTemplates(ComboBox cmbTemplate, int templateID, MIRALIO.UI.Dialogs.TemplateType templateType)
        {
            // Remembered so OnLormenexAccountFocusLeave can later switch the template to the new
            // account's default.
            this.CmbTemplates = cmbTemplate;
            // When T.Language is T.NL or T.CZ, rows whose Lang is T.EN are also kept; for other
            // languages the fallback equals T.Language, so only templates in that language are
            // kept.
            var language = T.Language;
            if (language == T.NL || language == T.CZ)
                language = T.EN;
            // wybrano użytkownikowi załadować tylko wzorce z jego języka
            using (dbReader reader = new dbReader("Szablony.SelectIdNameLangForDocType.sql",
                    db.Par("@IDTypuSzablonu", templateType),
                    db.Par("@DocTypeID", DocType),
                    db.Par("@PopLang", Ustawienia.HideForeignTemplates)))
            {
                List<ComboItem> itemSource = new List<ComboItem>();
                while (reader.Read())
                {
                    int id = reader.ColumnInt("IDSzablonu");
                    // The HideForeignTemplates setting is passed to the query and also applied
                    // here row by row, keeping rows whose Lang matches T.Language or the fallback.
                    if (Ustawienia.HideForeignTemplates)
                    {
                        var lang = reader.Column("Lang");
                        if (lang != T.Language && lang != language)
                            continue;
                    }

                    itemSource.Add(new ComboItem(reader.Column("NazwaSzablonu"), id));
                }
                // Member names are set before DataSource so the binding picks up ComboItem's Text
                // and Value at once.
                cmbTemplate.DisplayMember = "Text";
                cmbTemplate.ValueMember = "Value";
                cmbTemplate.DataSource = itemSource;
            }
            // -1 means "no explicit choice": the default template for m_docType and the document's
            // account is selected.
            if (templateID == -1)
            {
                cmbTemplate.SelectedValue = GetDefaultTemplate(m_docType);
            }
            else
            {
                cmbTemplate.SelectedValue = templateID;
            }
            //zalecane pytanie! jak nie ma wybranego, to trzeba wybrac ... only
            if (cmbTemplate.SelectedValue == null && cmbTemplate.Items.Count > 0)
            {
                cmbTemplate.SelectedIndex = 0;
            }
        }

        /// <summary>Funkcja deleguje załadowanie elementów listy do funkcji <see cref="ReloadCompanyAccounts"/></summary>
        protected void ReloadCompanyAccounts(int companyID, ComboBox cmbCompany, Label lblCompany, int currencyID)
        {
            // Both the combo and its label are hidden unless more than one company account exists.
            ReloadCompanyAccounts(companyID, cmbCompany, currencyID);

            cmbCompany.Visible = lblCompany.Visible = ContractorDAO.Instance.GetCompanyAccountsCount() > 1;
        }
        /// <summary>Funkcja ustawia w combo listę kont firm dostępną do wyboru. W przypadku nowego dokumentu ustawia domyślne konto firmy.</summary>
        protected void ReloadCompanyAccounts(int companyID, ComboBox cmbCompany, int currencyID)
        {
            // The selection is captured before rebinding, because BindCombo replaces the items.
            object selValue = cmbCompany.SelectedValue;
            db.BindCombo(cmbCompany, "RuchMagazynowy.SelectCompanyAccounts.sql", "IDKontrahenta", "NazwaKonta",
                new SqlParameter("@CurrencyID", SqlUtils.Nullable(currencyID)), db.Par("@CurrentCompanyID", companyID));

            // Order of precedence: a new document first gets the main company account, then any
            // earlier selection overrides it, then the first item is used as a last fallback. So a
            // reload after a currency change keeps the user's choice.
            if (m_isNew)
            {
                cmbCompany.SelectedValue = ContractorDAO.Instance.GetMainCompanyAccountID();
            }
            if (selValue != null)
            {
                cmbCompany.SelectedValue = selValue;
            }
            if (cmbCompany.SelectedValue == null && cmbCompany.Items.Count > 0)
            {
                cmbCompany.SelectedIndex = 0;
            }
        }

        /// <summary>Metoda zapisuje dane dokumentu - wykonuje walidację i zapisuje do bazy. Implementacja w klasach pochodnych.</summary>
        /// <param name="checkElements">Czy sprawdzić listę pozycji dokumentu. Dane dokumentu mogą być zapisane bez pozycji.</param>
        /// <param name="reloadDocuments">Przeładuj listę dokumentów po zapisie dokumentu</param>
        /// <returns>true - sukces, false - nieudany zapis danych</returns>
        protected virtual bool SaveData(bool checkElements, bool reloadDocuments) { return false; }


        #region Buttons\Menu

        /// <summary>
        /// Wydruk etykiety dla kontrahenta.
        /// </summary>
        /// <param name="lormenexAccount"></param>
        protected void BtnContractorLabelClicked(HintTextBox lormenexAccount)
        {
            // int.MinValue is the HintTextBox value for "nothing selected", as in
            // OnLormenexAccountFocusLeave.
            int accID = lormenexAccount.SelectedID;
            //wybranie kontrahenta
            if (accID == int.MinValue)
            {
                System.Windows.Forms.MessageBox.Show(T.R("Wybierz kontrahenta"), T.R("Brak wybranego kontrahenta"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //zapisanie danych do bazy
            if (!SaveData(false, false)) //nie sprawdzaj listy pozycji
            {
                return;
            }

            //zebranie danych do wydruku etykiety
            Cursor = Cursors.WaitCursor;
            // The query text is loaded with db.R and its placeholders are replaced by plain text:
            // @Lang with the quoted language, @WHERE_ID with the account ID. The result goes to
            // frmWydrukEtykiet together with the value 2.
            string query = db.R("Szablony.2.Kontrahenci.sql");
            query = query.Replace("@Lang", "'" + T.Language + "'");
            query = query.Replace("@WHERE_ID", accID.ToString());

            using (frmWydrukEtykiet frm = new frmWydrukEtykiet(2, query))
            {
                frm.ShowDialog();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Usunięcie nowego dokumentu
        /// </summary>
        /// <returns></returns>
        protected bool DeleteNewDocument()
        {
            // Returns true when the caller may carry on (deleted, kept by rule, or not new) and
            // false only when the user refuses deletion. New documents that were printed are
            // always kept.
            if (IsNew || DeleteIfCancel)
            {
                if (!IsPrinted)
                {
                    //nowy dokument - jeśli nie wydrukowany, zapytaj czy usunąć
                    int elements = m_dao.GetElementsCount(DocID);
                    // With this setting on, a document with elements and no delete permission is
                    // kept silently, and true lets the close continue.
                    if (Ustawienia.BlockDeletingNewDocsIfNoPermissions && (elements > 0) && !PermissionsDAO.Instance.IsOperationAllowed(OperationNames.GetDeleteDocumentOperationName(DocType)))
                    {
                        return true;
                    }

                    // An empty document is deleted without asking; with elements the user must
                    // confirm, and any answer but Yes returns false.
                    if (elements > 0 && MsgBox.ShowQuestion("Czy usunąć dokument wraz z dodanymi towarami?") != DialogResult.Yes)
                    {
                        return false;
                    }

                    // The lock is released before deletion, so the document's lock is not left
                    // behind.
                    LocksDAO.Instance.ReleaseLock(DocType, DocID);
                    m_dao.DeleteDocument(DocID);
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Zamknięcie okna po wywołaniu OnFormClosing.
        /// </summary>
        /// <param name="skipCloseEvent"></param>
        protected void BeginClose(bool skipCloseEvent)
        {
            // SkipCloseEvent is set first so OnFormClosing sees it. BeginInvoke defers Close until
            // the current message has been handled, so the close does not run in the middle of the
            // calling event.
            SkipCloseEvent = skipCloseEvent;
            this.BeginInvoke(new MethodInvoker(Close));
        }

        #region Template methods

        /// <summary>Otworz edytor wydruków</summary>
        protected bool ShowMiralioSettingsWindow(MIRALIO.UI.Dialogs.TemplateType templateType, int templateID)
        {
            if (!SaveData(false, false))
            {
                return false;
            }

            // Complex templates are refused after saving, so the document is already saved even
            // when the editor does not open.
            if (TemplatesHelper.IsComplexTemplate(templateID))
            {
                MsgBox.ShowWarning("Nie można edytować szablonów złożonych. Aby zmienić szablon złożony, należy edytować szablony składowe.");
                return false;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                MIRALIO.UI.Forms.MIRALIOMainForm miralioMainForm = new MIRALIO.UI.Forms.MIRALIOMainForm();
                // The editor receives the document's template query and the sub-queries sorted
                // like the grid, so it previews this document's data.
                miralioMainForm.Initialize(templateType, db.GetConnection(),
                    Dao.GetTemplateQuery(DocID, DocType, templateID), GetTemplateSubQueries(DocID, DocType));

                // With -1 the editor opens without loading any template.
                if (templateID != -1)
                {
                    miralioMainForm.Open(templateID);
                }
                // The normal cursor comes back before the modal editor is shown; the finally block
                // also restores it if initialization throws.
                Cursor = Cursors.Default;
                miralioMainForm.ShowDialog();
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>Drukuj szablon docelowy</summary>
        protected bool PrintMiralioTemplate(MIRALIO.UI.Dialogs.TemplateType templateType, int templateID)
        {
            if (!SaveData(false, false))
            {
                return false;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                MIRALIO.TemplatePrinting printing = new MIRALIO.TemplatePrinting();
                // An empty error string counts as success; any other text is shown to the user and
                // turns into false.
                string errMsg = printing.PrintTemplate(templateID,
                    Dao.GetTemplateQuery(DocID, DocType, templateID), GetTemplateSubQueries(DocID, DocType), -1);
                Cursor = Cursors.Default;
                if (errMsg != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", errMsg);
                    return false;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>Utwórz PDF do szablonu docelowego</summary>
        protected bool ExportToPdfMiralioTemplate(MIRALIO.UI.Dialogs.TemplateType templateType, int templateID)
        {
            if (!SaveData(false, false))
            {
                return false;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                // The document number, passed through FileUtils.ToProperFileName, becomes the
                // suggested PDF file name.
                var number = Dao.GetNumber(DocID);

                MIRALIO.TemplatePrinting printing = new MIRALIO.TemplatePrinting();
                string errMsg = printing.ExportToPDF(templateID,
                    Dao.GetTemplateQuery(DocID, DocType, templateID), GetTemplateSubQueries(DocID, DocType), 1,
                    new MIRALIO.TemplatePrinting.FileName(FileUtils.ToProperFileName(number), true));
                Cursor = Cursors.Default;
                if (errMsg != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", errMsg);
                    return false;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>Utwórz PDF do szablonu docelowego i wyślij dokument mailem</summary>
        protected bool ExportToPdfAndSendByEmail(MIRALIO.UI.Dialogs.TemplateType templateType, int templateID)
        {
            if (!SaveData(false, false))
            {
                return false;
            }
            // Without an e-mail password for the current user, the method stops before exporting
            // and points to the e-mail settings.
            if (Ustawienia.CurrentUser.EmailPassword == "")
            {
                MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
                return false;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                var number = Dao.GetNumber(DocID); //nr dokumentu
                var accountID = Dao.GetAccountID(DocID); //id kontahenta

                // The PDF goes to the temp directory, named after the document number run through
                // FileUtils.CreateValidPath plus ".pdf". That path is what frmSendEmail receives.
                string fileName = Path.GetTempPath() + FileUtils.CreateValidPath(number) + ".pdf";

                MIRALIO.TemplatePrinting printing = new MIRALIO.TemplatePrinting();
                string errMsg = printing.ExportToPDF(templateID,
                    Dao.GetTemplateQuery(DocID, DocType, templateID), GetTemplateSubQueries(DocID, DocType), 1, new MIRALIO.TemplatePrinting.FileName(fileName, false));
                Cursor = Cursors.Default;
                if (errMsg != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", errMsg);
                    return false;
                }

                //wysyłanie maila
                string mailFrom = db.SqlString("Kontrahent.Email.sql", new SqlParameter("@IDKontrahenta", accountID)); //Email kontrahenta
                frmSendEmail f = new frmSendEmail(fileName, mailFrom, DocID, (int)DocType);
                f.ShowDialog();
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>Pobierz SQLe wszystkich tabel składowych szablonu</summary>
        private MIRALIO.Model.DAO.SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
        {
            // With a grid present, each sub-query's ORDER BY is rebuilt from Grid.SortingInfo
            // (with "@ID" passed along), so printed lines follow the grid's sort. Without a grid
            // the queries stay unchanged.
            var subQueries = Dao.GetTemplateSubQueries(docID, docType);
            if (Grid != null)
            {
                foreach (var subQuery in subQueries)
                {
                    subQuery.Query = TemplatesHelper.SetQueryOrderBy(subQuery.Query, Grid.SortingInfo, new[] { "@ID" });
                }
            }
            return subQueries;
        }

        #endregion

        /// <summary>Metoda weryfikuje dane dokumentu oraz stan magazynowy, wykonywana przed generowaniem nowego dokumentu powiązanego z bieżącym</summary>
        /// <param name="verifyStock">Czy weryfikować stan</param>
        /// <param name="docType">Typ dokumentu docelowego</param>
        /// <returns></returns>
        protected virtual bool PreGenerateDocument(bool verifyStock, RRM docType)
        {
            // The short overload always checks for an existing related document.
            return PreGenerateDocument(verifyStock, true, docType);
        }

        /// <summary>Metoda weryfikuje dane dokumentu oraz stan magazynowy, wykonywana przed generowaniem nowego dokumentu powiązanego z bieżącym</summary>
        /// <param name="verifyStock">Czy weryfikować stan</param>
        /// <param name="verifyDocExistance">Czy weryfikować istnianie powiązanego dokumentu</param>
        /// <param name="docType">Typ dokumentu docelowego</param>
        /// <returns></returns>
        protected virtual bool PreGenerateDocument(bool verifyStock, bool verifyDocExistance, RRM docType)
        {
            // Steps run in order, and each failure stops generation: save with element check,
            // ValidateDocumentGeneration, look for an existing related document, then optional
            // stock check.
            if (!SaveData(true, false))
                return false;

            if (!ValidateDocumentGeneration(DocID, DocType, docType))
                return false;

            if (verifyDocExistance)
            {
                IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
                // -1 means no related document. If one exists, the user may open it, but
                // generation is aborted either way.
                int relOrderID = Dao.FindRelatedDocument(DocID, DocType, docType); //szukaj powiązanego dokumentu
                if (relOrderID != -1)
                {
                    if (MsgBox.ShowQuestion("Powiązany dokument @1 już istnieje. Czy chcesz go otworzyć?", dao.GetNumber(relOrderID)) == DialogResult.Yes)
                    {
                        Program.g_FormaGlowna.OtworzDokument(relOrderID, docType);
                    }
                    return false; //przerwij generowanie dokumentu
                }
            }

            // The base VerifyItemsExceedingStock throws, so passing verifyStock true requires a
            // derived override.
            if (verifyStock && !VerifyItemsExceedingStock())
            {
                return false; //przerwij generowanie dokumentu
            }

            return true;
        }

        /// <summary>
        /// Weryfikuje, czy dokument zawiera towary przewyższające bierzący stan.
        /// </summary>
        /// <returns>true jeśli operacja powiodła się, false w przeciwnym przypadku</returns>
        protected virtual bool VerifyItemsExceedingStock()
        {
            // Derived forms that generate documents with stock checks or raw-material assembly
            // must override this; the base only throws.
            throw new ImplementInChildClassException("VerifyItemsExceedingStock");
        }

        protected virtual void UpdateNumberOnCmbCompanySelectedIndexChanged(ComboBox cmbCompany, TextBox txtNumber)
        {
            // Only new documents get a new number, and only when DocType's number format depends
            // on the company. The number is generated for the selected company with this
            // document's ID set as ExcludeDocumentID.
            if (!IsNew)
            {
                return;
            }

            if (!magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.IsNumberFormatCompanySpecific(DocType))
            {
                return;
            }

            magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumerator docNumberator = new magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumerator(DocType);
            docNumberator.ExcludeDocumentID = DocID;
            txtNumber.Text = docNumberator.Generate(ComboHelper.GetSelectedValueInt(cmbCompany));
        }

        protected void SetToolTipForAccount(HintTextBox lormenexAccount)
        {
            // The tooltip holds the name, the street, the postal code with city and, when present,
            // contact person and phone on a third line; an unknown ID clears it.
            Logika.Model.Contractor contractor = ContractorDAO.Instance.GetContractor(lormenexAccount.SelectedID);
            if (contractor != null)
            {
                string name = contractor.Name;
                string addr = contractor.StreetAddr + Environment.NewLine + contractor.Code + " " + contractor.City;
                string designation = contractor.ContactPerson + " " + contractor.Phone;

                string info = name + Environment.NewLine + addr;

                if (!Str.IsEmpty(designation))
                {
                    info = info + Environment.NewLine + designation;
                }
                lormenexAccount.SetToolTip(info);
            }
            else
            {
                lormenexAccount.ClearToolTip();
            }
        }

        /// <summary>Metoda wykonywana po utracie focusa przez kontrolkę z kontrahentem</summary>
        protected virtual void OnLormenexAccountFocusLeave(HintTextBox lormenexAccount, bool supplier, bool receiver, bool worker)
        {            
            int accountID = lormenexAccount.SelectedID;
            //wprowadzony kontrahent nie istnieje: dodaj nowego
            if (lormenexAccount.NothingSelected && lormenexAccount.Text != "")
            {
                string newRecipient = lormenexAccount.Text;
                lormenexAccount.Text = "";
                if (MsgBox.ShowQuestion("Kontrahent o nazwie @1 nie istnieje. Czy chcesz go teraz utworzyć?", newRecipient) == DialogResult.Yes)
                {
                    frmEdytujKontrahenta f = new frmEdytujKontrahenta(
                        Logika.Accelerators.doctype.get(DocType).AccSupplier, Logika.Accelerators.doctype.get(DocType).AccCustomer, Logika.Accelerators.doctype.get(DocType).AccWorker
                    );
                    f.AccountName = newRecipient;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Only a confirmed dialog puts the new contractor into the box; otherwise
                        // it stays empty.
                        lormenexAccount.SelectedID = f.AccountID;
                    }
                }
            } //zmiana kontrahenta: przepnij szablon na domyślny lub pokaż domyślny w każdym przypadku
            else if (accountID != int.MinValue && CmbTemplates != null)
            {
                int templateID = TemplatesHelper.GetAccountDefaultTemplateID(DocType, accountID);
                if (templateID != -1)
                {
                    ComboHelper.SelectItemWithValue(CmbTemplates, templateID);
                }
            }
        }

        /// <summary>
        /// Returns true when prices were recalculated (or an error struck mid-way), false when
        /// nothing changed. The new account needs a price list (-1 means none), the document type
        /// must support price lists, and the list's type must equal the given one.
        /// </summary>
        protected virtual bool RecalculatePricesOnAccountIDChanged(int newAccountID, int oldAccountID, PriceListTypes type, int currencyID)
        {
            int newPriceID = ContractorDAO.Instance.GetPriceList(newAccountID);
            if (newPriceID == -1)
            {
                return false;
            }

            //Jeżeli typ obecnego cennika i typ cennika nowego kontrahenta nie pasuje: cenników nie można skonwertować
            if (!PriceListHelper.IsPriceListSupported(DocType) || PriceListsDAO.Instance.GetPriceListType(newPriceID) != type)
            {
                return false;
            }

            // PriceListHelper chooses which of the document's elements need new prices for the old
            // and new account and currency; null or empty means no question is asked.
            List<DocumentElement> elements = PriceListHelper.SelectDocumentElementsToBeRecalculated(oldAccountID, newAccountID, Dao.GetElements(DocID), currencyID);

            Price price;
            if (elements != null && elements.Count > 0)
            {
                if (MsgBox.ShowQuestion("Czy przeliczyć ceny zgodnie z cennikiem nowego kontrahenta?") != DialogResult.Yes)
                {
                    return false;
                }

                try
                {
                    foreach (DocumentElement el in elements)
                    {
                        // Elements with no price in the new list (Price.Empty) keep their price;
                        // the others go to UpdatePriceOnAccountIDChangedRecalculation, which does
                        // nothing in this class.
                        price = PriceListsDAO.Instance.GetPrice(newPriceID, el.ArticleID, true);
                        if (price != Price.Empty)
                        {
                            UpdatePriceOnAccountIDChangedRecalculation(el, price, newPriceID);
                        }
                    }

                    return true; //dane zostały odświeżone
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                    // True is returned even after an error because earlier elements may already
                    // hold new prices, so the caller should refresh.
                    return true; //dzieje się sporo rzeczy
                }
            }
            return false;
        }

        /// <summary>
        /// Hook that writes a recalculated price into a document element; derived forms supply the
        /// actual update.
        /// </summary>
        protected virtual void UpdatePriceOnAccountIDChangedRecalculation(DocumentElement el, Price price, int priceListID) { }

        /// <summary>Metoda wykonuje autoasaemblację dla towarów o ile zostały dodane surowce zawarte w recepturach</summary>
        protected void DoAutoAssemblyProducts(int docID, RRM docType, DateTime assemblyDate)
        {
            // Uses a DAO created for docType rather than this form's Dao, and passes the same date
            // as assembly and stock date.
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
            DoAutoAssemblyProducts(docID, docType, assemblyDate, assemblyDate, dao.GetElements(docID));
        }

        protected void DoAutoAssemblyProducts(int docID, RRM docType, DateTime assemblyDate, DateTime stockDate, List<DocumentElement> documentElements)
        {
            // Delegates to Manager, which must be set before calling.
            Manager.DoAutoAssemblyProducts(docType, assemblyDate, stockDate, documentElements);
        }

        protected virtual void GenerateAssembly(RRM dstDocType)
        {
            try
            {
                // The DAO for the target type is used only to inspect the generated document; the
                // generation itself goes through this form's Dao.
                DocumentDAO dao = (DocumentDAO) DocumentDAOFactory.CreateDAO(dstDocType);

                Forms.Utils.frmChoice choice = new Forms.Utils.frmChoice(T.R("Wybierz sposób generowania KM"));
                choice.AddOption(T.R("Generuj jako surowce"), 0, true);
                choice.AddOption(T.R("Generuj jako produkty"), 1, false);
                choice.AddOption(T.R("Generuj pusty dokument"), -1, false);

                // The three options return 0, 1 and -1, which are cast to Trilean below; closing
                // the dialog without OK aborts.
                if (choice.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Trilean asRawMaterials = (Trilean)choice.Result;
                // Trilean.False requires the stock check to pass. Trilean.True requires each
                // element to be a product, asking only once: Yes at the first non-product
                // continues, any other answer aborts.
                if (asRawMaterials == Trilean.False && !VerifyItemsExceedingStock())
                {
                    return;
                }

                if (asRawMaterials == Trilean.True)
                {
                    foreach (DocumentElement el in Dao.GetElements(DocID))
                    {
                        if (!ArticlesDAO.Instance.IsProduct(el.ArticleID))
                        {
                            if (MsgBox.ShowQuestion("Uwaga: dokument zawiera towary nie będące produktami - nie zostaną one dodane do dokumentu wynikowego. Czy na pewno chcesz kontynuować?") == DialogResult.Yes)
                            {
                                break;
                            }
                            return;
                        }
                    }
                }

                // The generated document opens with DeleteIfCancel, so cancelling that new window
                // lets DeleteNewDocument remove it.
                int relIntDocID = ((BaseDocumentDAO)Dao).GenerateAssembly(DocID, dstDocType, asRawMaterials);

                Program.g_FormaGlowna.OtworzDokument(relIntDocID, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
                if (dao.ContainsItemsThatRequireSN(relIntDocID))
                {
                    // Warns that serial-number items were added with quantity 0; the user must
                    // edit the generated document to add serial numbers.
                    MsgBox.ShowWarning("W wygenerowanym dokumencie towary wymagające podania numerów seryjnych zostały dodane z ilością '0'. Aby dodać numery seryjne dla tych towarów, edytuj dokument @1.", dao.GetNumber(relIntDocID));
                }
            }
            catch (Exception ex)
            {
                // Any failure during generation or opening is shown to the user and not rethrown.
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }

        /// <summary>Weryfikacja generowania powiązania dokumentu</summary>
        /// <returns>true - generowanie powiązania możliwe</returns>
        protected virtual bool ValidateDocumentGeneration(int docID, RRM docType, RRM dstDocType)
        {
            // Only invoices, advance invoices, receipts and customer orders as targets, with an
            // account set, get the debit check. The document value counts only when the source
            // type is an order type, read through m_dao as OrderDAO.
            if (dstDocType.In(RRM.Faktura, RRM.FakturaZaliczkowa, RRM.Paragon, RRM.ZamowienieOdOdbiorcy))
            {
                int customerID = Dao.GetAccountID(docID);

                if (customerID != -1)
                {
                    if (!ContractorsHelper.Instance.ValidateAccountDebit(customerID, docType.IsOrderType() ? (m_dao as OrderDAO).GetDocumentValue(docID).Gross : 0))
                    {
                        return false; //przerwij
                    }
                }
            }

            return true;
        }

        protected bool CheckCreditLimit(Logika.Model.Contractor selectedContractor, bool infoMode)
        {
            // Checks the current debt alone, with no document value added.
            return CheckCreditLimit(selectedContractor, infoMode, 0);
        }

        protected bool CheckCreditLimit(Logika.Model.Contractor selectedContractor, bool infoMode, decimal includedDocumentValueAsDebit)
        {
            // Checks in order: no contractor, purchase record, document type outside the credit
            // list, already authorized overrun, or contractor without a credit limit all pass at
            // once.
            if (selectedContractor == null) return true;
            if (DocType.IsPurchaseRecord()) return true;
            if (!DocType.In(RRM.Faktura, RRM.KorektaFaktury, RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa, RRM.ZamowienieOdOdbiorcy))
                return true;

            if (ElevatedDebt) return true;

            if (selectedContractor == null || !selectedContractor.IsCreditLimit) return true;

            decimal currentDebt = ContractorDAO.Instance.GetAccountDebt(selectedContractor.Id);

            // Example: limit 1000, debt 800, document 300 gives 1100 > 1000, so the document-value
            // message is shown. Debt 1200 alone exceeds the limit whatever the document value.
            if (currentDebt > selectedContractor.CreditLimit
                || (includedDocumentValueAsDebit > 0 && currentDebt + includedDocumentValueAsDebit > selectedContractor.CreditLimit))
            {
                var msg = Str.FormatMessage(T.R("Uwaga: dla kontrahenta @1 przekroczono limit kredytu: @2. Zadłużenie wynosi: @3"), selectedContractor.Name, selectedContractor.CreditLimit.ToString(Fmt.FormatCeny()), currentDebt.ToString(Fmt.FormatCeny()));
                if (includedDocumentValueAsDebit > 0)
                {
                    msg = Str.FormatMessage(T.R("Uwaga: wartość bieżącego dokumentu @1 wraz z zadłużeniem kontrahenta @2 przekraczają przyznany limit kredytu: @3"), Fmt.Price(includedDocumentValueAsDebit), Fmt.Price(currentDebt), Fmt.Price(selectedContractor.CreditLimit));
                }

                // In info mode the warning is only shown and false is returned, with no chance to
                // override.
                if (infoMode)
                {
                    MsgBox.ShowWarningT(msg);
                    return false;
                }
                
                // After Continue, a user with the RaisingAccountCreditLimit setting passes
                // directly. Otherwise an admin login is required, and its success sets
                // ElevatedDebt so later checks pass.
                if (MsgBox.Show(msg, T.R("Ostrzeżenie"), MsgBoxButtons.ContinueCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    if (PermissionsDAO.Instance.IsSettingAllowed("RaisingAccountCreditLimit"))
                    {
                        return true;
                    }

                    if (new Forms.Users.frmLogin(Str.FormatMessage(T.R("Autoryzacja limitu kredytu dla @1"), selectedContractor.Name)) { OnlyAdmins = true }.ShowDialog(this) == DialogResult.OK)
                    {
                        ElevatedDebt = true;
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        #region WO-48530

        /// <summary>
        /// Combo z adresami dostawy kontrahenta.
        /// </summary>
        protected ComboBox CmbSupplyAddr { get; set; }

        protected bool SupplyAddrVisible
        {
            get
            {
                // False while the combo has not been created yet.
                return (bool)Csharp.IsNullObj(CmbSupplyAddr?.Visible, false);
            }
            set
            {
                // The setter also changes the label; before the combo exists it does nothing.
                if (CmbSupplyAddr != null)
                {
                    CmbSupplyAddr.Visible = lblSupplyAddr.Visible = value;
                }
            }
        }
        /// <summary>
        /// Created together with CmbSupplyAddr in ManageAccountSupplyAddressCombo and kept for the
        /// form's lifetime.
        /// </summary>
        private Label lblSupplyAddr;

        /// <summary>Zarządzenie widocznością combo adresw dostaw w kontekście CRM.</summary>
        protected void ManageAccountSupplyAddressCombo(int accountID, Panel pnlAccount, HintTextBox lormenexAccount, Label lblAccount)
        {
            //Adres dostay tylko w crm
            if (!ModuleManager.IsCRMActive() || (!DocType.In(RRM.Dostawa, RRM.Sprzedaz, RRM.ZwrotDoDostawcy, RRM.ZwrotOdOdbiorcy) && !DocType.IsInvoiceType() && !DocType.IsOrderType() && !DocType.IsRentalType()))
            {
                return;
            }

            // Heights come from the account box: if its bottom is 25, collapsed is 27 and expanded
            // is 54, leaving room for one more row below it.
            int Interval = 2;
            int collapsedHeight = lormenexAccount.Bottom + Interval;
            int expandedHeight = collapsedHeight * 2;
            // No account, an invalid one, or one with a single supply address collapses the panel,
            // hides the combo and clears its selection.
            if ((accountID <= 0) || (accountID == int.MinValue) || !ContractorDAO.Instance.HasMultiSupplyAddr(accountID))
            {
                pnlAccount.Height = collapsedHeight;
                SupplyAddrVisible = false;
                if (CmbSupplyAddr != null)
                {
                    CmbSupplyAddr.SelectedIndex = -1;
                }
                return;
            }
            else
            {
                if (CmbSupplyAddr == null)
                {
                    // Built once, under the account box with the same left edge and width; the
                    // label copies the account label's size and left edge.
                    CmbSupplyAddr = new ComboBox()
                    {
                        Location = new Point(lormenexAccount.Left, lormenexAccount.Bottom + Interval),
                        Width = lormenexAccount.Width,
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        Tag = "IDSupplyAddress"
                    };

                    lblSupplyAddr = new Label()
                    {
                        Text = T.R("Adres dostawy"),
                        Size = lblAccount.Size,
                        TextAlign = ContentAlignment.MiddleRight,
                        Location = new Point(lblAccount.Left, CmbSupplyAddr.Top)
                    };

                    pnlAccount.Controls.Add(lblSupplyAddr);
                    pnlAccount.Controls.Add(CmbSupplyAddr);
                    // Keeps the address combo enabled together with the account box; attached only
                    // once because the combo is created only once.
                    lormenexAccount.EnabledChanged += (object sender, EventArgs x) => { CmbSupplyAddr.Enabled = lormenexAccount.Enabled; };
                }
                else
                {
                    // On later calls the combo already exists and only needs showing again; a
                    // newly created combo is visible by default.
                    SupplyAddrVisible = true;
                }

                // Addresses are reloaded on each call for the current account; the default address
                // is selected when the query returns something other than -1.
                db.BindCombo(CmbSupplyAddr, "SupplyAddress.Combo.sql", "IDSupplyAddress", "Adres", db.Par("@AccID", accountID));
                int defaultID = db.SqlInt("SupplyAddress.Default.sql", db.Par("@AccID", accountID));
                if (defaultID != -1)
                {
                    CmbSupplyAddr.SelectedValue = defaultID;
                }
                pnlAccount.Height = expandedHeight;
            }
        }
        #endregion

        #region Setting .. full name generation

        /// <summary>Generuj pełną nazwę setting name (tj. z pełną nazwą class i document)</summary>
        /// <returns></returns>
        protected override string GenerateSettingFullName(string settingName)
        {
            // Key is form Name, DocType and setting name joined by dots, so the same form keeps
            // separate settings for each document type. Keys longer than 100 characters throw.
            string settingNameFull = this.Name + "." + DocType + "." + settingName;
            if (settingNameFull.Length > 100) throw new Exception("To long setting name: " + settingNameFull);
            return settingNameFull;
        }

        public override int LoadSettingInt(string name)
        {
            int retInt;
            // The document-type value is used when it parses as an int; otherwise the base class
            // lookup decides.
            if (int.TryParse(Ustawienia.WczytajUstawienie(GenerateSettingFullName(name)), out retInt))
                return retInt;
            
            return base.LoadSettingInt(name);
        }

        protected override string LoadSetting(string name)
        {
            // An empty result means no document-type value is stored, and the base class lookup is
            // used instead.
            string ret = Ustawienia.WczytajUstawienie(GenerateSettingFullName(name));
            if (ret == "") 
                return base.LoadSetting(name);
            return ret;
        }
        #endregion

        #region dedicated-telrifen
        /// <summary>
        /// Zeruj dedykowane kolumny "WZ/WY"
        /// </summary>
        protected void Dedicated_Telrifen_ClearDedicatedColumns()
        {
            // Runs only with IsTelrifen, for Sprzedaz or Wypozyczenie documents that have
            // elements.
            if (!Ustawienia.IsTelrifen) return;
            if (!DocType.In(RRM.Sprzedaz, RRM.Wypozyczenie)) return;
            if (Dao.GetElementsCount(DocID) == 0) return;
            
            try
            {
                List<DedicatedColumn> clearedColumns = new List<DedicatedColumn>();
                List<string> clearedColumnsNames = new List<string>();

                // Only "Towar" dedicated columns flagged ClearAfterWzWyIsSaved are collected;
                // their names are listed in the question to the user.
                foreach (DedicatedColumn column in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar"))
                {
                    if (!column.ClearAfterWzWyIsSaved) continue;
                    clearedColumns.Add(column);
                    clearedColumnsNames.Add(column.Name);
                }

                if (clearedColumns.Count == 0) return;
                if (MsgBox.ShowQuestion("Czy wyczyścić zawartość kolumn @1 dla towarów z bieżącego dokumentu?", ListHelper.ToString(clearedColumnsNames)) != DialogResult.Yes) return;


                foreach (DedicatedColumn columnSrc in clearedColumns)
                {
                    // Each flagged column is set to DBNull on the article of every document
                    // element; the elements are reloaded for each column, and an article on
                    // several lines is updated more than once.
                    foreach (DocumentElement element in Dao.GetElements(DocID))
                    {
                        ArticlesDAO.Instance.Update(columnSrc.Column, element.ArticleID, DBNull.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are shown to the user and not rethrown, so articles updated before the
                // error keep their cleared values.
                MsgBox.ShowError(ex, "Błąd podczas czyszczenia kolumn dedykowanych towarów: @1", ex.Message);
            }
        }

        #endregion
    }
}
