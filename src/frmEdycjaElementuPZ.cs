/*
 * Edits one line of an incoming warehouse document: choosing or creating the item, entering
 * quantity, unit price and value, lot and expiry date, warehouse location, foreign-currency price
 * and price list, then validating and saving. Construct loads the document and trims the layout
 * before Load reads the line into the tagged controls and sets IsInitializationFinished, which
 * switches on validation. Price, value and the currency fields recompute each other through text
 * and key events. m_czyAktywnaCena decides whether value follows price or price follows value, and
 * m_recentPriceChangeSource keeps the field that started a cascade from being overwritten. OK runs
 * PreSaveElement, ZapiszZmiany and PostSaveElement in that order. ZapiszZmiany validates, collects
 * serial numbers and writes one row, or one row per component when a negative ID selects a
 * library.
 */
namespace magazyn
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using magazyn.Commons.Enums;
    using magazyn.Commons.Utils;
    using magazyn.Controls;
    using magazyn.Controls.DedicatedColumns;
    using magazyn.Forms;
    using magazyn.Forms.Documents;
    using magazyn.Forms.SerialNumbers;
    using magazyn.HintTextBoxNS;
    using magazyn.Locations;
    using magazyn.Logika;
    using magazyn.Logika.Accelerators;
    using magazyn.Logika.Binding;
    using magazyn.Logika.Binding.Exceptions;
    using magazyn.Logika.DAO;
    using magazyn.Logika.DAO.Documents;
    using magazyn.Logika.DocumentEvents;
    using magazyn.Logika.Exceptions;
    using magazyn.Logika.GS1;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Managers;
    using magazyn.Logika.Managers.Documents;
    using magazyn.Logika.Model;
    using magazyn.Logika.Model.Documents;
    using magazyn.Logika.Model.Elements;
    using magazyn.Logika.Model.Items;
    using magazyn.Logika.Model.Libraries;
    using magazyn.Logika.NumberGenerators.LotNumbers;

    /// <summary>
    /// Główna forma do edycji pozycji dokumentów przychodowych.
    /// </summary>
    public partial class frmEdycjaElementuPZ : frmDocumentElementEdit
    {
        /// <summary>
        /// Document loaded in Construct. UseCurrencies reads its CurrencyID, and Construct reads
        /// its CurrencyRateID and Date.
        /// </summary>
        protected Document m_document;
        /// <summary>
        /// Type descriptor from DocumentTypeManager. Its Name builds the window title and its base
        /// type picks the window icon.
        /// </summary>
        protected DocumentType rodzajRuchu;
        /// <summary>
        /// True only when the form was built by the two-argument constructor. It gates
        /// AutoCreateItems, the default-price logic and the deletion done on Cancel, and
        /// btnOK_Click resets it once the save succeeds.
        /// </summary>
        protected bool m_czyNowy;
        /// <summary>
        /// Quantity threshold in SprawdzPoprawnoscIlosci: a quantity below it is reported, with
        /// this number and the unit label in the message.
        /// </summary>
        protected decimal m_Wydano;
        protected DocumentDAO m_documentDAO;
        protected DocumentManager m_documentManager;
        /// <summary>
        /// Set in Load for an existing line from SumOfEmissionsForElement. A positive value locks
        /// item selection and becomes the minimum quantity in SprawdzPoprawnoscKontrolek, whose
        /// message lists m_amountLimitationDocuments.
        /// </summary>
        protected decimal m_amountLimit;
        private Article m_selectedArticle;
        /// <summary>
        /// When true and m_accuratePrice is positive, OdswiezWartosc multiplies by m_accuratePrice
        /// instead of the typed price, and ZapiszZmiany saves m_accuratePrice for ArkuszSpisowy. It
        /// is cleared by typing in the price box on ArkuszSpisowy and by OdswiezCene.
        /// </summary>
        protected bool m_defaultPrice;
        /// <summary>
        /// True while value should follow price, false after the value box is entered, so price is
        /// then derived from value. It starts true, so value follows price until the user enters
        /// the value box.
        /// </summary>
        protected bool m_czyAktywnaCena = true;
        /// <summary>
        /// Starts as the current time, is replaced by the document date in Construct and again by
        /// the query in UstawWidocznoscCen. It is the date passed to price, stock, expiry and
        /// location lookups.
        /// </summary>
        protected DateTime m_documentDate = DateTime.Now;
        protected LibraryDAO m_libraryDAO = LibraryDAO.Instance;
        protected SerialNumbersDAO m_serialsDAO = SerialNumbersDAO.Instance;
        protected string m_amountLimitationDocuments = "";
        /// <summary>
        /// -1 means no averaged price has been computed yet. OdswiezWartosc uses it only when it is
        /// above zero.
        /// </summary>
        protected decimal m_accuratePrice = -1;

        /// <summary>
        /// Jeżeli true to można używać walut w WT
        /// </summary>
        protected bool UseCurrencies
        {
            get
            {
                // Currencies apply only to Dostawa documents with the setting on and a document
                // currency that is set (not -1) and differs from the default one. Example: a
                // delivery in the default currency returns false, and Construct then hides
                // grpCurrency.
                return Ustawienia.UseCurrenciesOnWT
                    && m_documentType == RRM.Dostawa
                    && m_document.CurrencyID != Ustawienia.DefaultCurrency.ID && m_document.CurrencyID != -1;
            }
        }

        protected bool AutoCreateItems
        {
            get
            {
                // Auto-creation applies only to new Dostawa lines with the setting on. Editing an
                // existing line always uses the item list, because m_czyNowy is false then.
                return m_documentType == RRM.Dostawa && Ustawienia.AutoCreateItemsOnPZ && m_czyNowy;
            }
        }

        protected override ToolTip ToolTipCtrl
        {
            get
            {
                // Exposes the designer's tooltip component through the overridden property, so
                // code working with ToolTipCtrl shares the same tooltips that PreparePriceHint
                // sets.
                return toolTip;
            }
        }

        #region konstruktory
        /// <summary>
        /// Konstruktor wywoływany przy dodawaniu nowej pozycji dokumentu PZ
        /// </summary>
        /// <param name="_rodzajRuchu">Rodzaj ruchu dokumentu</param>
        /// <param name="_idRuchuMagazynowego">ID dokumentu PZ</param>
        public frmEdycjaElementuPZ(RRM _rodzajRuchu, int _idRuchuMagazynowego)
            : base()
        {
            SizePersistenceFlags |= FormSizePersist.Size;

            // These fields must be set before Construct, which reads m_documentType and
            // m_documentID and, through AutoCreateItems, m_czyNowy.
            m_documentType = _rodzajRuchu;
            m_czyNowy = true;
            m_documentID = _idRuchuMagazynowego;
           
            Construct();
        }

        /// <summary>
        /// Konstruktor wywoływany przy edycji pozycji dokumentu PZ
        /// </summary>
        /// <param name="_rodzajRuchu">Rodzaj ruchu dokumentu</param>
        /// <param name="_idRuchuMagazynowego">ID dokumentu PZ</param>
        /// <param name="_idElementuRuchuMagazynowego">ID edytowanej linii</param>
        public frmEdycjaElementuPZ(RRM _rodzajRuchu, int _idRuchuMagazynowego, int _idElementuRuchuMagazynowego)
            : base()
        {
            SizePersistenceFlags |= FormSizePersist.Size;

            m_documentType = _rodzajRuchu;
            // Edit mode: m_elementID identifies the saved line that OdswiezDane reads and
            // ZapiszZmiany overwrites.
            m_czyNowy = false;
            m_elementID = _idElementuRuchuMagazynowego;
            m_documentID = _idRuchuMagazynowego;
           
            Construct();
        }
        #endregion

        private void Construct()
        {
            // The document, its DAO, its manager and its type descriptor are all resolved from
            // m_documentType and m_documentID before any control exists. The DAO from the factory
            // is cast to DocumentDAO, so the factory has to return that type for every document
            // type this form serves.
            m_document = DocumentDAO.LoadDocument(new DocumentID(m_documentID, m_documentType));

            this.m_documentDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(m_documentType);
            m_documentManager = DocumentManagerFactory.CreateManager(m_documentType);

            rodzajRuchu = DocumentTypeManager.Instance[m_documentType];

            m_documentDate = m_document.Date;

            // Controls exist only after this call, so every line below that touches a control
            // depends on this order.
            InitializeComponent();
            T.Translate(this);

            uxDedicatedFields.DocumentType = this.m_documentType;

            // Only one of the two item groups stays visible. Auto-creation shows the name,
            // barcode, unit and group inputs instead of the item picker, and the form shrinks by
            // the hidden group's height.
            if (AutoCreateItems)
            {
                grpTowar.Visible = false;
                this.Height -= grpTowar.Height;
            }
            else
            {
                grpItemCreation.Visible = false;
                this.Height -= grpItemCreation.Height;
            }

            // Each lot menu entry is removed when its feature is off. The popup button is shown
            // only if at least one entry remains; with both features off the count is 0 and the
            // button is hidden.
            if (!DedicatedColumnsDAO.Instance.ExistForTable("BatchNumbersDC"))
            {
                ctxLotNr.Items.Remove(mnuLotDedCols);
            }

            if (!Ustawienia.GenerateLotNumbers)
            {
                ctxLotNr.Items.Remove(mnuLotGenerate);
            }

            pbtnLotNr.Visible = ctxLotNr.Items.Count > 0;
            pbtnLotNr.PrepareButton();

            if (Ustawienia.KursorWPoluKodu)
            {
                this.ActiveControl = txtKodKreskowy;
            }

            if (m_czyNowy)
            {
                // A new line is prefilled with the lot number of the last line saved by any
                // instance, because m_lastBatchNumber is static, and with the configured default
                // quantity.
                txtNumerSerii.Text = m_lastBatchNumber;
                txtIlosc.Text = Ustawienia.DomyslnaIlosc.ToString();
                this.Text = T.R("Dodaj") + " " + T.R(rodzajRuchu.Name);
            }
            else
            {
                this.Text = T.R("Edytuj") + " " + T.R(rodzajRuchu.Name);
            }

            // Also re-reads m_documentDate and hides the lot, location and currency groups
            // according to the settings.
            UstawWidocznoscCen(true);

            this.Icon = ResourcesUtils.GetIconForDocumentType(rodzajRuchu.GetBaseType());

            if (this.UseCurrencies)
            {
                lblBaseCurr1.Text = lblBaseCurr2.Text = Ustawienia.DefaultCurrency.ShortName;
                lblPriceCurrency.Text = lblValueCurrency.Text = CurrencyDAO.Instance.GetCurrency(m_document.CurrencyID).ShortName;

                // The rate record may be stored in either direction. m_rate must end up as
                // document-currency units per default-currency unit, because base price = currency
                // price / m_rate.
                Logika.Model.Currencies.CurrencyRate docRate = CurrencyDAO.Instance.GetRateDetailed(m_document.CurrencyRateID);
                m_rate = docRate.Rate;

                if (docRate.DstCurrencyID != m_document.CurrencyID)
                {
                    // Example: a record whose destination currency is not the document currency
                    // with rate 4 gives m_rate = 0.25, so a base price of 40 becomes a currency
                    // price of 10.
                    m_rate = 1 / m_rate;
                }
            }
            else
            {
                // Without currencies the currency price box gets the None binding mode, the one
                // the currency value box already has, so it is not bound to the line.
                txtCurrencyPrice.BindingMode = BindingModes.None;
            }
        }

        private void frmEdycjaElementuPZ_Load(object sender, EventArgs e)
        {
            if (Ustawienia.KursorWPoluKodu)
            {
                // Focus goes to the barcode box when the setting asks for it, otherwise to the
                // item name or the item picker, depending on auto-creation.
                this.ActiveControl = AutoCreateItems ? this.txtBarcode : this.txtKodKreskowy;
            }
            else
            {
                this.ActiveControl = AutoCreateItems ? (Control)this.txtItemName : this.lormenexArticles;
            }

            // OdswiezDane binds the item list and reads the saved line. The SelectedID read below
            // is only meaningful after this call.
            OdswiezDane();

            if (!m_czyNowy)
            {
                int IDTowaru = lormenexArticles.SelectedID;

                if (this.m_documentID != -1 && IDTowaru != int.MinValue)
                {
                    // Sums quantities already issued from this line. The out parameter receives
                    // the document list used in the validation message.
                    m_amountLimit = m_documentDAO.SumOfEmissionsForElement(m_elementID, m_documentDate, out m_amountLimitationDocuments);
                }

                if (m_amountLimit > 0)
                {
                    // jeżeli na podstawie ilości z dokumentu nie można zmniejszyć edytowanej ilości to nie pozwól operować na towarze
                    lormenexArticles.ReadOnly = true;
                    txtKodKreskowy.Enabled = btnWybierzTowar.Enabled = false;
                }
            }

            // true forces the default price when the price list combo is first filled. Later item
            // changes pass false.
            ReloadPriceLists(true);
            WidocznoscKontrolek.UstawDlaObiektu(this);
            // From here on SprawdzPoprawnoscKontrolek runs its checks. Before this, text events
            // raised while loading only replace an empty price with "0".
            IsInitializationFinished = true;
        }

        #region zdarzenia dotyczace tworzenia pozycji

        /// <summary>
        /// Re-entry guard for SprawdzWybranyTowar. A nested call made while that method is running,
        /// for example through focus changes around its dialogs, returns at once.
        /// </summary>
        private bool m_loop;

        private void lormenexArticles_FocusLeave(object sender, EventArgs e)
        {
            // With auto-creation the item picker is hidden, so there is nothing to check.
            if (AutoCreateItems)
            {
                return;
            }

            // Old errors are cleared so the item check below reports only the current state.
            errorP.Clear();
            this.SprawdzWybranyTowar();
        }

        /// <summary>
        /// Sprawdza poprawność wybranego przez użytkownika towaru.
        /// </summary>
        private void SprawdzWybranyTowar()
        {
            if (AutoCreateItems || m_loop)
            {
                return;
            }

            m_loop = true;

            // int.MinValue is the picker's "nothing selected" value. Typed text that matches no
            // list entry ends up here.
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                // Only on a delivery with some typed text is the user offered to restore or create
                // the item. In every other case the error flag is set.
                if (m_documentType == RRM.Dostawa && lormenexArticles.Text != "")
                {
                    string itemName = lormenexArticles.Text;

                    // Looks for an archived item with the typed name in the current warehouse. -1
                    // means none was found.
                    int archiwalny = ArticlesDAO.Instance.FindByNameInArchive(itemName, Magazyny.AktualnyMagazyn.Id);

                    if (archiwalny != -1)
                    {
                        if (MsgBox.ShowQuestion("Towar @1 istnieje w archiwum. Czy chcesz go przywrócić?", itemName) == DialogResult.Yes)
                        {
                            ArticlesDAO.Instance.SetArchive(archiwalny, false);
                            // The list is rebound before the ID is selected, so the restored item
                            // is present in the picker.
                            OdswiezDaneTowarow();
                            this.lormenexArticles.SelectedID = archiwalny;
                        }
                        else
                        {
                            lormenexArticles.Text = "";
                        }
                    }
                    else if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika) &&
                        MessageBox.Show(T.R("Towar") + " " + itemName + " " + T.R("nie istnieje w tym magazynie. Czy dodać go do kartoteki towarów?"), "Pytanie",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Opens the item editor prefilled with the typed name and the barcode box
                        // text. After the dialog the list is rebound and the ID it reports is
                        // selected.
                        frmEdycjaTowaru frmET = new frmEdycjaTowaru(itemName, txtKodKreskowy.Text);
                        frmET.ShowDialog();

                        OdswiezDaneTowarow();
                        this.lormenexArticles.SelectedID = frmET.m_IDTowaru;
                    }
                    else
                    {
                        // A declined offer, or missing permission, clears the text so the picker
                        // holds no half-typed name.
                        lormenexArticles.Text = "";
                    }
                }
                else
                {
                    // errorP.Tag = 1 is the shared error flag that SprawdzPoprawnoscPrzedZapisem
                    // checks after running all checks.
                    errorP.SetError(lormenexArticles, T.R("Wybierz towar z listy."));
                    errorP.Tag = 1;
                }
            }

            m_loop = false;
        }

        /// <summary>
        /// Zdarzenie zmiany zaznaczonego towaru w kontrolce HintTextBox.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            if (AutoCreateItems)
            {
                return;
            }

            // Clearing the selection also clears the last-price and location tooltips.
            if (this.lormenexArticles.SelectedID == int.MinValue)
            {
                this.ClearItemHints();
                return;
            }

            int IDTowaru = lormenexArticles.SelectedID;
            m_selectedArticle = ArticlesDAO.Instance.GetArticle(IDTowaru);

            // Reads unit name, barcode, current stock, service flag, purchase price and shelf life
            // for the item, evaluated at the document date.
            using (dbReader DR = new dbReader("Towar.SelectBiblioteka.sql", new SqlParameter("@IDTowaru", IDTowaru), new SqlParameter("@Date", m_documentDate)))
            {
                if (DR.Read())
                {
                    lblJM.Text = DR.Column("NazwaJednostki");
                    txtKodKreskowy.Text = DR.Column("KodKreskowy");
                    txtAktualnyStan.Text = TypeHelper.InteliFormat(DR.ColumnDec("AktualnyStan"), Ustawienia.MiejscaIlosci);
                    // Stock is shown only when the Usluga column is 0.
                    txtAktualnyStan.Visible = lblStan.Visible = DR.ColumnInt("Usluga") == 0;

                    // Price and value are editable only for positive IDs. A negative ID is a
                    // library, whose component rows take their purchase prices from the item
                    // table.
                    txtCenaJednostkowa.Enabled = IDTowaru > 0;
                    txtWartosc.Enabled = IDTowaru > 0;

                    decimal ilosc;
                    decimal.TryParse(txtIlosc.Text, out ilosc);

                    // Default prices are applied only to new lines, so editing an existing line
                    // never overwrites its saved price here.
                    if (m_czyNowy)
                    {
                        if (m_documentType == RRM.Dostawa)
                        {
                            // elementy z biblioteki nie mają CenyZakupu
                            decimal PriceForTrans = (IDTowaru < 0) ? DR.ColumnDec("CenaZakupu") : m_selectedArticle.GetPurchasePrice(m_document.CurrencyID, m_document.CurrencyRateID);

                            // With currencies the item's purchase price is treated as a
                            // document-currency price. The base price is derived from it through
                            // m_rate, and 0 is used if the rate is not positive.
                            if (this.UseCurrencies && IDTowaru > 0)
                            {
                                this.txtCurrencyPriceValue = PriceForTrans;

                                if (m_rate > 0)
                                {
                                    txtCenaJednostkowa.Value = txtCurrencyPrice.DecValue / m_rate;
                                }
                                else
                                {
                                    txtCenaJednostkowa.Value = 0m;
                                }
                            }
                            else
                            {
                                txtCenaJednostkowa.Value = PriceForTrans;
                            }

                            PrepareItemHints(IDTowaru);
                        }

                        if (m_documentType == RRM.ZwrotOdOdbiorcy)
                        {
                            // For a customer return linked to a document, the price is taken from
                            // that document for a quantity of 1. Otherwise a setting chooses
                            // between the item card price and the real purchase price at the
                            // document date.
                            if (!Logika.Model.Documents.DocumentID.IsNullOrEmpty(this.RelatedDocumentID))
                            {
                                txtCenaJednostkowa.Text = m_documentDAO.PurchasePriceForEmission(IDTowaru, this.RelatedDocumentID, 1).ToString(Fmt.FormatCeny());
                            }
                            else if (Ustawienia.CenaBranaZKartoteki)
                                txtCenaJednostkowa.Value = (IDTowaru < 0) ? DR.ColumnDec("CenaZakupu") : m_selectedArticle.GetPurchasePrice(m_document.CurrencyID, m_document.CurrencyRateID);
                            else
                                txtCenaJednostkowa.Value = ArticlesHelper.Instance.GetArticlePrice(IDTowaru, PriceTypes.RealPurchasePrice, m_documentDate);
                        }

                        if (m_documentType == RRM.ArkuszSpisowy || m_documentType == RRM.BilansOtwarcia)
                        {
                            m_defaultPrice = true;
                            // For a stock-take sheet or opening balance the price is averaged over
                            // the quantity in the box. With a quantity of 0 or less, the
                            // m_accuratePrice already held is shown unchanged.
                            if (ilosc > 0)
                            {
                                m_accuratePrice = ArticlesHelper.Instance.GetAverageFiloLifoPrice(IDTowaru, m_documentDate, ilosc);
                            }
                            else
                            {
                                ilosc = 0;
                            }

                            txtCenaJednostkowa.Text = m_accuratePrice.ToString(Fmt.FormatCeny());
                        }
                        if (m_documentType == RRM.PrzychodWewnetrzny)
                        {
                            // An internal receipt uses the stock value of one unit at the document
                            // date. A result of 0 falls back to the purchase price column.
                            decimal cena = WartoscTowaruDlaIlosci(IDTowaru, 1);
                            if (cena == 0)
                            {
                                cena = DR.ColumnDec("CenaZakupu");
                            }
                            txtCenaJednostkowa.Text = cena.ToString(Fmt.FormatCeny());
                        }
                    }

                    // Expiry is preset only on new lines. A positive shelf-life count is added as
                    // days to the document date, with the picker's MaxDate passed to AddDaysSafe;
                    // otherwise the expiry date is set to now.
                    if (Ustawienia.Serie && m_czyNowy)
                    {
                        int o = DR.ColumnInt("OkresPrzydatnosci");
                        if (o > 0)
                        {
                            dtpExpiryDate.Value = DateUtils.AddDaysSafe(m_documentDate, o, dtpExpiryDate.MaxDate);
                        }
                        else if (m_czyNowy)
                        {
                            dtpExpiryDate.Value = DateTime.Now;
                        }
                    }

                    // Dedicated fields are enabled only for positive IDs, so a library selection
                    // leaves them disabled.
                    if (m_czyNowy && DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
                    {
                        uxDedicatedFields.Enabled = IDTowaru > 0;
                    }

                    if (Ustawienia.WarehouseLocations)
                    {
                        lormenexLocation.Enabled = true;

                        // jeżeli w bibliotece jest przypisana lokalizacja, auto lokalizacji na WT
                        if (IDTowaru < 0)
                        {
                            // A library keeps its location under the negated ID. If one is set, it
                            // is selected and the field is locked, and btnAddLocation then cannot
                            // change it.
                            int idWarehouseLocation = LibraryDAO.Instance.GetLibraryLocation(-IDTowaru);

                            if (idWarehouseLocation != -1)
                            {
                                lormenexLocation.SelectedID = idWarehouseLocation;
                                lormenexLocation.Enabled = false;
                            }
                        }
                        else if (IDTowaru > 0 && m_czyNowy && Ustawienia.SuggestMajorityLocation && DocHlpr.In(m_documentType, RRM.Dostawa, RRM.PrzychodWewnetrzny))
                        {
                            // For a plain item on a new delivery or internal receipt, a location
                            // is suggested when the setting is on. -1 means no suggestion, and the
                            // current selection stays.
                            int warehouseLocation = ArticlesDAO.Instance.GetLocationTopStockOrRecent(IDTowaru, this.DocType);

                            if (warehouseLocation != -1)
                            {
                                lormenexLocation.SelectedID = warehouseLocation;
                            }
                        }
                    }
                }
            }

            // Price lists are rebuilt for the new item without forcing the default price.
            ReloadPriceLists(false);

            if (Ustawienia.WarehouseLocations && lormenexLocation.Enabled)
            {
                // Focus goes to location when it can still be chosen, otherwise straight to
                // quantity.
                lormenexLocation.Focus();
            }
            else
            {
                txtIlosc.Focus();
            }
        }
        #endregion

        private void ReloadPriceLists(bool forceDefaultPrice)
        {
            // Price lists exist only for deliveries. Other types leave grpPriceList as the
            // designer set it, hidden.
            if (DocType != RRM.Dostawa)
            {
                return;
            }

            int idTowaru = lormenexArticles.SelectedID;

            if (idTowaru > 0)
            {
                grpPriceList.Visible = true;

                int itemVat = VatHelper.Instance.GetItemDefaultVatRateID(idTowaru);

                // The combo needs both net and gross forms of the typed price. Example in net
                // mode: 100 stays the net price and the gross is computed with the item's default
                // VAT rate; in gross mode the typed price is the gross one.
                Logika.Model.Prices.Price defaultPrice = new Logika.Model.Prices.Price(
                    Ustawienia.IsPricesModeNet ? txtCenaJednostkowa.DecValue : VatHelper.Instance.ToNettoByID(txtCenaJednostkowa.DecValue, itemVat),
                    Ustawienia.IsPricesModeNet ? VatHelper.Instance.ToGrossByID(txtCenaJednostkowa.DecValue, itemVat) : txtCenaJednostkowa.DecValue);

                PriceListHelper.BindCombo(cmbPriceList, m_documentDAO, m_document, idTowaru, defaultPrice, forceDefaultPrice, Logika.Model.Prices.PriceListTypes.Warehouse_Buy);
                // The group stays visible only when the combo holds more than one entry, so a
                // combo holding only the default entry is hidden.
                grpPriceList.Visible = cmbPriceList.Items.Count > 1;
            }
            else
            {
                grpPriceList.Visible = false;
            }
        }

        #region zdarzenia dotyczace zmiany ilosci

        private void iloscTextBox_TextChanged(object sender, EventArgs e)
        {
            int IDTowaru = lormenexArticles.SelectedID;

            decimal ilosc;
            decimal.TryParse(txtIlosc.Text, out ilosc);

            if (IDTowaru != int.MinValue)
            {
                // Stock-take sheets and opening balances recompute the averaged price whenever the
                // quantity changes, and a non-positive quantity gives 0.00.
                if (m_documentType == RRM.ArkuszSpisowy || m_documentType == RRM.BilansOtwarcia)
                {
                    m_defaultPrice = true;
                    if (ilosc > 0)
                    {
                        this.m_accuratePrice = ArticlesHelper.Instance.GetAverageFiloLifoPrice(IDTowaru, m_documentDate, ilosc);
                    }
                    else
                    {
                        m_accuratePrice = 0.00M;
                    }

                    txtCenaJednostkowa.Text = m_accuratePrice.ToString(Fmt.FormatCeny());
                    OdswiezWartosc();
                }
                // For a linked customer return, the price follows the quantity entered, taken from
                // the related document.
                if (m_documentType == RRM.ZwrotOdOdbiorcy && !Logika.Model.Documents.DocumentID.IsNullOrEmpty(this.RelatedDocumentID))
                {
                    this.m_accuratePrice = m_documentDAO.PurchasePriceForEmission(IDTowaru, this.RelatedDocumentID, ilosc);
                    txtCenaJednostkowa.Text = m_accuratePrice.ToString(Fmt.FormatCeny());
                }
            }

            // Value is recomputed from price when price is the active side. Otherwise price is
            // derived from value, except on a stock-take sheet, where price comes from the
            // averaged lookup.
            if (m_czyAktywnaCena)
            {
                OdswiezWartosc();
            }
            else if (m_documentType != RRM.ArkuszSpisowy)
            {
                OdswiezCene();
            }

            this.SprawdzPoprawnoscKontrolek();
        }

        /// <summary>
        /// Zdarzenie zmiany ceny w walucie obcej.
        /// </summary>
        private void txtCurrencyPrice_KeyUp(object sender, KeyEventArgs e)
        {
            // Typing a currency price recomputes currency value, base price and base value in that
            // order. Example with m_rate 0.25: currency price 10 and quantity 4 give currency
            // value 40, base price 40 and base value 160.
            if (this.UseCurrencies)
            {
                // Marking the source while the cascade runs stops the currency value from being
                // overwritten from this box through OdswiezWartosc.
                this.m_recentPriceChangeSource = txtCurrencyPrice;

                txtCurrencyValue.Value = txtIlosc.DecValue * txtCurrencyPrice.DecValue;
                txtCenaJednostkowa.Value = m_rate > 0 ? txtCurrencyPrice.DecValue / m_rate : 0m;
                txtWartosc.Value = txtCenaJednostkowa.DecValue * txtIlosc.DecValue;

                this.m_recentPriceChangeSource = null;
            }
        }

        private void txtCurrencyValue_KeyUp(object sender, KeyEventArgs e)
        {
            this.m_recentPriceChangeSource = txtCurrencyValue;

            // Typing a currency value derives the currency price by dividing by quantity, or 0 for
            // a zero quantity. Example with m_rate 0.25: value 120 and quantity 4 give price 30,
            // base price 120 and base value 480.
            txtCurrencyPrice.Value = txtIlosc.DecValue != 0m ? txtCurrencyValue.DecValue / txtIlosc.DecValue : 0m;
            txtCenaJednostkowa.Value = m_rate > 0 ? txtCurrencyPrice.DecValue / m_rate : 0m;
            txtWartosc.Value = txtCenaJednostkowa.DecValue * txtIlosc.DecValue;

            this.m_recentPriceChangeSource = null;
        }

        protected decimal txtCurrencyPriceValue
        {
            get { return txtCurrencyPrice.DecValue; }
            set
            {
                // Setting the currency price also refreshes the currency value as price ×
                // quantity, unless the value box itself started the change.
                txtCurrencyPrice.Value = value;

                if (m_recentPriceChangeSource != txtCurrencyValue)
                {
                    txtCurrencyValue.Value = value * txtIlosc.DecValue;
                }
            }
        }

        private void cenaJednostkowaTextBox_TextChanged(object sender, EventArgs e)
        {
            // A price edit updates the value only while price is the active side. Validation runs
            // either way.
            if (m_czyAktywnaCena)
            {
                OdswiezWartosc();
            }

            this.SprawdzPoprawnoscKontrolek();
        }

        /// <summary>
        /// Document-currency units per default-currency unit. It stays -1 when currencies are off,
        /// and the divisions guard it with a &gt; 0 check.
        /// </summary>
        private decimal m_rate = -1;
        /// <summary>
        /// Last of the price, value, quantity or currency-price boxes to receive focus, set by the
        /// Enter handlers.
        /// </summary>
        private Control m_activeControl;
        /// <summary>
        /// Box whose edit started the current recalculation. The currency handlers reset it to
        /// null; the price and value key handlers leave it set, and ZapiszZmiany reads it to decide
        /// whether to derive the unit price from the value.
        /// </summary>
        private TextBox m_recentPriceChangeSource;

        private void txtCenaJednostkowa_KeyUp(object sender, KeyEventArgs e)
        {
            // Only keys that change text mark the source, so moving through the box with arrows or
            // Tab does not change which field counts as edited.
            if (KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                this.m_recentPriceChangeSource = txtCenaJednostkowa;
            }

            // Mirrors the base price into the currency price unless the currency price box is the
            // one being edited. Example: price 40 with m_rate 0.25 gives 10.
            if (m_activeControl != txtCurrencyPrice && this.UseCurrencies)
            {
                this.txtCurrencyPriceValue = txtCenaJednostkowa.DecValue * m_rate;
            }
        }

        private void txtWartosc_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                this.m_recentPriceChangeSource = txtWartosc;
            }
        }

        private void WartoscTextBox_TextChanged(object sender, EventArgs e)
        {
            // While value is the active side, each change of value recomputes the unit price.
            if (!m_czyAktywnaCena)
            {
                OdswiezCene();
            }

            this.SprawdzPoprawnoscKontrolek();
        }

        private void cenaJednostkowaTextBox_Enter(object sender, EventArgs e)
        {
            // Entering the price box makes value follow price. Entering the value box does the
            // opposite.
            m_czyAktywnaCena = true;
            m_activeControl = txtCenaJednostkowa;
        }

        private void WartoscTextBox_Enter(object sender, EventArgs e)
        {
            m_czyAktywnaCena = false;
            m_activeControl = txtWartosc;
        }

        private void txtIlosc_Enter(object sender, EventArgs e)
        {
            m_activeControl = txtIlosc;
        }

        private void txtCurrencyPrice_Enter(object sender, EventArgs e)
        {
            m_activeControl = txtCurrencyPrice;
        }
        #endregion

        #region wprowadzanie przy odczycie kodu kreskowego

        private void txtKodKreskowy_Leave(object sender, EventArgs e)
        {
            if (AutoCreateItems)
            {
                return;
            }

            // Leaving the barcode box looks the code up without auto-confirming. In auto-creation
            // mode the code is only data for the new item.
            FindByBarcode(txtKodKreskowy.Text, false);
        }

        private void txtKodKreskowy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // txtBarcode is wired to this handler too. In auto-creation mode Enter only moves
            // focus, because AutoCreateItems short-circuits the lookup.
            if (e.KeyChar == '\r')
            {
                if (this.AutoCreateItems || FindByBarcode(txtKodKreskowy.Text, true))
                {
                    if (Ustawienia.WarehouseLocations)
                    {
                        lormenexLocation.Focus();
                    }
                    else
                    {
                        txtIlosc.Focus();
                    }
                }
            }
        }

        private void Gs1Parser_Parsed(Gs1Parser.Gs1ParserEventArgs e)
        {
            // Codes holding an item identifier are reduced to the first barcode that exists for an
            // item. That barcode is then looked up as a plain barcode, with GS1 parsing off so the
            // parser is not called again from within its own callback.
            if (e.Map.ContainsAny(Gs1IzTypes.IZ_00, Gs1IzTypes.IZ_01, Gs1IzTypes.IZ_02))
            {
                this.txtKodKreskowy.Text = ArticlesHelper.Instance.GetFirstExistingItemBarcode(e.GetCode(true), e.GetCode(false));
                this.FindByBarcode(txtKodKreskowy.Text, false, false);

                e.Applied = true;
            }

            // Read after the lookup above, so it is the item just selected by the parsed code.
            int current = lormenexArticles.SelectedID;

            if (Ustawienia.Serie)
            {
                if (e.Map.ContainsKey(Gs1IzTypes.IZ_10))
                {
                    this.txtNumerSerii.Text = e.GetSeries();
                }

                if (e.Map.ContainsAny(Gs1IzTypes.IZ_15, Gs1IzTypes.IZ_17))
                {
                    this.dtpExpiryDate.Value = e.GetDate();
                }

                // With lots enabled, the code is marked applied even when it carried neither a lot
                // nor a date.
                e.Applied = true;
            }

            if (!lormenexArticles.NothingSelected)
            {
                if (e.Map.ContainsAny(Gs1IzTypes.IZ_310N, Gs1IzTypes.IZ_330N))
                {
                    // A weight is accepted only for kilogram items and a count only for piece
                    // items. Otherwise a warning is shown but the code still counts as applied.
                    if (!ArticlesHelper.Instance.IsUnitKg(current))
                    {
                        MsgBox.ShowWarning("Nie można odczytać wagi z kodu GS1. Zmień jednostkę towaru na kg.");
                    }
                    else
                    {
                        this.txtIlosc.Value = e.GetWeight();
                    }

                    e.Applied = true;
                }

                if (e.Map.ContainsKey(Gs1IzTypes.IZ_37))
                {
                    if (!ArticlesHelper.Instance.IsUnitPcs(current))
                    {
                        MsgBox.ShowWarning("Nie można odczytać ilości z kodu GS1. Zmień jednostkę towaru na szt.");
                    }
                    else
                    {
                        this.txtIlosc.Value = e.GetQuantity();
                    }

                    e.Applied = true;
                }
            }

            if (e.Map.ContainsKey(Gs1IzTypes.IZ_91))
            {
                this.txtUwagi.Text = e.GetString(Gs1IzTypes.IZ_91);
                e.Applied = true;
            }

            if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
            {
                // Dedicated columns of the line table take their values from the same parsed code.
                uxDedicatedFields.UpdateGs1Fields(e);
            }
        }

        private bool FindByBarcode(string code, bool autoSave)
        {
            // Plain lookups try GS1 parsing first.
            return this.FindByBarcode(code, autoSave, true);
        }

        private bool FindByBarcode(string code, bool autoSave, bool parseAsGs1First)
        {
            try
            {
                Gs1Parser parser = new Gs1Parser(this.Gs1Parser_Parsed);

                // A code that parses as GS1 is fully handled by Gs1Parser_Parsed. With autoSave
                // and the setting on, OK is clicked, which saves and closes.
                if (parseAsGs1First && parser.ParseSafe(code))
                {
                    if (autoSave && Ustawienia.AutoConfirmQuantity)
                    {
                        btnOK.PerformClick();
                    }

                    return true;
                }
            }
            catch (Exception exception)
            {
                // A parsing exception is reported and counts as not found, so focus does not move
                // on Enter.
                MsgBox.ShowError(exception, "Błąd podczas parsowania kodu GS1: @1", exception.Message);
                return false;
            }

            if (this.AutoCreateItems)
            {
                return false;
            }

            if (code.Trim() != "")
            {
                // Scanning the barcode of the already selected item returns false without changes,
                // so Enter leaves focus in place.
                if (!lormenexArticles.NothingSelected && art.Barcode(lormenexArticles.SelectedID) == code)
                {
                    return false;
                }
                
                // 0 means no item in the current warehouse has this barcode.
                int tid = db.SqlInt("Towar.ZnajdzPoKodzie.sql", new SqlParameter("@Kod", code), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                if (tid != 0)
                {
                    lormenexArticles.SelectedID = tid;

                    if (autoSave && Ustawienia.AutoConfirmQuantity)
                    {
                        // btnOK_Click is called directly here, while the GS1 path above uses
                        // PerformClick.
                        btnOK_Click(null, null);
                    }

                    return true;
                }
                else if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika) &&
                    MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", code) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The scanned code is passed to the item editor as both name and barcode. The
                    // new item is selected, yet the method still returns false, so focus stays in
                    // the barcode box.
                    frmEdycjaTowaru frmET = new frmEdycjaTowaru(code, code);
                    frmET.ShowDialog();
                    OdswiezDaneTowarow();
                    this.lormenexArticles.SelectedID = frmET.m_IDTowaru; // ustawiamy dodany towar
                }
            }

            return false;
        }

        #endregion

        #region zdarzenia dotyczące HintTextBoxa

        private void frmEdycjaElementuPZ_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+F opens the item search. The designer sets KeyPreview, so the form receives the
            // key from any control.
            if (e.Control && e.KeyCode == Keys.F)
            {
                WybierzTowar();
            }
        }

        private void btnWybierzTowar_Click(object sender, EventArgs e)
        {
            WybierzTowar();
        }

        private void WybierzTowar()
        {
            if (AutoCreateItems)
            {
                return;
            }

            // The search is seeded with the picker text. Cancelling it leaves the selection
            // unchanged.
            frmSearch frmS = new frmSearch(this.MdiParent as frmMain, SearchFormSelectModes.Items)
            {
                SelectedItemName = lormenexArticles.Text
            };

            if (frmS.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            int afterSelectTid = frmS.SelectedElement;

            lormenexArticles.SelectedID = afterSelectTid;

            // An archived item is either restored and reselected after rebinding, or the picker
            // text is cleared.
            if (ArticlesDAO.Instance.IsArchive(afterSelectTid))
            {
                if (MsgBox.ShowQuestion("Towar już istnieje w archiwum. Czy chcesz go przywrócić?") == System.Windows.Forms.DialogResult.Yes)
                {
                    ArticlesDAO.Instance.SetArchive(afterSelectTid, false);

                    lormenexArticles.SelectedID = afterSelectTid;
                    OdswiezDaneTowarow();
                    return;
                }
                else
                {
                    lormenexArticles.Text = "";
                    return;
                }
            }

            // If selecting the found ID left the picker empty, the item is not in this warehouse's
            // list. Its card can then be copied into the current warehouse and the copy selected.
            if (lormenexArticles.SelectedID == int.MinValue &&
                MsgBox.ShowQuestion("Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?") == System.Windows.Forms.DialogResult.Yes)
            {
                int newItemID = ArticlesDAO.Instance.CreateCopyInWarehouse(frmS.SelectedElement, Magazyny.AktualnyMagazyn.Id);
                OdswiezDaneTowarow();

                lormenexArticles.SelectedID = newItemID;
            }
        }
        #endregion

        #region zdarzenia dotyczace zatwierdzenia wpisanego elementu
        private void txtIlosc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in quantity, price or value saves straight away.
            if (e.KeyChar == '\r')
                btnOK_Click(this, new EventArgs());
        }

        private void txtCenaJednostkowa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // On a stock-take sheet any typing in the price box drops the averaged default price,
            // so the typed price is saved instead.
            if (m_documentType == RRM.ArkuszSpisowy)
            {
                m_defaultPrice = false;
            }

            if (e.KeyChar == '\r')
            {
                btnOK_Click(this, new EventArgs());
            }
        }

        private void txtWartosc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnOK_Click(this, new EventArgs());
            }
        }
        #endregion

        private void lormenexLocation_SelectedItemChanged(object sender, EventArgs e)
        {
            // After a location is picked, input continues with quantity.
            txtIlosc.Focus();
        }

        private void btnAddLocation_Click(object sender, EventArgs e)
        {
            frmWarehouseLocationsAdd frmWLA = new frmWarehouseLocationsAdd();

            // A new location is selected only if the field is enabled, so a location locked by a
            // library stays as it is.
            if (frmWLA.ShowDialog(this) == DialogResult.OK && lormenexLocation.Enabled)
            {
                lormenexLocation.SelectedID = frmWLA.m_IDWarehouseLocation;
            }
        }
        #region zapisywanie

        /// <summary>
        /// Zdarzenie przycisku OK. Zapisuje zmiany w elemencie dokumentu.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Lot-number requirements are set before saving because ZapiszZmiany checks mandatory
            // fields through the binding.
            this.PreSaveElement();
            List<int> affectedElements;

            if (ZapiszZmiany(out affectedElements))
            {
                foreach (int affectedElement in affectedElements)
                {
                    // A library line can produce several rows, and each one gets grouping or
                    // lot-number follow-up.
                    PostSaveElement(affectedElement);
                }

                // The line is marked saved before closing.
                m_czyNowy = false;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Zdarzenie przycisku Anuluj. Zamyka okno.
        /// </summary>
        /// <param name="sender">Obiekt wysyłający.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Cancel also closes the dialog through its DialogResult. For a new line, a row
            // already written (for example through the batch columns menu) is deleted first,
            // unless it was grouped into a line the document already had.
            if (m_czyNowy)
            {
                if (m_elementID != 0 && !m_elementMerged)
                {
                    db.SqlNonQuery("ElementuRuchuMagazynowego.Delete.sql", new SqlParameter("@IDElementuRuchuMagazynowego", m_elementID));
                }
            }
            else
            {
                this.Close();
            }
        }
        #endregion

        private void OdswiezDaneTowarow()
        {
            if (!AutoCreateItems)
            {
                if (m_czyNowy)
                {
                    // New lines may pick from a list bound to the library query file. Existing
                    // lines bind to a list without archived items.
                    lormenexArticles.BindFromFile("Towar.LORMENEXComboBiblioteka.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@Lang", T.Language));
                }
                else
                {
                    lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                }
            }

            // Locations are always rebound, including in auto-creation mode, limited to
            // non-archived ones of the current warehouse.
            lormenexLocation.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@IsArchive", false));
        }

        private decimal WartoscTowaruDlaIlosci(int id, decimal ilosc)
        {
            // Stock value of the given quantity of an item, evaluated up to the document date.
            return db.SqlDec("Towar.WartoscDlaIlosci.sql"
                            , new SqlParameter("@IDTowaru", id)
                            , new SqlParameter("@Ilosc", ilosc)
                            , new SqlParameter("@DataMax", m_documentDate));
        }

        private string CenaSprzedazyDlaIlosci(int id, decimal ilosc)
        {
            return db.SqlDec("Towar.CenaSprzedazyDlaIlosci.sql"
                            , new SqlParameter("@IDTowaru", id)
                            , new SqlParameter("@Ilosc", ilosc)
                            , new SqlParameter("@DataMax", m_documentDate)).ToString(Fmt.FormatCeny());
        }

        #region Odświeżanie
        protected virtual void OdswiezWartosc()
        {
            try
            {
                decimal wartosc;
                // An averaged price, when in use and positive, overrides the typed price. Example:
                // quantity 3 and price 2.50 give a value of 7.50.
                if (m_defaultPrice && m_accuratePrice > 0)
                {
                    wartosc = decimal.Parse(txtIlosc.Text) * m_accuratePrice;
                }
                else
                {
                    wartosc = decimal.Parse(txtIlosc.Text) * decimal.Parse(txtCenaJednostkowa.Text);
                }

                txtWartosc.Text = wartosc.ToString(Fmt.FormatCeny());

                // Currency value is refreshed unless the currency value box started the change.
                if (this.UseCurrencies && m_recentPriceChangeSource != txtCurrencyValue)
                {
                    txtCurrencyValue.Value = txtCurrencyPrice.DecValue * txtIlosc.DecValue;
                }

                int IDTowaru = lormenexArticles.SelectedID;
                if (IDTowaru != int.MinValue)
                {
                    decimal stanMax = db.SqlDec("Towar.StanMaksymalny.sql", new SqlParameter("@IDTowaru", IDTowaru));
                    
                    // The warning is updated only when the item has a positive maximum stock.
                    // Example: maximum 100, stock 80 and quantity 30 give 110 > 100, so the label
                    // shows; otherwise the label keeps its last state.
                    if (stanMax > 0)
                    {
                        lblStanMaksymalny.Visible = decimal.Parse(txtIlosc.Text) + decimal.Parse(txtAktualnyStan.Text) > stanMax;
                    }
                }
            }
            catch
            {
                // Any parse failure, such as non-numeric quantity text, shows "?" in the value box
                // instead of a number.
                txtWartosc.Text = "?";
            }
        }

        protected virtual void OdswiezCene()
        {
            try
            {
                // Deriving price from value abandons the averaged default price.
                m_defaultPrice = false;

                // Zero quantity with zero value gives price 0. Example: value 100 and quantity 8
                // give 12.5. Zero quantity with a non-zero value throws on division, and the catch
                // shows "?".
                if (decimal.Parse(txtIlosc.Text) == 0 && decimal.Parse(txtWartosc.Text) == 0)
                {
                    txtCenaJednostkowa.Text = "0";
                }
                else
                {
                    decimal cena = decimal.Parse(txtWartosc.Text) / decimal.Parse(txtIlosc.Text);
                    txtCenaJednostkowa.Text = cena.ToString(Fmt.FormatCeny());
                }

                // The currency price follows the new base price unless the currency price box
                // started the change.
                if (this.UseCurrencies && m_recentPriceChangeSource != txtCurrencyPrice)
                {
                    this.txtCurrencyPriceValue = txtCenaJednostkowa.DecValue * m_rate;
                }
            }
            catch
            {
                txtCenaJednostkowa.Text = "?";
            }
        }

        protected virtual void OdswiezDane()
        {
            OdswiezDaneTowarow();

            if (this.AutoCreateItems)
            {
                // Auto-creation needs unit and group combos, preset to the default unit and the
                // entry with value 0.
                db.BindCombo(cmbUnit, "JednostkaMiary.Combo.sql", "IDJednostkiMiary", "Nazwa");
                ComboHelper.SelectItemWithValue(cmbUnit, UnitOfMeasureDAO.Instance.GetDefaultUnitID());

                db.BindCombo(cmbGroup, "GrupyTowarow.ComboEmpty.sql", "IDGrupyTowarow", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                ComboHelper.SelectItemWithValue(cmbGroup, 0);
            }

            // Fills every tagged control from the line with this ID; for a new line the ID is
            // whatever the base class holds.
            MyBinding.Read(this, "IDElementuRuchuMagazynowego=" + m_elementID, false);

            DocumentElement element = new DocumentElement();
            element.ID = m_elementID;
            m_documentDAO.FillElement(element);

            // The value box is bound to nothing, so it is computed from the stored price and
            // amount.
            txtWartosc.Text = (element.Price * element.Amount).ToString(Fmt.FormatCeny());

            if (UseCurrencies)
            {
                txtCurrencyValue.Value = txtCurrencyPrice.DecValue * txtIlosc.DecValue;
            }

            if (Ustawienia.Serie)
            {
                // A line saved without an expiry date shows the box unchecked, and the handler
                // then disables the picker.
                if (dtpExpiryDate.NullableValue == null)
                {
                    chkExpiryDate.Checked = false;
                }
            }
        }
        #endregion

        #region Sprawdzanie poprawności danych

        /// <summary>
        /// Sprawdza poprawność wprowadzonej wartości (liczbowa, nie-ujemna).
        /// </summary>
        /// <param name="c">Kontrolka.</param>
        /// <param name="maBycNieujemna">Czy liczba ma być nie-ujemna.</param>
        private void SprawdzPoprawnosc(Control c, bool maBycNieujemna)
        {
            // Each check first clears the control's own error. Failures set the message and the
            // shared Tag flag.
            errorP.SetError(c, "");
            try
            {
                decimal decValue = decimal.Parse(c.Text);
                if (maBycNieujemna && decValue < 0)
                {
                    errorP.SetError(c, T.R("Wprowadź nieujemną liczbę"));
                    errorP.Tag = 1;
                }
            }
            catch (Exception)
            {
                errorP.SetError(c, T.R("Wprowadź wartość liczbową"));
                errorP.Tag = 1;
            }
        }

        /// <summary>
        /// Sprawdza poprawność wprowadzonej ilości (liczbowa, nie-ujemna).
        /// </summary>
        /// <param name="c">Kontrolka.</param>
        /// <param name="maBycNieujemna">Czy liczba ma być nie-ujemna.</param>
        private void SprawdzPoprawnoscIlosci(Control c, bool maBycNieujemna)
        {
            errorP.SetError(c, "");

            try
            {
                decimal decValue = decimal.Parse(c.Text);

                try
                {
                    if (maBycNieujemna && decValue < 0)
                    {
                        errorP.SetError(c, T.R("Wprowadź nieujemną liczbę"));
                        errorP.Tag = 1;
                    }

                    try
                    {
                        // Comparison with m_Wydano for the quantity box, using the issued amount
                        // in the message.
                        if (decValue < this.m_Wydano)
                        {
                            errorP.SetError(c, T.R("Nie możesz zmniejszyć ilości, ponieważ rozchodowano z tej pozycji") + " " + this.m_Wydano + " " +
                                                    lblJM.Text);
                            errorP.Tag = 1;
                        }
                    }
                    catch { }
                }
                catch (StrongTypingException) { }
            }
            catch (Exception)
            {
                errorP.SetError(c, T.R("Wprowadź wartość liczbową"));
                errorP.Tag = 1;
            }
        }

        /// <summary>
        /// Sprawdza poprawność kontrolek w formularzu.
        /// </summary>
        private void SprawdzPoprawnoscKontrolek()
        {
            if (txtCenaJednostkowa.Text == "")
            {
                // An emptied price box becomes "0", even during loading, before the initialisation
                // check below.
                txtCenaJednostkowa.Text = "0";
            }
            if (!IsInitializationFinished)
            {
                return;
            }

            // Korekta lines may be negative, every other type must be non-negative.
            SprawdzPoprawnoscIlosci(txtIlosc, m_documentType != RRM.Korekta);
            SprawdzPoprawnosc(txtCenaJednostkowa, m_documentType != RRM.Korekta);
            SprawdzPoprawnosc(txtWartosc, m_documentType != RRM.Korekta);

            // In auto-creation mode the new item needs a name.
            if (this.AutoCreateItems && Str.IsEmpty(txtItemName.Text))
            {
                errorP.SetError(txtItemName, T.R("Nazwa towaru nie może być pusta."));
                errorP.Tag = 1;
            }

            int IDTowaru = lormenexArticles.SelectedID;

            decimal ilosc;
            decimal.TryParse(txtIlosc.Text, out ilosc);

            // A failed ValidateQuantity stops the remaining checks; the flag is set here as well.
            if (!ValidateQuantity(IDTowaru, txtIlosc, errorP))
            {
                errorP.Tag = 1;
                return;
            }

            // Items with serial numbers need whole quantities, because each unit gets its own
            // number.
            if (IDTowaru != int.MinValue && m_serialsDAO.RequireSerials(IDTowaru) && ilosc != Math.Floor(ilosc))
            {
                errorP.SetError(txtIlosc, T.R("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową."));
                errorP.Tag = 1;
            }

            // Example: with 5 units already issued, a quantity of 3 is flagged and the message
            // lists the documents involved.
            if (m_amountLimit > 0 && m_amountLimit > ilosc)
            {
                errorP.SetError(txtIlosc, T.R("Minimalna ilość to") + " [" + m_amountLimit + "] " + T.R("ze względu na wykorzystanie w dokumentach:") + " " +
                                    m_amountLimitationDocuments);
                errorP.Tag = 1;
            }

            if (m_documentType == RRM.ZwrotOdOdbiorcy && !Logika.Model.Documents.DocumentID.IsNullOrEmpty(this.RelatedDocumentID))
            {
                decimal ilosc_z_dokumentu = m_documentDAO.ItemAmountOnDocument(IDTowaru, this.RelatedDocumentID);

                // For a linked customer return, the quantity may not exceed the item's quantity on
                // that document. A result of 0 or less skips the check.
                if (ilosc_z_dokumentu > 0 && ilosc_z_dokumentu < ilosc)
                {
                    errorP.SetError(txtIlosc, T.R("Ilość nie może przekraczać ilości na korygowanym dokumencie") + ": " + ilosc_z_dokumentu.ToString(Fmt.FormatIlosci()));
                    errorP.Tag = 1;
                }
            }

            // Caps price × quantity at the constant shown in the message.
            if ((txtCenaJednostkowa.DecValue * ilosc > new decimal(99999999999)))
            {
                string message = T.R("Iloczyn ceny i ilości nie może być większy niż: ") + (new decimal(99999999999)).ToString();
                errorP.SetError(txtIlosc, message);
                errorP.Tag = 1;
            }
        }

        /// <summary>
        /// Sprawdza poprawność kontrolek przed zapisem, wyświetlając odpowiednie komunikaty.
        /// </summary>
        /// <returns>Wartość logiczna czy we wczytanych danych nie wykryto żadnych błędów.</returns>
        protected virtual bool SprawdzPoprawnoscPrzedZapisem()
        {
            // The Tag flag is reset here and set by any failing check, so only this run's findings
            // block the save.
            errorP.Clear();
            errorP.Tag = null;

            SprawdzPoprawnoscKontrolek();
            SprawdzWybranyTowar();

            if (errorP.Tag != null)
            {
                MsgBox.ShowWarning("Znaleziono błędy, które uniemożliwiają zapis do bazy.");
                return false;
            }

            int count = m_documentDAO.GetElementsCount(m_documentID);

            if (m_documentType == RRM.Dostawa && Ustawienia.WarehouseLocations && Ustawienia.KeepOneLocationOnDocuments)
            {
                // The location is compared only when the document already has another line: more
                // than one line, or exactly one while adding. Editing the sole line skips it.
                if (count > 1 || count == 1 && m_czyNowy)
                {
                    int documentLocation = m_documentDAO.GetDocumentLocationID(m_documentID);
                    int selectedLocationID = lormenexLocation.SelectedID;
                    
                    if (selectedLocationID == int.MinValue)
                    {
                        // "No selection" is mapped to -1 for the comparison with the document's
                        // location.
                        selectedLocationID = -1;
                    }

                    if (documentLocation != selectedLocationID)
                    {
                        if (MsgBox.ShowQuestion("Wybrana lokalizacja nie zgadza się z domyślną lokalizacją dokumentu: @1. Czy na pewno chcesz kontynuować?", LocationDAO.Instance.GetLocationCode(documentLocation, T.R("<Pusta lokalizacja>"))) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
            }

            // Lokalizacja

            if (Ustawienia.WarehouseLocations && Ustawienia.ForceLocationSpecifying && lormenexLocation.NothingSelected && txtIlosc.DecValue > 0)
            {
                // Blocks saving a positive quantity without a location when locations are
                // required. A zero quantity may be saved without one.
                string message = T.R("Proszę wybrać lokalizację.");
                errorP.SetError(lormenexLocation, message);
                MsgBox.ShowWarningT(message);
                return false;
            }

            // Only existing lines are checked. The user may save anyway, which returns true at
            // once, or go back with the price box marked.
            if (!m_czyNowy && Ustawienia.BlockPriceChangeOnGeneratedDocsZD && !m_documentManager.VerifyPriceChange(m_elementID, txtCenaJednostkowa.DecValue))
            {
                string message = T.R("Uwaga zbyt skokowa zmiana ceny.");

                if (MsgBox.ShowWarningCB(message, MsgBox.CustomButtonData.Button(T.R("OK"), DialogResult.OK), MsgBox.CustomButtonData.Button(T.R("Zapisz mimo to"), DialogResult.Abort)).DialogResult == DialogResult.Abort)
                {
                    return true;
                }

                errorP.SetError(txtCenaJednostkowa, message);
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Ustawia widoczność grupy kontrolek wpływających na wartość
        /// </summary>
        private void UstawWidocznoscCen(bool enabled)
        {
            // m_documentDate is re-read here from the stored document row, overriding the value
            // set from the loaded document in Construct.
            m_documentDate = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", m_documentID));

            txtCenaJednostkowa.Visible = Ustawienia._WidocznoscCen();
            txtWartosc.Visible = Ustawienia._WidocznoscCen();
            lblCenaJednostkowa.Visible = Ustawienia._WidocznoscCen();
            lblWartosc.Visible = Ustawienia._WidocznoscCen();

            txtCenaJednostkowa.Enabled = enabled;
            txtWartosc.Enabled = enabled;
            lblCenaJednostkowa.Enabled = enabled;
            lblWartosc.Enabled = enabled;

            // Each disabled feature hides its group and shrinks the form by the group's height.
            // With lots off, the expiry box is also unchecked so no date is kept.
            if (!Ustawienia.Serie)
            {
                this.GrpSerie.Visible = Ustawienia.Serie;
                this.chkExpiryDate.Checked = false;
                this.Height -= GrpSerie.Height;
            }

            if (!Ustawienia.WarehouseLocations)
            {
                grpLocations.Visible = Ustawienia.WarehouseLocations;
                this.Height -= grpLocations.Height;
            }

            // The currency group also disappears when prices are hidden.
            if (!this.UseCurrencies || !Ustawienia._WidocznoscCen())
            {
                grpCurrency.Visible = false;
                this.Height -= grpCurrency.Height;
            }
        }

        /// <summary>
        /// Static, so the lot number of the last saved line carries over to the next new-line form.
        /// </summary>
        public static string m_lastBatchNumber = "";

        private void PreSaveElement()
        {
            if (Ustawienia.Serie)
            {
                // przy zmianie numeru serii zapytamy o aktualizację powiązanych przesunięć
                if (!m_czyNowy && string.Compare(m_documentDAO.GetBatchNumber(m_elementID), txtNumerSerii.Text, true) != 0)
                {
                    m_batchNrChanged = true;
                }
            }

            // When lots are required but serial-number items are exempt by setting, the lot is
            // optional for those items.
            if (Ustawienia.RequireLotNr && Ustawienia.IgnoreRequireLotNrForSNItems && art.UseSN(lormenexArticles.SelectedID))
            {
                txtNumerSerii.Mandatory = false;
                return;
            }

            txtNumerSerii.Mandatory = Ustawienia.RequireLotNr;
        }

        private bool m_batchNrChanged;
        /// <summary>
        /// Set when grouping folded the new row into an existing line. btnAnuluj_Click then keeps
        /// that line.
        /// </summary>
        private bool m_elementMerged;

        private void PostSaveElement(int elementID)
        {
            if (m_czyNowy)
            {
                try
                {
                    if (Ustawienia.ItemGroupingOnWarehouseDocuments)
                    {
                        // For a new row, grouping may return the ID of an existing line, and
                        // m_elementID then points at that line.
                        m_elementID = m_documentDAO.TryGroupElement(elementID, m_documentID);
                        m_elementMerged = m_elementID != elementID;
                    }
                }
                catch (Exception exception)
                {
                    MsgBox.ShowWarning("Grupowanie nie powiodło się: @1", exception.Message);
                }
            }
            else
            {
                try
                {
                    // For an edited line, related inter-warehouse transfers get the new lot only
                    // after the user confirms. Errors are shown, not rethrown, because the line is
                    // already saved.
                    if (m_batchNrChanged && m_documentDAO.ExistEmissions(elementID, RRM.PrzesuniecieMM) &&
                        MsgBox.ShowQuestion("Numer serii uległ zmianie. Czy chcesz zaktualizować go na powiązanych przesunięciach międzymagazynowych?") == System.Windows.Forms.DialogResult.Yes)
                    {
                        m_documentDAO.UpdateRelatedMMBatchNr(elementID);
                    }
                }
                catch (Exception exception)
                {
                    MsgBox.ShowError(exception, "Błąd: @1", exception.Message);
                }
            }
        }

        /// <summary>
        /// Zapisuje dane pozycji
        /// </summary>
        /// <param name="elementIdList">Lista zapisanych pozycji</param>
        /// <returns>Udany zapis</returns>
        protected virtual bool ZapiszZmiany(out List<int> elementIdList)
        {
            elementIdList = new List<int>();

            if (!SprawdzPoprawnoscPrzedZapisem())
            {
                return false;
            }

            try
            {
                // LastError is emptied so the message after a failure shows only text set during
                // this save.
                db.LastError = "";

                int IDTowaru = lormenexArticles.SelectedID;

                if (AutoCreateItems)
                {
                    // In auto-creation mode the item is created, or an existing one reused, before
                    // the line row is written.
                    IDTowaru = this.CreateItem();
                }

                DocumentElement recentElement = null;

                if (m_elementID != -1)
                {
                    // The line as it was before saving is kept for the line-saved event.
                    recentElement = m_documentDAO.GetElement(this.m_elementID);
                }

                bool useSerials = true;
                List<LibraryElement> libraryElements = null;
                Dictionary<int, decimal> useSerialsMap = new Dictionary<int, decimal>();

                decimal value = decimal.Parse(txtIlosc.Text);

                // Serial numbers are skipped when the feature is off, the quantity is not a
                // positive whole number, or the item is being auto-created.
                if (!Ustawienia.NumerySeryjne || value != Math.Floor(value) || value <= 0 || AutoCreateItems)
                {
                    useSerials = false;
                }
                else if (IDTowaru <= 0)
                {
                    // A library needs at least one component. Only components with whole amounts
                    // that allow serials go into the map, keyed by item with the per-set amount.
                    libraryElements = m_libraryDAO.GetLibraryElements(-IDTowaru);

                    if (libraryElements.Count == 0)
                    {
                        MsgBox.ShowWarning("Brak towarów w wybranej bibliotece. Wybierz inną bibliotekę lub towar");
                        errorP.SetError(lormenexArticles, T.R("Wybrana biblioteka jest pusta"));
                        
                        return false;
                    }

                    foreach (LibraryElement element in libraryElements)
                    {
                        if (element.Amount == Math.Floor(element.Amount) && m_serialsDAO.AllowSerials(element.ArticleID))
                        {
                            useSerialsMap.Add(element.ArticleID, element.Amount);
                        }
                    }
                    
                    if (useSerialsMap.Count == 0)
                    {
                        useSerials = false;
                    }
                }
                else
                {
                    // A single item counts one serial per unit.
                    useSerialsMap[IDTowaru] = 1;
                    useSerials = m_serialsDAO.AllowSerials(IDTowaru);
                }

                Dictionary<int, List<string>> serialsMap = new Dictionary<int, List<string>>();

                if (useSerials)
                {
                    // New lines may get generated numbers when the setting is on, except on a
                    // stock-take sheet. Otherwise the serial dialog collects them.
                    if (Ustawienia.AutoGenerateSerialNumbersOnPZ && m_czyNowy && DocType != RRM.ArkuszSpisowy)
                    {
                        serialsMap = SerialNumbersManager.Instance.GenerateSN(useSerialsMap, value, Magazyny.AktualnyMagazyn.Id);
                    }
                    else
                    {
                        frmSerialNumbersPZ frmSN = null;

                        if (IDTowaru > 0)
                        {
                            frmSN = new frmSerialNumbersPZ(m_documentType, m_documentDate, m_elementID, IDTowaru, (int)value);
                        }
                        else
                        {
                            frmSN = new frmSerialNumbersPZ(m_documentType, m_documentDate, m_elementID, IDTowaru, useSerialsMap, (int)value);
                        }

                        DialogResult result = frmSN.ShowDialog();

                        // Cancel aborts the save. Any other result that is not OK continues with
                        // no serial numbers.
                        if (result == DialogResult.OK)
                        {
                            serialsMap = frmSN.SerialNumbers;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                }

                int elementLocationId = -1;

                // -1 means no location.
                if (Ustawienia.WarehouseLocations && lormenexLocation.SelectedID != int.MinValue)
                {
                    elementLocationId = lormenexLocation.SelectedID;
                }

                // domysłnie, dla WT nie potwierdzamy występowania w magazynie
                SerialNumberStockRelation serialRelation = SerialNumberStockRelation.NotPresent;

                // Stock-take sheets save serials with relation None, other types with NotPresent.
                if (m_documentType == RRM.ArkuszSpisowy)
                {
                    serialRelation = SerialNumberStockRelation.None;
                }

                decimal unitPrice = txtCenaJednostkowa.DecValue;

                // If the value box was edited last, the unit price is value / quantity. Example:
                // value 100 and quantity 8 give 12.5 rather than the rounded text of the price
                // box.
                if (value != 0 && m_recentPriceChangeSource == txtWartosc)
                {
                    unitPrice = decimal.Parse(txtWartosc.Text) / value;
                }

                // On a stock-take sheet the averaged price wins while the default price is in
                // force.
                if (m_documentType == RRM.ArkuszSpisowy && m_defaultPrice)
                {
                    unitPrice = m_accuratePrice;
                }

                // Badanie zmiany ceny
                bool czyZbytSkokowa = false;
                if (!m_czyNowy)
                {
                    if (m_documentType == RRM.Dostawa || m_documentType == RRM.BilansOtwarcia || m_documentType == RRM.PrzychodWewnetrzny)
                    {
                        // A saved delivery, opening balance or internal receipt line whose stored
                        // price differs from the new one triggers the offer to update related
                        // issue documents.
                        if (db.SqlDec("ElementuRuchuMagazynowego.CenaJednostkowa.sql",
                                        new SqlParameter("@ElementID", m_elementID)) != unitPrice)
                        {
                            czyZbytSkokowa = true;
                        }
                    }
                }

                if (this.AutoCreateItems)
                {
                    // The created item's ID is written into the row together with the bound
                    // fields.
                    m_elementID = MyBinding.Save(this, "IDElementuRuchuMagazynowego", m_elementID, "IDRuchuMagazynowego", m_documentID.ToString(), "Uzytkownik", Ustawienia.IdUzytkownika.ToString(), "IDTowaru", IDTowaru.ToString());
                    elementIdList.Add(m_elementID);
                }
                else
                {
                    // dodatni element z biblioteki
                    if (IDTowaru < 0)
                    {
                        if (libraryElements == null)
                        {
                            libraryElements = m_libraryDAO.GetLibraryElements(-IDTowaru);
                        }

                        // A library writes one row per component, each taking its purchase price
                        // from the item table. m_elementID ends as the last row's ID.
                        foreach (LibraryElement le in libraryElements)
                        {
                            int articleID = le.ArticleID;

                            useSerials = m_serialsDAO.AllowSerials(articleID);

                            decimal purchasePrice = db.SqlDecQ("SELECT CenaZakupu FROM Towar WHERE IDTowaru = @ArticleID", new SqlParameter("@ArticleID", articleID));

                            m_elementID = db.SqlInt("ElementuRuchuMagazynowego.UtworzElementDodatni.sql"
                                          , new SqlParameter("@IDRuchuMagazynowego", m_documentID)
                                          , new SqlParameter("@IDTowaru", articleID)
                                          , new SqlParameter("@IloscRazem", value * le.Amount)
                                          , new SqlParameter("@CenaZakupu", purchasePrice)
                                          , new SqlParameter("@Uwagi", txtUwagi.Text)
                                          , new SqlParameter("@Uzytkownik", Ustawienia.IdUzytkownika));

                            elementIdList.Add(m_elementID);

                            if (Ustawienia.WarehouseLocations && elementLocationId != -1 && m_elementID > 0)
                            {
                                m_documentDAO.UpdateElementLocationID(m_elementID, elementLocationId);
                            }

                            if (serialsMap.ContainsKey(articleID) && useSerials)
                            {
                                m_serialsDAO.SaveSerialNumbers(m_elementID, serialsMap[articleID], serialRelation);
                            }
                        }
                    }
                    else
                    {
                        useSerials = m_serialsDAO.AllowSerials(IDTowaru);

                        if (serialsMap.ContainsKey(IDTowaru) && useSerials && serialsMap[IDTowaru].Count > 0)
                        {
                            // Serial numbers are checked against stock for the line ID held before
                            // this save.
                            m_serialsDAO.VerifySerialNumbersPresence(m_elementID, IDTowaru, serialsMap[IDTowaru], serialRelation, Magazyny.AktualnyMagazyn.Id, m_documentDate);
                        }

                        // Zapisanie pozycji
                        m_elementID = MyBinding.Save(this, "IDElementuRuchuMagazynowego", m_elementID, "IDRuchuMagazynowego", m_documentID.ToString(), "Uzytkownik", Ustawienia.IdUzytkownika.ToString());
                        // The unit price is written separately after the binding save, so a price
                        // derived from value or an averaged price replaces what the price box
                        // held.
                        m_documentDAO.UpdateElement(m_elementID, "CenaJednostkowa", unitPrice);
                        elementIdList.Add(m_elementID);

                        if (!m_czyNowy)
                        {
                            // An edited line drops its old serial numbers before the new set is
                            // stored.
                            m_serialsDAO.DeleteSerialNumbers(m_elementID);
                        }

                        if (serialsMap.ContainsKey(IDTowaru) && useSerials)
                        {
                            m_serialsDAO.SaveSerialNumbers(m_elementID, serialsMap[IDTowaru]);
                        }

                        if (m_czyNowy)
                        {
                            // New lines get packaging added through AddPackaging with -1.
                            ArticlesDAO.Instance.AddPackaging(m_elementID, -1);
                        }

                        // Aktualizowanie cen na powiązanych dokumentach
                        if (czyZbytSkokowa)
                        {
                            string message = T.R("Czy zaktualizować cenę zakupu na powiązanych dokumentach wydań (Rozchód wewnętrzny, Przesunięcie międzymagazynowe, Kompletacja, Korekta ujemna, Zwrot do dostawcy, Wypożycznie)?");
                            // The setting selects a shorter question text.
                            if (Ustawienia.AutoUpdateWZPricesAfterPZModification)
                            {
                                message = T.R("Czy zaktualizować cenę zakupu na powiązanych dokumentach wydań?");
                            }

                            // The user is asked only when there are issue documents to update. A
                            // failure there is shown without undoing the saved line.
                            if (m_documentDAO.ExistEmissionsToBeUpdated(m_elementID) && MsgBox.ShowQuestionT(message) == System.Windows.Forms.DialogResult.Yes)
                            {
                                try
                                {
                                    m_documentDAO.UpdatePriceForIssues(m_elementID);
                                }
                                catch (Exception exception)
                                {
                                    MsgBox.ShowError(exception, "Nie udało się zaktualizować cen zakupu: @1", exception.Message);
                                }
                            }
                        }

                        // Listeners get the line before and after the save.
                        DocumentEventManager.Instance.DocumentLineSaved(m_documentID, m_documentType, recentElement, m_documentDAO.GetElement(this.m_elementID), IDTowaru);

                        m_lastBatchNumber = txtNumerSerii.Text;
                    }
                }
            }
            catch (LMBindingMandatoryException exmanex)
            {
                // Unfilled mandatory bound controls, such as a required lot number, are marked
                // instead of producing an error dialog.
                errorP.SetError(exmanex.Control, T.R("Pole nie może być puste"));
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is traced and shown with the last database message, and the
                // form stays open.
                System.Diagnostics.Trace.TraceError("Błąd przy zapisie danych PZ. DB: " + db.LastError + " \r\n EX: " + ex);

                MsgBox.ShowError(ex, "Błąd przy zapisie danych: @1 \r\n Komunikat z bazy danych: @2", ex.Message, db.LastError);
                return false;
            }

            return true;
        }

        private int CreateItem()
        {
            // Outside auto-creation mode -1 is returned without creating anything.
            if (!this.AutoCreateItems)
            {
                return -1;
            }

            string barcode = txtBarcode.Text;

            if (Str.IsEmpty(barcode))
            {
                // An empty barcode is replaced by a generated one before the duplicate check.
                barcode = ArticlesDAO.Instance.GenerateBarcode(Trilean.False);
            }

            string name = txtItemName.Text.Trim();

            int unitID = ComboHelper.GetSelectedValueInt(cmbUnit);
            int groupID = ComboHelper.GetSelectedValueInt(cmbGroup);

            int tid = -1;

            // A group is part of the match only when one was chosen, that is when its ID is above
            // 0.
            if (groupID > 0)
            {
                tid = ArticlesDAO.Instance.FindItem(name, barcode, unitID, Magazyny.AktualnyMagazyn.Id, groupID);
            }
            else
            {
                tid = ArticlesDAO.Instance.FindItem(name, barcode, unitID, Magazyny.AktualnyMagazyn.Id);
            }

            // An existing match is reused when the user answers No. Yes creates a duplicate item.
            if (tid != -1 && MsgBox.ShowQuestion("Towar o nazwie @1 i kodzie @2 już istnieje w aktualnym magazynie. Czy utworzyć duplikat towaru?", name, barcode) == System.Windows.Forms.DialogResult.No)
            {
                return tid;
            }

            int newItemID = ArticlesDAO.Instance.AddArticle(name, barcode, unitID, groupID);

            if (newItemID == -1)
            {
                // The thrown exception is reported by the general catch in ZapiszZmiany.
                throw new LMException(T.R("Nie udało się utworzyć towaru."));
            }

            return newItemID;
        }

        private void chkExpiryDate_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking clears the nullable date, so the line holds no expiry. Checking restores
            // the date shown in the picker.
            dtpExpiryDate.Enabled = this.chkExpiryDate.Checked;

            if (this.chkExpiryDate.Checked)
            {
                dtpExpiryDate.NullableValue = dtpExpiryDate.Value;
            }
            else
            {
                this.dtpExpiryDate.NullableValue = null;
            }
        }

        private void btnSaveAndPrint_Click(object sender, EventArgs e)
        {
            this.SaveAndPrintClicked = true;

            // With no item selected outside auto-creation there is nothing to save, so the flag is
            // set and Cancel is clicked instead.
            if (lormenexArticles.SelectedID == int.MinValue && !AutoCreateItems)
            {
                btnAnuluj.PerformClick();
            }
            else
            {
                btnOK.PerformClick();
            }
        }

        private void btnSaveAndPrintLabels_Click(object sender, EventArgs e)
        {
            this.SaveAndPrintLablesClicked = true;

            if (lormenexArticles.SelectedID == int.MinValue && !AutoCreateItems)
            {
                btnAnuluj.PerformClick();
            }
            else
            {
                btnOK.PerformClick();
            }
        }

        private void PrepareItemHints(int itemID)
        {
            this.PreparePriceHint(itemID);
            this.PrepareLocationHint(itemID);
        }

        private void ClearItemHints()
        {
            this.ClearLocationHint();
            this.ClearPriceHint();
        }

        private void PreparePriceHint(int itemID)
        {
            // -1 means no earlier price, and the tooltip is cleared.
            decimal recentPrice = m_documentDAO.GetRecentPrice(itemID, m_documentID, m_documentType, m_documentDate);

            if (recentPrice != -1)
            {
                toolTip.SetToolTip(txtCenaJednostkowa, Str.FormatMessage(T.R("Ostatnia cena: @1"), recentPrice.ToString(Fmt.FormatCeny())));
            }
            else
            {
                this.ClearPriceHint();
            }
        }

        private void ClearPriceHint()
        {
            toolTip.SetToolTip(txtCenaJednostkowa, "");
        }

        private void PrepareLocationHint(int itemID)
        {
            SqlParameter[] sprms = new SqlParameter[2] { new SqlParameter("@ItemID", itemID), new SqlParameter("@Date", m_documentDate) };

            // Returns the item's current locations at the document date as one string. An empty
            // string clears the hint.
            string locations = db.SqlStringQ("SELECT Locations FROM INLLocations(@ItemID,@Date)", sprms);

            if (locations != "")
            {
                lormenexLocation.SetToolTip(magazyn.Commons.Utils.Str.FormatMessage(T.R("Bieżące lokalizacje towaru: @1"), locations));
            }
            else
            {
                this.ClearLocationHint();
            }
        }

        private void ClearLocationHint()
        {
            // The location hint is kept only when locations are in use.
            if (!Ustawienia.WarehouseLocations)
            {
                return;
            }

            lormenexLocation.ClearToolTip();
        }

        private void mnuLotDedCols_Click(object sender, EventArgs e)
        {
            // A new line is saved before the lot's dedicated columns are edited, so the dialog
            // gets a real line ID. The form stays in new mode, so Cancel later deletes that row
            // unless it was merged.
            if (m_czyNowy)
            {
                this.PreSaveElement();

                List<int> elementIDs;
                if (!this.ZapiszZmiany(out elementIDs) || elementIDs.Count == 0)
                {
                    return;
                }

                PostSaveElement(elementIDs[0]);
            }

            frmBatchNumbersDedCols frm = new frmBatchNumbersDedCols(m_elementID, txtNumerSerii.Text);
            frm.ShowDialog(this);
        }

        private void mnuLotGenerate_Click(object sender, EventArgs e)
        {
            // Replaces the lot box text with the next number from LotNrGenerator for this
            // document.
            txtNumerSerii.Text = new LotNrGenerator(m_documentID, m_documentType).Generate();
        }

        private void cmbPriceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DocType != RRM.Dostawa)
            {
                return;
            }

            var item = cmbPriceList.SelectedItem as PriceListComboItem;

            if (item == null)
            {
                return;
            }

            if (lormenexArticles.NothingSelected)
            {
                return;
            }

            // The empty entry unlocks manual price input and leaves the current price as it is.
            if (item == Logika.Helpers.PriceListComboItem.EmptyItem)
            {
                txtCenaJednostkowa.Enabled = txtWartosc.Enabled = txtCurrencyPrice.Enabled = true;

                return;
            }

            // A chosen price list locks price, value and currency price, and the list price
            // becomes the unit price.
            txtCenaJednostkowa.Enabled = txtWartosc.Enabled = txtCurrencyPrice.Enabled = false;

            {
                int itemVat = VatHelper.Instance.GetItemDefaultVatRateID(lormenexArticles.SelectedID);

                if (Ustawienia.IsPricesModeNet)
                {
                    // The list price is converted with the item's default VAT rate when its net or
                    // gross form differs from the price mode.
                    txtCenaJednostkowa.Value = item.IsNet ? item.Price : VatHelper.Instance.ToNettoByID(item.Price, itemVat);
                }
                else
                {
                    txtCenaJednostkowa.Value = item.IsNet ? VatHelper.Instance.ToGrossByID(item.Price, itemVat) : item.Price;
                }
            }
        }
    }
}
