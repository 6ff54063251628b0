/*
 * Lists the documents of one invoice RRM type in a DynamicGridCtrl and drives the toolbar actions
 * on the selected rows: create, copy, delete and edit, in-grid field edits, e-mail, EDI, PEF and
 * KSeF export, fiscal printing, bulk status and currency rate changes. Construct checks the type,
 * gets the DAO and manager from the factories and decides which buttons, filters and columns show.
 * frmDocuments_Load then binds the grid through BindGrid, which picks the SQL by search query,
 * archive flag and document type. The same form also works as a chooser: select mode strips the
 * toolbar, turns the close button into a pick button and returns the chosen row in SelectedID.
 * Most actions read the selected row IDs, call m_dao or m_manager for each document, then reload
 * the grid.
 */
using magazyn.DalnoZa.Utils;
using magazyn.Commons.DataStructures;
using magazyn.Commons.Enums;
using magazyn.Commons.Model;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Import;
using magazyn.Forms.Mails;
using magazyn.Forms.Utils;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.eFaktury.KSeF;
using magazyn.Logika.eFaktury.KSeF.Adapters.v_2;
using magazyn.Logika.eFaktury.KSeF.Exceptions;
using magazyn.Logika.eFaktury.KSeF.Manager;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.PEF;
using magazyn.Logika.eFaktury.PEF.Exceptions;
using magazyn.Logika.Exceptions;
using magazyn.Logika.FiscalPrinters;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Mail;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Documents.Invoices
{
    /// <summary>
    /// Okno listy dokumentów.
    /// </summary>
    public partial class frmInvoices : magazyn.Forms.Base.SelvaRioDocumentsForm
    {
        /// <summary>
        /// DAO faktur
        /// </summary>
        private InvoiceDAO m_dao;
        /// <summary>
        /// Manager faktur
        /// </summary>
        private InvoiceManager m_manager;

        /// <summary>
        /// Czy okno jest w trybie wyboru dokumentu (wtedy DGC nie zapamiętuje swoich
        /// ustawień, i dostępne są dodatkowe chwyty, np. podwójne kliknięcie na faktura zamyka okno).
        /// </summary>
        private bool m_selectMode = false;

        /// <summary>
        /// Mapa przechowująca obiekty opisujące ukł. dedykowane,
        /// indeksowane nazwą kolumny DGC.
        /// </summary>
        private Dictionary<String, DedicatedColumn> m_mapColumnNameToDC = new Dictionary<string, DedicatedColumn>();

        /// <summary>
        /// Zapytanie używane do wyszukiwania faktur specjalnym zapytaniem SQL. Jeżeli wartość jest nie-null,
        /// to zapytanie używa tylko tej wartości, oraz wyłączony jest zestaw filtrów na dole.
        /// </summary>
        private String m_searchQuery = null;
        /// <summary>
        /// Parametry zapytania używane do wyszukiwania faktur specjalnym zapytaniem SQL.
        /// </summary>
        private List<SqlParameter> m_searchQuerySqlParams = new List<SqlParameter>();

        /// <summary>
        /// Tryb wyboru faktury.
        /// </summary>
        public bool SelectMode
        {
            get { return m_selectMode; }
            // Only stores the flag. The select-mode setup of buttons, title, saved grid settings
            // and window position happens in Construct, so setting this after construction does
            // not redo that setup.
            set { m_selectMode = value; }
        }

        /// <summary>
        /// Id wybrane na liście (jeżeli jest to okno wyboru)
        /// </summary>
        private Int32 m_selectedID = -1;
        /// <summary>
        /// Stays -1 until btnClose_Click accepts exactly one selected row in select mode;
        /// gridToolbar_BtnAddRowClicked tests it with &gt; 0 after ShowDialog returns OK.
        /// </summary>
        public Int32 SelectedID
        {
            get { return m_selectedID; }
            set { m_selectedID = value; }
        }

        /// <summary>
        /// Zapytanie używane do wyszukiwania faktur specjalnym zapytaniem SQL. Jeżeli wartość jest nie-null,
        /// to zapytanie używa tylko tej wartości, oraz wyłączony jest zestaw filtrów na dole.
        /// </summary>
        public String SearchQuery
        {
            get
            {
                return m_searchQuery;
            }
            set
            {
                // Must be set before the form loads. frmDocuments_Load and BindGrid read it to
                // choose between the caller's SQL and the built-in queries, and a non-null value
                // also turns off in-grid editing, restoring the saved date periods in
                // frmDocuments_Load and saving them in frmDocuments_FormClosed.
                m_searchQuery = value;
            }
        }

        /// <summary>
        /// Parametry zapytania używane do wyszukiwania faktur specjalnym zapytaniem SQL.
        /// </summary>
        public System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> SearchQuerySqlParams
        {
            get { return m_searchQuerySqlParams; }
            // BindGrid copies this list and appends @InvoiceType and @WarehouseID, so the caller's
            // SQL can reference those two names without supplying them.
            set { m_searchQuerySqlParams = value; }
        }

        /// <summary>
        /// Czy przycisk "Kopiuj" jest widoczny?
        /// </summary>
        public bool ShowBtnCopy
        {
            get { return btnCopy.Visible; }
            // Maps straight onto btnCopy.Visible. Construct may already have hidden the button for
            // corrections and advance types, and assigning true afterwards shows it again.
            set { btnCopy.Visible = value; }
        }

        /// <summary>
        /// Czy okno listy dokumentów jest dostępne tylko do podglądu,
        /// czy jest możliwa modyfikacja dokumentów poprzez toolbar
        /// </summary>
        private Boolean m_enableModify = true;
        public Boolean EnableModify
        {
            get { return m_enableModify; }
            set
            {
                // Stores the flag, then hides the add and delete toolbar buttons together with
                // copy, both advance buttons, PEF, EDI and import.
                m_enableModify = value;
                gridToolbar.ShowBtnAddRow = false;
                gridToolbar.ShowBtnDeleteRow = false;
                btnCopy.Visible = false;
                btnNextAdvance.Visible = false;
                btnFinalAdvance.Visible = false;
                btnExportToPEF.Visible = false;
                btnExportToEDI.Visible = false;
                btnImport.Visible = false;
            }
        }

        /// <summary>
        /// Konstruktor domyślny, używany do tworzenia okna jako listy dokumentów.
        /// Okno w tym przypadku używa sufiksu nazwy formatki, zależnego od typu dokumentu.
        /// </summary>
        /// <param name="documentType">Typ wyświetlanych dokumentów</param>
        public frmInvoices(RRM documentType)
            : base()
        {
            // Builds the normal list window: not in select mode, and with the hint box and the
            // date, status and payment filters added to the toolbar.
            Construct(documentType, false, false);
        }

        /// <summary>
        /// Konstruktor używany w przypadku tworzenia okna jako okna wyboru
        /// </summary>
        /// <param name="selectMode"></param>
        public frmInvoices(RRM documentType, bool selectMode)
            : base()
        {
            // With selectMode true this builds a chooser; gridToolbar_BtnAddRowClicked uses it,
            // with a SearchQuery, to pick the document a correction is made from.
            Construct(documentType, selectMode, false);
        }

        public frmInvoices(RRM documentType, bool selectMode, Boolean hideToolbarFilters)
            : base()
        {
            // With hideToolbarFilters true Construct adds no hint box and no date or grouped-value
            // filters, so the toolbar starts without them.
            Construct(documentType, selectMode, hideToolbarFilters);
        }

        /// <summary>
        /// Metoda wykonywana w konstruktorach.
        /// </summary>
        /// <param name="documentType">Typ wyświetlanych dokumentów</param>
        /// <param name="selectMode">Czy okno jest oknem wyboru?</param>
        /// <param name="hideToolbarFilters">Czy pominąć filtry na toolbarze?</param>
        private void Construct(RRM documentType, Boolean selectMode, Boolean hideToolbarFilters)
        {
            // Rejects any non-invoice type up front, because the DAO and manager below are cast to
            // InvoiceDAO and InvoiceManager and every grid query takes an invoice type parameter.
            if (!DocHlpr.IsInvoiceType(documentType))
            {
                throw new ArgumentException("document type not invoice: " + documentType);
            }

            // m_invoiceDateLabel names both the sale or purchase date column and its toolbar
            // filter, and it is the key used when the chosen period is restored and saved, so it
            // is set before any filter is added.
            if (documentType.IsSalesRecord())
            {
                m_invoiceDateLabel = "Data sprzedaży";
            }
            else
            {
                m_invoiceDateLabel = "Data zakupu";
            }

            // A chooser neither restores nor stores its size and position, and opens centered on
            // its parent.
            if (selectMode)
            {
                this.SizePersistenceFlags = SPF_IGNORE_ALL;
                this.StartPosition = FormStartPosition.CenterParent;
            }

            // The factories return the DAO and manager for this type; the casts throw
            // InvalidCastException if a factory returns a class of another kind.
            m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(documentType);
            m_manager = (InvoiceManager)DocumentManagerFactory.CreateManager(documentType);
            m_selectMode = selectMode;
            this.m_documentType = documentType;
            // The fields above are set before InitializeComponent, and every line that touches a
            // control comes after it, because the title, icon and filters below need both the
            // controls and m_documentType.
            InitializeComponent();
            T.Translate(this);
            this.Icon = magazyn.Commons.Utils.ResourcesUtils.GetIconForDocumentType(m_documentType);
            this.Text = T.R(DocumentTypeManager.Instance[m_documentType].Name) + " - " + T.R("lista dokumentów");

            // Subscribed here and removed in frmDocuments_FormClosed; the handler reloads the grid
            // when documents of this form's type change.
            Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

            dgDocuments.Session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Predefined;
            // The grid's strong session key gets the type's session string as a suffix, so each
            // document type keeps its own column layout and filters. SetCustomSessionKey rebuilds
            // the key with another suffix when a caller wants a different one.
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(magazyn.DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();

            //w trybie wyboru nie zapisuj ustawień DGC
            if (m_selectMode)
            {
                // A chooser uses the same session key as the normal list of the same type, so
                // blocking saves keeps its temporary changes from overwriting that list's
                // settings.
                dgDocuments.BlockSaveSettings = true;
            }

            // niektóre kolumny ukrywane są na podstawie ustawienia lub licencji
            if (!Ustawienia.RodzajeTransportu)
            {
                // Columns are hidden by the names the bound query gives them, so these strings
                // must match the column names in the SQL chosen in BindGrid.
                dgDocuments.HideColumn("Rodzaj transportu");
                dgDocuments.HideColumn("Numer transportu");
            }

            if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                dgDocuments.HideColumn("Kwota netto w walucie bazowej");
                dgDocuments.HideColumn("Kwota brutto w walucie bazowej");
                dgDocuments.HideColumn("Waluta");
            }

            if (!Ustawienia.AllowVatCurrencyChange)
            {
                dgDocuments.HideColumn("Waluta VAT");
                dgDocuments.HideColumn("Kwota VAT w walucie VAT");
            }

            if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                dgDocuments.HideColumn("Kurs");
                dgDocuments.HideColumn("Data kursu");
            }

            // The fiscal printout number applies only to receipts, and the invoice ID column is
            // dropped for receipts and their corrections. IDInvoice is hidden for every type
            // because it is the row key passed to Bind.
            if (m_documentType != RRM.Paragon)
            {
                dgDocuments.HideColumn("Nr wydruku na urządzeniu fiskalnym");
            }

            if (m_documentType == RRM.Paragon || m_documentType == RRM.KorektaParagonu)
            {
                dgDocuments.HideColumn("ID faktury");
            }

            dgDocuments.HideColumn("IDInvoice");

            //Optymalizacja:
            if (Ustawienia.OptimizeSelvaRio)
            {
                // With the optimization setting on, these four amount columns are added to
                // HeavyColumns on top of the list loaded from resources in InitializeComponent.
                dgDocuments.HeavyColumns.AddRange(new String[] { "Kwota netto", "Kwota brutto", "Kwota netto w walucie bazowej", "Pozostało do zapłaty" });
            }

            //Ukrywanie kolumn ukł. dedykowanych:
            DedicatedColumnHelper.HideLimitedDedicatedColumns(dgDocuments, (RRM)m_documentType.BaseTypeID, "Invoices");

            // Each filter is keyed by a grid column name. "Data wystawienia" and
            // m_invoiceDateLabel are the same keys that frmDocuments_Load restores and
            // frmDocuments_FormClosed saves. Receipt types get no paid-date filter, and
            // frmDocuments_Load gives them no paid-date editor either.
            if (!hideToolbarFilters)
            {
                String[] periods = new String[] {
                                GridToolbarCtrl.PERIOD_ALL,
                                GridToolbarCtrl.PERIOD_THIS_YEAR,
                                GridToolbarCtrl.PERIOD_THIS_MONTH,
                                GridToolbarCtrl.PERIOD_LAST_MONTH,
                                GridToolbarCtrl.PERIOD_THIS_WEEK,
                                GridToolbarCtrl.PERIOD_LAST_SEVEN_DAYS,
                                GridToolbarCtrl.PERIOD_TODAY,
                                GridToolbarCtrl.PERIOD_OTHER

                                };

                gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);

                gridToolbar.AddDateFilterPeriods(T.R("Data wystawienia") + ": ", "Data wystawienia", periods);
                gridToolbar.AddDateFilterPeriods(T.R(m_invoiceDateLabel) + ": ", m_invoiceDateLabel, periods);
                gridToolbar.AddGroupedValuesFilter(T.R("Status") + ": ", "Status");
                gridToolbar.AddGroupedValuesFilter(T.R("Rodzaj płatności") + ": ", "Rodzaj płatności");
                gridToolbar.AddDateFilterPeriods(T.R("Data płatności") + ": ", "Data płatności", periods);
                if (!DocHlpr.IsReceiptType(m_documentType))
                    gridToolbar.AddDateFilterPeriods(T.R("Data opłacenia") + ": ", "Data opłacenia", periods);
            }

            // UstawDlaObiektu runs before the visibility rules below, so those rules override
            // whatever it set for the same controls; the advance buttons read
            // gridToolbar.ShowBtnAddRow only after this call.
            WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType); //potrzebne jeszcze przed wierszami

            //brak tworzenia kopii dla korekty faktury
            if (m_documentType == RRM.KorektaFaktury)
                btnCopy.Visible = false;

            //brak tworzenia kopii dla faktur zaliczkowych
            if (m_documentType == RRM.FakturaZaliczkowa || m_documentType == RRM.FakturaZaliczkowaKoncowa)
                btnCopy.Visible = false;

            // The advance buttons show only for advance types and only while the add button is
            // shown, and their click handlers check ShowBtnAddRow again. Example: an advance list
            // whose add button is hidden keeps both advance buttons hidden.
            btnNextAdvance.Visible = btnFinalAdvance.Visible = DocHlpr.IsAdvance(m_documentType);

            if (!gridToolbar.ShowBtnAddRow)
                btnNextAdvance.Visible = btnFinalAdvance.Visible = false;

            // PEF export needs three things: the PEF setting, a sales record and exactly the
            // RRM.Faktura type. If any one is missing, the button is hidden.
            if (!Ustawienia.UsePEF || !m_documentType.IsSalesRecord() || m_documentType != RRM.Faktura)
                btnExportToPEF.Visible = false;

            btnPDF.Visible = m_documentType.IsSalesRecord();

            //import dostępny tylko dla faktur sprzedaży
            if (m_documentType != RRM.Faktura || !m_documentType.IsSalesRecord())
                btnImport.Visible = false;

            // Only the invoice and proforma lists offer the all-warehouses toggle; BindGrid passes
            // its Checked state as @AllWarehouses.
            chkAllWarehouses.Visible = ((m_documentType == RRM.Faktura || m_documentType == RRM.FakturaProforma));

            // Fiscal printing is offered only on the receipt list, and only with fiscal printouts
            // on receipts turned on; btnFiscalize_Click checks both conditions again.
            btnFiscalize.Visible = m_documentType == RRM.Paragon && Ustawienia.UseFiscalPrintoutsOnReceipt;

            //eksport do EDI tylko dla faktur sprzedaży:
            if (m_documentType != RRM.Faktura || m_documentType.IsPurchaseRecord())
            {
                btnExportToEDI.Visible = false;
            }

            // KSeF actions need the KSeF setting on, one of the four listed types, and a type that
            // is not a purchase record. Otherwise the menu and the five KSeF columns are hidden.
            // When the menu stays, it is moved to index 0 so it comes first on the toolbar.
            if (!Ustawienia.UseKsef || !DocHlpr.In(DocumentType, new RRM[] { RRM.Faktura, RRM.KorektaFaktury, RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa }) || DocumentType.IsPurchaseRecord())
            {
                mnuKSEF.Visible = false;
                dgDocuments.HideColumns("Nr KSEF faktury", "Opis błędu KSEF", "Data wysłania do KSEF", "Status w KSEF", "Do KSEF wysłał");
            }
            else
            {
                // przesuń przycisk KSEF na początek toolbara:
                gridToolbar.Items.Remove(mnuKSEF);
                gridToolbar.Items.Insert(0, mnuKSEF);
            }

            //Ukryj kolumny PEF jeżeli nie włączone ustawienie:
            if (!Ustawienia.UsePEF)
            {
                dgDocuments.HideColumns("Identyfikator w PEF", "Status w PEF", "Platforma Elektronicznego Fakturowania", "Data wysłania/odebrania z PEF", "Do PEF wysłał/odebrał");
            }

            // Select mode is applied last, so it overrides every visibility decision above. The
            // window then only picks a row: the close button becomes the pick button and every
            // creating or sending action is hidden.
            if (SelectMode)
            {
                this.Text = T.R(DocumentTypeManager.Instance[m_documentType].Name) + " - " + T.R("wybierz dokument źródłowy");
                btnClose.Text = T.R("Wybierz");
                gridToolbar.ShowBtnAddRow = false;
                gridToolbar.ShowBtnDeleteRow = false;
                gridToolbar.ShowBtnEditRow = false;
                btnCopy.Visible = false;
                btnNextAdvance.Visible = false;
                btnFinalAdvance.Visible = false;
                btnExportToEDI.Visible = false;
                btnImport.Visible = false;
                chkAllWarehouses.Visible = false;
                btnAutoPayForInvoices.Visible = false;
                btnExportToPEF.Visible = false;
                btnFiscalize.Visible = false;
                mnuKSEF.Visible = false;
            }
        }

        private void Magazyny_ZmodyfikowanoDaneRuchowEvent(Object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            // Reloads only while the form is alive and the grid is bound, and only for changes to
            // this form's document type; the page and selection stay as they were.
            if (!this.IsDisposed && dgDocuments.IsBinded)
                if (e.RodzajRuchu == m_documentType)
                    dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }

        /// <summary>
        /// Sets up in-grid editing, binds the grid, restores the saved date periods and fills the
        /// Generate menu. In-grid editing is set up only for a plain list: not in select mode,
        /// without a SearchQuery, and with the DocumentFieldsEditOnGrid setting on.
        /// </summary>
        private void frmDocuments_Load(object sender, EventArgs e)
        {
            if (!this.SelectMode && this.SearchQuery == null  && Ustawienia.DocumentFieldsEditOnGrid)
            {
                dgDocuments.SetColumnDateEditMode("Data wystawienia");
                dgDocuments.SetColumnDateEditMode("Data płatności");
                // Purchase records edit "Data zakupu" and sales records edit "Data sprzedaży";
                // dgDocuments_DGCEditCellValueChanged writes either one through SetSellDate.
                if (m_documentType.IsPurchaseRecord())
                {
                    dgDocuments.SetColumnDateEditMode("Data zakupu");
                }
                else
                {
                    dgDocuments.SetColumnDateEditMode("Data sprzedaży");
                }

                if (!DocHlpr.IsReceiptType(m_documentType))
                {
                    dgDocuments.SetColumnDateEditMode("Data opłacenia");
                }
                // The status combo lists the values from the DAO;
                // dgDocuments_DGCEditCellValidating checks the permission before a new status is
                // accepted.
                dgDocuments.SetColumnComboEditMode("Status", m_dao.GetStatusValuesAsComboItems(), false);

                //ukł. dedykowane combo
                foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Invoices", true))
                {
                    // A dedicated column of type Combo gets an editor filled with the values
                    // already stored in that column, each with value 0, plus an empty item with
                    // value -1. Choosing the empty item makes dgDocuments_DGCEditCellValueChanged
                    // write DBNull. The map keeps the column description, so that handler knows
                    // which DB column to update.
                    if (dc.Type == "Combo")
                    {
                        //użyj unikalnych wartości
                        List<string> distinctValues = DedicatedColumnsDAO.Instance.GetColumnValues(dc.Table, dc);
                        List<ComboItem> items = new List<ComboItem>();
                        foreach (String item in distinctValues)
                        {
                            items.Add(new ComboItem(item, 0));
                        }

                        //dodaj wartość puste (-1), aby móc wyczyścić pole
                        items.Add(new ComboItem("", -1));

                        dgDocuments.SetColumnComboEditMode(dc.Name, items, false);
                        //zapamiętaj do celów obsługi zapisu wartości
                        m_mapColumnNameToDC.Add(dc.Name, dc);
                    }
                }
            }


            // The source invoice column is kept only for invoice corrections, and the linked
            // invoice column only for receipts and proforma invoices.
            if (DocumentType != RRM.KorektaFaktury)
                dgDocuments.HideColumn("Faktura źródłowa");

            if (!DocHlpr.In(DocumentType, new RRM[] { RRM.Paragon, RRM.FakturaProforma }))
                dgDocuments.HideColumn("Powiązana faktura");

            // Both saved indices are read under keys built from the type's DBShortName, the same
            // keys frmDocuments_FormClosed writes, and -1 is treated as no stored index. Example:
            // a sale index of 2 with an issued index of -1 binds with dryBind true, sets the
            // sale/purchase date filter to index 2, then loads the first page.
            int settingsDateIndex = LoadSettingInt(DocumentTypeManager.Instance[m_documentType].DBShortName + "SellDateFilterIndex");
            int settingsDateIndexNoNeedForProforma = LoadSettingInt(DocumentTypeManager.Instance[m_documentType].DBShortName + "IssuedDateFilterIndex");

            bool dryBind = !(settingsDateIndex == -1);
            BindGrid(dryBind);

            // Stored periods are applied only to the default list; a SearchQuery list keeps its
            // filters as Construct built them.
            if (this.SearchQuery == null)
            {
                if (settingsDateIndex != -1)
                {
                    gridToolbar.SetDateFilterSelectedIndex(m_invoiceDateLabel, settingsDateIndex);
                }
                if (settingsDateIndexNoNeedForProforma != -1)
                {
                    gridToolbar.SetDateFilterSelectedIndex("Data wystawienia", settingsDateIndexNoNeedForProforma);
                }
                if (settingsDateIndex != -1 || settingsDateIndexNoNeedForProforma != -1)
                {
                    dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LoadFirstPage);
                }
            }

            #region Generowanie dokumentów
            // Bulk invoice generation is offered from proforma and receipt lists when the user may
            // add invoices, and the returned menu item gets its own text. If no item was added,
            // the Generate drop-down is hidden instead of being shown empty.
            if (m_documentType == RRM.FakturaProforma || m_documentType == RRM.Paragon)
            {
                if (magazyn.Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Dodaj FV"))
                {
                    AddGenerateButton(mnuGenerate, RRM.Faktura, mnuGenerateBulkFV_Click).Text = T.R("Faktura zbiorcza");
                }
            }

            if (mnuGenerate.DropDownItems.Count == 0)
            {
                mnuGenerate.Visible = false;
            }

            #endregion

            // The rate change entries show only when currencies are used;
            // mnuChangeRatePrevDay_Click checks the same setting again.
            mnuChangeRate.Visible = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
        }

        /// <summary>
        /// Metoda ustawia bind dla grida, bazując na zapytaniu wyszukiwania lub zapytaniach domyślnych.
        /// </summary>
        /// <param name="dryBind"></param>
        private void BindGrid(Boolean dryBind)
        {
            // Called at load, and with dryBind false when either the all-warehouses or the archive
            // toggle changes. The query is picked in this order: the caller's SearchQuery, the
            // archive query, the advance query for an advance list outside select mode, then the
            // sales or purchase detailed query. Each one binds with IDInvoice as the row key.
            if (this.SearchQuery != null)
            {
                // The search query gets the invoice type and the current warehouse on top of the
                // parameters set by the caller. These are added to a copy of the caller's list on
                // every BindGrid call.
                List<SqlParameter> searchParams = new List<SqlParameter>(SearchQuerySqlParams);
                searchParams.Add(new SqlParameter("@InvoiceType", m_documentType));
                searchParams.Add(new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
                dgDocuments.Bind(this.SearchQuery, "IDInvoice", searchParams.ToArray());
            }
            else
            {
                //Dodaj opcję Archiwum
                if (chkArchive.Checked)
                {
                    // The archive query also takes @ShowUserDocsOnly and @AllWarehouses. After
                    // binding, the date column that does not belong to this type's record side is
                    // hidden, and the early return skips the non-archive queries.
                    dgDocuments.Bind(db.R("Invoices.InvoicesArchived.sql"), "IDInvoice", dryBind,  new[] { new SqlParameter("@InvoiceType", m_documentType), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly), new SqlParameter("@AllWarehouses", chkAllWarehouses.Checked) });

                    //ukryj kolumnę daty nieodpowiadającą typowi dokumentu
                    if (DocumentType.IsPurchaseRecord())
                        dgDocuments.HideColumn("Data sprzedaży");
                    else
                        dgDocuments.HideColumn("Data zakupu");
                    return;
                }
                else
                { 
                    if (m_documentType == RRM.FakturaZaliczkowa && !m_selectMode)
                    {
                        // An advance list outside select mode shows two types together: the
                        // advance type and a related type. The related type is
                        // FakturaZaliczkowaKoncowa by default, or the type's RelatedTypeID when
                        // that is not -1. This is why the row handlers look up each row's own
                        // type. This query takes no @AllWarehouses.
                        RRM relatedDocType = RRM.FakturaZaliczkowaKoncowa;
                        if (DocumentTypeManager.Instance[m_documentType].RelatedTypeID != -1)
                            relatedDocType = (RRM)DocumentTypeManager.Instance[m_documentType].RelatedTypeID;

                        dgDocuments.Bind(db.R("Invoices.InvoicesDetailedAdv.sql"), "IDInvoice", dryBind, new[] {new SqlParameter("@InvoiceType1", m_documentType), new SqlParameter("@InvoiceType2", relatedDocType), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly) });
                    }
                    else
                    {
                        // Purchase records use the FVZ query and every other type the general
                        // detailed one; both take the same four parameters.
                        String query = "Invoices.InvoicesDetailed.sql";

                        if (m_documentType.IsPurchaseRecord())
                        {
                            query = "Invoices.InvoicesDetailedFVZ.sql";
                        }

                        dgDocuments.Bind(db.R(query), "IDInvoice", dryBind, new[] {new SqlParameter("@InvoiceType", m_documentType), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),  new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly), new SqlParameter("@AllWarehouses", chkAllWarehouses.Checked) });
                    }
                }
            }
        }

        /// <summary>
        /// Zdarzenie generowania pojedyńczej FV na podstawie wielu zaznaczonych dokumentów pierwotnych.
        /// </summary>
        private void mnuGenerateBulkFV_Click(object sender, EventArgs args)
        {
            // An empty selection does nothing. Receipts always use the Brutto algorithm and other
            // types ask the user; a Question result ends the action without generating anything.
            List<Int32> selectedIDs = dgDocuments.GetSelectedRowsIDsInt();
            if (selectedIDs.Count == 0)
                return;

            InvoiceAlgorithms algorithm;

            #region Wybór sposobu obcinania

            if (DocumentType == RRM.Paragon)
            {
                algorithm = InvoiceAlgorithms.Brutto;
            }
            else
            {
                algorithm = UIHelper.GetInvoiceAlgorithm(true);
            }

            if (algorithm == InvoiceAlgorithms.Question)
                return;
            #endregion

            try
            {
                //generacja pojedyńczej FV na bazie wielu dokumentów
                int newInvoiceID = m_dao.GenerateInvoiceFromInvoices(selectedIDs, DocumentType, RRM.Faktura, algorithm);

                Program.g_FormaGlowna.OtworzDokument(newInvoiceID, RRM.Faktura, frmMain.OpenDocumentFlags.AskForPreviewIfCancel | frmMain.OpenDocumentFlags.NewDocument);

                if (m_dao.IsForeignCurrencyDocument(selectedIDs[0], m_documentType))
                {
                    MsgBox.ShowInfo("Uwaga: ceny na wygenerowanej fakturze należy przeliczyć zgodnie z odpowiednim kursem waluty.");
                }
            }
            catch(LMValidationException)
            {
                // Validation failures are reported with the list of things the sources must share:
                // company, contractor, currency, type and warehouse.
                MsgBox.ShowWarning("Generowanie zbiorczej faktury jest możliwe tylko dla dokumentów jednej firmy, od tego samego kontrahenta, o tej samej walucie i typie oraz pochodzących z jednego magazynu");
            }
            catch (VatRateException)
            {
                // VAT conflicts show a grid of the items whose VAT rates differ, built from the
                // mismatch query with @Invoices replaced by the selected ID list and keyed by
                // IDItem.
                MsgBoxDgc.ShowWarningQ("Poniższe towary w zaznaczonych dokumentach występują z różnymi stawkami VAT.", db.R("Invoices.InvoicesItemsVatMismatch.sql").Replace("@Invoices", ListHelper.ToString(selectedIDs)), "IDItem");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // No document is created while the archive is shown; chkArchive_Click also disables
            // the add button in that state.
            if (chkArchive.Checked)
            {
                return;
            }

            // A new advance invoice starts in frmNewAdvanceInvoice; the invoice it created is
            // opened with DeleteIfCancel only when the dialog returns OK.
            if (m_documentType == RRM.FakturaZaliczkowa)
            {
                //generowanie ręcznej faktury zaliczkowej 
                frmNewAdvanceInvoice newInvoiceForm = new frmNewAdvanceInvoice(m_documentType);

                if (newInvoiceForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.g_FormaGlowna.OtworzDokument(newInvoiceForm.InvoiceID, newInvoiceForm.InvoiceType, frmMain.OpenDocumentFlags.DeleteIfCancel);
                }
            }
            else if (m_documentType == RRM.KorektaParagonu)
            {
                // A receipt correction starts by picking the receipt in a select-mode receipt list
                // narrowed by the correctable-receipts query. SelectedID above 0 means a row was
                // chosen; the correction is then generated for the current warehouse and user and
                // opened with DeleteIfCancel.
                frmInvoices selForm = new frmInvoices(RRM.Paragon, true);
                selForm.SearchQuery = db.R("Invoices.ReceiptsCorrectable.sql");
                if (selForm.ShowDialog() == DialogResult.OK)
                {
                    if (selForm.SelectedID > 0)
                    {
                        int invoiceCorrectionID = m_dao.GenerateInvoiceCorrection(selForm.SelectedID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                        Program.g_FormaGlowna.OtworzDokument(invoiceCorrectionID, RRM.KorektaParagonu, frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }                
            }
            else if (m_documentType == RRM.KorektaFaktury)
            {
                try
                {
                    // Sales and purchase corrections use different correctable-invoice queries.
                    // CreateInvoiceCorrection reports through copyDone whether a copy was made.
                    // The new document's type is read back from the DAO, and AskForPreviewIfCancel
                    // is used only when copyDone is true.
                    frmInvoices selForm = new frmInvoices(RRM.Faktura, true);
                    if (m_documentType.IsSalesRecord())
                    {
                        selForm.SearchQuery = db.R("Invoices.InvoicesCorrectableSales.sql");
                    }
                    else
                    {
                        selForm.SearchQuery = db.R("Invoices.InvoicesCorrectablePurchase.sql");
                    }
                    if (selForm.ShowDialog() == DialogResult.OK)
                    {
                        if (selForm.SelectedID > 0)
                        {
                            bool copyDone;
                            int invoiceCorrectionID = m_manager.CreateInvoiceCorrection(selForm.SelectedID, out copyDone);
                            RRM newDocType = m_dao.GetDocumentType(invoiceCorrectionID);
                            Program.g_FormaGlowna.OtworzDokument(invoiceCorrectionID, newDocType, copyDone ? frmMain.OpenDocumentFlags.AskForPreviewIfCancel : frmMain.OpenDocumentFlags.None);
                        }
                    }
                }
                catch (Exception ex) when (ex is DocumentNumberDuplicateException)
                {
                    // A numbering clash gets its own warning asking the user to retry, and any
                    // other failure is shown as an error; the filtered clause must stay first, or
                    // the general one would catch the clash too.
                    MsgBox.ShowWarning("Nie udało się utworzyć dokumentu - wystąpił konflikt numeracji dokumentów. Proszę spróbować ponownie.");
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się utworzyć korekty faktury: @1", ex.Message);
                }
            }
            else
            {
                if (m_documentType.IsSalesRecord())
                {
                    // Other types open an empty edit window with ID -1: frmInvoiceEdit for sales
                    // records and frmPurchaseInvoiceEdit for purchase records. A type that is
                    // neither throws.
                    Program.g_FormaGlowna.OtworzFormeMDI(new frmInvoiceEdit(m_documentType, -1, true));
                }
                else if (m_documentType.IsPurchaseRecord())
                {
                    Program.g_FormaGlowna.OtworzFormeMDI(new frmPurchaseInvoiceEdit(m_documentType, -1, true));
                }
                else
                {
                    throw new Exception("Wrong invoice type: " + m_documentType);
                }
            }

            //odśwież zawsze, bo do edita może nie wejść a kopia i tak została zrobiona
            dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Archive rows open with IsArchive, and the existence check below is skipped for them.
            frmMain.OpenDocumentFlags OpenDocFlag = frmMain.OpenDocumentFlags.None;
            #region chęć podglądu z dokumentu z archiwum
            if (chkArchive.Checked)
            {
                OpenDocFlag = frmMain.OpenDocumentFlags.IsArchive;
            }
            #endregion

            if (e.SelectedRowID >= 0)
            {
                var invoiceId = e.SelectedRowID;

                //dokument mógł zostać w międzyczasie usunięty przez innego użytkownika,
                //dlatego sprawdzamy, czy faktura na pewno istnieje
                if (!chkArchive.Checked && !m_dao.Exists(invoiceId))
                {
                    //odśwież listę i przerwij
                    dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
                    return; //Abort
                }

                // The type is read per row because an advance list also holds final advance
                // invoices, which must open in their own type.
                RRM invDocType = m_dao.GetDocumentType(invoiceId);

                Program.g_FormaGlowna.OtworzDokument(invoiceId, invDocType, OpenDocFlag);
            }

            // The grid reloads after the document opens, keeping page and selection; it also
            // reloads when no row was selected.
            dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Nothing is deleted in archive view or with an empty selection, and one question
            // covers the whole selection.
            if (chkArchive.Checked)
            {
                return;
            }

            if (e.SelectedRowsIDs.Count == 0)
            {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes)
            {
                foreach (var rowId in e.SelectedRowsIDs)
                {
                    // Only integer row IDs are handled. Each document is deleted on its own, so a
                    // refusal or failure skips just that one and the loop goes on.
                    if (rowId is int id)
                    {
                        RRM invType = m_dao.GetDocumentType(id);

                        try
                        {
                            // Deleting a final advance invoice from the advance list needs the
                            // delete permission of the final advance type; without it that
                            // document is skipped with a warning naming its number.
                            if (m_documentType == RRM.FakturaZaliczkowa && invType == RRM.FakturaZaliczkowaKoncowa)
                            {
                                if (!magazyn.Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed(magazyn.Logika.DAO.OperationNames.GetDeleteDocumentOperationName(RRM.FakturaZaliczkowaKoncowa)))
                                {
                                    MsgBox.ShowWarning("Nie masz uprawnień do usunięcia dokumentu: @1.", m_dao.GetNumber(id));
                                    continue;
                                }
                            }
                            // A document with flow relations gets a second, per-document question
                            // listing the related document numbers; any answer but Yes skips it.
                            if (m_dao.ExistRelatedDocuments(id, invType, DocumentRelationTypes.FlowRelation))
                            {
                                if (MsgBox.ShowQuestion("Uwaga: dokument @1 jest powiązany z dokumentami: @2. Czy na pewno chcesz go usunąć?", m_dao.GetNumber(id), ListHelper.ToString(m_dao.GetRelatedDocumentNumbers(id, invType, DocumentRelationTypes.FlowRelation))) != DialogResult.Yes)
                                {
                                    continue;
                                }
                            }

                            // A false result from DeleteDocument reports db.LastError, and an
                            // LMException is shown as a warning; both leave the rest of the
                            // selection to be processed.
                            if (!m_dao.DeleteDocument(id))
                            {
                                MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", db.LastError);
                            }
                        }
                        catch (LMException ex)
                        {
                            MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", ex.Message);
                        }
                    }
                }

                // After the loop, the item data is refreshed and the page is reloaded once.
                Magazyny.OdswiezDaneTowarow(this);
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Nazwa daty sortowania faktury w zależności od trybu: sprzedażowy/zakupowy
        /// </summary>
        private String m_invoiceDateLabel;


        private void btnClose_Click(object sender, EventArgs e)
        {
            // In select mode exactly one row must be selected; with 0 or 2 rows the warning shows
            // and the window stays open. Setting DialogResult to OK replaces the Cancel result
            // that btnClose carries as the form's CancelButton, which Escape and a plain close
            // return.
            if (SelectMode)
            {
                List<object> selectedIDs = dgDocuments.GetSelectedRowsIDs();
                if (selectedIDs.Count != 1)
                {
                    MsgBox.ShowWarning("Wybierz dokładnie jeden dokument");
                    return;
                }
                m_selectedID = (int)selectedIDs[0];
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.Close();
            }
        }


        private void frmDocuments_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Detaches the handler added in Construct so the event no longer calls into this
                // form; exceptions from the removal are ignored.
                Magazyny.ZmodyfikowanoDaneRuchowEvent -= Magazyny_ZmodyfikowanoDaneRuchowEvent;
            }
            catch { }

            // Periods are saved only for the default list, under the same keys frmDocuments_Load
            // reads. A -1 from the toolbar is not written, so the previously stored value stays.
            if (this.SearchQuery == null)
            {
                int dateFilterIndex = gridToolbar.GetDateFilterSelectedIndex(m_invoiceDateLabel);
                if (dateFilterIndex != -1)
                {
                    SaveSettingInt(DocumentTypeManager.Instance[m_documentType].DBShortName + "SellDateFilterIndex", dateFilterIndex);
                }
                dateFilterIndex = gridToolbar.GetDateFilterSelectedIndex("Data wystawienia");
                if (dateFilterIndex != -1)
                {
                    SaveSettingInt(DocumentTypeManager.Instance[m_documentType].DBShortName + "IssuedDateFilterIndex", dateFilterIndex);
                }
            }

            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                // Disposal comes after the GetDateFilterSelectedIndex calls above, which still
                // need the toolbar.
                gridToolbar.Dispose(); //zwalnia filtry i inne pozycje na panelu
            }
        }

        private void dgDocuments_SelvaRioExceptionEventHandler(object sender, magazyn.Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Grid exceptions are handed to the base form's OnSelvaRioException with the original
            // sender.
            this.OnSelvaRioException(sender, e);
        }

        private void frmInvoices_RefreshView(object sender, RefreshViewEventArgs e)
        {
            // An unbound grid is left alone. Force always reloads, while OnlyIfPaging reloads only
            // when the grid is in paging mode.
            if (!dgDocuments.IsBinded)
                return;

            if ((e.Mode == RefreshViewModes.OnlyIfPaging && dgDocuments.PagingMode) || (e.Mode == RefreshViewModes.Force))
            {
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void dgDocuments_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In select mode a double click picks the row the same way as the pick button,
            // including the exactly-one-row check.
            if (SelectMode)
            {
                btnClose_Click(sender, new EventArgs());
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Copies only the one selected row; -1 means none. The copy is made for the current
            // warehouse and user, opened with DeleteIfCancel, and then selected in the grid by its
            // new ID.
            if (!dgDocuments.IsBinded)
                return;

            int selectedID = dgDocuments.GetSelectedRowID();

            if (selectedID == -1)
                return;

            try
            {
                int newDocId = m_dao.CreateDocumentCopy(selectedID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                Program.g_FormaGlowna.OtworzDokument(newDocId, m_documentType, frmMain.OpenDocumentFlags.DeleteIfCancel);
                dgDocuments.SelectRowWithID(newDocId);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Ustawia niestandardowy klucz sesji dla listy faktur - ma to zachować DGC (dostosowywanie kolumn, filtry)
        /// pomiędzy odwiedzeniem różnych list faktur.
        /// </summary>
        /// <param name="key"></param>
        public void SetCustomSessionKey(String key)
        {
            // Rebuilds the key exactly as Construct does, but with the caller's key as the suffix
            // instead of the type's session string.
            dgDocuments.Session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Predefined;
            //do poprzedniej wersji klucza robimy concat, aby nie przenosić DGC zmodyfikowanego dla list FV/FVZ na liste FKE itd.
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(magazyn.DalnoZa.Utils.SessionKeyModes.Strong) + "_" + key;
        }

        public void RemoveToolbarFilters()
        {

            // Removes filters by the same keys Construct used to add them, including
            // m_invoiceDateLabel.
            gridToolbar.RemoveDateFilter("Data wystawienia");
            gridToolbar.RemoveDateFilter(m_invoiceDateLabel);
            gridToolbar.RemoveGroupedValuesFilter("Status");
            gridToolbar.RemoveGroupedValuesFilter("Rodzaj płatności");
            gridToolbar.RemoveDateFilter("Data płatności");
        }

        /// <summary>
        /// Włącza lub wyłacza wszystkie przyciski odpowiedzialne za edycję dokumentu
        /// </summary>
        /// <param name="enabled"></param>
        public void SetEditable(bool enabled)
        {
            // Shows or hides the add, delete and edit toolbar buttons together with copy and both
            // advance buttons; with true it can show advance buttons that Construct hid.
            gridToolbar.ShowBtnAddRow = enabled;
            gridToolbar.ShowBtnDeleteRow = enabled;
            gridToolbar.ShowBtnEditRow = enabled;
            btnCopy.Visible = enabled;
            btnNextAdvance.Visible = enabled;
            btnFinalAdvance.Visible = enabled;
        }

        private void btnNextAdvance_Click(object sender, EventArgs e)
        {
            // Mirrors the add button: nothing happens when adding is hidden or when no row is
            // selected.
            if (!gridToolbar.ShowBtnAddRow)
                return;

            int selectedID = dgDocuments.GetSelectedRowID();

            if (selectedID == -1)
                return;

            try
            {
                RRM invoiceType = m_dao.GetDocumentType(selectedID);

                // Only a plain advance invoice can get a next advance; a final advance row from
                // the same list is refused.
                if (invoiceType != RRM.FakturaZaliczkowa)
                {
                    MsgBox.ShowWarning("Nie można utworzyć kolejnej faktury zaliczkowej dla dokumentu @1.", m_dao.GetNumber(selectedID));
                    return;
                }

                // Further advances are refused once the advances total reaches the invoice's gross
                // value. Example: a gross value of 10,000 with advances of 6,000 passes, while
                // advances of 10,000 are refused.
                decimal totalAdvance = m_dao.GetTotalAdvance(selectedID, -1, false);
                decimal invoiceValue = m_dao.GetGrossValue(selectedID, InvoiceValueTypes.Absolut);
                if (totalAdvance >= invoiceValue)
                {
                    MsgBox.ShowWarning("Dla dokumentu @1 wszystkie zaliczki zostały zapłacone.", m_dao.GetNumber(selectedID));
                    return;
                }

                Invoice invoice = (Invoice)m_dao.GetDocument(new DocumentID(selectedID, invoiceType));
                // The full document is loaded only to check whether the advance already has a
                // correction, which also blocks a next advance.
                if (m_dao.IsAdvanceCorrected(invoice))
                {
                    MsgBox.ShowWarning("Dla dokumentu @1 została już utworzona faktura korygująca.", m_dao.GetNumber(selectedID));
                    return;
                }

                // The new advance is created for the current warehouse and user and opened with
                // DeleteIfCancel.
                int newInvoiceID = m_dao.CreateAdvanceInvoice(selectedID, invoiceType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);

                Program.g_FormaGlowna.OtworzDokument(newInvoiceID, RRM.FakturaZaliczkowa, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

        private void btnFinalAdvance_Click(object sender, EventArgs e)
        {
            if (!gridToolbar.ShowBtnAddRow)
                return;

            int selectedID = dgDocuments.GetSelectedRowID();

            if (selectedID == -1)
                return;

            try
            {
                // CreateFinalAdvanceInvoice returns -1 when no invoice was created, and then
                // nothing opens; exceptions show as errors.
                int newInvoiceID = m_manager.CreateFinalAdvanceInvoice(selectedID);
                if (newInvoiceID != -1)
                {
                    Program.g_FormaGlowna.OtworzDokument(newInvoiceID, RRM.FakturaZaliczkowaKoncowa, frmMain.OpenDocumentFlags.DeleteIfCancel);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }

        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            List<object> ids = dgDocuments.GetSelectedRowsIDs();

            if (ids.Count == 0)
                return;

            // Every selected row goes to GeneratePDF with this list's type; an empty selection
            // does nothing.
            GeneratePDF(ids, m_documentType);
        }


        private void btnExportToEDI_Click(object sender, EventArgs e)
        {
            List<Int32> invoiceIDs = dgDocuments.GetSelectedRowsIDsInt();
            if (invoiceIDs.Count > 0)
            {
                // EDI export opens modally for all selected invoice IDs; an empty selection does
                // nothing.
                frmExportToEDI frm = new frmExportToEDI(invoiceIDs);
                frm.ShowDialog();
            }
        }

        private void btnImportDocuments_Click(object sender, EventArgs e)
        {
            // The import window is not shown with ShowDialog here, so the grid is refreshed
            // through DocumentLoadedEventHandler each time a document loads. ArticleValueForAmount
            // is passed as the price calculator.
            frmImportMultipleDocuments frmDoc = new frmImportMultipleDocuments(SzablonyImportu.Faktury(false), -1, m_documentType, new frmImportDokumentow.PriceCalculatorDelegate(ArticleValueForAmount));
            frmDoc.ImportAsSerials = false;
            frmDoc.DocumentLoadedEventHandler += new EventHandler<ImportDocumentEventArgs>(frmImportDokumentow_DocumentLoadedEventHandler);

            Program.g_FormaGlowna.OtworzFormeMDI(frmDoc);
        }

        private void frmImportDokumentow_DocumentLoadedEventHandler(Object sender, EventArgs e)
        {
            dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        /// <summary>
        /// Metoda używana przez import dokumentów do obliczenia wartości towaru dla podanej ilości.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ilosc"></param>
        /// <returns></returns>
        private decimal ArticleValueForAmount(Int32 id, Decimal ilosc)
        {
            // Runs the item value query for the item ID and amount with @DataMax set to the
            // current time, and returns its decimal result.
            return db.SqlDec("Towar.WartoscDlaIlosci.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@Ilosc", ilosc),
                new SqlParameter("@DataMax", DateTime.Now)
                );
        }

        /// <summary>
        /// Decides before a cell enters edit mode. Archive rows are never editable, CanEdit must
        /// allow the document, and the issue date of sales records and the sale or purchase date
        /// need the date-change permission. Any exception also cancels, with its message as the
        /// error.
        /// </summary>
        private void dgDocuments_DGCCanEditCell(Object sender, magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs e)
        {
            //Zabezpieczenie przed edycją w archiwum
            if (chkArchive.Checked)
            {
                e.Cancel = true;
                return;
            }

            try
            {
                if (!m_manager.CanEdit(e.RowID))
                {
                    e.ErrorMsg = T.R("Nie można edytować dokumentu.");
                    e.Cancel = true;
                    return;
                }
                else
                {
                    if (e.ColumnName == "Data wystawienia" && m_documentType.IsSalesRecord())
                    {
                        if (!(PermissionsDAO.Instance.IsOperationAllowed("Zmiana daty dokumentów")))
                        {
                            e.ErrorMsg = T.R("Brak uprawnień.");
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (e.ColumnName == "Data sprzedaży" || e.ColumnName == "Data zakupu")
                    {
                        if (!(PermissionsDAO.Instance.IsOperationAllowed("Zmiana daty dokumentów")))
                        {
                            e.ErrorMsg = T.R("Brak uprawnień.");
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd podczas walidacji ręcznej zmiany wartości DGC: " + ex);
                e.ErrorMsg = ex.Message;
                e.Cancel = true;
                return;
            }

        }

        private void dgDocuments_DGCEditCellValidating(Object sender, magazyn.DynamicGrid.UI.Controls.DynamicGridCtrlEditCellEventArgs e)
        {
            try
            {
                // Re-checks CanEdit now that the value is known, then validates per column; any
                // column whose name starts with "Data" must receive a DateTime.
                if (!m_manager.CanEdit(e.RowID))
                {
                    e.ErrorMsg = T.R("Nie można edytować dokumentu.");
                    e.Cancel = true;
                    return;
                }

                if ((e.ColumnName.StartsWith("Data") && !(e.Value is DateTime)))
                {
                    e.ErrorMsg = Str.FormatMessage(T.R("Niepoprawny typ nowej wartości: @1"), e.Value);
                    e.Cancel = true;
                    return;
                }

                if (e.ColumnName == "Data wystawienia" && m_documentType.IsSalesRecord())
                {
                    if (!(PermissionsDAO.Instance.IsOperationAllowed("Zmiana daty dokumentów")))
                    {
                        e.ErrorMsg = T.R("Brak uprawnień.");
                        e.Cancel = true;
                        return;
                    }

                    int invoiceID = e.RowID;
                    DateTime oldInvoiceDate = m_dao.GetIssuedDate(invoiceID);
                    DateTime newInvoiceDate = (DateTime) e.Value;
                    // On sales records a new issue date is refused when it would change the
                    // document number, and the edit window must be used instead. Moving the date
                    // earlier is also refused when CheckNumberOrderViolation returns false and
                    // BlockWhenInvoiceNumberOrderIsViolated is on. Example: moving the 15th back
                    // to the 10th with that setting off is accepted even if the check fails.
                    if (m_manager.IssuedDateChangeCausesNumberChange(newInvoiceDate, oldInvoiceDate))
                    {
                        e.ErrorMsg = T.R("Modyfikacja daty spowoduje zmianę numeracji dokumentu. Aby kontynuować, edytuj dokument.");
                        e.Cancel = true;
                        return;
                    }
                    else if (newInvoiceDate < oldInvoiceDate)
                    {
                        String oldNumber = m_dao.GetNumber(invoiceID);
                        //Sprawdź czy zmiana daty nie zaburzy kolejności numerów - blokuj tylko jeśli ustawienie jest włączone
                        if (!m_manager.CheckNumberOrderViolation(invoiceID, newInvoiceDate, oldInvoiceDate, oldNumber) && Ustawienia.BlockWhenInvoiceNumberOrderIsViolated)
                        {
                            e.ErrorMsg = T.R("Zmiana daty została zablokowana, gdyż spowodowałaby zaburzenie kolejności numerów faktur.");
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else if (e.ColumnName == "Data sprzedaży" || e.ColumnName == "Data zakupu")
                {
                    if (!(PermissionsDAO.Instance.IsOperationAllowed("Zmiana daty dokumentów")))
                    {
                        e.ErrorMsg = T.R("Brak uprawnień.");
                        e.Cancel = true;
                        return;
                    }

                    // The new date passes VerifyBlockingDocumentDate, then VerifyInvoiceDate
                    // against the document filled from the DB. An LMLogicDateException from either
                    // becomes the cell error, and other exceptions reach the outer catch.
                    DateTime newDate = (DateTime)e.Value;

                    try
                    {
                        m_manager.VerifyBlockingDocumentDate(newDate);

                        Invoice document = new Invoice();
                        document.ID = e.RowID;
                        document.Type = m_dao.GetDocumentType(document.ID);
                        m_dao.FillDocument(document);
                        m_manager.VerifyInvoiceDate(document, newDate);
                    }
                    catch (LMLogicDateException ex)
                    {
                        Trace.TraceWarning("Weryfikacja daty rzuciła wyjątkiem: " + ex.Message);
                        e.ErrorMsg = ex.Message;
                        e.Cancel = true;
                        return;
                    }

                }
                else if (e.ColumnName == "Status")
                {
                    // Status edits need their own permission; the written value and the paid-date
                    // side effect are handled in dgDocuments_DGCEditCellValueChanged.
                    if (!(PermissionsDAO.Instance.IsOperationAllowed("Edycja statusów dokumentów")))
                    {
                        e.ErrorMsg = T.R("Brak uprawnień.");
                        e.Cancel = true;
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd podczas walidacji ręcznej zmiany wartości DGC: " + ex);
                e.ErrorMsg = ex.Message;
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Obsługa ręcznej zmiany wartości pól na liście. Finalne zapisanie wartosci.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgDocuments_DGCEditCellValueChanged(Object sender, DynamicGridCtrlEditCellEventArgs e)
        {
            // Writes the accepted value to the DB per column. refreshGrid marks the changes after
            // which the page reloads, and any exception cancels the edit with its message.
            bool refreshGrid = false;

            try
            {
                if (e.ColumnName.StartsWith("Data") && !(e.Value is DateTime))
                {
                    e.ErrorMsg = Str.FormatMessage(T.R("Niepoprawny typ nowej wartości: @1"), e.Value);
                    e.Cancel = true;
                    return;
                }

                // Issue date, sale or purchase date, payment date and paid date each have their
                // own DAO setter; the sale and purchase dates both go through SetSellDate.
                if (e.ColumnName == "Data wystawienia")
                {
                    m_dao.SetIssuedDate(e.RowID, (DateTime)e.Value);
                }
                else if (e.ColumnName == "Data sprzedaży" || e.ColumnName == "Data zakupu")
                {
                    m_dao.SetSellDate(e.RowID, (DateTime)e.Value);
                }
                else if (e.ColumnName == "Data płatności")
                {
                    m_dao.SetPaymentDate(e.RowID, (DateTime)e.Value);
                }
                else if (e.ColumnName == "Data opłacenia")
                {
                    m_dao.UpdatePaidDate(e.RowID, (DateTime)e.Value);
                    refreshGrid = true;
                }
                else if (e.ColumnName == "Rodzaj płatności" && (e.Value is String))
                {
                    // The payment type name is mapped to its ID. An unknown name gives -1 and
                    // raises a soft LMException, so the outer catch cancels the edit and nothing
                    // is stored.
                    int paymentType = PaymentTypesDAO.Instance.GetIdForName((string)e.Value); //faktura nie moze miec NULLa
                    if (paymentType == -1)
                    {
                        ExceptionHelper.ThrowLMExceptionSoft(T.R("Wartość nie została zapisana."));
                    }

                    m_dao.SetPaymentType(e.RowID, paymentType);
                }
                else if (e.ColumnName == "Status" && (e.Value is String))
                {
                    // The status is written only when it differs from the stored one, ignoring
                    // case. If a status is set up for FireIfFullyPaid and the new value matches
                    // its name in any letter case, PaidDate is set to the current time and the
                    // grid reloads.
                    if (String.Compare(m_dao.GetInvoiceStatus(e.RowID), (String)e.Value, true) != 0)
                    {
                        m_dao.SetInvoiceStatus(e.RowID, (String)e.Value);

                        // jeżeli nowy status oznacza pełne opłacenie, ustaw datę opłacenia
                        int statusIDToSet = m_dao.GetStatusForAction(InvoiceStatusSetUpActions.FireIfFullyPaid);
                        if (statusIDToSet != -1)
                        {
                            String name = InvoiceStatusDAO.Instance.GetName(statusIDToSet);
                            if (String.Compare((String)e.Value, name, true) == 0)
                            {
                                m_dao.Update(e.RowID, "PaidDate", DateTime.Now);
                                refreshGrid = true;
                            }
                        }
                    }
                }
                //ukł. dedykowane
                else if (m_mapColumnNameToDC.ContainsKey(e.ColumnName))
                {
                    // Non-string values are ignored. The empty combo item becomes DBNull, which
                    // clears the column, and the value goes to the mapped DB column rather than to
                    // the grid column's name.
                    DedicatedColumn dc = m_mapColumnNameToDC[e.ColumnName];

                    if (!(e.Value is string))
                        return;

                    object value = e.Value;
                    if ((string)e.Value == "")
                    {
                        value = DBNull.Value;
                    }

                    m_dao.Update(e.RowID, dc.Column, value);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd podczas ręcznego ustawiania wartości pola DGC: " + ex);
                e.ErrorMsg = ex.Message;
                e.Cancel = true;
                return;
            }

            if (refreshGrid)
            {
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Wysyłanie maila do kontrahentów na fakturach. Na podstawie zaznaczonych elementów grida.
        /// 
        /// funkcjonalność ta pozwala na załączenie dowolnej liczby dokumentów z szablonów wydruku
        /// oraz załączników z kolumn dedykowanych, w zależności od decyzji użytkownika. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendMails_Click(Object sender, EventArgs e)
        {
            // Collects recipients from the selected documents' contractors and lets the user pick
            // attachments and text in frmSendEmail. It then sends one message per document behind
            // a progress window and reports the documents that failed.
            List<String> documentsNotNumbers = new List<string>();

            //Adresy e-mail kontrahentów
            List<String> mailsAddresses = new List<string>();
            //Mapa: ID dokumentu -> adres e-mail kontrahenta
            Dictionary<int, String> mapIDToEmail = new Dictionary<int, string>();

            try
            {
                foreach (int selectedID in dgDocuments.GetSelectedRowsIDsInt())
                {
                    //Pobranie ID kontrahenta
                    int idAccount = m_dao.GetAccountID(selectedID);
                    // Documents with no contractor ID (-1), or whose contractor is not found, are
                    // skipped without a message.
                    if (idAccount != -1)
                    {
                        Contractor c = ContractorDAO.Instance.GetContractor(idAccount);

                        if (c != null)
                        {
                            // An empty address or one without "@" warns and skips the document.
                            if (Str.IsEmpty(c.Email) || !c.Email.Contains("@"))
                            {
                                MsgBox.ShowWarning("Niepoprawny adres mailowy @1 kontrahenta @2 na dokumencie @3. Pomijam dokument.", c.Email, c.Name, m_dao.GetNumber(selectedID));
                                continue;
                            }

                            mailsAddresses.Add(c.Email);

                            documentsNotNumbers.Add(m_dao.GetNumber(selectedID));
                            // The map keyed by document ID drives sending; the two lists go to
                            // frmSendEmail only for display.
                            mapIDToEmail[selectedID] = c.Email;
                        }
                    }

                }

                //  Przygotuj okno: wybór załączników, temat i treść maila
                var sendEmailForm = new magazyn.Forms.Mails.frmSendEmail(documentsNotNumbers, mailsAddresses,  (Int32)m_documentType);

                // Dodaj listę szablonów faktur jako załączniki:
                Int32 defaultAttachment = TemplatesHelper.GetDefaultTemplate(m_documentType, -1);
                // Every invoice template becomes an attachment option; only the type's default
                // template starts marked as default and selected.
                foreach (Int32 id in TemplatesHelper.GetTemplatesForType(TemplateType.Faktury))
                {
                    sendEmailForm.MultiDocsAttachments.Add(new frmSendEmail.MultiDocsAttachment()
                    {
                        Type = frmSendEmail.MultiDocsAttachment.MultiDocsAttachmentTypes.DocTemplate,
                        DisplayName = TemplatesHelper.GetTemaplateName(id),
                        TemplateID = id,
                        IsDefault = (id == defaultAttachment),
                        IsSelected = (id == defaultAttachment)
                    });
                }

                // Dodaj możliwość wysłania w załączniku ukł. dedykowanych typu Attachment:

                List<DedicatedColumn> dedicatedColumns = new List<DedicatedColumn>();
                dedicatedColumns.AddRange(DedicatedColumnsDAO.Instance.GetDedicatedColumns("Invoices", true));
                // BatchNumbersDC columns are offered only when the Serie setting is on, and only
                // dedicated columns of type Attachment become options.
                if (Ustawienia.Serie)
                {
                    dedicatedColumns.AddRange(DedicatedColumnsDAO.Instance.GetDedicatedColumns("BatchNumbersDC", true));
                }
                
                foreach (DedicatedColumn dc in dedicatedColumns)
                {
                    if (dc.Type == "Attachment")
                    {
                        sendEmailForm.MultiDocsAttachments.Add(new frmSendEmail.MultiDocsAttachment()
                        {
                            Type = frmSendEmail.MultiDocsAttachment.MultiDocsAttachmentTypes.AttachmentColumn,
                            Column = dc.Column,
                            DisplayName = dc.Name + " (" + DedicatedColumnsDAO.Instance.GetLabelForTableName(dc.Table) + ")",
                            Table = dc.Table
                        });
                    }
                }

                // Nothing is sent unless the dialog returns OK.
                if (sendEmailForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Trace.TraceInformation("Wysyłanie wiadomości e-mail...");

                //Okno postępu
                var prgBarForm = new frmProgress("Wysyłanie wiadomości e-mail. Proszę czekać...", mapIDToEmail.Count);
                // The progress form counts one step per mapped document, and DoEvents lets it
                // paint before the loop starts.
                prgBarForm.Show(this);

                //Zabezpieczenie, by normalne okna aplikacji były dostępne
                Application.DoEvents();

                //Wszystkie numery dokumentów, dla których nie udało się wysłać maila
                var failedDocuments = new List<string>();

                try
                {
                    // Generated PDFs go to the system temp folder. The mail logo, when set, is
                    // written to a temp file once and reused for every message.
                    string tempFolderPath = System.IO.Path.GetTempPath();
                    string  imageFile = null;

                    if (sendEmailForm.MailLogo != null)
                    {
                        imageFile = magazyn.Logika.Mail.MailUtils.EMailLogoToTempFile(sendEmailForm.MailLogo);
                    }
                    
                    foreach (var idDocument in mapIDToEmail.Keys)
                    {
                        TemplatePrinting template = new TemplatePrinting();
                        String docNumber = m_dao.GetNumber(idDocument);
                        List<String> attachments = new List<string>();

                    #region Przegląd i generacja (ew. pobranie) załączników do dokumentu.
                        foreach (frmSendEmail.MultiDocsAttachment entry in sendEmailForm.MultiDocsAttachments)
                        {
                            // Options the user left unselected in the dialog are skipped.
                            if (!entry.IsSelected)
                                continue;

                            TemplateSettings Settings = new TemplateSettings();

                            List<SubQuery> SubQries = new List<SubQuery>();
                            MIRALIOParameter Parametry = null;

                            TemplateType templateType = TemplateType.Faktury;

                            // Dodaj możliwość wysłania w załączniku ukł. dedykowanych typu Attachment:
                            if (entry.Type == frmSendEmail.MultiDocsAttachment.MultiDocsAttachmentTypes.AttachmentColumn)
                            {
                                try
                                {
                                    // Attachment-column entries never produce a PDF, because the
                                    // continue after loading skips the template branch. An invoice
                                    // column gives at most one file per document, and a batch
                                    // column gives one file per document line that has a
                                    // BatchNumbersDC row. A loading error warns and skips only
                                    // this entry.
                                    if (entry.Table == "Invoices")
                                    {
                                        string pathDedicatedColumnForInvoice = LoadAttachmentFromColumn(entry, "Invoices",   idDocument);
                                        Trace.TraceInformation("Załącznik z kolumny dedykowanej faktury: " + pathDedicatedColumnForInvoice);
                                        if (!Str.IsEmpty(pathDedicatedColumnForInvoice))
                                        { 
                                            attachments.Add(pathDedicatedColumnForInvoice);
                                        }

                                    }
                                    else if (entry.Table == "BatchNumbersDC")
                                    {
                                        foreach (Int32 elementID in m_dao.GetElementsIDs(idDocument))
                                        {
                                            Int32 batchDCID = m_dao.GetRelatedBatchNumbersDCID(elementID);
                                            Trace.TraceInformation("Załącznik z kolumny dedykowanej nr serii: dla linii " + elementID + " mamy ID z tabeli BatchNumbersDC: " + batchDCID);
                                            if (batchDCID != -1)
                                            {
                                                string pathDedicatedColumnForBatch = LoadAttachmentFromColumn(entry, "BatchNumbersDC", batchDCID);
                                                Trace.TraceInformation("Załącznik z kolumny dedykowanej nr serii dla linii " + elementID + ": " + pathDedicatedColumnForBatch);
                                                if (!Str.IsEmpty(pathDedicatedColumnForBatch))
                                                {
                                                    attachments.Add(pathDedicatedColumnForBatch);
                                                }
                                            }
                                        }
                                    }

                                    continue;
                                }
                                catch (Exception ex)
                                {
                                    MsgBox.ShowWarning("Nie udało się załadować załącznika @1: @2", entry.DisplayName, ex.Message);
                                    continue;
                                }
                            }

                            // A template entry is prepared for this document and exported to a PDF
                            // named after the template and the document number, both passed
                            // through ToProperFileName. ExportToPDF returns an empty string on
                            // success and a message otherwise, and only successful files are
                            // attached and added to Program.TemporaryFiles.
                            String template1 = TemplatesHelper.GetTemplate(entry.TemplateID);
                            String undProcessedName = TemplatesHelper.GetTemaplateName(entry.TemplateID);
                            String body = TemplatesHelper.PrepareTemplate(idDocument, m_documentType, ref SubQries, ref Parametry, ref templateType, ref template1, ref Settings);

                            String pdffile = Path.Combine(tempFolderPath, FileUtils.ToProperFileName(undProcessedName) + "_" + FileUtils.ToProperFileName(docNumber) + ".pdf");

                            String result = template.ExportToPDF(template1, body, SubQries.ToArray(), 1, new TemplatePrinting.FileName(pdffile, false), Parametry, Settings);
                            if (result != "")
                            {
                                MsgBox.ShowWarning("Błąd podczas generowania dokumentu @1: @2", docNumber, result);
                            }
                            else
                            {
                                attachments.Add(pdffile);
                                Program.TemporaryFiles.Add(pdffile);
                            }
                        }
                    #endregion

                    #region Wysłanie maila
                        // Subject and body placeholders are filled per document. A false result
                        // from SendMessage records the document number, and the progress form
                        // steps either way.
                        String subject = magazyn.Logika.Mail.MailUtils.PrepareSubject(sendEmailForm.Subject, idDocument, m_documentType);
                        String messageBody = magazyn.Logika.Mail.MailUtils.PrepareBody(sendEmailForm.MessageBody, idDocument, m_documentType);

                        bool sent = magazyn.Logika.Mail.SendMail.SendMessage(mapIDToEmail[idDocument], sendEmailForm.CC, sendEmailForm.BCC, subject, messageBody, attachments.ToArray(), idDocument, (Int32)m_documentType, imageFile);
                        if (!sent)
                        {
                            failedDocuments.Add(docNumber);
                        }
                        prgBarForm.DoStep();
                        //Zabezpieczenie, by normalne okna aplikacji były dostępne
                        Application.DoEvents();
                    #endregion
                    }
                }
                finally
                {
                    // The progress form closes even when an exception leaves the loop, before the
                    // outer catch shows it.
                    prgBarForm.Close();
                    Application.DoEvents();
                }

                if (failedDocuments.Count > 0)
                {
                    // Both summaries use the number of mapped documents; when some sends failed,
                    // their numbers are listed.
                    MsgBox.ShowInfo("Wysyłanie zakończone. Liczba wysłanych dokumentów: @1. Nie udało się wysłać wiadomości dla następujących dokumentów: @2.", mapIDToEmail.Count, ListHelper.ToString(failedDocuments));
                }
                else
                {
                    MsgBox.ShowInfo("Wysyłanie zakończone. Liczba wysłanych dokumentów: @1", mapIDToEmail.Count);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the preparation or sending ends the action with one message.
                MsgBox.ShowWarningOrError(ex, "Błąd podczas wysyłania wiadomości: @1", ex.Message);
                return;
            }
        }

        /// <summary>
        /// Pobierz dane z kolumny dedykowanej typu Attachment dla wybranego źródła danych.
        /// </summary>
        /// <param name="attachmentData"></param>
        /// <param name="table"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private String LoadAttachmentFromColumn(frmSendEmail.MultiDocsAttachment attachmentData, string table, int id)
        {
            // Returns null when the stored value is not a non-empty string; otherwise it returns
            // what LoadSelvaRioAttachment gives for that value.
            object value  = DedicatedColumnsDAO.Instance.GetColumnValue(table, attachmentData.Column, id);
            if (value is String && !Str.IsEmpty((String)value))
            {
                return DedicatedColumnHelper.LoadSelvaRioAttachment((string)value);
            }

            return null;
        }

        private void btnAutoPayForInvoices_Click(object sender, EventArgs e)
        {
            try
            {
                // Payments are made with a PaymentDocumentManager for RRM.BankPrzyjmie, one
                // PayForInvoices call per unpaid selected invoice. Invoice statuses are first
                // updated from payment documents so that IsPaid is current; a paymentID of -1
                // means no payment was created.
                PaymentDocumentManager manager = new PaymentDocumentManager(RRM.BankPrzyjmie);
                CashDocDAO cashDAO = new CashDocDAO();
                List<int> invoices = dgDocuments.GetSelectedRowsIDsInt();

                // Zanim cokolwiek zrobimy, chcemy mieć aktualne dane na fakturze
                manager.MonitUpdateInvoiceStatusBasedOnPaymentDocuments();

                List<String> listOfCreatedPayments = new List<String>();

                if (invoices.Count == 0)
                    return;
                
                foreach (int idInvoice in invoices)
                {
                    if (m_dao.IsPaid(idInvoice))
                        continue;

                    Invoice invoice = (Invoice)m_dao.GetDocument(idInvoice);

                    int paymentID = manager.PayForInvoices(new Invoice[] { invoice });

                    if (paymentID != -1)
                    {
                        listOfCreatedPayments.Add(cashDAO.GetNumber(paymentID));
                    }
                }

                // The warning also covers a selection in which every invoice was already paid.
                if (listOfCreatedPayments.Count == 0)
                {
                    MsgBox.ShowWarning("Nie utworzono żadnych dokumentów płatności ponieważ zaznaczone faktury zostały już rozliczone.");
                    return;
                }

                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);

                MsgBox.ShowInfo("Poprawnie rozliczono zaznaczone faktury następującymi dokumentami: @1", ListHelper.ToString(listOfCreatedPayments));
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void chkAllWarehouses_CheckedChanged(object sender, EventArgs e)
        {
            // Rebinds immediately with dryBind false, so the new @AllWarehouses value takes
            // effect.
            BindGrid(false);
        }


        private async void btnExportToPEF_Click(object sender, EventArgs e)
        {
            // Needs exactly one selected invoice that has no PEF identifier yet, plus a Yes
            // answer. PostInvoice is awaited and returns the new identifier, and failures after
            // the await are caught here.
            if (!Ustawienia.UsePEF)
            {
                return;
            }

            //Wybór faktury
            List<Int32> invoices = dgDocuments.GetSelectedRowsIDsInt();
            if (invoices.Count != 1)
            {
                MsgBox.ShowWarning("Proszę wybrać dokładnie jedną fakturę.");
                return;
            }
            int idInvoice = invoices[0];

            //Pytanie czy na pewno
            string pefId = m_dao.GetPefDocumentID(idInvoice);
            if (!Str.IsEmpty(pefId))
            {
                MsgBox.ShowWarning("Dokument @1 już został udostępniony na Platformie Elektronicznego Fakturowania (ID: @2)", m_dao.GetNumber(idInvoice), pefId);
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno chcesz udostępnić fakturę @1 na Platformie Elektronicznego Fakturowania?", m_dao.GetNumber(idInvoice)) != DialogResult.Yes)
            {
                return;
            }

            //Wysłanie
            try
            {
                pefId = await PefService.Instance.PostInvoice(idInvoice);
                MsgBox.ShowInfo("Faktura została udostępniona pod unikalnym identyfikatorem @1", pefId);
            }
            catch (PefLogicException ex)
            {
                MsgBox.ShowWarning("Nie udało się udostępnić faktury: @1", ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void btnFiscalize_Click(object sender, EventArgs e)
        {
            // Repeats Construct's visibility rule, then refuses fiscal printing unless the default
            // currency is PLN.
            if (m_documentType != RRM.Paragon || !Ustawienia.UseFiscalPrintoutsOnReceipt)
            {
                return;
            }

            if (!CurrencyHelper.IsPLN(Ustawienia.DefaultCurrency.ID))
            {
                MsgBox.ShowWarning("Na drukarce fiskalnej możliwy wydruk tylko w walucie PLN.");
                return;
            }

            // The chosen receipts are read before the printer window: a modal window disables the list, and
            // its grid drops the selection when disabled (DynamicGridCtrl_EnabledChanged).
            List<int> receipts = dgDocuments.GetSelectedRowsIDsInt();
            //okno wyboru drukarki (combo)
            frmComboInput frm = new frmComboInput(T.R("Wybór drukarki fiskalnej"), T.R("Proszę wybrać drukarkę fiskalną na której zostaną wydrukowane zaznaczone paragony."));

            //drukarki skojarzone z maszyną
            foreach (int printerID in FiscalPrinterManager.Instance.GetPrintersForCurrentMachine())
            {
                frm.AddItem(FiscalPrinterManager.Instance.GetPrinterName(printerID), printerID);
            }
            // With no printer linked to this machine the method ends without a message.
            if (frm.ItemCount == 0)
            {
                //zakończ
            }
            else if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int printerID = frm.GetSelectedValue<int>();
                int counter = 0;
                List<string> alreadyPrinted = new List<string>(); //zachowaj log dokumentów, które już zostały wcześniej wydrukowane

                foreach (int id in receipts)
                {
                    // Receipts already fiscally printed are collected by number and skipped. The
                    // rest print one at a time, each through a new printer object released by
                    // using.
                    Invoice doc = (Invoice)m_dao.GetDocument(id);

                    if (m_dao.IsFiscallyPrinted(id))
                    {
                        alreadyPrinted.Add(doc.Number); //numery dokumentów, które już wcześniej wydrukowano
                        continue;
                    }

                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        using (IFiscalPrinter fp = FiscalPrinterFactory.CreatePrinter(printerID))
                        {
                            // m_manager is used as ReceiptManager here, which this handler can
                            // rely on because it only runs for RRM.Paragon. counter counts true
                            // results, and WZ generation follows each print when AutoGenerateWZ is
                            // non-zero.
                            if (!doc.IsFiscalReceiptPrinted() && (m_manager as ReceiptManager).PrintReceiptOnFiscalPrinter(fp, doc))
                            {
                                counter++;

                                if (Ustawienia.AutoGenerateWZ != 0)
                                {
                                    m_manager.AutoGenerateWz(doc.ID, doc.Type);
                                }
                            }
                        }
                    }
                    catch (Exception ex) when (ex is System.TimeoutException || (ex is magazyn.Logika.FiscalPrinters.Commons.Exceptions.FPException && !(ex as FPException).NeedToShowStacktrace))
                    {
                        // Timeouts and printer errors marked as not needing a stack trace show a
                        // warning, and other errors a full error. Either way the loop goes on with
                        // the next receipt, and finally restores the cursor.
                        this.Cursor = Cursors.Default;
                        MsgBox.ShowWarning("Nie udało się wydrukować paragonu @1: @2", doc.Number, ex.Message);
                        continue; //Jak jeden będzie ignorowany z błędem, to jedziemy do następnego
                    }
                    catch (Exception ex)
                    {
                        this.Cursor = Cursors.Default;
                        MsgBox.ShowError(ex, "Nie udało się wydrukować paragonu @1: @2", doc.Number, ex.Message);
                        continue; //Jak jeden będzie ignorowany z błędem, to jedziemy do następnego
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                } //po wszystkich numerach

                //podsumowanie
                if (alreadyPrinted.Count > 0)
                {
                    MsgBox.ShowWarning("Uwaga: nie można wydrukować następujących paragonów, gdyż zostały już sfiskalizowane wcześniej:" + Environment.NewLine + ListHelper.ToString(alreadyPrinted));
                }

                if (counter > 0)
                {
                    // The word form follows the count. Example: 1 gives "paragon", 3 gives
                    // "paragony" and 7 gives "paragonów".
                    MsgBox.ShowInfo("Poprawnie wydrukowano @1 @2", counter, (counter == 1) ? T.R("paragon") : (counter < 5) ? T.R("paragony") : T.R("paragonów"));
                }
            }
        }

        #region KSEF

        private async void mnuKsefSend_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu is disabled while the sends are awaited, so the loop cannot be started
                // twice, and finally turns it back on.
                mnuKSEF.Enabled = false;

                List<Int32> selectedIds = dgDocuments.GetSelectedRowsIDsInt(Trilean.True);
                // Stops when the user declines the source-invoice or issue-date question.
                if (!MonitIfSourceInvoicesNotApplicable(selectedIds))
                    return;

                if (MsgBox.ShowQuestion("Uwaga: wybrane faktury zostaną wysłane do KSEF. Czy na pewno chcesz kontynuować?") != DialogResult.Yes)
                    return;

                // Each document adds one row to this log, which is shown at the end together with
                // the counts.
                LMDataTable log = LMDataTable.Create("Faktura", "Status wysyłki");

                int cnt = 0;
                int success = 0;

                bool timeout = false;

                foreach (int id in selectedIds)
                {
                    cnt++;
                    Invoice inv = (Invoice)m_dao.GetDocument(id);
                    // An invoice that cannot be sent is logged and skipped, but it still counts in
                    // cnt.
                    if (!inv.CanSendToKsef)
                    {
                        log.AddRow(inv.Number, T.R("Faktura już jest w KSEF. Pomijam."));
                        continue;
                    }

                    int userID;
                    string lockMachine;
                    // A document locked by another user is logged with that user's name and
                    // machine, then skipped.
                    if (!LocksDAO.Instance.AcquireLockSafe(inv.Type, inv.ID, out userID, out lockMachine))
                    {
                        log.AddRow(inv.Number, Str.Fmt(T.R("Dokument jest zablokowany przez użytkownika @1 na komputerze @2"), UserDAO.Instance.GetUserName(userID), lockMachine));
                        continue;
                    }

                    lblLog.Text = Str.Fmt(T.R("Wysyłam fakturę @1 do KSEF (@2 z @3)..."), inv.Number, cnt, selectedIds.Count);

                    // SendInvoice reports failures through the callback, which logs the error by
                    // its kind and sets timeout on a TimeoutException; a null result means nothing
                    // was sent.
                    Invoice ksefInv = await KsefService.GetInstance(inv.CompanyID).SendInvoice(inv, ex =>
                    {
                        KsefException kse = ex as KsefException;
                        if (kse != null)
                        {
                            log.AddRow(inv.Number, T.R("Błąd z KSeF: " + kse.Message));
                        }
                        else if (ex is InvoiceErrorException)
                        {
                            log.AddRow(inv.Number, T.R("Błąd w fakturze: " + ex.Message));
                        }
                        else
                        {
                            log.AddRow(inv.Number, T.R("Błąd podczas wysyłki: " + ex.Message));
                        }

                        if (ex is System.TimeoutException)
                        {
                            timeout = true;
                        }
                    });

                    // The lock is released right after the send, before the timeout and result
                    // checks.
                    LocksDAO.Instance.ReleaseLockSafe(inv.Type, inv.ID);

                    if (timeout)
                    {
                        // A timeout stops the whole batch, and the remaining invoices are not
                        // attempted.
                        break;
                    }
                    else if (ksefInv != null)
                    {
                        log.AddRow(ksefInv.Number, T.R("Wysłano"));
                        success++;
                        // A sent invoice must have its KSeF data stored. If that fails, the
                        // exception ends the batch with the reference data in the message.
                        if (!m_dao.PersistKsefData(ksefInv))
                            throw new Exception(Str.Fmt(T.R("Faktura została poprawnie wysłana do KSEF, jednak wysąpił błąd podczas aktualizacji wpisów w DB: @1. Prosimy o zachowanie niniejszego komunikatu i skontaktowanie się z administratorem. Faktura: @2, KsefReferenceNumber: @3"), db.LastError, ksefInv.ToDetailedString(), ksefInv.KsefSessionReferenceNumber));

                        // Each sent invoice is waited on before the next one starts.
                        KsefManager.Ins.WaitForKsefInvoiceProcessing(ksefInv);
                    }
                }

                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
                // Example: with five selected, the second already in KSeF and a timeout on the
                // fourth, cnt is 4, success is 2, and the fifth is never tried.
                MsgBoxDgv.ShowInfo(Str.Fmt(T.R("Poprawnie wysłane faktury do KSEF: @1 z @2:"), success, cnt), log);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            finally
            {
                mnuKSEF.Enabled = true;
                lblLog.Text = "";
            }
        }

        private void mnuKsefXML_Click(object sender, EventArgs e)
        {
            // More than one selected row warns; with one or none, GetSelectedRowID supplies the
            // ID.
            if (dgDocuments.GetSelectedRowsIDs().Count > 1)
            {
                MsgBox.ShowWarning("Proszę zaznaczyć tylko 1 wiersz.");
                return;
            }

            try
            {
                int id = dgDocuments.GetSelectedRowID();

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "XML File|*.xml";
                saveFileDialog.Title = T.R("Zapis faktury do XML (faktura ustrukturyzowana KSEF)");
                saveFileDialog.FileName = FileUtils.CreateValidPath(m_dao.GetNumber(id)) + ".xml";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                KsefMapping mapping = new KsefMapping();
                InvoiceAdapter ksefInvoice = new InvoiceAdapter(id, mapping);
                // A schema validation problem is shown through the callback, and a null result
                // means no XML, so nothing is written.
                string invXml = ksefInvoice.ToKsefInvoiceXML((msg, ex) => MsgBox.ShowWarningOrError(ex, "Błąd walidacji schemy faktury ustrukturyzowanej: @1", msg));
                if (invXml == null)
                {
                    return;
                }
                using (var outputFile = new StreamWriter(saveFileDialog.FileName))
                {
                    outputFile.Write(invXml);
                }

                // The saved file is opened with the program the system associates with it.
                Process.Start(saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }

        }

        private async void mnuKsefCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while awaiting, and re-enabled in finally.
                mnuKsefCheck.Enabled = false;

                LMDataTable dt = new LMDataTable();
                dt.AddStrCols("Faktura", "Status");

                var mapSessionToInvoice = new Dictionary<string, List<Invoice>>();

                foreach (int id in dgDocuments.GetSelectedRowsIDsInt())
                {
                    Invoice inv = (Invoice)m_dao.GetDocument(id);
                    // Only invoices in the Processing state that have a session reference are
                    // checked, grouped by session. Example: two invoices from session S1 and one
                    // from S2 give two CheckSessionStatus calls.
                    if (!Str.IsEmpty(inv.KsefSessionReferenceNumber) && inv.KsefStatus == InvoiceKsefStatuses.Processing)
                    {
                        if (!mapSessionToInvoice.ContainsKey(inv.KsefSessionReferenceNumber))
                            mapSessionToInvoice[inv.KsefSessionReferenceNumber] = new List<Invoice>();
                        mapSessionToInvoice[inv.KsefSessionReferenceNumber].Add(inv);
                    }
                }

                foreach (string sessionKey in mapSessionToInvoice.Keys)
                {
                    // Each session is checked with the company of its first invoice; a null result
                    // means the check failed and its error was shown.
                    List<Invoice> processed = await KsefService.GetInstance(mapSessionToInvoice[sessionKey][0].CompanyID).CheckSessionStatus(sessionKey, mapSessionToInvoice[sessionKey], ex => MsgBox.ShowError(ex, "Błąd podczas pobierania statusu faktur dla sesji @1: @2", sessionKey, ex.Message));
                    if (processed != null)
                    {
                        foreach (Invoice inv in processed)
                        {
                            // An accepted invoice stores its KSeF number, and any other result
                            // stores the KSeF error; both are listed.
                            if (inv.KsefStatus == InvoiceKsefStatuses.Accepted)
                            {
                                m_dao.SetKsefNumberSafe(inv.ID, inv.KsefNumber);
                                dt.AddRow(inv.Number, T.R("Zarejestrowano"));
                            }
                            else
                            {
                                m_dao.SetKsefErrorSafe(inv.ID, inv.KsefError);
                                dt.AddRow(inv.Number, Str.Fmt(T.R("Odrzucono: @1"), inv.KsefError));
                            }
                        }
                    }
                }

                // When nothing changed, an info message shows and the grid is not reloaded.
                if (dt.RowCount == 0)
                {
                    MsgBox.ShowInfo("Brak zmian w KSEF");
                    return;
                }

                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
                MsgBoxDgv.ShowInfo("Następujące faktury zostały przeprocesowane przez KSEF:", dt);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            finally
            {
                mnuKsefCheck.Enabled = true;
            }
        }

        public override void SelectDocWithID(int id)
        {
            // Lets callers outside the form select a row by document ID.
            dgDocuments.SelectRowWithID(id);
        }

        private async void mnuKsefUPO_Click(object sender, EventArgs e)
        {
            // Collects the KSeF sessions of the selected invoices that still lack a UPO, and
            // fetches one UPO per session.
            List<Int32> selectedIDs = dgDocuments.GetSelectedRowsIDsInt();
            if (selectedIDs.Count == 0)
                return;

            List<string> ksefSessionsToGetUPO = m_dao.GetNotUPOsKsefSessions(selectedIDs);

            int cnt = 0;
            // The service is taken for the main company account, not for each invoice's own
            // company.
            KsefService service = KsefService.GetInstance(ContractorDAO.Instance.GetMainCompanyAccountID(false));
            foreach (string session in ksefSessionsToGetUPO)
            {
                string upo = await service.FetchUPO(session, ex => MsgBox.ShowWarning("Nie udało się pobrać UPO dla faktur wysłanych w sesji @1: @2", session, ex.Message));
                if (upo != null)
                {
                    Trace.TraceInformation("Pobrałem UPO: " + Str.TrimLength(upo, 100));
                    // cnt adds the number of invoices in each session whose UPO was saved, and a
                    // save failure shows db.LastError.
                    if (!m_dao.SaveUPOSafe(session, upo))
                    {
                        MsgBox.ShowWarning("Nie udało się zapisać UPO: " + db.LastError);
                    }
                    else
                    {
                        cnt += m_dao.GetInvoicesCountForKsefSessionRefNr(session);
                    }
                }
                else
                {
                    // A null UPO, which also follows a fetch error reported by the callback, asks
                    // the user to retry later.
                    MsgBox.ShowWarning("Brak UPO. Proszę spróbować później.");
                }
            }
            dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            if (cnt > 0)
            {
                MsgBox.ShowInfo("Pomyślnie pobrano Urzędowe Poświadczenie Odbioru dla następującej liczby faktur: @1", cnt);
            }
        }
        #endregion

        private void mnuKsefSendWithWizard_Click(object sender, EventArgs e)
        {
            // Uses the same source and issue-date questions as mnuKsefSend_Click before locking
            // anything.
            List<Int32> selectedIds = dgDocuments.GetSelectedRowsIDsInt(Trilean.True);
            if (!MonitIfSourceInvoicesNotApplicable(selectedIds))
                return;

            List<Invoice> invoices = new List<Invoice>();
            foreach (int id in selectedIds)
            {
                Invoice inv = (Invoice)m_dao.GetDocument(id);

                if (!inv.IsSentToKsef)
                {
                    int userID;
                    string lockMachine;
                    // Each unsent invoice is locked. If one lock fails, the locks already taken
                    // are released and the wizard is not opened; invoices already sent are neither
                    // locked nor passed on.
                    if (!LocksDAO.Instance.AcquireLockSafe(inv.Type, inv.ID, out userID, out lockMachine))
                    {
                        MsgBox.ShowWarning("Faktura @1 jest zablokowana przez użytkownika @2 na komputerze @3", inv.Number, UserDAO.Instance.GetUserName(userID), lockMachine);
                        ReleaseLocks(invoices);
                        return;
                    }

                    if (!inv.IsSentToKsef)
                    {
                        invoices.Add(inv);
                    }
                }
            }

            // No lock is held when every selected invoice has already been sent.
            if (invoices.Count == 0)
            {
                MsgBox.ShowWarning("Wybrane faktury już zostały wysłane do KSEF.");
                return;
            }

            // The wizard is modal, so the locks stay held until it closes.
            new  magazyn.Forms.KSeF.frmKsefSendWizard(invoices).ShowDialog(this);

            // Releases every lock taken above, whatever the wizard did.
            ReleaseLocks(invoices);

            dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void ReleaseLocks(List<Invoice> invoices)
        {
            // Releases the lock of each invoice in the list.
            invoices.ForEach(i => LocksDAO.Instance.ReleaseLockSafe(i.Type, i.ID));
        }

        //Potwierdzenie pytaniem faktur źródłowych niezarejestrowanych w KSeF
        private bool MonitIfSourceInvoicesNotApplicable(List<Int32> invoices)
        {
            // The set keeps each source invoice number once, even when several selected documents
            // share the source.
            Set<String> invsNotApplicable = new Set<string>();
            List<String> invsNotApplicableOnDate = new List<string>();

            foreach (int id in invoices)
            {
                RRM invType = m_dao.GetDocumentType(id);

                // Any invoice whose issue date is not today is noted for the date question.
                if (!DateUtils.IsDayTheSame(m_dao.GetIssuedDate(id), DateTime.Now))
                {
                    invsNotApplicableOnDate.Add(m_dao.GetNumber(id));
                }

                // A correction is checked against its primary corrected invoice; that invoice is
                // listed when it has no KSeF number.
                if (invType == RRM.KorektaFaktury)
                {
                    int invoiceID = m_dao.GetPrimaryCorrectedInvoice(id, invType);
                    if (invoiceID != -1)
                    {
                        if (Str.IsEmpty(m_dao.GetKsefNumber(invoiceID)))
                        {
                            invsNotApplicable.Add(m_dao.GetNumber(invoiceID));
                        }
                    }
                }
                else if (DocHlpr.IsAdvance(invType))
                {
                    // An advance document is checked against every related advance invoice issued
                    // before it that has no KSeF number.
                    foreach (int possibleInvoiceID in m_dao.GetAllAdvanceInvoices(id))
                    {
                        DateTime possibleDate = m_dao.GetIssuedDate(possibleInvoiceID);
                        //jeżeli data faktury źródłowej < data faktury dokumentu obecnego && nie została zarejestrowana w KSeF
                        //to zbierz numery do komunikatu
                        if (possibleDate < m_dao.GetIssuedDate(id) && Str.IsEmpty(m_dao.GetKsefNumber(possibleInvoiceID)))
                        {
                            invsNotApplicable.Add(m_dao.GetNumber(possibleInvoiceID));
                        }
                    }
                }
            }

            // The source question comes first; declining either question returns false. Example:
            // with unregistered sources and old dates, Yes to the first question still leads to
            // the date question.
            if (invsNotApplicable.Count > 0 && MsgBox.ShowQuestion("Faktury źródłowe dla wybranych faktur nie zostały jeszcze zarejestrowane w KSeF: \n @1. \n Czy na pewno chcesz kontynuować?", ListHelper.ToString(invsNotApplicable.ToList())) != DialogResult.Yes)
            {
                return false;
            }
            else if (invsNotApplicableOnDate.Count > 0 && MsgBox.ShowQuestion("Uwaga: data wystawienia poniższych faktur jest inna niż dzisiejsza: \n @1. \n Zgodnie z przepisami fakturę ustrukturyzowaną uznaje się za wystawioną w dniu jej wysłania do KSeF. Czy na pewno chcesz kontynuować?", ListHelper.ToString(invsNotApplicableOnDate.ToList())) != DialogResult.Yes)
            {
                return false;
            }

            return true;
        }

        private void btnUpdateDocumentFields_Click(object sender, EventArgs e)
        {
            frmUpdateDocumentFields frm = new frmUpdateDocumentFields(m_documentType);
            frm.ShowDialog(this);
            // Reloads without keeping the selection after the modal window closes, because the
            // fields may have changed on any document.
            dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void mnuChangeStatus_Click(object sender, EventArgs e)
        {
            List<int> invoices = dgDocuments.GetSelectedRowsIDsInt(); // read before the dialog, as in btnFiscalize_Click
            frmComboInput frmCombo = new frmComboInput(T.R("Zmiana statusu faktury"), T.R("Status faktury"));
            frmCombo.AddItemsRange(InvoiceStatusDAO.Instance.GetAvailableStatuses());

            if (frmCombo.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // All status updates run in one transaction: any failure rolls every selected
                    // invoice back, and the grid reloads either way.
                    db.BeginTransaction();

                    int statusID = frmCombo.GetSelectedValue<int>();
                    foreach (int id in invoices)
                    {
                        m_dao.UpdateInvoiceStatus(id, statusID);
                    }

                    db.CommitTransaction();
                }
                catch(Exception ex)
                {
                    db.RollbackTransactionSafe();
                    MsgBox.ShowExceptionMonit(ex);
                }
                dgDocuments.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void chkArchive_Click(object sender, EventArgs e)
        {
            #region obsługa przycisku archiwum
            // CheckOnClick has already toggled Checked. An empty archive resets the toggle and
            // leaves the list unchanged.
            bool showArchive = chkArchive.Checked;
            if (showArchive && !m_dao.ExistArchivedDocuments())
            {
                MsgBox.ShowInfo("Archiwum jest puste.");
                chkArchive.Checked = false;
                return;
            }
            
            #region aktywacja i deaktywacja poszczególnych elementów listy dokumentów
            // Delete and edit are made unavailable, while add and the other actions are disabled,
            // which keeps archive rows from being changed.
            gridToolbar.BtnDeleteRow.Available = ! showArchive;
            gridToolbar.BtnEditRow.Available = ! showArchive;
            gridToolbar.BtnAddRow.Enabled = ! showArchive;

            btnImport.Enabled = !showArchive;
            btnPDF.Enabled = !showArchive;
            btnCopy.Enabled = ! showArchive;
            btnNextAdvance.Enabled = btnFinalAdvance.Enabled = !showArchive;

            btnExportToEDI.Enabled = !showArchive;
            btnExportToPEF.Enabled = !showArchive;
            btnFiscalize.Enabled = !showArchive;

            btnSendMails.Enabled = mnuGenerate.Enabled = mnuKSEF.Enabled = mnuChange.Enabled = !showArchive;
            btnAutoPayForInvoices.Enabled = !showArchive;

            // Both the list's DAO and the manager's DAO get the archive flag before the rebind, so
            // reads and checks use the same source.
            m_dao.IsArchive = showArchive;
            m_manager.InvDAO.IsArchive = showArchive;
            BindGrid(false);
            #endregion
            #endregion
        }

        private void mnuChangeRatePrevDay_Click(object sender, EventArgs e)
        {
            // Needs the currency setting and a Yes answer, and it acts on every selected row.
            if (!Ustawienia.UseCurrenciesOnInvoicesAndOrders)
            {
                return;
            }

            var selectedIDs = dgDocuments.GetSelectedRowsIDsInt();
            if (MsgBox.ShowQuestion("UWAGA: dla wybranych faktur w walucie obcej zmianie może ulec kurs oraz wartości faktury w walucie bazowej programu. Czy na pewno chcesz kontynuować?") != DialogResult.Yes)
            {
                return;
            }


            foreach (int id in selectedIDs)
            {
                // A missing document is skipped, and one in the base currency is skipped with a
                // warning.
                Invoice inv = (Invoice)m_dao.GetDocument(id);
                if (inv == null)
                    continue;

                if (!m_dao.IsForeignCurrencyDocument(id, inv.Type))
                {
                    MsgBox.ShowWarning("Dokument @1 jest w walucie bazowej programu - nie można modyfikować jego kursu.", inv.Number);
                    continue;
                }

                try
                {
                    // A failure on one invoice warns and the loop goes on; the grid reloads once
                    // at the end.
                    m_manager.UpdateCurrencyRateAndRecalculatePrices(id);
                }
                catch(Exception ex)
                {
                    MsgBox.ShowWarningOrError(ex, "Nie udało się przeliczyć kursu na fakturze @1: @2", inv.Number, ex.Message);
                }
            }

            dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

    }
}
