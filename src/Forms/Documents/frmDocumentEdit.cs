/*
 * Edits one warehouse-movement document of a kind given by RodzajRuchowMagazynowych: a header
 * (contractor, date, number, cost group, transport, comment, currency) and a paged grid of its
 * elements. A new document gets a temporary database row in Load through CreateTemporaryID, while
 * an existing one is read by the constructor; InitValues then fills the header, LoadValues reads
 * stored values for existing documents, three static change events are subscribed and
 * InitElementsList binds the grid. Actions that print, export, approve or edit elements first pass
 * through SaveData, which validates date, number and currency before writing the header. Closing
 * by any route other than the Save or Cancel buttons saves when elements exist and deletes the
 * document otherwise. The fields m_documentID, m_documentType and m_documentDAO are shared by
 * nearly every method, and the DAO is cast to a type-specific class where a document kind needs
 * it.
 */
namespace magazyn.Forms.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using magazyn.DynamicGrid.UI.Controls;
    using magazyn.Logika.Binding.Exceptions;
    using magazyn.Logika.DAO;
    using magazyn.Logika.DAO.Documents;
    using magazyn.Logika.Model.Documents;
    using magazyn.Logika.Model.Elements;
    using System.Diagnostics;
    using magazyn.Commons.Utils;
    using magazyn.Commons.Extensions;
    using System.Data.SqlClient;
    using magazyn.Forms.Articles;
    using magazyn.Logika.Modules;
    using magazyn.Forms.Utils;
    using magazyn.Properties;
    using magazyn.GridToolbar.UI;
    using magazyn.Commons.Events;
    using magazyn.Forms.Documents.DocumentElementEdit;
    using magazyn.Formy.EdycjaElementów;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Binding;
    using magazyn.Forms.Reports;
    using magazyn.Forms;
    using magazyn.MIRALIO.Model.DAO;
    using magazyn.MIRALIO.UI.Dialogs;
    using magazyn.MIRALIO.UI.Forms;
    using magazyn.Forms.Currencies;
    using magazyn.MIRALIO;
    using magazyn.Controls;
    using magazyn.Controls.DedicatedColumns;

    /// <summary>
    /// Both constructors set the document fields before InitializeComponent, and the Load handler
    /// relies on them being set; all database work that needs the form's controls waits until Load.
    /// </summary>
    public class frmDocumentEdit : Base.SelvaRioDocForm
        {
        private int m_contractorID;
        private int m_warehouseID;
        /// <summary>
        /// True for documents read from the database and after any successful SaveData; once true,
        /// VerifyDocumentNr no longer checks the number for duplicates.
        /// </summary>
        private bool m_isSaved;
        /// <summary>
        /// Set by the Save and Cancel buttons just before Close so that FormClosing does not save
        /// or delete a second time.
        /// </summary>
        private bool m_skipClosing;
        /// <summary>
        /// These three flags are computed by InitCustomers from the settings and the document kind;
        /// they choose which contractor groups the combo lists and are passed on to the
        /// new-contractor form.
        /// </summary>
        bool m_suppliers;
        bool m_recipents;
        bool m_emploees;
        /// <summary>
        /// Created by DocumentDAOFactory from either the kind or the ID; several methods cast it to
        /// EmissionDAO, InventoryDAO, OpeningBalanceDAO or ArticleShiftDAO, so those casts hold
        /// only for the matching document kinds.
        /// </summary>
        DocumentDAO m_documentDAO;
        /// <summary>
        /// Overwritten from the DAO in the existing-document constructor; for new documents it is
        /// the kind passed to the constructor.
        /// </summary>
        RodzajRuchowMagazynowych m_documentType = RodzajRuchowMagazynowych.Dostawa;
        /// <summary>
        /// Key for every query and DAO call on this form; CreateTemporaryID sets it, and it becomes
        /// -1 when creation fails or the document is deleted.
        /// </summary>
        int m_documentID;
        bool m_isNew = true;
        /// <summary>
        /// For new documents it is replaced by the date read back after the temporary row is
        /// created; it is the date used for stock checks in copy, collector import and the
        /// missing-articles lists.
        /// </summary>
        DateTime m_documentDate = DateTime.Now;
        /// <summary>
        /// Refilled by FillDocument after each successful save, so approve and rollback of an
        /// opening balance work on the saved header.
        /// </summary>
        Logika.Model.Documents.Document m_doc;
        /// <summary>
        /// Rate whose prices the elements currently carry, -1 when none; PostSaveCurrencies
        /// compares the selected rate with it to decide whether to offer a recalculation.
        /// </summary>
        private int m_recentCurrencyRateID = -1;

        /// <summary>
        /// A new DocumentID is built on each read, pairing the current ID with the current kind.
        /// </summary>
        public DocumentID DocumentID
        {
            get { return new DocumentID(m_documentID, m_documentType); }
        }

        /// <summary>
        /// Write-only switch for the header fields and for copy, collector and import. btnAddAll,
        /// btnMIRALIO and the grid toolbar's own add, edit and delete buttons are not affected.
        /// </summary>
        public bool EnableEdit
        {
            set
            {
                cmbContractor.Enabled = value;
                btnAddContractor.Enabled = value;
                btnLabel.Enabled = value;
                dtpDate.Enabled = value;
                txtNumber.Enabled = value;
                cmbGroupOfCosts.Enabled = value;
                cmbTransportKind.Enabled = value;
                txtTransportNumber.Enabled = value;
                txtComment.Enabled = value;
                btnGenerate.Enabled = value;
                btnCopy.Enabled = value;
                btnCollector.Enabled = value;
                btnImport.Enabled = value;
            }
        }

        /// <summary>
        /// True only when currencies are enabled in settings and the document is a Dostawa; for
        /// example a Sprzedaz with currencies enabled gets false, so the currency panel stays
        /// hidden, the currency columns are hidden and VerifyCurrencies passes at once.
        /// </summary>
        private bool UseCurrencies
        {
            get
            {
                if (Ustawienia.UseCurrencies)
                {
                    if (m_documentType == RodzajRuchowMagazynowych.Dostawa)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Konstruktor dla dokumentu nowego
        /// </summary>
        /// <param name="documentKind"></param>
        public frmDocumentEdit(RodzajRuchowMagazynowych documentKind)
        {
            // No database row exists yet for a new document; Load creates the temporary one
            // through CreateTemporaryID.
            m_documentDAO = DocumentDAOFactory.CreateDAO(documentKind);
            m_documentType = documentKind;
            m_isNew = true;
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor dla dokumentu istniejącego w bazie
        /// </summary>
        /// <param name="documentID">Identyfikator dokumentu</param>
        public frmDocumentEdit(int documentID)
        {
            // The DAO is chosen from the stored document, so the kind does not need to be known
            // beforehand.
            m_documentDAO = DocumentDAOFactory.CreateDAO(documentID);
            m_documentID = documentID;

            m_doc = m_documentDAO.GetDocument(new DocumentID(m_documentID, m_documentType));
            m_isNew = false;
            m_isSaved = true;
            // The warehouse is read from the stored movement rather than from the current
            // warehouse, so an existing document keeps its own.
            m_warehouseID = db.SqlInt("RuchMagazynowy.IDMagazynu.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));
            // Replaces the Dostawa default with the stored kind; later calls such as the window
            // title and the grid query depend on it.
            m_documentType = m_documentDAO.GetDocumentType(documentID);
            m_documentDate = m_documentDAO.GetDocumentDate(documentID);

            InitializeComponent();
        }

        /// <summary>
        /// Returns false when the creation script yields -1; Load then reports the error and closes
        /// the form. On success the date and model are read back from the new row.
        /// </summary>
        private bool CreateTemporaryID()
        {
            //utworzenie dokumentu tymczasowego
            m_warehouseID = Magazyny.AktualnyMagazyn.Id;
            // The temporary row is tied to the current warehouse, the document kind and the
            // logged-in user.
            m_documentID = db.SqlInt("RuchMagazynowy.CreateTemporaryID.sql", new SqlParameter("@IDMagazynu", m_warehouseID),
                                                                             new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_documentType),
                                                                             new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            if (m_documentID == -1)
                return false;


            //pobranie daty sysdate z bazy
            m_documentDate = m_documentDAO.GetDocumentDate(m_documentID);

            m_doc = m_documentDAO.GetDocument(new DocumentID(m_documentID, m_documentType));

            return true;
        }        

        /// <summary>
        /// Runs once from Load, after the document ID exists, because the number pattern, the
        /// opening-balance DAO in RefreshGenerateButton and several combos need that ID or the
        /// warehouse.
        /// </summary>
        private void InitValues()
        {
            //wyszukanie wszystkich controlek i tłumaczenie tekstów statycznych
            T.Translate(this);
            T.TranslateMenuStrip(ctxChangePrice.Items);

            //tytuł okna [dokument]
            Text = (m_isNew ? T.R("Nowy dokument:") + " " : T.R("Edycja dokumentu:") + " ") + T.R(Magazyny.RuchyMagazynowe[m_documentType].Name);

            // The print button's caption is replaced by one naming the kind's ShortName only when
            // the language is PL; other languages keep the designer text.
            if (T.Language == "PL")
                btnPrint.Text = T.R("Drukuj") + " " + T.R(Magazyny.RuchyMagazynowe[m_documentType].ShortName);
            
            // The icon is looked up in the localized resources by the kind's ShortName, so each
            // kind needs a matching icon resource.
            Icon = (System.Drawing.Icon)Commons.Utils.ResourcesUtils.GetLocalizedObject(GetType().Assembly, "magazyn.Properties.Resources", Magazyny.RuchyMagazynowe[m_documentType].ShortName);
            // A new document gets its number from the numbering pattern applied to its temporary
            // ID; an existing one shows the stored name.
            if (m_isNew)
            {
                txtNumber.Text = NumeracjaDokumentow.NumeracjaZeWzoru(m_documentID);
            }
            else
                txtNumber.Text = m_documentDAO.GetDocumentName(m_documentID);

            dtpDate.Value = m_documentDate;

            lblGroupOfCosts.Visible = Ustawienia.GrupyKosztow;
            cmbGroupOfCosts.Visible = Ustawienia.GrupyKosztow;
            // The cost-group list is filtered by this document's warehouse and is bound only when
            // the feature is enabled.
            if (Ustawienia.GrupyKosztow)
            {
                cmbGroupOfCosts.BindFromFile("GrupyKosztow.ComboLORMENEX.sql", "IDGrupyKosztow", "Nazwa", new SqlParameter("@IDMagazynu", m_warehouseID));
            }


            lblTransportKind.Visible = Ustawienia.RodzajeTransportu;
            cmbTransportKind.Visible = Ustawienia.RodzajeTransportu;
            txtTransportNumber.Visible = Ustawienia.RodzajeTransportu;

            if (Ustawienia.RodzajeTransportu)
            {
                db.BindCombo(cmbTransportKind, "RodzajTransportu.Combo.sql", "IDRodzajuTransportu", "Nazwa");
            }

            // With both optional features off every control in the extra panel is already hidden,
            // so the whole row is hidden too.
            if (!Ustawienia.GrupyKosztow && !Ustawienia.RodzajeTransportu)
            {
                pnlExtra.Visible = false;
            }

            // The checkbox is shown and pre-checked by the same setting; GetSubQuery reads it to
            // switch printouts to summed positions.
            chkSumDocuments.Visible = Ustawienia.SumowanieNaDokumentach;
            chkSumDocuments.Checked = Ustawienia.SumowanieNaDokumentach;

            RefreshGenerateButton();

            // Offers only document templates whose language matches the current one.
            db.BindCombo(cmbTemplate, "Szablony.SelectLang.sql", "IDSzablonu", "NazwaSzablonu", 
                new SqlParameter("@TemplateType", (int)TemplateType.Dokumenty),
                new SqlParameter("@Lang", T.Language));

            // Preselects the template assigned to this document kind; btnSettings_Click opens that
            // same assigned template.
            cmbTemplate.SelectedValue = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_documentType));

            InitCustomers();
            InitCurrencies();

            WidocznoscKontrolek.UstawDlaObiektu(this);
            // The second call uses a key built from the kind's DbName, an ampersand and m_isNew,
            // for example "…&True" for a new document, so new and existing documents of one kind
            // can differ.
            WidocznoscKontrolek.UstawDlaObiektu(this, Magazyny.RuchyMagazynowe[m_documentType].DbName + "&" + m_isNew);
        }

        /// <summary>
        /// Only called for existing documents, after InitValues, so that the combos already have
        /// their data when the stored values are read into the controls.
        /// </summary>
        private void LoadValues()
        {
            // The filter is built as text, for example "IdRuchuMagazynowego=42".
            MyBinding.Read(this, "IdRuchuMagazynowego=" + m_documentID);

            // Grows the comment box to 15 px per line plus one spare line; for 3 lines it becomes
            // 60 px and the panel 64 px, keeping 4 px around the box.
            if (txtComment.Lines.Length > 1)
            {
                txtComment.Height = 15 * (txtComment.Lines.Length + 1);
                pnlRemarks.Height = txtComment.Height + 4;
            }

            if (UseCurrencies)
            {
                // The stored rate can be selected only while the rate combo is enabled, which
                // RefreshCurrenciesControls allows only for a non-default currency.
                if (cmbCurrencyRates.Enabled) // jak mamy waluty z modulem waluty b.obce to musimy ustawic waluty, ale jak nie mamy modulu, nie mozna ustowic bo cmbrates jest wylaczone
                {
                    cmbCurrencyRates.SelectedValue = db.SqlIntQ("SELECT IDCurrencyRate FROM dbo.RuchMagazynowy WHERE IdRuchuMagazynowego = " + m_documentID);
                }
                // Recording the loaded rate means a later save offers recalculation only if the
                // user actually changes it.
                if (cmbCurrencyRates.SelectedValue != null)
                {
                    m_recentCurrencyRateID = (int)cmbCurrencyRates.SelectedValue;
                }
                RefreshCurrenciesControls();
            }

            ReloadData();
        }

        /// <summary>
        /// Sets the three contractor-group flags from settings and kind; a PrzesuniecieMM can set
        /// both recipients and employees. With no flag set the contractor panel is hidden; for
        /// example a Sprzedaz with the recipients setting lists only recipients.
        /// </summary>
        private void InitCustomers()
        {
            if (Ustawienia.KontrahenciDostawcy)
            {
                if (m_documentType == RodzajRuchowMagazynowych.Dostawa ||
                    m_documentType == RodzajRuchowMagazynowych.ZwrotDoDostawcy)
                {
                    m_suppliers = true;
                }
            }

            if (Ustawienia.KontrahenciOdbiorcy)
            {
                if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz ||
                    m_documentType == RodzajRuchowMagazynowych.ZwrotOdOdbiorcy ||
                    m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
                {
                    m_recipents = true;
                }
            }

            if (Ustawienia.KontrahenciPracownicy)
            {
                if (m_documentType == RodzajRuchowMagazynowych.PrzychodWewnetrzny ||
                    m_documentType == RodzajRuchowMagazynowych.RozchodWewnetrzny ||
                    m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)

                {
                    m_emploees = true;
                }
            }

            if (m_suppliers || m_recipents || m_emploees)
            {
                // The combo is switched to the OnlyLike search and combo mode before binding.
                cmbContractor.SearchAlgorithm = HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.OnlyLike;
                cmbContractor.HintTextBoxMode = HintTextBoxNS.HintTextBoxModes.ComboBox;
                cmbContractor.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                    new SqlParameter("@Odbiorcy", m_recipents),
                    new SqlParameter("@Dostawcy", m_suppliers),
                    new SqlParameter("@Pracownicy",m_emploees));
            }
            else
                pnlCustomer.Visible = false;

            if (m_contractorID != 0)
                cmbContractor.SelectedID = m_contractorID;
        }

        /// <summary>
        /// Also runs again whenever settings change, so every show and hide here is set both ways
        /// rather than only once.
        /// </summary>
        private void InitElementsList()
        {
            dgElements.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
            // Appending the document kind to the session key keeps separate column layouts for
            // each kind.
            dgElements.Session.Key = dgElements.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType;
            
            // Copying is hidden for shifts, corrections and repricings; repricing also loses the
            // collector and import buttons.
            if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM ||
                m_documentType == RodzajRuchowMagazynowych.Korekta ||
                m_documentType == RodzajRuchowMagazynowych.Przecena)
            {
                btnCopy.Visible = false;
            }

            if (m_documentType == RodzajRuchowMagazynowych.Przecena)
            {
                btnCopy.Visible = btnCollector.Visible = btnImport.Visible = false;
            }

            // Add-all is shown only for Sprzedaz and RozchodWewnetrzny, the same kinds
            // btnAddAll_Click accepts.
            if (m_documentType != RodzajRuchowMagazynowych.Sprzedaz && m_documentType != RodzajRuchowMagazynowych.RozchodWewnetrzny)
            {
                btnAddAll.Visible = false;
            }
            
            string query = "";

            // Each group of kinds has its own element query and its own set of extra columns;
            // price columns follow the price-visibility setting in every branch.
            if (m_documentType == RodzajRuchowMagazynowych.Przecena)
            {
                query = "ElementuRuchuMagazynowego.ElementyPrzeceny.sql";
                if (Ustawienia._WidocznoscCen())
                {
                    dgElements.ShowColumn("Cena");
                    dgElements.ShowColumn("Wartość");
                    dgElements.ShowColumn("Wartość Przeceniona");
                }
                else
                {
                    //ukrycie domyślnych początkowych kolumn
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                    dgElements.HideColumn("Wartość Przeceniona");
                }
            }
            else if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
            {
                query = "ElementuRuchuMagazynowego.ElementyPrzesunieciaMM.sql";
                // Shifts show two extra warehouse columns, so the hidden-columns threshold is
                // raised by 2 for them.
                dgElements.HiddenColumnsThreshold += 2;
                if (Ustawienia.WarehouseLocations)
                {
                    dgElements.ShowColumn("Lokalizacja docelowa");
                    dgElements.ShowColumn("Lokalizacje źródłowe");
                }
                else
                {
                    dgElements.HideColumn("Lokalizacja docelowa");
                    dgElements.HideColumn("Lokalizacje źródłowe");
                }
                if (Ustawienia._WidocznoscCen())
                {
                    dgElements.ShowColumn("Cena");
                    dgElements.ShowColumn("Wartość");
                }
                else
                {
                    //ukrycie domyślnych początkowych kolumn
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                }
            }
            else
            {
                if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz ||
                    m_documentType == RodzajRuchowMagazynowych.RozchodWewnetrzny)
                {
                    query = "ElementuRuchuMagazynowego.ElementyWZ.sql";
                }
                else
                {
                    query = "ElementuRuchuMagazynowego.ElementyDokumentu.sql";
                }
                if (Ustawienia._WidocznoscCen())
                {
                    dgElements.ShowColumn("Cena");
                    dgElements.ShowColumn("Wartość");
                }
                else
                {
                    //ukrycie domyślnych początkowych kolumn
                    dgElements.HideColumn("Cena");
                    dgElements.HideColumn("Wartość");
                }
            }

            // Key and link columns are always hidden; ReloadData and the toolbar read the element
            // ID through the key column named in BindFromFile.
            dgElements.HideColumn("IDElementuRuchuMagazynowego");
            dgElements.HideColumn("IDRuchuMagazynowego");
            dgElements.HideColumn("IDTowaru");
            dgElements.HideColumn("IDRodzic");
            if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
            {
                dgElements.ShowColumn("Z Magazynu");
                dgElements.ShowColumn("Do Magazynu");
            }
            else
            {
                dgElements.HideColumn("Z Magazynu");
                dgElements.HideColumn("Do Magazynu");
            }

            // Without currencies the four currency columns are hidden, though the query still
            // receives the currency parameters.
            if (!UseCurrencies)
            {
                dgElements.HideColumn("Cena w walucie obcej");
                dgElements.HideColumn("Wartość w walucie obcej");
                dgElements.HideColumn("Waluta obca");
                dgElements.HideColumn("Waluta bazowa");
            }

            // Footer totals for value and quantity.
            dgElements.AddSummedColumn("Wartość", T.R("Wartość razem:"));
            dgElements.AddSummedColumn("Ilość", T.R("Ilość razem:"));
            // An empty base-currency name is passed when currencies are off; ReloadData rebuilds
            // the same four parameters, so names and values here and there must stay in step.
            string defaultCurr = "";
            if (UseCurrencies)
            {
                defaultCurr = Ustawienia.DefaultCurrency.ShortName;
            }

            // The grid key column is IDElementuRuchuMagazynowego; the document currency is passed
            // as a nullable object, since the currency combo can have no selection.
            dgElements.BindFromFile(query, "IDElementuRuchuMagazynowego",
                new SqlParameter("@RuchMagazynowy", m_documentID),
                new SqlParameter("@IDMagazynu", m_warehouseID),
                new SqlParameter("@BaseCurr",defaultCurr),
                new SqlParameter("@DocCurrID", SqlUtils.NullableObj(cmbCurrencies.SelectedValue))
                );                    
        }

        /// <summary>
        /// The settings and Magazyny events are static, so a handler can still run after the form
        /// is gone; the IsDisposed check guards against that in all three handlers.
        /// </summary>
        private void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                //Forma zamknieta ale odwołanie do modyfikacji nadal istnieje 
                return;
            }
            // A settings change redoes the whole grid setup, because column visibility and buttons
            // depend on settings.
            InitElementsList();
        }

        private void Magazyny_ZmodyfikowanoDaneTowarowEvent(object sender, ZmodyfikowanoDaneTowarowEventArgs e)
        {
            if (IsDisposed)
            {
                //Forma zamknieta ale odwołanie do modyfikacji nadal istnieje 
                return;
            }
            // Article data changed elsewhere: only the element rows are refreshed.
            ReloadData();
        }

        private void Magazyny_ZmodyfikowanoDaneElementowEvent(object sender, ZmodyfikowanoDaneElementowEventArgs e)
        {
            if (IsDisposed)
            {
                //Forma zamknieta ale odwołanie do modyfikacji nadal istnieje 
                return;
            }
            ReloadData();
        }


        /// <summary>
        /// Raised by the import form opened from btnImport_Click once it has added its data.
        /// </summary>
        void frmImportDokumentow_DocumentLoadedEventHandler(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Grid errors are passed to the base form's handler.
        /// </summary>
        private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        #region EventHandlers


        /// <summary>
        /// Order matters: the temporary ID must exist before InitValues numbers the document,
        /// stored values are read after the combos are bound, and the grid is bound last so its
        /// parameters see the final ID, warehouse and currency.
        /// </summary>
        private void frmDocumentEdit_Load(object sender, EventArgs e)
        {
            if (m_isNew) //utwórz nowe ID tymczasowe i inicjuj elementy
            {
                // When the temporary row cannot be created the form closes before any event is
                // subscribed, so FormClosed has nothing live to remove.
                if (!CreateTemporaryID())
                {
                    MsgBox.ShowError("Nie udało się utworzyć dokumentu: @1", db.LastError);
                    Close();
                    return;
                }
            }
            
            InitValues();

            if (!m_isNew) //wczytaj wartości z bazy
            {
                LoadValues();
            }

            // These subscriptions are to static events and are removed in FormClosed.
            Magazyny.ZmodyfikowanoDaneElementowEvent += new Magazyny.ZmodyfikowanoDaneElementowDelegate(Magazyny_ZmodyfikowanoDaneElementowEvent);
            Magazyny.ZmodyfikowanoDaneTowarowEvent += new Magazyny.ZmodyfikowanoDaneTowarowDelegate(Magazyny_ZmodyfikowanoDaneTowarowEvent);
            Ustawienia.ZmodyfikowanoDaneUstawienEvent += new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent);

            InitElementsList();
        }

        /// <summary>
        /// Checks the date as soon as the picker loses focus; an invalid date is reported but the
        /// picker keeps its value, and SaveData checks again.
        /// </summary>
        private void dtpDate_Leave(object sender, EventArgs e)
        {
            if (m_documentID != -1)
                VerifyDate();
        }

        private void btnAddContractor_Click(object sender, EventArgs e)
        {
            // The new-contractor form receives the same group flags as the combo; on OK the new
            // contractor is selected.
            frmEdytujKontrahenta frmKontrahent = new frmEdytujKontrahenta(m_suppliers, m_recipents, m_emploees);

            if (frmKontrahent.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cmbContractor.SelectedID = frmKontrahent.m_idKontrahenta;
            }
        }

        /// <summary>
        /// Saves the header without requiring elements, then exports the chosen template for this
        /// document; an empty returned string means success.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {


            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            // The document ID is put into the template query by text replacement of the
            // placeholder.
            string query = db.R("Szablony.3.Dokumenty.sql");
            query = query.Replace("@IDRuchuMagazynowego", m_documentID.ToString());

            errorProvider.SetError(cmbTemplate, "");

            // A null or non-int value means no template is selected; the error icon and warning
            // point the user to the combo.
            if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                return;
            }

            int templateID;

            Int32.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID);

            // The fifth argument is an empty path here, while btnEmail_Click passes a temp file
            // path.
            string errorMessage = Printing.ExportToPDF(templateID, query, new SubQuery[] { GetSubQuery() }, 1, "");
            if (errorMessage != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", errorMessage);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Like btnPDF_Click, but writes the PDF to a temp file named after the document number,
        /// then opens the mail form with that file and the contractor's address.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            string query = db.R("Szablony.3.Dokumenty.sql");
            query = query.Replace("@IDRuchuMagazynowego", m_documentID.ToString());

            errorProvider.SetError(cmbTemplate, "");

            if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                return;
            }

            int templateID;

            Int32.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID);

            // CreateValidPath turns the document number into a usable file name, and the file goes
            // to the user's temp folder.
            string filepath = System.IO.Path.GetTempPath() + FileUtils.CreateValidPath(txtNumber.Text) + ".pdf";            
            string errorMessage = Printing.ExportToPDF(templateID, query, new SubQuery[] { GetSubQuery() }, 1, filepath);
            if (errorMessage != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", errorMessage);
                return;
            }
            this.Cursor = Cursors.Default;

            // The PDF is created before this check, so without mail settings the file stays in the
            // temp folder and no mail form opens.
            if (Ustawienia.WczytajUstawienie("EmailPassword") == "")
            {
                MsgBox.ShowInfo("Aby wysłać e-mail z dokumentem PDF należy najpierw skonfigurować ustawienia poczty email w menu Program/Ustawienia/email");
                return;
            }

            // With no contractor selected, SelectedID is int.MinValue and is passed to the address
            // lookup as it is.
            string email = db.SqlString("Kontrahent.Email.sql", new SqlParameter("@IDKontrahenta", cmbContractor.SelectedID));
            frmSendEmail frm = new frmSendEmail(filepath,email);
            frm.ShowDialog();
        }

        /// <summary>
        /// Same save and template steps as the PDF export, but prints; FirePrintDocument also
        /// reaches this handler.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            string query = db.R("Szablony.3.Dokumenty.sql");
            query = query.Replace("@IDRuchuMagazynowego", m_documentID.ToString());
            
            errorProvider.SetError(cmbTemplate, "");

            if (cmbTemplate.SelectedValue == null || !(cmbTemplate.SelectedValue is int))
            {
                errorProvider.SetError(cmbTemplate, T.R("Proszę wybrać szablon wydruku."));
                MsgBox.ShowWarning("Proszę wybrać szablon wydruku.");
                return;
            }

            int templateID;

            Int32.TryParse(cmbTemplate.SelectedValue.ToString(), out templateID);

            string errorMessage = Printing.PrintTemplate(templateID, query, new SubQuery[] { GetSubQuery() }, -1);
            if (errorMessage != "")
            {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", errorMessage);
            }

            this.Cursor = Cursors.Default;
        }        

        /// <summary>
        /// Opens the template editor on this document's data; it opens the template assigned to the
        /// document kind rather than the one chosen in the combo.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            MIRALIOMainForm miralioMainForm = new MIRALIOMainForm();
            string query = db.R("Szablony.3.Dokumenty.sql");
            query = query.Replace("@IDRuchuMagazynowego", m_documentID.ToString());
            miralioMainForm.Initialize(TemplateType.Dokumenty, db.GetConnection(), query, new SubQuery[] { GetSubQuery() });

            int sIdSzablonu = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)m_documentType));
            miralioMainForm.Open(sIdSzablonu, -1, T.R("Edytor szablonów dokumentów"));
            miralioMainForm.ShowDialog();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// After saving, dispatches by kind: Remanent approves the inventory, Sprzedaz generates an
        /// invoice, BilansOtwarcia approves or rolls back depending on its current state. Other
        /// kinds do nothing, and RefreshGenerateButton hides the button for them.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (!SaveData(false, false))
                return;

            if (m_documentType == RodzajRuchowMagazynowych.Remanent)
            {
                ApproveInventory();
                return;
            }
            if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz)
            {
                GenerateFV();
                return;
            }
            if (m_documentType == RodzajRuchowMagazynowych.BilansOtwarcia)
            {
                // A fresh DAO is used only to read the approval state; the approve and rollback
                // methods use the form's own DAO.
                OpeningBalanceDAO diOB = new OpeningBalanceDAO();
                if (diOB.IsApproved(m_documentID))
                {
                    RollbackOpeningBalance();
                    return;
                }

                ApproveOpeningBalance();
                return;
            }
        }

        /// <summary>
        /// Saving here requires at least one element; setting m_skipClosing before Close stops
        /// FormClosing from saving again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveData(true, true))
            {
                m_skipClosing = true;
                Magazyny.OdswiezDaneTowarow(this);
                Close();
            }
        }

        /// <summary>
        /// For an existing document without DeleteIfCancel, DeleteDocument returns true without
        /// changes, so the form closes and unsaved header edits are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (DeleteDocument())
            {
                m_skipClosing = true;
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Each Enter grows the box by 15 px, using the line count before the new line is added
        /// plus two; for example 2 lines give 60 px, then 75, 90 and 105. The panel then measures
        /// 109 px, so the next Enter stops growing it.
        /// </summary>
        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (pnlRemarks.Height < 100)
                {
                    txtComment.Height = 15 * (txtComment.Lines.Length + 2);
                    pnlRemarks.Height = txtComment.Height + 4;
                }
            }
        }

        /// <summary>
        /// Reached when the form is closed by any means other than the Save or Cancel buttons. With
        /// elements present it saves with element checks; with none it deletes. Either failing
        /// cancels the close.
        /// </summary>
        private void frmDocumentEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_skipClosing)
                return;

            int count = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));
            if (count > 0)
            {
                e.Cancel = !SaveData(true, true);
            }
            else
            {
                e.Cancel = !DeleteDocument();
            }
        }

        /// <summary>
        /// Each removal has its own try, so one failure does not leave the other handlers
        /// subscribed; the toolbar is disposed here because it is not registered in components.
        /// </summary>
        private void frmDocumentEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            try{ Magazyny.ZmodyfikowanoDaneElementowEvent -= new Magazyny.ZmodyfikowanoDaneElementowDelegate(Magazyny_ZmodyfikowanoDaneElementowEvent); }
            catch { }
            try{ Magazyny.ZmodyfikowanoDaneTowarowEvent -= new Magazyny.ZmodyfikowanoDaneTowarowDelegate(Magazyny_ZmodyfikowanoDaneTowarowEvent); }
            catch { }
            try{ Ustawienia.ZmodyfikowanoDaneUstawienEvent -= new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent); }
            catch { }

            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();
        }

        /// <summary>
        /// An address label needs a contractor; int.MinValue is the combo's value with nothing
        /// selected.
        /// </summary>
        private void btnLabel_Click(object sender, EventArgs e)
        {
            int contractorId = cmbContractor.SelectedID;
            if (contractorId == int.MinValue)
            {
                MessageBox.Show(T.R("Wybierz kontrahenta"), T.R("Brak wybranego kontrahenta"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!SaveData(false, false))
                return;

            this.Cursor = Cursors.WaitCursor;

            // The contractor template query gets the contractor ID by text replacement.
            string query = db.R("Szablony.2.Kontrahenci.sql").Replace("@WHERE_ID", contractorId.ToString());
            using (frmWydrukEtykiet frm = new frmWydrukEtykiet(2, query))
            {
                frm.ShowDialog();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only right clicks on a document that has elements open the menu; the price-change item
        /// appears only for Dostawa documents with selected rows.
        /// </summary>
        private void dgElements_CellMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            if (m_documentDAO.GetElementsCount(m_documentID) == 0)
                return;

            mnuChangePZPrice.Available = (m_documentType == RodzajRuchowMagazynowych.Dostawa && dgElements.GetSelectedRowsIDs().Count > 0);

            ctxChangePrice.Show(Cursor.Position);
        }

        /// <summary>
        /// Asks for one decimal price, starting from "0", and writes it to every selected element,
        /// then reloads; any exception aborts the rest and is reported.
        /// </summary>
        private void mnuChangePZPrice_Click(object sender, EventArgs e)
        {
            try
            {
                magazyn.Forms.Utils.frmTextInput frm = new magazyn.Forms.Utils.frmTextInput(
                    T.R("Zmiana ceny na elementach dokumentu PZ"),
                    T.R("Podaj nową cenę zakupu:"), "0", -1);
                frm.TextInputType = magazyn.Forms.Utils.TextInputTypes.Decimal;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (int elementID in dgElements.GetSelectedRowsIDs())
                    {
                        m_documentDAO.UpdateElementPrice(elementID, (decimal)frm.Result);
                    }
                    ReloadData();
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zmodyfikować cen zakupu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Elements that CheckRelations rejects are skipped with a warning each; an exception stops
        /// the loop, but the grid is still reloaded to show what was deleted.
        /// </summary>
        private void mnuDeleteAllRows_Click(object sender, EventArgs e)
        {
            if (m_documentDAO.GetElementsCount(m_documentID) > 0)
            {
                if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wszystkie elementy dokumentu?") == DialogResult.Yes)
                {
                    try
                    {
                        // The IDs are read once before deleting, so the loop does not depend on
                        // the grid's paging.
                        List<int> list = m_documentDAO.GetElements(m_documentID);
                        foreach(int elementID in list)
                        {
                            if (CheckRelations(elementID))
                            {
                                m_documentDAO.DeleteElement(elementID);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(ex, "Nie udało się usunąć towarów: @1", ex.Message);
                    }
                    ReloadData();
                }
            }
        }

        /// <summary>
        /// Saves the header first, ignoring the result. With the reopen setting on, each OK reloads
        /// the grid selecting the new element and opens a fresh form; for example two additions
        /// then Cancel reload twice and stop. With the setting off, one dialog is shown and the
        /// grid is reloaded once, whatever its result.
        /// </summary>
        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            SaveData(false, false);
            frmDocumentElementEdit frm = GetEditDocumentElementForm(m_documentID, 0, true);
            
            DialogResult dr = frm.ShowDialog();
            while (dr == System.Windows.Forms.DialogResult.OK && Ustawienia.OtworzOknoDodawania)
            {
                ReloadData(frm.ElementID);
                frm = GetEditDocumentElementForm(m_documentID, 0, true);
                dr = frm.ShowDialog();
            }

            if (!Ustawienia.OtworzOknoDodawania)
            {
                ReloadData(frm.ElementID);
            }
        }

        /// <summary>
        /// Deletes the selected rows one by one, skipping rows that CheckRelations rejects, then
        /// raises the application-wide refresh for articles and elements instead of reloading the
        /// grid directly.
        /// </summary>
        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            List<object> list = dgElements.GetSelectedRowsIDs();
            if (list == null || list.Count == 0)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            // A failed delete only warns; the remaining rows are still processed.
            foreach(object o in list)
                if(CheckRelations((int)o))
                    if (!db.SqlNonQuery("ElementuRuchuMagazynowego.Delete.sql", new SqlParameter("@IDElementuRuchuMagazynowego", o)))
                        MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", db.LastError);

            Magazyny.OdswiezDaneTowarow(this);
            Magazyny.OdswiezDaneElementow(this, m_documentType, false);
        }

        /// <summary>
        /// Only the first selected row is edited; CheckRelations shows its warning when it finds a
        /// use, but the edit form opens regardless of its result.
        /// </summary>
        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            SaveData(false, false);
            List<object> list = dgElements.GetSelectedRowsIDs();
            if (list == null || list.Count == 0)
                return;

            CheckRelations((int)list[0]);
 
            Form frm = GetEditDocumentElementForm(m_documentID, (int)list[0], false);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ReloadData();
            }
        }

        /// <summary>
        /// The history form is opened for the article of the first selected row; a missing or
        /// non-int IDTowaru lands in the catch and is logged and shown.
        /// </summary>
        private void gridToolbar_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            Dictionary<string, object> row = dgElements.GetFirstSelectedRow();
            if (row == null)
                return;

            try
            {
                frmArticlesHistory frmHistory = new frmArticlesHistory((int)row["IDTowaru"]);
                Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(frmHistory);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Wyjątek podczas otwierania historii: " + ex);
                MsgBox.ShowError("Nie udało się otworzyć historii dla zaznaczonego wiersza.", ex);
            }
        }

        /// <summary>
        /// Copies the elements of another warehouse document into this one. Orders, invoices,
        /// corrections and the document itself are refused; any exception, including a missing
        /// article, ends the copy with an error message.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                frmSearch frm = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Documents);
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.DefaultDocumentType = this.m_documentType;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DocumentID selectedDocumentID = frm.SelectedDocumentID;
                    // dozwlone jest kopioeanie dokumentu tylko miedzy innymi dokumentami
                    if (DocumentHelper.IsOrderType(selectedDocumentID.Type) ||
                        DocumentHelper.IsInvoiceType(selectedDocumentID.Type))
                    {
                        MsgBox.ShowWarning("Dozwolone jest kopiowanie dokumentów tylko tego samego typu. Proszę wybrać dokument będący ruchem magazynowym.");
                        return;
                    }
                    if (selectedDocumentID.Type == RodzajRuchowMagazynowych.Korekta)
                    {
                        MsgBox.ShowWarning("Niedozwolone jest kopiowanie dokumentów typu Korekta.");
                        return;
                    }
                    // odrzucamy wybrany dokumnet, jeżeli to jest ten sam dokument
                    if (selectedDocumentID.ID == m_documentID)
                    {
                        MsgBox.ShowWarning("Wybrany dokument jest tożsamy z aktualnym dokumentem. Proszę wybrać inny dokument.");
                        return;
                    }

                    // The source document is read with a DAO matching the source kind, not this
                    // form's DAO.
                    DocumentDAO dao = DocumentDAOFactory.CreateDAO(selectedDocumentID.Type);
                    Document doc = new Document(selectedDocumentID.ID);
                    dao.FillDocument(doc);
                    List<string> serialWarnings = new List<string>();

                    using (dbReader dr = new dbReader("SELECT * FROM elementruchumagazynowego WHERE IDRuchuMagazynowego = " + doc.ID))
                    {
                        while (dr.Read())
                        {
                            // Every element row of the source is re-read through the DAO so that
                            // all fields are filled.
                            DocumentElement el = new DocumentElement(dr.ColumnInt("IDElementuRuchuMagazynowego"));
                            dao.FillElement(el);

                            Logika.Model.Article article = Logika.DAO.ArticlesDAO.Instance.GetArticle(el.ArticleID);
                            if (article == null)
                                throw new Exception("No item with ID: " + el.ArticleID);

                            // When this document decreases stock, location, validity date and
                            // series from the source are cleared so that stock is not tied to the
                            // source's batches.
                            if (dao.GetDocumentOperator(m_documentID) < 0)
                            {
                                // wyzerujemy numer seryjny
                                el.Location = -1;
                                el.ValidityDate = db.ERROR_DATE;
                                el.Series = null;
                            }

                            // Articles that require serial numbers are added with zero amount and
                            // prices and listed afterwards, since serials cannot be copied.
                            if (Logika.DAO.SerialNumbersDAO.Instance.RequireSerials(el.ArticleID))
                            {
                                serialWarnings.Add(article.Name);
                                ImportManager.Instance.AddDocumentElement(
                                    m_documentDAO, m_documentType, m_documentID, el.ArticleID, 0, 0, 0, -1, el.Comment, el.Location, el.ValidityDate, -1, el.Series);
                            }
                            else
                            {
                                // For example a source amount of -5 becomes 5.
                                decimal amount = Math.Abs(el.Amount); //jeżeli docelowy dokument operuje w magazynie jako przychód, to maksymalna ilość towaru będzie nie większa niż na stanie
                                if (dao.GetDocumentOperator(m_documentID) < 0)
                                {
                                    // Stock is checked at this document's date; with 3 available
                                    // and 5 requested, Yes adds 3 and No stops the loop, keeping
                                    // the rows already added.
                                    decimal available = ArticlesHelper.Instance.GetAvailableAmount(el.ArticleID, m_documentDate);
                                    if (available < amount)
                                    {
                                        if (MsgBox.ShowQuestion("Brak wystarczającej ilości towaru @1: na stanie jest @2, ilość w pliku Excel to @3.\r\n Naciśnij 'Tak' aby kontynuować z ilością zmniejszoną do aktualnego stanu lub 'Nie' aby przerwać import.", article.Name, available.ToString("n2"), amount.ToString("n2")) == DialogResult.No)
                                            break;
                                        amount = available;
                                    }
                                }

                                // The source price is passed for both price arguments.
                                ImportManager.Instance.AddDocumentElement(
                                    m_documentDAO, m_documentType, m_documentID, el.ArticleID, amount, el.Price, el.Price, -1, el.Comment, el.Location, el.ValidityDate, -1, el.Series);
                            }

                        }
                    }
                    if (serialWarnings.Count > 0)
                    {
                        MsgBox.ShowWarning("Następujące towary ze względu na obsługę numerów seryjnych zostały dodane do dokumentu ze stanem 0:\n\n@1", ListHelper.ToString(serialWarnings));
                    }

                    // The grid goes back to its first page so the copied rows are shown.
                    dgElements.ReloadData(ReloadDataType.LoadFirstPage);
                    MsgBox.ShowInfo("Kopiowanie zakończone.");
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się skopiować dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Opens the import form as a non-modal MDI child; it reports completion through
        /// DocumentLoadedEventHandler, which reloads the grid. DefaultPrice is handed over as the
        /// price source for imported rows.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            MetaDane md = SzablonyImportu.Dokumenty(m_documentType);
            bool serials = false;
            // With serial numbers enabled the user chooses between the document template and the
            // barcode-plus-serial template.
            if (Ustawienia.NumerySeryjne)
            {
                if (MsgBox.ShowQuestion("Czy importowane dane obsługują numery seryjne w formacie <Kod kreskowy>+<SN>?") == DialogResult.Yes)
                {
                    md = SzablonyImportu.NumerySeryjne();
                    serials = true;
                }
            }

            frmImportDokumentow importForm = new frmImportDokumentow(md, m_documentID, m_documentType, DefaultPrice);
            importForm.ImportAsSerials = serials;
            importForm.DocumentLoadedEventHandler += new EventHandler<EventArgs>(frmImportDokumentow_DocumentLoadedEventHandler);
            Program.g_FormaGlowna.OtworzFormeMDI(importForm);
        }

        /// <summary>
        /// Prints article labels for this document's goods; skipped when the document was deleted.
        /// </summary>
        private void btnMIRALIO_Click(object sender, EventArgs e)
        {
            if (m_documentID == -1)
                return;

            string query = db.R("Szablony.1.TowaryZdokumentu.sql");
            query = query.Replace("@IDRuchuMagazynowego", m_documentID.ToString());
            using (frmWydrukEtykiet frm = new frmWydrukEtykiet(1, query))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Only inventories react: approval is enabled only while the grid has rows, which
        /// ApproveInventory also checks.
        /// </summary>
        private void dgElements_DataLoaded(object sender, EventArgs e)
        {
            if (m_documentType != RodzajRuchowMagazynowych.Remanent)
            {
                return;
            }
            if (dgElements.DataGridView.Rows.Count > 0)
            {
                btnGenerate.Enabled = true;
            }
            else
            {
                btnGenerate.Enabled = false;
            }
        }

        private void btnDocumentRelations_Click(object sender, EventArgs e)
        {
            frmRelationsVisualization frm = new frmRelationsVisualization(m_documentID, this.m_documentType);
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
        }

        /// <summary>
        /// Adds all goods in stock at the picker's date to a WZ or RW in one DAO call; the date is
        /// read before VerifyDate, and the exception for a non-emission DAO is raised outside the
        /// try block.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            DateTime dt = dtpDate.Value;
            if (!VerifyDate())
            {
                return;
            }
            //Załóżmy że przychodzi do nas inny dokument niż WZ albo RW to wychodzimy z metody bez żadnego ostrzeżenia :/
            if (m_documentType != RodzajRuchowMagazynowych.Sprzedaz && m_documentType != RodzajRuchowMagazynowych.RozchodWewnetrzny)
            {
                return;
            }
            if (!(m_documentDAO is EmissionDAO))
            {
                throw new Exception("DAO nie jest typu EmissionDAO");
            }
            if (MsgBox.ShowQuestion("Do dokumentu zostaną dodane wszystkie towary znajdujące się na stanie w magazynie @1 na dzień @2.\nUWAGA: Ta operacja może potrwać kilka minut.\nCzy chcesz kontynuować?", SelvaRioDAO.Instance.GetWarehouseName(Magazyny.AktualnyMagazyn.Id), dt) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // The current warehouse is used here rather than m_warehouseID; SeparateLinesOnWZ
                // is passed through to the DAO.
                int countAdded = (m_documentDAO as magazyn.Logika.DAO.Documents.EmissionDAO).AddCurrentStockToDocument(m_documentID, dt, Magazyny.AktualnyMagazyn.Id, Ustawienia.SeparateLinesOnWZ);
                ReloadData();
                if (countAdded == 0)
                {
                    MsgBox.ShowInfo("Brak towarów na stanie.");
                }
                else
                {
                    MsgBox.ShowInfo("Pomyślnie dodano @1 elementów.",countAdded);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas dodawania towarów do dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Runs the collector import synchronously on the UI thread, updating the progress bar
        /// through ImportStep, then reloads and shows the imported count with the log text.
        /// </summary>
        private void btnCollector_Click(object sender, EventArgs e)
        {
            CollectorImporter importer = new CollectorImporter(m_documentType,m_documentID,m_documentDate, DefaultPrice);
            importer.ImportStep += new EventHandler<CollectorImportEventArgs>(importer_ImportStep);
            grpImport.Visible = true;
            Cursor.Current = Cursors.WaitCursor;
            grpImport.Text = T.R("Odczyt danych z kolektora...");
            proImport.Minimum = 0;
            // A first maximum is set here; every ImportStep replaces it with the real total.
            proImport.Maximum = 1000;
            int importedCount = importer.Import();
            ReloadData();
            MsgBox.ShowInfo("Zaimportowano poprawnie @1 wpisy. \r\n Zawartość pliku log: @2 \r\n", importedCount, importer.GetLog());

            grpImport.Visible = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The maximum is set before the value, since a progress bar value cannot exceed its
        /// maximum; the caption reads, for example, "… element 3 z 10".
        /// </summary>
        private void importer_ImportStep(object sender, CollectorImportEventArgs e)
        {
            proImport.Maximum = e.TotalCount;
            proImport.Value = e.ImportedRowsCount;

            grpImport.Text = T.R("Import danych: element") + " " + e.ImportedRowsCount.ToString() + " " + T.R("z") + " " + e.TotalCount.ToString();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// -1 means no row to select, so the current page and selection are kept.
        /// </summary>
        private void ReloadData()
        {
            //ustawienie parametrów
            ReloadData(-1);
        }

        /// <summary>
        /// Returns while the grid is not bound. Otherwise rebuilds the same four parameters as
        /// InitElementsList so that a currency change takes effect, then either selects the given
        /// row or reloads the current page; an ID of 0, for example from a cancelled add form,
        /// falls to the plain reload.
        /// </summary>
        private void ReloadData(int id)
        {
            if (!dgElements.IsBinded)
            {
                return;
            }
            string defaultCurr = "";
            if (UseCurrencies)
            {
                defaultCurr = Ustawienia.DefaultCurrency.ShortName;
            }
            List<SqlParameter> sqlParams = new List<SqlParameter>();

            sqlParams.Add(new SqlParameter("@RuchMagazynowy", m_documentID));
            sqlParams.Add(new SqlParameter("@IDMagazynu", m_warehouseID));
            sqlParams.Add(new SqlParameter("@BaseCurr", defaultCurr));
            sqlParams.Add(new SqlParameter("@DocCurrID", SqlUtils.NullableObj(cmbCurrencies.SelectedValue)));
            dgElements.SqlParameters = sqlParams.ToArray();

            if (id > 0)
            {
                dgElements.SelectRowWithID(id);
            }
            else
            {
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Validates, then writes the header. CheckElements requires at least one element;
        /// reloadDocuments broadcasts a document-list refresh. Returns false when a check fails or
        /// binding throws LMBindingException; a failure while updating order statuses is shown but
        /// still returns true.
        /// </summary>
        private bool SaveData(bool CheckElements, bool reloadDocuments)
        {
            // Errors from an earlier attempt are cleared so only this attempt's problems are
            // marked.
            errorProvider.Clear();

            //wyjątek dat dla remanentu i korekty
            if (!VerifyDate())
                return false;

            if (!VerifyDocumentNr())
                return false;

            if (!VerifyCurrencies())
                return false;

            //wyjątek dla braku elementów
            if (CheckElements)
            {
                int count = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));
                // Any result of zero or below blocks the save.
                if (count <= 0)
                {
                    MsgBox.ShowInfo("Brak towarów na dokumencie. Przed zapisaniem dokumentu dodaj towary.");
                    return false;
                }
            }

            int recordID;
            int recordID2;
            try
            {
                // The extra pair adds IDMagazynu with this document's warehouse to the written
                // values; the returned record ID is used to find a shift's linked document.
                recordID = MyBinding.Save(this, "IDRuchuMagazynowego", m_documentID, new string[] { "IDMagazynu", m_warehouseID.ToString() });

                //dokument PM musi mieć też zapamiętany magazyn docelowy
                if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
                {
                    // A shift has a linked document, and the same header values are written to it
                    // as well.
                    recordID2 = db.SqlInt("RuchMagazynowy.IdPowiazanego.sql", new SqlParameter("@IDRuchuMagazynowegoZ", recordID));
                    MyBinding.Save(this, "IDRuchuMagazynowego", recordID2, new string[] { "IDMagazynu", m_warehouseID.ToString() });
                }
                // Runs after the header is written, so the currency and rate it reads match what
                // was stored.
                PostSaveCurrencies();

                if (reloadDocuments)
                    Magazyny.OdswiezDaneRuchowMagazynowych(this, m_documentType);

                // Clears the static batch number kept by the PZ element form after every
                // successful save.
                frmEdycjaElementuPZ.m_lastBatchNumber = "";

                // Refreshes the model so approval and rollback see the saved header.
                m_documentDAO.FillDocument(m_doc);

                m_isSaved = true;
            }
            catch (LMBindingException ex)
            {
                if (ex.Control != null)
                {
                    errorProvider.SetError(ex.Control, ex.Message);
                }
                return false;
            }

            // Only deliveries and sales update the statuses of orders linked to them.
            if (m_documentType == RodzajRuchowMagazynowych.Dostawa
                || m_documentType == RodzajRuchowMagazynowych.Sprzedaz)
            {
                try
                {
                    OrderDAO dao = new OrderDAO();
                    dao.UpdateRelatedOrdersStatuses(new DocumentID(m_documentID, m_documentType));
                }
                catch(Exception ex)
                {
                    MsgBox.ShowError(ex,"Nie udało się zaktualizować statusów na powiązanych zamówieniach: @1", ex.Message);
                }
            }
            return true;
        }

        private bool DeleteDocument()
        {
            // Only new documents, or those with DeleteIfCancel set, are removed. For any other
            // document this returns true without touching the database. An empty document is
            // deleted silently; one with elements is deleted only after confirmation. Afterwards
            // m_documentID is -1, which dtpDate_Leave and btnMIRALIO_Click test for.
            if (m_isNew || DeleteIfCancel)
            {
                //usuń ID tymczasowe jeżeli nie ma wprowadzonych żadnych elementów
                int count = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));
                if (count <= 0) //nie można zamknąć na ujemnej bo może być -1
                {
                    m_documentDAO.DeleteDocument(m_documentID);
                    m_documentID = -1;
                }
                else
                {
                    if (MsgBox.ShowQuestion("Czy usunąć dokument wraz z dodanymi towarami?") == DialogResult.Yes)
                    {
                        m_documentDAO.DeleteDocument(m_documentID);
                        m_documentID = -1;
                    }
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Purchase price the script returns for the given article and quantity.
        /// </summary>
        private decimal PurchasePriceForAmount(int id, decimal ilosc)
        {
            return db.SqlDec("Towar.CenaZakupuDlaIlosci.sql", new SqlParameter("@IDTowaru", id),
                                                              new SqlParameter("@Ilosc", ilosc));
        }

        /// <summary>
        /// The sell-price date is read from the stored document, so a date changed in the picker
        /// but not yet saved is not used.
        /// </summary>
        private decimal SellPriceForAmount(int id, decimal ilosc)
        {
            DateTime dt = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));

            return db.SqlDec("Towar.CenaSprzedazyDlaIlosci.sql", new SqlParameter("@IDTowaru", id),
                                                                 new SqlParameter("@Ilosc", ilosc),
                                                                 new SqlParameter("@DataMax",dt));
        }

        /// <summary>
        /// Same as SellPriceForAmount but asks for the article's value at the stored document date.
        /// </summary>
        private decimal ArticleValueForAmount(int id, decimal ilosc)
        {
            DateTime dt = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));

            return db.SqlDec("Towar.WartoscDlaIlosci.sql", new SqlParameter("@IDTowaru", id),
                                                           new SqlParameter("@Ilosc", ilosc),
                                                           new SqlParameter("@DataMax", dt));
        }

        /// <summary>
        /// Returns the whole file as text, or an empty string when the file does not exist; the
        /// reader detects a byte-order mark and otherwise uses the system default encoding.
        /// </summary>
        private string ReadLogFile(string logFile)
        {
            string text = "";
            if (System.IO.File.Exists(logFile))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(logFile, System.Text.Encoding.Default, true);
                text = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
            }
            return text;
        }

        /// <summary>
        /// Public because it is handed to the import form and the collector importer as a price
        /// source. Deliveries and returns to a supplier take the purchase price, sales and returns
        /// from a recipient the sell price, and every other kind the article value.
        /// </summary>
        public decimal DefaultPrice(int id, decimal ilosc)
        {
            if (m_documentType == RodzajRuchowMagazynowych.Dostawa ||
                m_documentType == RodzajRuchowMagazynowych.ZwrotDoDostawcy)
            {
                return PurchasePriceForAmount(id, ilosc);
            }
            else if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz ||
                     m_documentType == RodzajRuchowMagazynowych.ZwrotOdOdbiorcy)
            {
                return SellPriceForAmount(id, ilosc);
            }
            else
            {
                return ArticleValueForAmount(id, ilosc);
            }
        }

        /// <summary>
        /// Returns false, after warning, when the element is already used on another document;
        /// callers skip deleting it. The script gives the number of a document using the element,
        /// with empty meaning none.
        /// </summary>
        private bool CheckRelations(int elementID)
        {
            string nrDokumentu = db.SqlString("ElementuRuchuMagazynowego.CheckRelations.sql", new SqlParameter("@IDElementuRuchuMagazynowego", elementID));

            // we are trying to find a matching element relation from a PM to a WZ (PM -> PZ -> WZ)
            if (string.IsNullOrEmpty(nrDokumentu))
            {
                // For a shift with no direct use, the linked document's element for an article of
                // the same name is followed to a sale; a sale found there blocks the change too.
                if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
                {
                    ArticleShiftDAO dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RodzajRuchowMagazynowych.PrzesuniecieMM);
                    // this will not work for a serial number grouped document!
                    string articleName = (string)db.SqlObjectQ("SELECT t.Nazwa FROM ElementRuchuMagazynowego e INNER JOIN Towar t on t.IDTowaru = e.IDTowaru WHERE e.IDElementuRuchuMagazynowego = " + elementID);
                    int relatedDocId = dao.GetRelatedDocument(m_documentID);
                    // we try to find the relation between this PM and an outer sale matching the first article
                    nrDokumentu = (string)db.SqlObjectQ("SELECT rwz.NrDokumentu FROM ZaleznosciPZWZ z INNER JOIN ElementRuchuMagazynowego e ON e.IDElementuRuchuMagazynowego = z.IDElementuPZ INNER JOIN ElementRuchuMagazynowego ewz ON ewz.IDElementuRuchuMagazynowego = z.IDElementuWZ INNER JOIN RuchMagazynowy rwz ON rwz.IDRuchuMagazynowego = ewz.IDRuchuMagazynowego INNER JOIN Towar t ON t.IDTowaru = ewz.IDTowaru WHERE t.Nazwa = @ArticleName AND e.IDRuchuMagazynowego = " + relatedDocId, new SqlParameter("@ArticleName", articleName));
                }
            }

            // Any found document number, direct or through the shift, leads to the warning naming
            // the article and that document.
            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                string NazwaTowaru = db.SqlString("ElementuRuchuMagazynowego.NazwaTowaru.sql", new SqlParameter("@IDElementuRuchuMagazynowego", elementID));
                MsgBox.ShowWarning("UWAGA: Nie można zmniejszyć ilości towaru @1 ponieważ został wykorzystany na dokumencie @2", NazwaTowaru, nrDokumentu);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true on every path, so it never blocks a save. For an unsaved document with a
        /// number already in use, Yes draws a new number from the pattern and No keeps the
        /// duplicate number.
        /// </summary>
        bool VerifyDocumentNr()
        {
            if (m_isSaved)
                return true;

            string numerdokumentu = txtNumber.Text;
            int dokumentID = m_documentDAO.FindDocumentByName(numerdokumentu);
            if (dokumentID != -1)
            {            
                if (MsgBox.ShowQuestion("Dokument o numerze @1 już istnieje w bazie. Czy zapisać z kolejnym numerem dokumentu?", numerdokumentu) != DialogResult.Yes)
                {
                    return true;
                }
                else
                    txtNumber.Text = NumeracjaDokumentow.NumeracjaZeWzoru(m_documentID);
            }
            return true;
        }

        /// <summary>
        /// The DAO signals an invalid date by throwing; for a shift the linked document, when it
        /// exists, must accept the same date. Returns false after showing the message.
        /// </summary>
        private bool VerifyDate()
        {
            try
            {
                m_documentDAO.VerifyDocumentDate(m_documentType, m_documentID, dtpDate.Value);
                if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
                {
                    int relatedDocId = ((ArticleShiftDAO)m_documentDAO).GetRelatedDocument(m_documentID);
                    if (relatedDocId != -1)
                    {
                        m_documentDAO.VerifyDocumentDate(m_documentType, relatedDocId, dtpDate.Value);
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                MsgBox.ShowError(ex, "Niepoprawna data dokumentu: @1", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Builds the positions subquery for printing: a query by kind, replaced by the summed
        /// query whenever the sum checkbox is checked, optionally re-sorted by article name, with
        /// price columns hidden when prices are not visible.
        /// </summary>
        SubQuery GetSubQuery()
        {
            string elements = "";

            if (m_documentType == RodzajRuchowMagazynowych.PrzesuniecieMM)
            {
                elements = db.R("Szablony.3.DokumentyPozycjeMM.sql");
            }
            else if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz)
            {
                elements = db.R("Szablony.3.DokumentyPozycjeWZ.sql");
            }
            else if (m_documentType == RodzajRuchowMagazynowych.Przecena)
            {
                // The repricing positions query gets the current warehouse ID by text replacement.
                elements = db.R("Szablony.3.DokumentyPozycjePrzecena.sql").Replace("@IDMagazynu", "" + Magazyny.AktualnyMagazyn.Id);
            }
            else
            {
                elements = db.R("Szablony.3.DokumentyPozycje.sql");
            }

            if (chkSumDocuments.Checked)
            {
                elements = db.R("Szablony.3.DokumentyPozycjeSuma.sql");
            }

            #region Zmiana sortowania
            if (Ustawienia.WczytajUstawienie("SortowanieNaDokumentach") == "Nazwa Towaru")
            {
                // The sort is changed only where the query text contains exactly "Order by Nr";
                // String.Replace is case-sensitive, so any other spelling is left as it is.
                elements = elements.Replace("Order by Nr", "Order by [Nazwa towaru]");
            }
            #endregion

            SubQuery subquery = new SubQuery("Pozycje dokumentu", elements);

            #region Kolumny widocznosc cen
            if (!Ustawienia._WidocznoscCen())
            {
                //ukrycie domyślnych początkowych kolumn
                subquery.HideColumn("Cena jednostkowa");
                subquery.HideColumn("Wartość");
                subquery.HideColumn("Domyślna cena sprzedaży");
                subquery.HideColumn("Domyślna wartość sprzedaży");
            }
            #endregion

            return subquery;
        }

        /// <summary>
        /// Public entry that runs the same path as clicking Print, including the save.
        /// </summary>
        public void FirePrintDocument()
        {
            btnPrint.PerformClick();
        }

        /// <summary>
        /// Sets the caption and visibility of the generate button by kind. Inventory and opening
        /// balance return early with their own captions; a sale shows it only while the invoice
        /// module is active; every other kind hides it.
        /// </summary>
        private void RefreshGenerateButton()
        {
            // remanent
            if (m_documentType == RodzajRuchowMagazynowych.Remanent)
            {
                btnGenerate.Visible = true;
                btnGenerate.Text = T.R("Zatwierdź remanent");
                return;
            }

            // bilans otwarcia
            if (m_documentType == RodzajRuchowMagazynowych.BilansOtwarcia)
            {
                // Called again after approve and rollback, so the caption follows the current
                // approval state.
                OpeningBalanceDAO diOB = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(m_documentID);
                btnGenerate.Visible = true;
                if (diOB.IsApproved(m_documentID))
                    btnGenerate.Text = T.R("Wycofaj BO");
                else
                    btnGenerate.Text = T.R("Zatwierdź BO");
                return;
            }
            // faktura
            if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz &&
                ModuleManager.IsActive(ModuleCodes.Invoices))
            {
                btnGenerate.Visible = true;
                if (ModuleManager.IsActive(ModuleCodes.Invoices))
                {
                    btnGenerate.Text = T.R("Generuj fakturę");
                    return;
                }
            }
            else
            {
                btnGenerate.Visible = false;
            }
        }

        /// <summary>
        /// Zatwierdza dokument Bilans Otwarcia
        /// W skrócie wykonuje modyfikację stanów magazynowych w każdym magazynie, do którego przypisano towary z bo
        /// Wykonuje to procedura składowa bo.Zatwierdz
        /// </summary>
        private void ApproveOpeningBalance()
        {
            try
            {
                // Unlike btnGenerate_Click's save, this one requires at least one element.
                if (!SaveData(true, false))
                    return;

                if (MsgBox.ShowQuestion("Czy na pewno chcesz zatwierdzić Bilans Otwarcia? Ta operacja spowoduje zmianę stanów magazynowych.") != DialogResult.Yes)
                    return;

                OpeningBalanceDAO diOB = (OpeningBalanceDAO)m_documentDAO;
                List<string> cDates;
                // Approval is refused while documents dated in the future change stock; their
                // dates are listed in the warning.
                if (!diOB.IsApprovable(m_doc, out cDates))
                {
                    MsgBox.ShowWarning("Nie można zaakceptować bilansu otwarcia gdyż istnieją dokumenty zmieniające stan magazynu z datą przyszłą: @1", ListHelper.ToString(cDates));
                    return;
                }

                // pobranie różnic pomiędzy bilansem a aktualnym stanem magazynu
                int difNotUsed = m_documentDAO.GetRemainingArticlesCount(m_documentID);
                if (difNotUsed > 0)
                {
                    InventoryDAO dao = new InventoryDAO();
                    // The question form returns one of four results: Cancel stops, Retry opens the
                    // list of missing articles and stops, and Yes and OK both add them, with false
                    // and true passed respectively.
                    DialogResult addToDoc = frmApproveDocumentQuestion.ShowQuestion("Aktualny dokument nie uwzględnia @1 towarów, które są aktualnie na stanie. Czy dodać do dokumentu brakujące towary?", difNotUsed);
                    if (addToDoc == DialogResult.Cancel)
                        return;
                    if (addToDoc == DialogResult.Retry)
                    {
                        frmArticles frmList = new frmArticles(T.R("Lista brakujących towarów"),
                            db.R("ElementuRuchuMagazynowego.RemainingArticles.sql"),
                            "IDTowaru",
                            new SqlParameter("@date", m_documentDate),
                            new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
                            new SqlParameter("@DocID", m_documentID));
                        Program.g_FormaGlowna.OtworzFormeMDI(frmList);
                        return;
                    }

                    if (addToDoc == DialogResult.Yes)
                    {
                        dao.AddRemainingArticles(m_documentID, false);
                        ReloadData();
                    }

                    if (addToDoc == DialogResult.OK)
                    {
                        dao.AddRemainingArticles(m_documentID, true);
                        ReloadData();
                    }
                }

                // Runs only when no branch above returned, that is after any missing articles were
                // added.
                diOB.Approve(m_doc);

                RefreshGenerateButton();
                MsgBox.ShowInfo("Pomyślnie zaakceptowano bilans otwarcia.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zaakceptować bilansu otwarcia: @1", ex.Message);
            }
        }
        /// <summary>
        /// Wycofuje zatwierdzony wcześniej Bilans Otwarcia. 
        /// W skrócie wykonuje operację odwrotną do zatwierdzenia poprzez modyfikację stanu magazynowego w każdym
        /// magazynie, do którego przypisano towary z bo.
        /// Wykonuje to procedura składowa bo.Zatwierdz
        /// </summary>
        private void RollbackOpeningBalance()
        {
            try
            {
                if (!SaveData(true, false))
                    return;

                // The same future-dated documents check as approval is made before rolling back.
                OpeningBalanceDAO diOB = (OpeningBalanceDAO)m_documentDAO;

                List<string> cDates;
                if (!diOB.IsApprovable(m_doc, out cDates))
                {
                    MsgBox.ShowWarning("Nie można wycofać bilansu otwarcia gdyż istnieją dokumenty zmieniające stan magazynu z datą przyszłą: @1", ListHelper.ToString(cDates));
                    return;
                }

                diOB.Rollback(m_doc);

                RefreshGenerateButton();
                MsgBox.ShowInfo("Pomyślnie wycofano bilans otwarcia.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się wycofać bilansu otwarcia: @1", ex.Message);
            }
        }

        /// <summary>
        /// Opens the invoice already linked to this sale, after asking, or generates a new one from
        /// the sale and opens it; errors are shown, not thrown.
        /// </summary>
        private void GenerateFV()
        {
            if (m_documentType == RodzajRuchowMagazynowych.Sprzedaz)
            {
                try
                {
                    InvoiceDAO dao = new InvoiceDAO();

                    RodzajRuchowMagazynowych invType = RodzajRuchowMagazynowych.Faktura;
                    // -1 means no invoice is linked to this sale yet.
                    int invoiceId = m_documentDAO.FindRelatedDocument(m_documentID, m_documentType, invType);

                    if (invoiceId == -1)
                    {
                        invoiceId = dao.GenerateInvoiceFromWZ(invType,Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, m_documentID);
                        Program.g_FormaGlowna.OtworzDokument(invoiceId, invType, true);
                    }
                    else
                    {
                        if (MsgBox.ShowQuestion("Dokument sprzedaży juz istnieje - @1. Czy chcesz otworzyć teraz ten dokument?", dao.GetDocumentName(invoiceId)) == DialogResult.Yes)
                        {
                            Program.g_FormaGlowna.OtworzDokument(invoiceId, invType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Wystapił błąd podczas generowania dokumentu sprzedaży: @1", ex.Message);
                }
            }
        }

        /// <summary>
        /// If an earlier approval produced a correction, re-approval is blocked while other
        /// documents issue goods from that correction. Otherwise, after confirmation and the
        /// optional missing-articles step, the DAO approval creates a correction, which gets a
        /// pattern number and is shown in a report.
        /// </summary>
        private void ApproveInventory()
        {
            InventoryDAO dao = (InventoryDAO) m_documentDAO;
            int correctionId = dao.GetGeneratedCorrectionID(m_documentID);

            if (correctionId != -1)
            {
                List<string> emissions = new List<string>();
                if (!dao.VerifyDocumentEmissions(correctionId, out emissions))
                {
                    MsgBox.ShowWarning("Nie można ponownie zaakceptować remanentu, gdyż istnieją dokumenty które z utworzonej wcześniej korekty (@1) wydają towary (@2).", dao.GetDocumentName(correctionId), ListHelper.ToString(emissions));
                    return;
                }
            }

            // Approval needs at least one row loaded in the grid; the kind check repeats the one
            // in btnGenerate_Click.
            if (m_documentType == RodzajRuchowMagazynowych.Remanent && dgElements.DataGridView.Rows.Count > 0)
            {
                if (MsgBox.ShowQuestion("Czy na pewno chcesz zatwierdzić remanent? Ta operacja spowoduje korektę stanów magazynowych") == DialogResult.Yes)
                {
                    try
                    {
                        // Reset before the attempt so the catch block's second message part
                        // relates to this attempt only.
                        db.LastError = "";
                        int difNotUsed = ((InventoryDAO)m_documentDAO).GetRemainingArticlesCount(m_documentID);
                        if (difNotUsed > 0)
                        {
                            // Same four-way choice as for the opening balance: Cancel, Retry to
                            // list the articles, or Yes and OK to add them with false and true.
                            DialogResult addToDoc = frmApproveDocumentQuestion.ShowQuestion("Aktualny dokument nie uwzględnia @1 towarów, które są aktualnie na stanie. Czy dodać do dokumentu brakujące towary?", difNotUsed);
                            if (addToDoc == DialogResult.Cancel)
                                return;
                            if (addToDoc == DialogResult.Retry)
                            {
                                frmArticles frmList = new frmArticles(T.R("Lista brakujących towarów"),
                                    db.R("ElementuRuchuMagazynowego.RemainingArticles.sql"),
                                    "IDTowaru",
                                    new SqlParameter("@date", m_documentDate),
                                    new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
                                    new SqlParameter("@DocID", m_documentID));
                                Program.g_FormaGlowna.OtworzFormeMDI(frmList);
                                return;
                            }

                            if (addToDoc == DialogResult.Yes)
                            {
                                ((InventoryDAO)m_documentDAO).AddRemainingArticles(m_documentID, false);
                                ReloadData();
                            }

                            if (addToDoc == DialogResult.OK)
                            {
                                ((InventoryDAO)m_documentDAO).AddRemainingArticles(m_documentID, true);
                                ReloadData();
                            }
                        }

                        // The returned ID is of the correction document created by the approval.
                        int correctionID = ((InventoryDAO)m_documentDAO).ApproveInventory(m_documentID);
                        Trace.TraceInformation("Remanent o ID = " + m_documentID + " utworzył korektę o ID = " + correctionID);

                        // The correction gets its number from the pattern applied to its own ID.
                        string correctionNr = NumeracjaDokumentow.NumeracjaZeWzoru(correctionID);
                        m_documentDAO.SetDocumentName(correctionID, correctionNr);

                        MsgBox.ShowInfo("Stany magazynowe zostały zmienione przez dokument Korekta @1", correctionNr);

                        frmInventoryReport frm = new frmInventoryReport(m_documentID, correctionID);
                        // The report is shown non-modally with this form as owner.
                        frm.Show(this);

                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Wyjątek podczas zatwierdzania remanentu. " + ex);
                        MsgBox.ShowError("Wystąpił błąd podczas zatwierdzania remanentu: @1 \r\n (Komunikat z bazy danych: @2)", ex.Message, db.LastError);
                    }
                }

            }

        }

        /// <summary>
        /// Picks the element edit form for the document kind; isNew chooses the constructor for a
        /// new or existing element, and the picker date goes to the forms that take one. A kind
        /// with no form, for example Faktura, throws.
        /// </summary>
        private frmDocumentElementEdit GetEditDocumentElementForm(int docID, int elementID, bool isNew)
        {
            DateTime dt = dtpDate.Value;
            switch (m_documentType)
            {
                case RodzajRuchowMagazynowych.Dostawa:
                case RodzajRuchowMagazynowych.ZwrotOdOdbiorcy:
                case RodzajRuchowMagazynowych.ArkuszSpisowy:
                case RodzajRuchowMagazynowych.PrzychodWewnetrzny:
                case RodzajRuchowMagazynowych.BilansOtwarcia:
                    return isNew ? new frmEdycjaElementuPZ(m_documentType, docID) : new frmEdycjaElementuPZ(m_documentType, docID, elementID);

                case RodzajRuchowMagazynowych.Remanent:
                case RodzajRuchowMagazynowych.Korekta:
                    // Inventory and correction use one constructor, with 0 as the element ID for a
                    // new element.
                    return new frmEdycjaElementuKorekty(docID, isNew ? 0 : elementID, dt);

                case RodzajRuchowMagazynowych.Przecena:
                    return isNew ? new frmEdycjaElementuPrzeceny(docID, dt) : new frmEdycjaElementuPrzeceny(docID, dt, elementID);

                case RodzajRuchowMagazynowych.PrzesuniecieMM:
                    return isNew ? new frmEdycjaElementuPrzesunieciaMM(Magazyny.RuchyMagazynowe[m_documentType], docID)
                                 : new frmEdycjaElementuPrzesunieciaMM(Magazyny.RuchyMagazynowe[m_documentType], docID, elementID);

                case RodzajRuchowMagazynowych.ZwrotDoDostawcy:
                case RodzajRuchowMagazynowych.RozchodWewnetrzny:
                    return isNew ? new frmEdycjaElementuRozchodWewnetrzny(Magazyny.RuchyMagazynowe[m_documentType], docID, dt)
                                 : new frmEdycjaElementuRozchodWewnetrzny(Magazyny.RuchyMagazynowe[m_documentType], docID, dt, elementID);

                case RodzajRuchowMagazynowych.Sprzedaz:
                    return isNew ? new frmEdycjaElementuWZ(Magazyny.RuchyMagazynowe[m_documentType], docID, dt)
                                 : new frmEdycjaElementuWZ(Magazyny.RuchyMagazynowe[m_documentType], docID, dt, elementID);

                default:
                    throw new Exception("No edit form for document: " + m_documentType);
            }
        }

        /// <summary>
        /// Rate controls are enabled or disabled first, then the rates for the new currency are
        /// loaded.
        /// </summary>
        private void cmbCurrencies_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshCurrenciesControls();
            ReloadCurrencyRates();
        }

        private void cmbCurrencyRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshBtnRecalculatePrices();
        }

        private void btnCurrencies_Click(object sender, EventArgs e)
        {
            object selectedCurrency = cmbCurrencies.SelectedValue;

            frmCurrencies CurrencyForm = new frmCurrencies();
            CurrencyForm.ShowDialog();

            db.BindCombo(cmbCurrencies, "Currencies.SelectCurrenciesExcID.sql", "IDCurrency", "ShortName"
                , new SqlParameter("@ID", Ustawienia.DefaultCurrency.ID));

            cmbCurrencies.SelectedValue = selectedCurrency;
        }

        /// <summary>
        /// The rate dialog opens in select mode on the current currency. Afterwards the rates are
        /// reloaded; a rate picked in the dialog is selected, and when none was picked (-1) the
        /// earlier selection is restored.
        /// </summary>
        private void btnCurrencyRates_Click(object sender, EventArgs e)
        {
            object selectedCurrencyRate = cmbCurrencyRates.SelectedValue;

            frmCurrencyRates CurrencyRatesForm = new frmCurrencyRates();
            CurrencyRatesForm.SelectMode = true;
            if (cmbCurrencies.SelectedValue != null)
            {
                CurrencyRatesForm.DefaultCurrency = (int)cmbCurrencies.SelectedValue;
            }
            CurrencyRatesForm.ShowDialog();

            ReloadCurrencyRates();

            if (CurrencyRatesForm.SelectedRate != -1)
            {
                cmbCurrencyRates.SelectedValue = CurrencyRatesForm.SelectedRate;
                return;
            }
            if (selectedCurrencyRate != null)
            {
                cmbCurrencyRates.SelectedValue = selectedCurrencyRate;
            }
        }

        /// <summary>
        /// Recalculation is possible only with an int rate selected.
        /// </summary>
        private void RefreshBtnRecalculatePrices()
        {
            if (cmbCurrencyRates.SelectedValue == null || !(cmbCurrencyRates.SelectedValue is int))
            {
                btnRecalculatePrices.Enabled = false;
            }
            else
            {
                btnRecalculatePrices.Enabled = true;
            }
        }

        /// <summary>
        /// Without an int currency the rate list is cleared; otherwise it holds the rates between
        /// the base currency and the chosen one.
        /// </summary>
        private void ReloadCurrencyRates()
        {
            if (cmbCurrencies.SelectedValue == null || !(cmbCurrencies.SelectedValue is int))
            {
                cmbCurrencyRates.DataSource = null;
                return;
            }
            int selectedCurrID = (int)cmbCurrencies.SelectedValue;
            db.BindCombo(cmbCurrencyRates, "Currencies.RatesForCurrency.sql", "IDCurrencyRate", "Kurs"
                , new SqlParameter("@IDBaseCurr", Ustawienia.DefaultCurrency.ID)
                , new SqlParameter("@CurrID", selectedCurrID));
            RefreshBtnRecalculatePrices();
        }

        /// <summary>
        /// The panel height goes to 0 when hidden so its auto-sized table row collapses. Rate
        /// controls stay disabled for no currency or the default currency; for example with the
        /// default currency selected no rate can be chosen.
        /// </summary>
        private void RefreshCurrenciesControls()
        {
            if (UseCurrencies)
            {
                pnlCurrencies.Visible = true;
                pnlCurrencies.Height = 25;
                if (cmbCurrencies.SelectedValue == null || ((cmbCurrencies.SelectedValue is int) && (int)cmbCurrencies.SelectedValue == Ustawienia.DefaultCurrency.ID))
                {
                    lblCurrencyRates.Enabled = cmbCurrencyRates.Enabled = btnCurrencyRates.Enabled = false;
                }
                else
                {
                    lblCurrencyRates.Enabled = cmbCurrencyRates.Enabled = btnCurrencyRates.Enabled = true;
                }
                RefreshBtnRecalculatePrices();
            }
            else
            {
                pnlCurrencies.Visible = false;
                pnlCurrencies.Height = 0;
            }
        }

        /// <summary>
        /// When currencies are not used, both combos are switched to BindingModes.None instead of
        /// the designer's ReadAndWrite.
        /// </summary>
        private void InitCurrencies()
        {
            if (UseCurrencies)
            {
                db.BindCombo(cmbCurrencies, "Currencies.SelectCurrencies.sql", "IDCurrency", "Skrót");
                cmbCurrencies.SelectedValue = Ustawienia.DefaultCurrency.ID;
            }
            else
            {
                cmbCurrencies.BindingMode = BindingModes.None;
                cmbCurrencyRates.BindingMode = BindingModes.None;
            }
            RefreshCurrenciesControls();

        }

        /// <summary>
        /// Recalculates element prices with the selected rate when there are elements, then records
        /// that rate so the next save does not ask again.
        /// </summary>
        private void btnRecalculatePrices_Click(object sender, EventArgs e)
        {
            if (cmbCurrencyRates.SelectedValue == null)
            {
                return;
            }
            if (m_documentDAO.GetElementsCount(m_documentID) == 0)
            {
                return;
            }
            try
            {
                int selectedRateID = (int)cmbCurrencyRates.SelectedValue;
                m_documentDAO.RecalculateCurrencyPriceForElements(this.m_documentID, selectedRateID);
                this.m_recentCurrencyRateID = selectedRateID;
                ReloadData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się przeliczyć cen na elementach dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Runs after each header save. With no elements the selected rate is just recorded; with
        /// the default currency element currency prices are reset; with a changed rate the user may
        /// recalculate. The rate is recorded whatever the answer, so for example going from rate 5
        /// to 7 and answering No means the next save does not ask again.
        /// </summary>
        private void PostSaveCurrencies()
        {
            if (!this.UseCurrencies || cmbCurrencies.SelectedValue == null)
            {
                return;
            }
            if (this.m_documentDAO.GetElementsCount(this.m_documentID) == 0)
            {
                if (this.cmbCurrencyRates.SelectedValue != null)
                {
                    this.m_recentCurrencyRateID = (int)this.cmbCurrencyRates.SelectedValue;
                }
                return;
            }
            if ((int)cmbCurrencies.SelectedValue == Ustawienia.DefaultCurrency.ID)
            {
                m_documentDAO.ResetCurrencyPriceForElements(this.m_documentID);
                return;
            }
            // The rate cast relies on VerifyCurrencies having run earlier in SaveData, which
            // rejects a foreign currency with no rate.
            if ((int)cmbCurrencyRates.SelectedValue != this.m_recentCurrencyRateID)
            {
                if (MsgBox.ShowQuestion("Kurs waluty dokumentu uległ zmianie. Czy przeliczyć ceny na elementach dokumentu?") == DialogResult.Yes)
                {
                    m_documentDAO.RecalculateCurrencyPriceForElements(this.m_documentID,(int)cmbCurrencyRates.SelectedValue);
                }
                this.m_recentCurrencyRateID = (int)this.cmbCurrencyRates.SelectedValue;
            }
        }

        /// <summary>
        /// Blocks saving when currencies are in use and no currency is selected, or when a foreign
        /// currency has no rate; each case marks the matching combo.
        /// </summary>
        private bool VerifyCurrencies()
        {
            if (!this.UseCurrencies)
            {
                return true;
            }
            if (this.cmbCurrencies.SelectedValue == null)
            {
                this.errorProvider.SetError(this.cmbCurrencies, T.R("Proszę wybrać walutę dokumentu."));
                MsgBox.ShowWarning("Proszę wybrać walutę dokumentu.");
                return false;
            }
            else if ((int)cmbCurrencies.SelectedValue != Ustawienia.DefaultCurrency.ID && this.cmbCurrencyRates.SelectedValue == null)
            {
                this.errorProvider.SetError(this.cmbCurrencyRates, T.R("Proszę wybrać kurs waluty."));
                MsgBox.ShowWarning("Proszę wybrać kurs waluty.");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Raised by the base form's refresh request; reloads the element rows.
        /// </summary>
        private void frmDocumentEdit_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as the tooltip, context menu and error provider,
        /// which Dispose releases.
        /// </summary>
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
        private System.Windows.Forms.TextBox txtNumber;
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
        private System.Windows.Forms.TextBox txtComment;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnCollector;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.ToolStripButton btnMIRALIO;
        private System.Windows.Forms.Panel panelDG;
        private System.Windows.Forms.GroupBox grpImport;
        private System.Windows.Forms.ProgressBar proImport;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnLabel;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.TextBox txtTransportNumber;
        private System.Windows.Forms.Label lblTransportNumber;
        private System.Windows.Forms.ContextMenuStrip ctxChangePrice;
        private System.Windows.Forms.ToolStripMenuItem mnuChangePZPrice;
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
        private System.Windows.Forms.Button btnCurrencyRates;
        private System.Windows.Forms.Button btnRecalculatePrices;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAllItems;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAllRows;

        /// <summary>
        /// Only the components container is disposed here; the grid toolbar is disposed in
        /// FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column table of nine rows in this order: contractor, date and number, extra
        /// fields, remarks, currencies, dedicated fields, buttons, toolbar and grid. Only the last
        /// row takes the remaining height. The toolbar is tied to dgElements, and the Load,
        /// RefreshView, FormClosing and FormClosed handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblNumber;
            System.Windows.Forms.Label lblDate;
            System.Windows.Forms.Label lblComment;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentEdit));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.chkSumDocuments = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.lblTransportKind = new System.Windows.Forms.Label();
            this.cmbTransportKind = new System.Windows.Forms.ComboBox();
            this.lblGroupOfCosts = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.btnAddContractor = new System.Windows.Forms.Button();
            this.pnlCustomer = new System.Windows.Forms.Panel();
            this.btnLabel = new System.Windows.Forms.Button();
            this.cmbContractor = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblContractor = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.pnlExtra = new System.Windows.Forms.Panel();
            this.cmbGroupOfCosts = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblTransportNumber = new System.Windows.Forms.Label();
            this.txtTransportNumber = new System.Windows.Forms.TextBox();
            this.pnlDate = new System.Windows.Forms.Panel();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.plnButtons = new System.Windows.Forms.Panel();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnCollector = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnMIRALIO = new System.Windows.Forms.ToolStripButton();
            this.btnDocumentRelations = new System.Windows.Forms.ToolStripButton();
            this.btnAddAll = new System.Windows.Forms.ToolStripButton();
            this.panelDG = new System.Windows.Forms.Panel();
            this.grpImport = new System.Windows.Forms.GroupBox();
            this.proImport = new System.Windows.Forms.ProgressBar();
            this.ucDedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.pnlCurrencies = new System.Windows.Forms.Panel();
            this.btnRecalculatePrices = new System.Windows.Forms.Button();
            this.btnCurrencies = new System.Windows.Forms.Button();
            this.btnCurrencyRates = new System.Windows.Forms.Button();
            this.lblCurrencyRates = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cmbCurrencyRates = new magazyn.Controls.LMComboBox();
            this.cmbCurrencies = new magazyn.Controls.LMComboBox();
            this.ctxChangePrice = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuChangePZPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteAllRows = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mnuDeleteAllItems = new System.Windows.Forms.ToolStripMenuItem();
            lblNumber = new System.Windows.Forms.Label();
            lblDate = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            this.pnlCustomer.SuspendLayout();
            this.pnlExtra.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.plnButtons.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.panelDG.SuspendLayout();
            this.grpImport.SuspendLayout();
            this.pnlCurrencies.SuspendLayout();
            this.ctxChangePrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            lblNumber.Location = new System.Drawing.Point(294, 5);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new System.Drawing.Size(94, 13);
            lblNumber.TabIndex = 60;
            lblNumber.Text = "Numer dokumentu";
            lblNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            lblDate.Location = new System.Drawing.Point(6, 5);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(95, 13);
            lblDate.TabIndex = 40;
            lblDate.Text = "Data";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComment
            // 
            lblComment.Location = new System.Drawing.Point(3, 6);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(98, 13);
            lblComment.TabIndex = 120;
            lblComment.Text = "Uwagi";
            lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSumDocuments
            // 
            this.chkSumDocuments.AutoSize = true;
            this.chkSumDocuments.Location = new System.Drawing.Point(3, 5);
            this.chkSumDocuments.Name = "chkSumDocuments";
            this.chkSumDocuments.Size = new System.Drawing.Size(81, 17);
            this.chkSumDocuments.TabIndex = 181;
            this.chkSumDocuments.Text = "Sumuj ilości";
            this.chkSumDocuments.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = magazyn.Properties.Resources.Usun;
            this.btnCancel.Location = new System.Drawing.Point(660, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(126, 24);
            this.btnCancel.TabIndex = 180;
            this.btnCancel.Text = "&Anuluj i zamknij";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = magazyn.Properties.Resources.PrinterSettings;
            this.btnSettings.Location = new System.Drawing.Point(345, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(25, 24);
            this.btnSettings.TabIndex = 160;
            this.toolTip1.SetToolTip(this.btnSettings, "Edytor szablonów");
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSave.Image = magazyn.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(539, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 24);
            this.btnSave.TabIndex = 170;
            this.btnSave.Text = "&Zapisz i zamknij";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Image = magazyn.Properties.Resources.pdf;
            this.btnPDF.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPDF.Location = new System.Drawing.Point(107, 0);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(113, 24);
            this.btnPDF.TabIndex = 140;
            this.btnPDF.Text = "Zapisz jako &PDF";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // lblTransportKind
            // 
            this.lblTransportKind.Location = new System.Drawing.Point(297, 6);
            this.lblTransportKind.Name = "lblTransportKind";
            this.lblTransportKind.Size = new System.Drawing.Size(91, 13);
            this.lblTransportKind.TabIndex = 100;
            this.lblTransportKind.Text = "Transport";
            this.lblTransportKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTransportKind
            // 
            this.cmbTransportKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransportKind.FormattingEnabled = true;
            this.cmbTransportKind.Location = new System.Drawing.Point(394, 3);
            this.cmbTransportKind.Name = "cmbTransportKind";
            this.cmbTransportKind.Size = new System.Drawing.Size(152, 21);
            this.cmbTransportKind.TabIndex = 110;
            this.cmbTransportKind.Tag = "IDRodzajuTransportu";
            // 
            // lblGroupOfCosts
            // 
            this.lblGroupOfCosts.Location = new System.Drawing.Point(3, 6);
            this.lblGroupOfCosts.Name = "lblGroupOfCosts";
            this.lblGroupOfCosts.Size = new System.Drawing.Size(98, 13);
            this.lblGroupOfCosts.TabIndex = 80;
            this.lblGroupOfCosts.Text = "Grupa kosztów";
            this.lblGroupOfCosts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(394, 2);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(152, 20);
            this.txtNumber.TabIndex = 70;
            this.txtNumber.Tag = "NrDokumentu";
            // 
            // btnAddContractor
            // 
            this.btnAddContractor.Image = magazyn.Properties.Resources.Dodaj;
            this.btnAddContractor.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddContractor.Location = new System.Drawing.Point(394, 1);
            this.btnAddContractor.Name = "btnAddContractor";
            this.btnAddContractor.Size = new System.Drawing.Size(152, 24);
            this.btnAddContractor.TabIndex = 30;
            this.btnAddContractor.Tag = "";
            this.btnAddContractor.Text = "&Nowy kontrahent";
            this.btnAddContractor.UseVisualStyleBackColor = true;
            this.btnAddContractor.Click += new System.EventHandler(this.btnAddContractor_Click);
            // 
            // pnlCustomer
            // 
            this.pnlCustomer.Controls.Add(this.btnLabel);
            this.pnlCustomer.Controls.Add(this.cmbContractor);
            this.pnlCustomer.Controls.Add(this.btnAddContractor);
            this.pnlCustomer.Controls.Add(this.lblContractor);
            this.pnlCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCustomer.Location = new System.Drawing.Point(3, 3);
            this.pnlCustomer.Name = "pnlCustomer";
            this.pnlCustomer.Size = new System.Drawing.Size(940, 25);
            this.pnlCustomer.TabIndex = 0;
            // 
            // btnLabel
            // 
            this.btnLabel.Image = magazyn.Properties.Resources.letter;
            this.btnLabel.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnLabel.Location = new System.Drawing.Point(555, 1);
            this.btnLabel.Name = "btnLabel";
            this.btnLabel.Size = new System.Drawing.Size(131, 24);
            this.btnLabel.TabIndex = 31;
            this.btnLabel.Text = "Etykieta adresowa";
            this.btnLabel.UseVisualStyleBackColor = true;
            this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
            // 
            // cmbContractor
            // 
            this.cmbContractor.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbContractor.DynamicGrid = null;
            this.cmbContractor.FiltersTable = "Filters";
            this.cmbContractor.GridSettingsTable = "GridSettings";
            this.cmbContractor.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.cmbContractor.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.cmbContractor.IdColumn = null;
            this.cmbContractor.Location = new System.Drawing.Point(107, 3);
            this.cmbContractor.Mandatory = false;
            this.cmbContractor.Name = "cmbContractor";
            this.cmbContractor.NameColumn = null;
            this.cmbContractor.ReadOnly = false;
            this.cmbContractor.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.cmbContractor.SelectedID = int.MinValue;
            this.cmbContractor.Size = new System.Drawing.Size(281, 20);
            this.cmbContractor.SqlConnectionString = null;
            this.cmbContractor.SqlParameters = null;
            this.cmbContractor.SqlQuery = null;
            this.cmbContractor.TabIndex = 20;
            this.cmbContractor.Tag = "IDKontrahenta";
            // 
            // lblContractor
            // 
            this.lblContractor.Location = new System.Drawing.Point(6, 6);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.Size = new System.Drawing.Size(95, 13);
            this.lblContractor.TabIndex = 10;
            this.lblContractor.Text = "Kontrahent";
            this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(107, 2);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(181, 20);
            this.dtpDate.TabIndex = 50;
            this.dtpDate.Tag = "Data";
            this.dtpDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDate.Leave += new System.EventHandler(this.dtpDate_Leave);
            // 
            // pnlExtra
            // 
            this.pnlExtra.Controls.Add(this.cmbGroupOfCosts);
            this.pnlExtra.Controls.Add(this.lblTransportNumber);
            this.pnlExtra.Controls.Add(this.txtTransportNumber);
            this.pnlExtra.Controls.Add(this.lblTransportKind);
            this.pnlExtra.Controls.Add(this.cmbTransportKind);
            this.pnlExtra.Controls.Add(this.lblGroupOfCosts);
            this.pnlExtra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExtra.Location = new System.Drawing.Point(3, 65);
            this.pnlExtra.Name = "pnlExtra";
            this.pnlExtra.Size = new System.Drawing.Size(940, 25);
            this.pnlExtra.TabIndex = 2;
            // 
            // cmbGroupOfCosts
            // 
            this.cmbGroupOfCosts.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbGroupOfCosts.DynamicGrid = null;
            this.cmbGroupOfCosts.FiltersTable = "Filters";
            this.cmbGroupOfCosts.GridSettingsTable = "GridSettings";
            this.cmbGroupOfCosts.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.cmbGroupOfCosts.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.cmbGroupOfCosts.IdColumn = null;
            this.cmbGroupOfCosts.Location = new System.Drawing.Point(107, 2);
            this.cmbGroupOfCosts.Mandatory = false;
            this.cmbGroupOfCosts.Name = "cmbGroupOfCosts";
            this.cmbGroupOfCosts.NameColumn = null;
            this.cmbGroupOfCosts.ReadOnly = false;
            this.cmbGroupOfCosts.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.cmbGroupOfCosts.SelectedID = int.MinValue;
            this.cmbGroupOfCosts.Size = new System.Drawing.Size(181, 20);
            this.cmbGroupOfCosts.SqlConnectionString = null;
            this.cmbGroupOfCosts.SqlParameters = null;
            this.cmbGroupOfCosts.SqlQuery = null;
            this.cmbGroupOfCosts.TabIndex = 114;
            this.cmbGroupOfCosts.Tag = "IDGrupyKosztow";
            // 
            // lblTransportNumber
            // 
            this.lblTransportNumber.Location = new System.Drawing.Point(555, 6);
            this.lblTransportNumber.Name = "lblTransportNumber";
            this.lblTransportNumber.Size = new System.Drawing.Size(41, 13);
            this.lblTransportNumber.TabIndex = 113;
            this.lblTransportNumber.Text = "Nr";
            this.lblTransportNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTransportNumber
            // 
            this.txtTransportNumber.Location = new System.Drawing.Point(602, 2);
            this.txtTransportNumber.Name = "txtTransportNumber";
            this.txtTransportNumber.Size = new System.Drawing.Size(181, 20);
            this.txtTransportNumber.TabIndex = 112;
            this.txtTransportNumber.Tag = "TransportNumber";
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.cmbTemplate);
            this.pnlDate.Controls.Add(this.lblTemplate);
            this.pnlDate.Controls.Add(this.txtNumber);
            this.pnlDate.Controls.Add(lblNumber);
            this.pnlDate.Controls.Add(lblDate);
            this.pnlDate.Controls.Add(this.dtpDate);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDate.Location = new System.Drawing.Point(3, 34);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(940, 25);
            this.pnlDate.TabIndex = 1;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(602, 2);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(181, 21);
            this.cmbTemplate.TabIndex = 72;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(552, 6);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(44, 13);
            this.lblTemplate.TabIndex = 71;
            this.lblTemplate.Text = "Wydruk";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.plnButtons, 0, 6);
            this.tblMain.Controls.Add(this.pnlRemarks, 0, 3);
            this.tblMain.Controls.Add(this.pnlExtra, 0, 2);
            this.tblMain.Controls.Add(this.pnlDate, 0, 1);
            this.tblMain.Controls.Add(this.pnlCustomer, 0, 0);
            this.tblMain.Controls.Add(this.gridToolbar, 0, 7);
            this.tblMain.Controls.Add(this.panelDG, 0, 8);
            this.tblMain.Controls.Add(this.ucDedFields, 0, 5);
            this.tblMain.Controls.Add(this.pnlCurrencies, 0, 4);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 9;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(946, 573);
            this.tblMain.TabIndex = 203;
            // 
            // plnButtons
            // 
            this.plnButtons.Controls.Add(this.btnEmail);
            this.plnButtons.Controls.Add(this.btnGenerate);
            this.plnButtons.Controls.Add(this.chkSumDocuments);
            this.plnButtons.Controls.Add(this.btnCancel);
            this.plnButtons.Controls.Add(this.btnSettings);
            this.plnButtons.Controls.Add(this.btnSave);
            this.plnButtons.Controls.Add(this.btnPDF);
            this.plnButtons.Controls.Add(this.btnPrint);
            this.plnButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plnButtons.Location = new System.Drawing.Point(3, 182);
            this.plnButtons.Name = "plnButtons";
            this.plnButtons.Size = new System.Drawing.Size(940, 25);
            this.plnButtons.TabIndex = 4;
            // 
            // btnEmail
            // 
            this.btnEmail.Image = magazyn.Properties.Resources.email20;
            this.btnEmail.Location = new System.Drawing.Point(376, 0);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(25, 24);
            this.btnEmail.TabIndex = 183;
            this.toolTip1.SetToolTip(this.btnEmail, "Wysyłanie dokumentu PDF na adres email kontrahenta");
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerate.Image")));
            this.btnGenerate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGenerate.Location = new System.Drawing.Point(405, 0);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(128, 24);
            this.btnGenerate.TabIndex = 182;
            this.btnGenerate.Text = "Zatwierdź remanent";
            this.btnGenerate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = magazyn.Properties.Resources.printer;
            this.btnPrint.Location = new System.Drawing.Point(225, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(114, 24);
            this.btnPrint.TabIndex = 150;
            this.btnPrint.Text = "Drukuj d&okument";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnPrint, "Drukuj dokument   Ctrl+P");
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtComment);
            this.pnlRemarks.Controls.Add(lblComment);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(3, 96);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(940, 40);
            this.pnlRemarks.TabIndex = 3;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(107, 3);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(676, 35);
            this.txtComment.TabIndex = 130;
            this.txtComment.Tag = "Uwagi";
            this.txtComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComment_KeyPress);
            // 
            // gridToolbar
            // 
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnCollector,
            this.btnImport,
            this.btnMIRALIO,
            this.btnDocumentRelations,
            this.btnAddAll});
            this.gridToolbar.Location = new System.Drawing.Point(0, 210);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = true;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(946, 25);
            this.gridToolbar.TabIndex = 7;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnHistoryClicked);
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
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Standard;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(940, 332);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 8;
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            this.dgElements.CellMouseUp += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.dgElements_CellMouseUp);
            this.dgElements.DataLoaded += new System.EventHandler(this.dgElements_DataLoaded);
            // 
            // btnCopy
            // 
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(61, 22);
            this.btnCopy.Text = "&Kopiuj";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnCollector
            // 
            this.btnCollector.Image = magazyn.Properties.Resources.Barcode;
            this.btnCollector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCollector.Name = "btnCollector";
            this.btnCollector.Size = new System.Drawing.Size(71, 22);
            this.btnCollector.Text = "K&olektor";
            this.btnCollector.Click += new System.EventHandler(this.btnCollector_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "&Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnMIRALIO
            // 
            this.btnMIRALIO.Image = magazyn.Properties.Resources.etykiety;
            this.btnMIRALIO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMIRALIO.Name = "btnMIRALIO";
            this.btnMIRALIO.Size = new System.Drawing.Size(68, 22);
            this.btnMIRALIO.Text = "E&tykiety";
            this.btnMIRALIO.Click += new System.EventHandler(this.btnMIRALIO_Click);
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
            // btnAddAll
            // 
            this.btnAddAll.Image = magazyn.Properties.Resources.Add;
            this.btnAddAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(110, 22);
            this.btnAddAll.Text = "Dodaj wszystkie";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // panelDG
            // 
            this.panelDG.Controls.Add(this.grpImport);
            this.panelDG.Controls.Add(this.dgElements);
            this.panelDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDG.Location = new System.Drawing.Point(3, 238);
            this.panelDG.Name = "panelDG";
            this.panelDG.Size = new System.Drawing.Size(940, 332);
            this.panelDG.TabIndex = 9;
            // 
            // grpImport
            // 
            this.grpImport.Controls.Add(this.proImport);
            this.grpImport.Location = new System.Drawing.Point(9, 3);
            this.grpImport.Name = "grpImport";
            this.grpImport.Size = new System.Drawing.Size(766, 42);
            this.grpImport.TabIndex = 9;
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
            // ucDedFields
            // 
            this.ucDedFields.AutoLayoutParentForm = true;
            this.ucDedFields.AutoSpan = false;
            this.ucDedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDedFields.Label = null;
            this.ucDedFields.Location = new System.Drawing.Point(3, 173);
            this.ucDedFields.MinLabelWidth = 100;
            this.ucDedFields.Name = "ucDedFields";
            this.ucDedFields.Size = new System.Drawing.Size(940, 3);
            this.ucDedFields.TabIndex = 10;
            this.ucDedFields.Table = "RuchMagazynowy";
            // 
            // pnlCurrencies
            // 
            this.pnlCurrencies.Controls.Add(this.btnRecalculatePrices);
            this.pnlCurrencies.Controls.Add(this.btnCurrencies);
            this.pnlCurrencies.Controls.Add(this.btnCurrencyRates);
            this.pnlCurrencies.Controls.Add(this.lblCurrencyRates);
            this.pnlCurrencies.Controls.Add(this.lblCurrency);
            this.pnlCurrencies.Controls.Add(this.cmbCurrencyRates);
            this.pnlCurrencies.Controls.Add(this.cmbCurrencies);
            this.pnlCurrencies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCurrencies.Location = new System.Drawing.Point(3, 142);
            this.pnlCurrencies.Name = "pnlCurrencies";
            this.pnlCurrencies.Size = new System.Drawing.Size(940, 25);
            this.pnlCurrencies.TabIndex = 11;
            // 
            // btnRecalculatePrices
            // 
            this.btnRecalculatePrices.Location = new System.Drawing.Point(726, 0);
            this.btnRecalculatePrices.Name = "btnRecalculatePrices";
            this.btnRecalculatePrices.Size = new System.Drawing.Size(57, 23);
            this.btnRecalculatePrices.TabIndex = 88;
            this.btnRecalculatePrices.Text = "Przelicz";
            this.btnRecalculatePrices.UseVisualStyleBackColor = true;
            this.btnRecalculatePrices.Click += new System.EventHandler(this.btnRecalculatePrices_Click);
            // 
            // btnCurrencies
            // 
            this.btnCurrencies.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrencies.Image")));
            this.btnCurrencies.Location = new System.Drawing.Point(196, 4);
            this.btnCurrencies.Name = "btnCurrencies";
            this.btnCurrencies.Size = new System.Drawing.Size(24, 21);
            this.btnCurrencies.TabIndex = 84;
            this.btnCurrencies.UseVisualStyleBackColor = true;
            this.btnCurrencies.Click += new System.EventHandler(this.btnCurrencies_Click);
            // 
            // btnCurrencyRates
            // 
            this.btnCurrencyRates.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrencyRates.Image")));
            this.btnCurrencyRates.Location = new System.Drawing.Point(630, 4);
            this.btnCurrencyRates.Name = "btnCurrencyRates";
            this.btnCurrencyRates.Size = new System.Drawing.Size(24, 21);
            this.btnCurrencyRates.TabIndex = 83;
            this.btnCurrencyRates.UseVisualStyleBackColor = true;
            this.btnCurrencyRates.Click += new System.EventHandler(this.btnCurrencyRates_Click);
            // 
            // lblCurrencyRates
            // 
            this.lblCurrencyRates.Location = new System.Drawing.Point(297, 7);
            this.lblCurrencyRates.Name = "lblCurrencyRates";
            this.lblCurrencyRates.Size = new System.Drawing.Size(91, 13);
            this.lblCurrencyRates.TabIndex = 82;
            this.lblCurrencyRates.Text = "Kurs waluty";
            this.lblCurrencyRates.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrency
            // 
            this.lblCurrency.Location = new System.Drawing.Point(33, 7);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(68, 13);
            this.lblCurrency.TabIndex = 81;
            this.lblCurrency.Text = "Waluta";
            this.lblCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrencyRates
            // 
            this.cmbCurrencyRates.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCurrencyRates.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbCurrencyRates.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbCurrencyRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencyRates.FormattingEnabled = true;
            this.cmbCurrencyRates.Location = new System.Drawing.Point(394, 4);
            this.cmbCurrencyRates.Mandatory = false;
            this.cmbCurrencyRates.Name = "cmbCurrencyRates";
            this.cmbCurrencyRates.Size = new System.Drawing.Size(230, 21);
            this.cmbCurrencyRates.TabIndex = 1;
            this.cmbCurrencyRates.Tag = "IDCurrencyRate";
            this.cmbCurrencyRates.SelectedIndexChanged += new System.EventHandler(this.cmbCurrencyRates_SelectedIndexChanged);
            // 
            // cmbCurrencies
            // 
            this.cmbCurrencies.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCurrencies.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbCurrencies.ComboValueType = magazyn.Controls.ComboValueTypes.Int;
            this.cmbCurrencies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencies.FormattingEnabled = true;
            this.cmbCurrencies.Location = new System.Drawing.Point(107, 4);
            this.cmbCurrencies.Mandatory = false;
            this.cmbCurrencies.Name = "cmbCurrencies";
            this.cmbCurrencies.Size = new System.Drawing.Size(83, 21);
            this.cmbCurrencies.TabIndex = 0;
            this.cmbCurrencies.Tag = "IDCurrency";
            this.cmbCurrencies.SelectedIndexChanged += new System.EventHandler(this.cmbCurrencies_SelectedIndexChanged);
            // 
            // ctxChangePrice
            // 
            this.ctxChangePrice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChangePZPrice,
            this.mnuDeleteAllRows});
            this.ctxChangePrice.Name = "ctxMnuDocuments";
            this.ctxChangePrice.Size = new System.Drawing.Size(233, 48);
            // 
            // mnuChangePZPrice
            // 
            this.mnuChangePZPrice.Name = "mnuChangePZPrice";
            this.mnuChangePZPrice.Size = new System.Drawing.Size(232, 22);
            this.mnuChangePZPrice.Text = "Grupowa zmiana ceny zakupu";
            this.mnuChangePZPrice.Click += new System.EventHandler(this.mnuChangePZPrice_Click);
            // 
            // mnuDeleteAllRows
            // 
            this.mnuDeleteAllRows.Name = "mnuDeleteAllRows";
            this.mnuDeleteAllRows.Size = new System.Drawing.Size(232, 22);
            this.mnuDeleteAllRows.Text = "Usuń wszystkie";
            this.mnuDeleteAllRows.Click += new System.EventHandler(this.mnuDeleteAllRows_Click);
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
            // frmDocumentEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 573);
            this.Controls.Add(this.tblMain);
            this.Name = "frmDocumentEdit";
            this.Tag = "RuchMagazynowy";
            this.Load += new System.EventHandler(this.frmDocumentEdit_Load);
            this.RefreshView += new System.EventHandler<System.EventArgs>(this.frmDocumentEdit_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocumentEdit_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocumentEdit_FormClosing);
            this.pnlCustomer.ResumeLayout(false);
            this.pnlExtra.ResumeLayout(false);
            this.pnlExtra.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.plnButtons.ResumeLayout(false);
            this.plnButtons.PerformLayout();
            this.pnlRemarks.ResumeLayout(false);
            this.pnlRemarks.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.panelDG.ResumeLayout(false);
            this.grpImport.ResumeLayout(false);
            this.pnlCurrencies.ResumeLayout(false);
            this.ctxChangePrice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
