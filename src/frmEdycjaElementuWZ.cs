/*
 * Edits one line of an issue-type warehouse document. The user picks an article or library group,
 * a quantity split over stock deliveries, and a set of linked price fields, and the line is
 * written through the document's EmissionDAO. The constructors load the DAO and the document, and
 * Load binds the lists, reads an existing line and refreshes article data; _initForm holds off
 * handlers until then. Key handlers feed UstawKontrolkiZCenami (price, value, margin, discount)
 * and UstalIlosciLifoFifo (delivery allocation and average cost). OK runs ZapiszZmiany: it
 * refreshes cost, validates, runs the pre-save checks, writes the rows, then groups lines and
 * checks the order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.Text;
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.GS1;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Binding;
using magazyn.Logika.Accelerators;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Forms.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.Model.Prices;
using magazyn.Logika.Modules;
using magazyn.Forms;

namespace magazyn
{
    public class frmEdycjaElementuWZ : frmDocumentElementEdit
    {
        private const int COL_ID = 0;
        private const int COL_EDYCJA = 1;
        private const int COL_ILOSC = 2;
        private const int COL_CENA = 3;
        private const int COL_SERIA = 4;
        private const int COL_DATA_WAZNOSC = 5;
        private const int COL_LOC_CODE = 6;
        private const int COL_LOC_NAME = 7;
        private const int COL_DOC_NR = 8;
        private const int COL_DOC_DATE = 9;

        /// <summary>
        /// Movement type passed to the constructor; assigned only when that argument is not null,
        /// and used for the window title.
        /// </summary>
        protected DocumentType m_rodzajRuchu;
        /// <summary>
        /// True from the add constructor and false from the edit one. ZapiszZmiany clears it after
        /// a successful save, so the old-quantity stock checks and the delete-on-close step then
        /// treat the line as existing.
        /// </summary>
        protected bool m_czyNowy;
        /// <summary>
        /// Id of the selected entry: positive for an article, negative for a library group whose id
        /// is the negated value (the code passes -m_IDTowaru to LibraryDAO), and zero before
        /// anything is loaded.
        /// </summary>
        protected int m_IDTowaru;
        protected Logika.Model.Documents.Document m_document = null;
        /// <summary>
        /// Stock of the selected entry at the document date, read in OdswiezKontrolkiTowaru; the
        /// remaining-stock display and the quantity checks subtract the entered quantity from it.
        /// </summary>
        protected decimal m_AktualnyStan;
        protected decimal m_CenaZakupu;
        /// <summary>
        /// Sell price from the article record. When the document is in a foreign currency and the
        /// article has a price in that currency, it holds that price converted to the default
        /// currency. Discount in card-price mode is measured against it.
        /// </summary>
        protected decimal m_CenaSprzedazy;
        protected decimal m_DomyslnaMarza;
        /// <summary>
        /// Service flag; services skip stock, delivery allocation and cost, so many methods return
        /// early when it is set.
        /// </summary>
        protected bool m_Usluga = false;

        /// <summary>
        /// Working values behind the price boxes. UstawKontrolkiZCenami updates them together and
        /// writes them back, so they hold the last consistent set rather than text still being
        /// typed.
        /// </summary>
        protected decimal _wartosc = 0;
        protected decimal _marzaKwota = 0;
        protected decimal _marzaProcent = 0;
        protected decimal _cenaJednostkowa = 0;
        protected decimal _cenaZakupu = 0;
        /// <summary>
        /// Quantity the existing line had when loaded. Stock checks add it back, so an edit can
        /// reuse the amount the line already issues.
        /// </summary>
        protected decimal _ilosc_old = 0;
        /// <summary>
        /// Discount as a fraction: 0.1 is shown in txtRabat as 10.
        /// </summary>
        protected decimal _rabat = 0;
        protected DateTime m_documentDate = DateTime.Now;
        /// <summary>
        /// Quantity used by the price math; starts at 1 and is replaced by Ustawienia.DomyslnaIlosc
        /// in the add constructor.
        /// </summary>
        protected decimal _ilosc = 1;
        /// <summary>
        /// While true, OdswiezKontrolkiTowaru and the location handler return at once. It stays
        /// true through Load's data reading, and UpdateLocation raises it briefly so that setting
        /// lormenexLocation from code does not start a new allocation.
        /// </summary>
        protected bool _initForm = true;
        protected SerialNumbersDAO m_serialsDAO = SerialNumbersDAO.Instance;

        /// <summary>
        /// Maps serial number to delivery id, as chosen with btnSerials. UstalIlosciLifoFifo turns
        /// it into per-delivery counts, and ValidateAmountField uses its size as the lowest allowed
        /// quantity. It is reset whenever the article changes.
        /// </summary>
        protected Dictionary<string, int> m_preferedSerials = new Dictionary<string, int>();
        protected EmissionDAO m_documentDAO;
        /// <summary>
        /// Set in Load from the document date; when true, the 'opt' variants of the article list
        /// queries are used.
        /// </summary>
        protected bool m_isLatestDoc;
        /// <summary>
        /// Set once the save splits the line into one row per delivery; PostSaveDocumentLine then
        /// skips element grouping.
        /// </summary>
        private bool m_blockElementsGrouping = false;

        /// <summary>
        /// Names the field the user changed for UstawKontrolkiZCenami. That field is the input and
        /// the others are derived from it, and the changed box is not rewritten, so typing is not
        /// overwritten. For Ilosc every box is rewritten. CeneWWalucieObcej gets the next implicit
        /// value, 6.
        /// </summary>
        internal enum ZABLOKUJ
        {
            Cene = 0,
            Wartosc = 1,
            MarzeKwote = 2,
            MarzeProcent = 3,
            Rabat = 4,
            Ilosc = 5,
            CeneWWalucieObcej
        }

        /// <summary>
        /// True when the issued quantity must be covered by stock. It is off in warehouses that
        /// allow negative stock. It is also off for a sale of a product with auto-assembly when the
        /// line is new or has a zero amount, since AutoAssemblyProduct can make up the shortfall on
        /// save. It reads the selected item in lormenexArticles, not m_IDTowaru.
        /// </summary>
        protected bool StrongQuantityCheck
        {
            get
            {
                if (Magazyny.AktualnyMagazyn.IsNegativeStockSupported())
                {
                    return false;
                }

                if (m_documentType == RRM.Sprzedaz && Ustawienia.AutoAssemblyProductsWZ)
                {
                    if (ArticlesDAO.Instance.IsProduct(lormenexArticles.SelectedID))
                    {
                        if (m_czyNowy || m_documentDAO.GetElementAmount(m_elementID) == decimal.Zero)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// True for an existing line when the setting is on and FindRelatedDocument finds a linked
        /// customer order (it returns -1 when there is none). UstawKontrolkiZCenami then keeps the
        /// unit price on quantity changes instead of rebuilding it from cost plus margin.
        /// </summary>
        public bool BlockPriceRecalculation
        {
            get
            {
                return !m_czyNowy
                        && Ustawienia.BlockPriceRecalcOnWzIfRelatedToZO
                        && m_documentDAO.FindRelatedDocument(m_documentID, DocType, RRM.ZamowienieOdOdbiorcy) != -1;
            }
        }

        /// <summary>
        /// Foreign pricing applies only to sale documents when currencies are enabled and the
        /// document's currency is set (not -1) and differs from the default. It decides whether
        /// txtCurrencyPrice is shown and filled and whether foreign prices are stored on save.
        /// </summary>
        protected bool IsForeignCurrency
        {
            get
            {
                return Ustawienia.UseCurrenciesOnWT
                       && m_documentType == RRM.Sprzedaz
                       && m_document.CurrencyID != Ustawienia.DefaultCurrency.ID
                       && m_document.CurrencyID != -1;
            }
        }

        /// <summary>
        /// Raised while txtNetGrossSellPrice_KeyUp writes the main price, so that
        /// txtCenaJednostkowa_TextChanged does not convert the value back into the box the user is
        /// typing in.
        /// </summary>
        private bool txtNetGrossSellPriceKeyUpEventOn = false;

        /// <summary>
        /// Loaded article for a positive id; null for a group or when nothing is selected, so its
        /// users test for null.
        /// </summary>
        private Article m_selectedArticle = null;

        /// <summary>
        /// Add mode. The document type is read from the DAO by document id, not taken from
        /// rodzajRuchu. Quantity starts at the configured default, and m_elementID keeps the base
        /// class value until something is saved.
        /// </summary>
        public frmEdycjaElementuWZ(DocumentType rodzajRuchu, int idRuchu, DateTime docDate)
        {
            m_documentDAO = DocumentDAOFactory.CreateDAO(idRuchu) as EmissionDAO;
            m_documentType = m_documentDAO.GetDocumentType(idRuchu);
            m_documentDate = docDate;

            InitializeComponent();
            T.Translate(this);

            uxDedicatedFields.DocumentType = m_documentType;
            btnSerials.Visible = Ustawienia.NumerySeryjne;

            txtIlosc.Text = Ustawienia.DomyslnaIlosc.ToString();
            _ilosc = Ustawienia.DomyslnaIlosc;

            if (Ustawienia.KursorWPoluKodu)
                ActiveControl = txtKodKreskowy;

            m_czyNowy = true;

            if (rodzajRuchu != null)
            {
                Text = T.R("Dodaj") + " " + T.R(rodzajRuchu.Name);
                m_rodzajRuchu = rodzajRuchu;
                m_documentID = idRuchu;
                m_document = m_documentDAO.GetDocument(new Logika.Model.Documents.DocumentID(m_documentID, m_documentType));
            }
            Icon = ResourcesUtils.GetIconForDocumentType(rodzajRuchu.GetBaseType());
        }

        /// <summary>
        /// Edit mode, with the same setup. m_elementID names the row to load and the title uses the
        /// edit prefix. The default quantity is not applied because WczytajDane reads the stored
        /// one.
        /// </summary>
        public frmEdycjaElementuWZ(DocumentType rodzajRuchu, int idRuchu, DateTime docDate, int idElementu)
        {
            m_documentDAO = DocumentDAOFactory.CreateDAO(idRuchu) as EmissionDAO;
            m_documentType = m_documentDAO.GetDocumentType(idRuchu);
            m_documentDate = docDate;
            InitializeComponent();
            T.Translate(this);
            uxDedicatedFields.DocumentType = m_documentType;  
            
            m_czyNowy = false;
            if (rodzajRuchu != null)
            {
                Text = T.R("Edytuj") + " " + T.R(rodzajRuchu.Name);
                m_rodzajRuchu = rodzajRuchu;
                m_documentID = idRuchu;
                m_elementID = idElementu;
                m_document = m_documentDAO.GetDocument(new Logika.Model.Documents.DocumentID(m_documentID, m_documentType));
            }
            Icon = ResourcesUtils.GetIconForDocumentType(rodzajRuchu.GetBaseType());
        }

        /// <summary>
        /// Start-up runs in a fixed order. The latest-document flag must exist before WczytajDane
        /// picks its queries. _initForm is cleared only after reading, so
        /// OdswiezKontrolkiTowaru(true) does the full refresh with the loaded price and quantity.
        /// </summary>
        private void frmElementWZ_Load(object sender, EventArgs e)
        {
            lormenexArticles.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
            lormenexArticles.UserID = Ustawienia.IdUzytkownika;

            m_isLatestDoc = m_documentDAO.IsLatestDocument(m_documentDate);

            if (Ustawienia.KursorWPoluKodu)
                this.ActiveControl = this.txtKodKreskowy;
            else
                ActiveControl = lormenexArticles;

            WczytajDane();

            UstawWidocznoscElementow();

            uxDeliveries.AmountChanged += UxDeliveries_AmountChanged;

            // The second price box shows the other side of VAT: gross when prices are entered net,
            // net when they are entered gross. It is hidden without VAT.
            lblNetGrossSellPrice.Visible = txtNetGrossSellPrice.Visible = Ustawienia.UseVat;

            if (Ustawienia.PricesMode == PricesModes.Netto)
                lblNetGrossSellPrice.Text = T.R("Cena sprz. brutto:");
            else if (Ustawienia.PricesMode == PricesModes.Brutto)
                lblNetGrossSellPrice.Text = T.R("Cena sprz. netto:");

            _initForm = false;
            OdswiezKontrolkiTowaru(true);

            // Existing lines keep their article: the list, the barcode box and the search button
            // are disabled unless the setting allows changing it.
            if (!m_czyNowy && !Ustawienia.AllowItemChangeOnExistingWZ)
            {
                lormenexArticles.ReadOnly = txtKodKreskowy.ReadOnly = true;
                btnSzukajTowaru.Enabled = false;
            }
        }

        /// <summary>
        /// Applies start values given for a new line; -1 means not given. The article goes first
        /// because refreshing it resets prices and deliveries. The quantity then drives a new
        /// allocation. A start price matching the prices mode (gross or net) is applied with the
        /// price locked, so margin, value and discount follow it.
        /// </summary>
        protected override void AfterLoadInitialization()
        {
            if (m_czyNowy)
            {
                if (this.InitialItemID != -1)
                {
                    this.lormenexArticles.SelectedID = this.InitialItemID;
                    this.OdswiezKontrolkiTowaru(true);
                }

                if (this.InitialQty != -1)
                {
                    this.txtIlosc.Value = InitialQty;
                    this._ilosc = this.txtIlosc.DecValue;
                    UstalIlosciLifoFifo(this._ilosc, this.GetLocation());
                }

                if (Ustawienia.PricesMode == PricesModes.Brutto && this.InitialPriceGross != -1)
                {
                    this.txtCenaJednostkowa.Value = InitialPriceGross;
                    this._cenaJednostkowa = this.txtCenaJednostkowa.DecValue;
                    this.UstawKontrolkiZCenami(ZABLOKUJ.Cene);
                }
                else if (Ustawienia.PricesMode == PricesModes.Netto && this.InitialPriceNet != -1)
                {
                    this.txtCenaJednostkowa.Value = InitialPriceNet;
                    this._cenaJednostkowa = this.txtCenaJednostkowa.DecValue;
                    this.UstawKontrolkiZCenami(ZABLOKUJ.Cene);
                }
            }
        }

        /// <summary>
        /// Editing amounts in the delivery grid makes the deliveries the source of the quantity:
        /// PrzeliczCeneZakupuDlaDostaw reads _ilosc from uxDeliveries.Amount and, under the strong
        /// check, copies it into txtIlosc.
        /// </summary>
        private void UxDeliveries_AmountChanged(object sender, EventArgs e)
        {
            warningP.SetError(txtIlosc, "");
            UpdateLocation();
            PrzeliczCeneZakupuDlaDostaw(ZABLOKUJ.Ilosc);
        }

        /// <summary>
        /// Return is left to txtIlosc_KeyPress, which saves. The price recompute is gated by the
        /// stored _ilosc from the previous recompute or allocation, so a keystroke after a zero
        /// quantity only refreshes stock and deliveries. Parsing txtIlosc.Text cannot fail here
        /// because ValidateAmountField has accepted it.
        /// </summary>
        private void txtIlosc_KeyUp(object sender, KeyEventArgs e)
        {
            warningP.SetError(txtIlosc, "");

            if (!ValidateAmountField())
                return;

            if (!SprawdzPoprawnosc(txtIlosc, true))
            {
                return;
            }

            if (e.KeyCode != Keys.Return)
            {
                if (_ilosc != 0)
                {
                    UstawKontrolkiZCenami(ZABLOKUJ.Cene);
                }
                OdswiezIloscPozostala();

                // Reallocation runs only when the typed quantity differs from what the deliveries
                // already hold, so keys that leave the number unchanged keep a manual allocation.
                if (txtIlosc.DecValue != uxDeliveries.Amount)
                    UstalIlosciLifoFifo(decimal.Parse(txtIlosc.Text), GetLocation());
            }
        }

        /// <summary>
        /// Also wired to the price, margin and value boxes, so Enter in any of them saves the line
        /// after reallocating and refreshing the cost.
        /// </summary>
        private void txtIlosc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ValidateAmountField())
                return;

            if (e.KeyChar == '\r')
            {
                if (txtIlosc.DecValue != uxDeliveries.Amount)
                    UstalIlosciLifoFifo(decimal.Parse(txtIlosc.Text), GetLocation());

                txtCenaZakupu.Text = ZwrocCeneZakupu().ToString(Fmt.FormatCeny());

                btnOK_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Leaving the box with a changed number reallocates deliveries and refreshes the shown
        /// cost. Unparsable text is ignored here and caught by validation on save.
        /// </summary>
        private void txtIlosc_Leave(object sender, EventArgs e)
        {
            if (!ValidateAmountField())
                return;

            decimal result;
            if (decimal.TryParse(txtIlosc.Text, out result))
            {
                if (result != uxDeliveries.Amount)
                    UstalIlosciLifoFifo(result, GetLocation());

                txtCenaZakupu.Text = ZwrocCeneZakupu().ToString(Fmt.FormatCeny());
            }
        }

        /// <summary>
        /// Return and Tab are skipped, so moving between fields does not recompute from a box the
        /// user only passed through.
        /// </summary>
        private void tbWartosc_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                UstawKontrolkiZCenami(ZABLOKUJ.Wartosc);
        }

        /// <summary>
        /// A typed margin amount sets price to cost plus that amount, with the discount reset to 0.
        /// </summary>
        private void tbMarzaKwota_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                UstawKontrolkiZCenami(ZABLOKUJ.MarzeKwote);
        }

        /// <summary>
        /// A typed margin percent sets price to cost plus that percent of cost, with the discount
        /// reset to 0.
        /// </summary>
        private void tbMarzaProcent_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                UstawKontrolkiZCenami(ZABLOKUJ.MarzeProcent);
        }

        /// <summary>
        /// A typed discount recomputes the unit price from the card price or from cost plus margin,
        /// depending on the setting.
        /// </summary>
        private void txtRabat_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                UstawKontrolkiZCenami(ZABLOKUJ.Rabat);
        }

        /// <summary>
        /// Keys.Left is only a key other than Return and Tab, so the handler runs its recompute; it
        /// is used after code sets txtCenaJednostkowa.
        /// </summary>
        public void FireTxtCenaJednostkowaKeyUpEvent()
        {
            tbCenaJednostkowa_KeyUp(this, new KeyEventArgs(Keys.Left));
        }

        /// <summary>
        /// _cenaJednostkowa takes the box value only when every control validates.
        /// UstawKontrolkiZCenami checks the same, so an invalid entry leaves all working values as
        /// they were.
        /// </summary>
        private void tbCenaJednostkowa_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
            {
                if (SprawdzPoprawnoscKontrolek())
                {
                    _cenaJednostkowa = txtCenaJednostkowa.DecValue;
                }
                UstawKontrolkiZCenami(ZABLOKUJ.Cene);
            }
        }

        /// <summary>
        /// Keeps the companion box on the other side of VAT in step with the main price, using the
        /// VAT rate of m_IDTowaru. It is skipped while the companion box is itself the source.
        /// </summary>
        private void txtCenaJednostkowa_TextChanged(object sender, EventArgs e)
        {
            if (txtNetGrossSellPriceKeyUpEventOn)
                return;

            var vatRateId = ArticlesDAO.Instance.GetVateRateID(m_IDTowaru);

            if (Ustawienia.PricesMode == PricesModes.Brutto)
            {
                txtNetGrossSellPrice.Value = VatHelper.Instance.ToNettoByIDAcc(txtCenaJednostkowa.DecValue, vatRateId);
            }
            else if (Ustawienia.PricesMode == PricesModes.Netto)
            {
                txtNetGrossSellPrice.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaJednostkowa.DecValue, vatRateId);
            }
        }

        /// <summary>
        /// Converts the typed net or gross value into the main price. The flag is set only around
        /// that write. Without VAT the value is copied unchanged. The final call recomputes value,
        /// margin and discount from the new price.
        /// </summary>
        private void txtNetGrossSellPrice_KeyUp(object sender, KeyEventArgs e)
        {
            txtNetGrossSellPriceKeyUpEventOn = true;

            if (Ustawienia.UseVat)
            {
                var vatRateId = ArticlesDAO.Instance.GetVateRateID(m_IDTowaru);

                if (Ustawienia.PricesMode == PricesModes.Brutto)
                {
                    txtCenaJednostkowa.Value = VatHelper.Instance.ToGrossByIDAcc(txtNetGrossSellPrice.DecValue, vatRateId);
                }
                else if (Ustawienia.PricesMode == PricesModes.Netto)
                {
                    txtCenaJednostkowa.Value = VatHelper.Instance.ToNettoByIDAcc(txtNetGrossSellPrice.DecValue, vatRateId);
                }
            }
            else
            {
                txtCenaJednostkowa.Value = txtNetGrossSellPrice.DecValue;
            }
            txtNetGrossSellPriceKeyUpEventOn = false;

            FireTxtCenaJednostkowaKeyUpEvent();
        }

        /// <summary>
        /// A read-only box means the article is locked, so no lookup runs. On leave the code is
        /// tried as GS1 first and never auto-saves.
        /// </summary>
        private void txtKodKreskowy_Leave(object sender, EventArgs e)
        {
            if (!txtKodKreskowy.ReadOnly)
                FindByBarcode(txtKodKreskowy.Text, false, true);
        }

        /// <summary>
        /// Enter allows auto-save when AutoConfirmQuantity is on. After a successful lookup, focus
        /// moves on to the location or the quantity.
        /// </summary>
        private void tbKodKreskowy_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && !txtKodKreskowy.ReadOnly && FindByBarcode(txtKodKreskowy.Text, true, true))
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ZapiszZmiany())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Ctrl+F opens the article search; the form sees the key first because KeyPreview is set
        /// in InitializeComponent.
        /// </summary>
        private void frmEdycjaElementuWZ_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                WybierzTowar();
            }
        }

        private void btnSzukajTowaru_Click(object sender, EventArgs e)
        {
            WybierzTowar();
        }

        /// <summary>
        /// A new selection refreshes all article data. The location box is usable only for a
        /// positive id, so a group or an empty selection disables it. Chosen serials belong to the
        /// old article and are dropped, and the serials button follows the new article.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezKontrolkiTowaru();
            lormenexLocation.Enabled = lormenexArticles.SelectedID > 0;

            if (Ustawienia.WarehouseLocations && lormenexArticles.SelectedID > 0 && lormenexLocation.Enabled)
                lormenexLocation.Focus();
            else
                txtIlosc.Focus();

            m_preferedSerials = new Dictionary<string, int>();
            btnSerials.Visible = Ustawienia.NumerySeryjne && m_serialsDAO.AllowSerials(m_IDTowaru);
        }

        private void lormenexArticles_FocusLeave(object sender, EventArgs e)
        {
            SprawdzWybranyTowar();
        }

        /// <summary>
        /// Tab from a control named cmbTowar that holds text jumps straight to the quantity box;
        /// all other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                if (this.ActiveControl.Name == "cmbTowar" && lormenexArticles.Text != "")
                {
                    txtIlosc.Focus();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Closing without OK on a new line whose m_elementID is set removes that row with
        /// ElementuRuchuMagazynowego.Delete.sql, so a cancelled add leaves no row behind.
        /// </summary>
        private void frmEdycjaElementuWZ_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                return;

            if (m_czyNowy)
            {
                if (m_elementID != 0)
                    db.SqlNonQuery("ElementuRuchuMagazynowego.Delete.sql",
                                   new SqlParameter("@IDElementuRuchuMagazynowego", m_elementID));
            }
        }

        /// <summary>
        /// Ignored while _initForm is set, which covers Load and UpdateLocation's own changes. A
        /// user change reallocates from the new location and returns focus to the quantity when
        /// that location can cover it.
        /// </summary>
        private void lormenexLocation_SelectedItemChanged(object sender, EventArgs e)
        {
            if (_initForm)
                return;

            if (UstalIlosciLifoFifo(decimal.Parse(txtIlosc.Text), GetLocation()))
            {
                txtIlosc.Focus();
            }
        }

        /// <summary>
        /// int.MinValue means nothing is selected. After the dialog, quantity and allocation are
        /// reset to 0 and each chosen serial adds 1 to its delivery, so the quantity becomes the
        /// number of serials found. A serial without a delivery is reported and left out. The cost
        /// is then recomputed from those deliveries.
        /// </summary>
        private void btnSerials_Click(object sender, EventArgs e)
        {
            int article = lormenexArticles.SelectedID;
            if (article == int.MinValue)
            {
                MsgBox.ShowWarning(@"Zaznacz towar");
                return;
            }

            var form = new frmSelectSerials(article, m_documentDate, m_documentType);
            form.SerialNumbers = new List<string>(m_preferedSerials.Keys);

            if (form.ShowDialog() == DialogResult.OK)
            {
                List<string> serialNumbers = form.SerialNumbers;
                m_preferedSerials = new Dictionary<string, int>();

                txtIlosc.Text = 0.ToString();
                UstalIlosciLifoFifo(0, GetLocation());

                foreach (string serial in serialNumbers)
                {
                    Delivery d = m_serialsDAO.GetDelivery(serial, article, m_documentDate);
                    if (d == null)
                    {
                        MsgBox.ShowWarning(@"Brak dostawy dla numeru seryjnego @1", serial);
                    }
                    else
                    {
                        m_preferedSerials.Add(serial, d.Id);
                        uxDeliveries.IncrementAmountForDelivery(d.Id, 1, false);
                    }
                }

                UpdateLocation();
                PrzeliczCeneZakupuDlaDostaw(ZABLOKUJ.Ilosc);
            }
        }

        /// <summary>
        /// For an existing row, the element's price is read into _cenaJednostkowa first.
        /// MyBinding.Read is then given that row's filter, and the resulting quantity text becomes
        /// _ilosc_old. Errors are shown and the form stays open with whatever was loaded.
        /// </summary>
        protected virtual void WczytajDane()
        {
            try
            {
                OdswiezDaneTowarow();

                if (m_elementID != 0) //edycja
                {
                    DocumentElement docElement = m_documentDAO.CreateDocumentElement();
                    docElement.ID = m_elementID;
                    m_documentDAO.FillElement(docElement);
                    _cenaJednostkowa = docElement.Price;

                    MyBinding.Read(this, "IDElementuRuchuMagazynowego=" + m_elementID.ToString());

                    decimal.TryParse(txtIlosc.Text, out _ilosc_old);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd przy odświeżaniu danych.");
            }
        }

        /// <summary>
        /// Odświeżenie lormenexArticles (o odpowiednią listę towarów) oraz lormenex z lokalizacjami dla bieżącego magazynu.
        /// </summary>
        protected virtual void OdswiezDaneTowarow()
        {
            // There are three list sources: auto-created items, new lines (optionally including
            // products without stock, for auto-assembly), and existing lines. The latter two
            // switch to the 'opt' query when the document is the latest.
            if (Ustawienia.AutoCreateItemsOnPZ)                     
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesAutoCreatedWZ.sql",
                            "IDTowaru", "Nazwa",
                            new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                            new SqlParameter("@Date", m_documentDate),
                            new SqlParameter("@Lang", T.Language));
            else if (m_czyNowy)
            {
                var filePath = "Towar.LORMENEXComboBibliotekaWZ.sql";
                if (m_isLatestDoc)
                    filePath = "Towar.LORMENEXComboBibliotekaWZopt.sql";

                lormenexArticles.BindFromFile(filePath,
                    "IDTowaru", "Nazwa",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@Date", m_documentDate),
                    new SqlParameter("@Lang", T.Language),
                    new SqlParameter("@AllowNonStockProducts", Ustawienia.AutoAssemblyProductsWZ));
            }
            else
            {
                var filePath = "Towar.LORMENEXArticlesNoArchiveWZ.sql";
                if (m_isLatestDoc)
                    filePath = "Towar.LORMENEXArticlesNoArchiveWZopt.sql";

                lormenexArticles.BindFromFile(filePath,
                            "IDTowaru", "Nazwa",
                            new SqlParameter("@Date", m_documentDate),
                            new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            }
            lormenexLocation.BindFromFile("WarehouseLocations.Select.sql",
                            "IDWarehouseLocation", "Kod lokalizacji",
                            new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                            new SqlParameter("@IsArchive", false));
        }

        /// <summary>
        /// Refresh after a user change, as opposed to the initial load.
        /// </summary>
        private void OdswiezKontrolkiTowaru()
        {
            OdswiezKontrolkiTowaru(false);
        }

        /// <summary>
        /// Reloads everything tied to the selected entry: stock, reservations, prices, barcode,
        /// unit, deliveries and price lists. loadingForm only changes how the price-list combo is
        /// bound.
        /// </summary>
        private void OdswiezKontrolkiTowaru(bool loadingForm)
        {
            if (_initForm)
                return;

            // Cleared first, so an empty selection leaves no stale article behind.
            m_selectedArticle = null;

            if (lormenexArticles.SelectedID == int.MinValue)
                return;

            m_IDTowaru = lormenexArticles.SelectedID;

            if (m_IDTowaru > 0)
            {
                m_selectedArticle = ArticlesDAO.Instance.GetArticle(m_IDTowaru);
                m_Usluga = m_selectedArticle.IsService;
            }

            // Stays hidden until the end of the method decides whether there is more than one
            // price-list entry.
            grpPriceLists.Visible = false;

            //inicjalizacja dostaw po zmianie towaru
            InicjujTabeleDostaw();

            // InicjujTabeleDostaw above reads m_IDTowaru and m_Usluga, so it must follow their
            // assignment. This query then supplies the base stock, margin, prices, barcode and
            // unit.
            using (dbReader dbR = new dbReader("Towar.SelectBiblioteka.sql", new SqlParameter("@IDTowaru", m_IDTowaru), new SqlParameter("@Date", m_documentDate)))
            {
                if (dbR.Read())
                {
                    txtStan.Visible = lblStan.Visible = dbR.ColumnInt("Usluga") == 0;
                    m_AktualnyStan = dbR.ColumnDec("AktualnyStan");

                    // For articles, the row's stock is replaced by the stock-at-date query. For a
                    // group with locations on and a location set on the group, stock is the amount
                    // available there and the location box is set to it; otherwise the row's value
                    // stays.
                    if (m_IDTowaru > 0)		//normalny towar
                    {
                        m_AktualnyStan = db.SqlDec("Towar.StanWDniu.sql",
                                    new SqlParameter("@DataMax", m_documentDate),
                                    new SqlParameter("@IDTowaru", m_IDTowaru));

                        if (ModuleManager.IsReservationsActive())
                            txtReserved.Value = ArticlesHelper.Instance.CalculateReservation(m_IDTowaru, m_documentDate);
                    }
                    else if (m_IDTowaru < 0)	//grupa biblioteki
                    {
                        if (Ustawienia.WarehouseLocations)
                        {
                            int location = LibraryDAO.Instance.GetLibraryLocation(-m_IDTowaru);
                            if (location != -1)
                            {
                                m_AktualnyStan = LibraryDAO.Instance.GetAvailableAmountInLocation(-m_IDTowaru, m_documentDate, location);
                                lormenexLocation.SelectedID = location;
                            }
                        }
                        
                        if (ModuleManager.IsReservationsActive())
                        {
                            txtReserved.Value = LibraryDAO.Instance.GetReservedAmount(-m_IDTowaru, m_documentDate);
                        }
                    }

                    m_DomyslnaMarza = dbR.ColumnDec("DomyslnaMarza");
                    m_CenaZakupu = dbR.ColumnDec("CenaZakupu");
                    m_CenaSprzedazy = dbR.ColumnDec("CenaSprzedazy");

                    // The foreign sell price wins when the article has one in the document
                    // currency; it is converted into the default currency with the document's
                    // rate.
                    if (IsForeignCurrency && m_selectedArticle != null && m_selectedArticle.CurrencyToSellPrice.ContainsKey(m_document.CurrencyID))
                    {
                        m_CenaSprzedazy = CurrencyHelper.Recalculate(m_selectedArticle.CurrencyToSellPrice[m_document.CurrencyID],m_document.CurrencyID, Ustawienia.DefaultCurrency.ID, m_document.CurrencyRateID);
                    }

                    m_Usluga = dbR.ColumnInt("Usluga") == 1;
                    txtKodKreskowy.Text = dbR.Column("KodKreskowy");
                    lblJM.Text = dbR.Column("NazwaJednostki");

                    // Derives the discount of an existing price against the card price: card 100
                    // and unit 90 give 0.1 (10%). A zero card price leaves the discount as it was.
                    if (_cenaJednostkowa != m_CenaSprzedazy && m_CenaSprzedazy != 0)
                        _rabat = (m_CenaSprzedazy - _cenaJednostkowa) / m_CenaSprzedazy;

                    OdswiezIloscPozostala();

                    txtCenaZakupu.Text = ZwrocCeneZakupu().ToString(Fmt.FormatCeny());
                    
                    // New line: the margin percent is applied first, with a price-locked recompute
                    // as fallback if that fails. Unless margin pricing is on for a non-service,
                    // the card sell price then replaces the result. Existing line: a zero price is
                    // filled from the card, otherwise the loaded price stays, and the other fields
                    // follow it.
                    if (m_czyNowy)  
                    {
                        try
                        {
                            txtMarzaProcent.Text = m_DomyslnaMarza.ToString(Fmt.FormatCeny());
                            UstawKontrolkiZCenami(ZABLOKUJ.MarzeProcent);
                        }
                        catch
                        {
                            UstawKontrolkiZCenami(ZABLOKUJ.Cene);
                        }

                        if (!Ustawienia.CenaJakoMarza || m_Usluga)
                        {
                            txtCenaJednostkowa.Text = m_CenaSprzedazy.ToString(Fmt.FormatCeny());
                            _cenaJednostkowa = m_CenaSprzedazy;

                            UstawKontrolkiZCenami(ZABLOKUJ.Cene);
                        }
                    }
                    else
                    {
                        //for product + assembly vs sell domument
                        if (txtCenaJednostkowa.DecValue == 0)
                        {
                            txtCenaJednostkowa.Text = m_CenaSprzedazy.ToString(Fmt.FormatCeny());
                            _cenaJednostkowa = m_CenaSprzedazy;
                        }

                        UstawKontrolkiZCenami(ZABLOKUJ.Cene);
                    }

                    // For new lines, dedicated fields are enabled only for real articles, matching
                    // the save, which writes them only when m_IDTowaru is positive.
                    if (m_czyNowy && DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
                        uxDedicatedFields.Enabled = m_IDTowaru > 0;
                }
            }

            // After prices are set, the location is picked from the allocated deliveries and the
            // companion net/gross box is refreshed.
            UpdateLocation();
            txtCenaJednostkowa_TextChanged(this, EventArgs.Empty);

            WidocznoscDostaw();

            // Price lists are offered only for real articles when sale prices are not tied to
            // cost. currentPrice pairs the two price boxes, in an order that depends on the prices
            // mode. Choice mode is on only while an existing line is being loaded.
            if (m_IDTowaru > 0 && !Ustawienia.SalesPricesEqualToPurchasePrices)
            {
                grpPriceLists.Visible = true;

                Price currentPrice;
                if (Ustawienia.PricesMode == PricesModes.Netto)
                    currentPrice = new Price(txtCenaJednostkowa.DecValue, txtNetGrossSellPrice.DecValue);
                else
                    currentPrice = new Price(txtNetGrossSellPrice.DecValue, txtCenaJednostkowa.DecValue);

                var pricelistChoiceMode = loadingForm && !m_czyNowy;

                PriceListHelper.BindCombo(cmbPriceList, m_documentDAO, m_document, m_IDTowaru, currentPrice, pricelistChoiceMode, PriceListTypes.Warehouse_Sell);
                grpPriceLists.Visible = cmbPriceList.Items.Count > 1;
            }
            else
                grpPriceLists.Visible = false;
        }       

        /// <summary>
        /// Central price recompute, run only when every control validates. With Cene, quantity 3,
        /// unit price 12 and cost 10 give value 36, margin 2 and margin percent 20. With Wartosc,
        /// value 30 and quantity 4 give price 7.5, and quantity 0 gives price 0. Margin percent is
        /// 0 whenever cost is 0. Afterwards each box except the edited one is rewritten from the
        /// working values.
        /// </summary>
        private void UstawKontrolkiZCenami(ZABLOKUJ zablokuj)
        {
            if (SprawdzPoprawnoscKontrolek())
            {
                _ilosc = decimal.Parse(txtIlosc.Text);

                if (zablokuj == ZABLOKUJ.Ilosc)
                {
                    // Quantity changes keep the unit price, except in margin pricing for a
                    // non-service line not held by BlockPriceRecalculation. There the price is
                    // rebuilt as cost plus margin percent: cost 8 and 25% give 10.
                    _ilosc = decimal.Parse(txtIlosc.Text);
                    if (Ustawienia.CenaJakoMarza && !m_Usluga && !BlockPriceRecalculation)
                    {
                        _marzaKwota = _marzaProcent * _cenaZakupu / 100;
                        _cenaJednostkowa = _cenaZakupu + _marzaKwota;
                        _wartosc = _ilosc * _cenaJednostkowa;
                    }
                    else
                        _wartosc = _ilosc * _cenaJednostkowa;
                }

                if (zablokuj == ZABLOKUJ.Cene)
                {
                    _wartosc = _ilosc * _cenaJednostkowa;
                    _marzaKwota = _cenaJednostkowa - _cenaZakupu;
                    _marzaProcent = (_cenaZakupu != 0) ? (100 * _marzaKwota / _cenaZakupu) : 0;
                    _rabat = ObliczRabat();
                }

                // The typed foreign price is converted to the default currency with the document's
                // rate and used as the unit price.
                if (zablokuj == ZABLOKUJ.CeneWWalucieObcej)
                {
                    _cenaJednostkowa = CurrencyHelper.Recalculate(txtCurrencyPrice.DecValue, m_document.CurrencyID, Ustawienia.DefaultCurrency.ID, m_document.CurrencyRateID);
                    _wartosc = _ilosc * _cenaJednostkowa;
                    _marzaKwota = _cenaJednostkowa - _cenaZakupu;
                    _marzaProcent = (_cenaZakupu != 0) ? (100 * _marzaKwota / _cenaZakupu) : 0;
                    _rabat = ObliczRabat();
                }

                if (zablokuj == ZABLOKUJ.Wartosc)
                {
                    _wartosc = decimal.Parse(txtWartosc.Text);
                    if (_ilosc != 0)
                    {
                        _cenaJednostkowa = _wartosc / _ilosc;
                    }
                    else
                    {
                        _cenaJednostkowa = 0;
                    }
                    _marzaKwota = _cenaJednostkowa - _cenaZakupu;
                    _marzaProcent = (_cenaZakupu != 0) ? (100 * _marzaKwota / _cenaZakupu) : 0;
                    _rabat = ObliczRabat();
                }

                // Margin amount or percent set the price directly and reset the discount to 0.
                if (zablokuj == ZABLOKUJ.MarzeKwote)
                {
                    _marzaKwota = decimal.Parse(txtMarzaKwota.Text);
                    _cenaJednostkowa = _cenaZakupu + _marzaKwota;
                    _wartosc = _ilosc * _cenaJednostkowa;
                    _marzaProcent = (_cenaZakupu != 0) ? (100 * _marzaKwota / _cenaZakupu) : 0;
                    _rabat = 0;
                }

                if (zablokuj == ZABLOKUJ.MarzeProcent)
                {
                    _marzaProcent = decimal.Parse(txtMarzaProcent.Text);
                    _marzaKwota = _marzaProcent * _cenaZakupu / 100;
                    _cenaJednostkowa = _cenaZakupu + _marzaKwota;
                    _wartosc = _ilosc * _cenaJednostkowa;
                    _rabat = 0;
                }

                // The discount is entered in percent, so 10 becomes 0.1. With card pricing, a card
                // price of 50 gives 45; otherwise cost plus margin is discounted. Prices below 0
                // are clamped to 0.
                if (zablokuj == ZABLOKUJ.Rabat)
                {
                    _rabat = decimal.Parse(txtRabat.Text) / 100;
                    if (Ustawienia.CenaBranaZKartoteki)
                        _cenaJednostkowa = m_CenaSprzedazy * (1 - _rabat);
                    else
                        _cenaJednostkowa = (_cenaZakupu + _marzaKwota) * (1 - _rabat);
                    if (_cenaJednostkowa < 0)
                        _cenaJednostkowa = 0;
                    _wartosc = _ilosc * _cenaJednostkowa;
                }
                if (zablokuj != ZABLOKUJ.MarzeKwote)
                    txtMarzaKwota.Text = _marzaKwota.ToString(Fmt.FormatCeny());
                if (zablokuj != ZABLOKUJ.Cene)
                    txtCenaJednostkowa.Value = _cenaJednostkowa;
                if (zablokuj != ZABLOKUJ.Wartosc)
                    txtWartosc.Text = _wartosc.ToString(Fmt.FormatWartosci());
                if (zablokuj != ZABLOKUJ.MarzeProcent)
                    txtMarzaProcent.Text = _marzaProcent.ToString(Fmt.FormatCeny());
                if (zablokuj != ZABLOKUJ.Rabat)
                    txtRabat.Text = (_rabat * 100).ToString(Fmt.FormatCeny());
                // The foreign price follows the main price whenever it was not the input, using
                // the txtCenaJednostkowa value just written above.
                if (zablokuj != ZABLOKUJ.CeneWWalucieObcej && IsForeignCurrency)
                    txtCurrencyPrice.Value = CurrencyHelper.Recalculate(txtCenaJednostkowa.DecValue, Ustawienia.DefaultCurrency.ID, m_document.CurrencyID, m_document.CurrencyRateID);

            }
        }

        /// <summary>
        /// metoda wyliczająca rabat, może być wykorzystana w nadpisanej wartości w dziecku
        /// </summary>
        /// <returns></returns>
        protected decimal ObliczRabat()
        {
            // Requires discounts to be enabled. Card pricing compares with the card price (card
            // 50, unit 45 gives 0.1); margin pricing compares with cost plus margin. A zero base
            // or any other setting yields 0.
            if (Ustawienia.RabatNaWZ)
            {
                if (Ustawienia.CenaBranaZKartoteki && m_CenaSprzedazy != 0)
                {
                    return (m_CenaSprzedazy - _cenaJednostkowa) / m_CenaSprzedazy;
                }
                else if (Ustawienia.CenaJakoMarza && (_cenaZakupu + _marzaKwota) != 0)
                {
                    return (_cenaZakupu + _marzaKwota - _cenaJednostkowa) / (_cenaZakupu + _marzaKwota);
                }
            }
            return 0;
        }

        /// <summary>
        /// Shows the stock left after this line: stock minus _ilosc, plus the old quantity when
        /// editing. For example, stock 10, old 4 and new 6 give 8. The minimum-stock label appears
        /// below the minimum, and at 0 or less the other warehouses' stock is shown through
        /// infoProvider. On error the raw stock is shown.
        /// </summary>
        protected virtual void OdswiezIloscPozostala()
        {
            if (m_IDTowaru != 0 && !m_Usluga)
            {
                try
                {
                    //stan na teraz
                    decimal stan = m_AktualnyStan - _ilosc;
                    if (m_czyNowy == false)
                        stan += _ilosc_old;//w stanie jest ilość ze starego ruchu wiec aby sprawdzić czy uda się zmienić element starego ruchu łączymy ilość z tego pola z tym ze starego ruchu, aby sprawdzić warunek
                    txtStan.Text = stan.InteliFormat(Ustawienia.MiejscaIlosci);

                    //stan minimalny
                    decimal stanMin = db.SqlDec("Towar.StanMinimalny.sql", new SqlParameter("@IDTowaru", m_IDTowaru));
                    lblStanMinimalny.Visible = stan < stanMin;

                    if (stan <= 0)
                        infoProvider.SetError(txtStan, GenerateOtherWarehousesStockInfo());
                    else
                        infoProvider.SetError(txtStan, "");
                }
                catch
                {
                    txtStan.Text = m_AktualnyStan.InteliFormat(Ustawienia.MiejscaIlosci);
                }
            }
            else
            {
                lblStanMinimalny.Visible = false;
            }
        }
        
        /// <summary>
        /// Average cost per unit of the issued quantity, stored in _cenaZakupu. With no delivery
        /// rows, the stock value for the quantity, taken up to one second before the document date,
        /// is divided by the quantity; a zero quantity or a logged error gives 0. With delivery
        /// rows, the delivery-based recompute decides.
        /// </summary>
        protected virtual decimal ZwrocCeneZakupu()
        {
            decimal cena;
            cena = 0;
            if ((m_IDTowaru != 0) && (uxDeliveries.DeliveriesCount < 1))
            {
                try
                {
                    decimal ilosc = decimal.Parse(txtIlosc.Text);
                    if (ilosc != 0)
                    {
                        cena = db.SqlDec("Towar.WartoscDlaIlosci.sql",
                                new SqlParameter("@IDTowaru", m_IDTowaru),
                                new SqlParameter("@Ilosc", ilosc),
                                new SqlParameter("@DataMax", m_documentDate.AddSeconds(-1))) / ilosc;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Błąd podczas liczenia wartości wydawanego towaru (ignoruję): " + ex);
                    ex.ToString();
                }
            }
            else
            {
                cena = PrzeliczCeneZakupuDlaDostaw(ZABLOKUJ.Cene);
            }
            _cenaZakupu = cena;
            return cena;
        }

        /// <summary>
        /// Hook for derived forms; prices show only when they are allowed and not tied to cost.
        /// </summary>
        protected virtual bool CzyWidoczneCeny()
        {
            return Ustawienia._WidocznoscCen() && !Ustawienia.SalesPricesEqualToPurchasePrices;
        }

        protected virtual bool CzyWidocznaWartosc()
        {
            return CzyWidoczneCeny();
        }

        protected virtual bool CzyMozliwaEdycjaWartosci()
        {
            return true;
        }

        /// <summary>
        /// Applies visibility from settings and hooks. Margin boxes follow margin pricing only when
        /// prices show, and hiding purchase prices hides the margin boxes too. The foreign price
        /// group appears for foreign documents unless sale prices equal cost.
        /// </summary>
        private void UstawWidocznoscElementow()
        {
            txtWartosc.ReadOnly = !CzyMozliwaEdycjaWartosci();

            grpCena.Visible = CzyWidoczneCeny();
            lblWartosc.Visible = CzyWidoczneCeny();
            txtWartosc.Visible = CzyWidoczneCeny();
            
            lblRabat.Visible = Ustawienia.RabatNaWZ;
            txtRabat.Visible = Ustawienia.RabatNaWZ;

            // Jak CenaJakoMarza nie jest zaznaczona to nie ma co wyświetlać
            if (CzyWidoczneCeny())
            {
                txtMarzaKwota.Visible = Ustawienia.CenaJakoMarza;
                txtMarzaProcent.Visible = Ustawienia.CenaJakoMarza;

                lblMarzaKwota.Visible = Ustawienia.CenaJakoMarza;
                lblMarzaProcent.Visible = Ustawienia.CenaJakoMarza;
            }

            if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
            {
                lblCenaZakupu.Visible = false;
                txtCenaZakupu.Visible = false;
                lblMarzaKwota.Visible = false;
                txtMarzaKwota.Visible = false;
                lblMarzaProcent.Visible = false;
                txtMarzaProcent.Visible = false;
            }
            if (!Ustawienia.WarehouseLocations)
                grpLocations.Visible = Ustawienia.WarehouseLocations;

            if (!ModuleManager.IsReservationsActive())
            {
                lblReserved.Visible = txtReserved.Visible = false;
            }

            if (IsForeignCurrency && !Ustawienia.SalesPricesEqualToPurchasePrices)
            {
                grpCurrencyPrice.Visible = true;
                lblCurrency.Text = CurrencyDAO.Instance.GetCurrency( m_document.CurrencyID).ShortName;

            }
            else
                grpCurrencyPrice.Visible = false;

        }

        /// <summary>
        /// Puts the stock value for the typed quantity at the document date into txtWartosc; any
        /// error, including an unparsable quantity, gives 0.
        /// </summary>
        protected void UstawWartoscDomyslnieWzgledemIlosci()
        {
            try
            {
                if (m_IDTowaru != 0)
                {
                    decimal defaultValue = db.SqlDec("Towar.WartoscDlaIlosci.sql",
                                                new SqlParameter("@IDTowaru", m_IDTowaru),
                                                new SqlParameter("@Ilosc", decimal.Parse(txtIlosc.Text)),
                                                new SqlParameter("@DataMax", m_documentDate));
                    txtWartosc.Text = defaultValue.ToString(Fmt.FormatWartosci());
                }
            }
            catch
            {
                txtWartosc.Text = "0";
            }
        }

        /// <summary>
        ///  Zapisywanie do tabeli, dane ze wszystkich kontrolek
        /// </summary>
        /// <returns> czy operacja powiodła się </returns>
        protected virtual bool UstawDaneWierszaBazy(out List<int> elementsIds)
        {
            // elementsIds collects every written row so ZapiszZmiany can run post-save steps per
            // row. A false result means the form stays open and nothing further happens.
            elementsIds = new List<int>();
            try
            {
                db.LastError = "";

                // The previous state of an existing line is kept for the DocumentLineSaved event.
                DocumentElement oldElement = null;
                if (m_czyNowy == false)
                    oldElement = m_documentDAO.GetElement(m_elementID);

                // The stored price is the sale price, but it falls back to cost when prices are
                // hidden, when a non-sale document hides prices, or when sale prices are set equal
                // to cost.
                decimal cena = _cenaJednostkowa;

                if (!Ustawienia.WidocznoscCen)
                    cena = _cenaZakupu;

                //cena dla innego typu WZ niż WZ na rzecz klienta
                if (!CzyWidoczneCeny() && m_documentType != RRM.Sprzedaz)
                    cena = _cenaZakupu;
                if (Ustawienia.SalesPricesEqualToPurchasePrices)
                    cena = _cenaZakupu;

                _ilosc = decimal.Parse(txtIlosc.Text);

                // Under the strong check, the quantity must equal the allocated total whenever
                // there are delivery rows. Negative quantities are refused in every mode.
                if (StrongQuantityCheck && (uxDeliveries.DeliveriesCount > 0) && (uxDeliveries.Amount != _ilosc))
                {
                    string msg = T.R("Niewłaściwa ilość towaru. Ilość towaru nie odpowiada ilości z zaznaczonych dostaw.");
                    MsgBox.ShowWarning(msg);
                    errorP.SetError(txtIlosc, msg);
                    return false;
                }
                else if (_ilosc < 0)
                {
                    string msg = T.R("Ilość powinna być liczbą dodatnią");
                    errorP.SetError(txtIlosc, msg);
                    return false;
                }

                if (!m_Usluga && m_IDTowaru > 0)
                    m_documentDAO.VerifyDeliveries(m_documentType, m_IDTowaru, m_elementID,
                                                    m_documentDate, uxDeliveries.Deliveries);

                // Groups take their deliveries from the library. With locations on, the group's
                // own location limits them; -1 means no limit.
                int libraryLocationID = -1;
                if (Ustawienia.WarehouseLocations)
                    if (m_IDTowaru < 0)
                        libraryLocationID = LibraryDAO.Instance.GetLibraryLocation(-m_IDTowaru);

                List<Delivery> deliveriesFromLibrary = null;
                Dictionary<int, decimal> deliveryToAmountMap = uxDeliveries.DeliveriesMap;
                if (m_IDTowaru > 0)
                    deliveriesFromLibrary = uxDeliveries.Deliveries;
                else if (m_IDTowaru < 0)
                    deliveriesFromLibrary = DeliveryUtils.FromLibrary(-m_IDTowaru, _ilosc, m_documentDate, libraryLocationID);

                Dictionary<int, List<string>> serialDependencies = null;
                // Serial handling starts only when serials are enabled, deliveries exist, and the
                // article or a group member requires serials. The quantity must be whole because
                // it becomes the dialog's Amount. For groups, the pool is cut to deliveries with
                // serial support. Cancelling the dialog aborts the save, and in loose mode the
                // delivery amounts come from the dialog instead of the grid.
                if (Ustawienia.NumerySeryjne)
                    if (deliveriesFromLibrary != null && deliveriesFromLibrary.Count > 0)
                        if (((m_IDTowaru > 0) && m_serialsDAO.RequireSerials(m_IDTowaru))
                            || ((m_IDTowaru < 0) && LibraryDAO.Instance.ContainsItemsThatRequireSN(-m_IDTowaru)))
                        {
                            if (Math.Floor(_ilosc) != _ilosc)
                                throw new Exception(T.R("Ze wzglęu na obsługę numerów seryjnych, ilość musi być liczbą całkowitą."));

                            List<Delivery> deliveries = deliveriesFromLibrary;
                            if (m_IDTowaru < 0)
                            {
                                int unused;
                                //limit the deliveries pool (items will be deliveried regardless of sn's)
                                deliveries = DeliveryUtils.SubsetWithSNSupport(deliveries, out unused);
                            }

                            frmSerialNumbersWZ frmSerials = new frmSerialNumbersWZ(deliveries,
                                m_czyNowy ? -1 : m_elementID,
                                m_IDTowaru,
                                m_documentDate, m_preferedSerials.Keys)
                            {
                                AllowLooseMode = m_IDTowaru > 0,
                                Amount = (int)_ilosc
                            };

                            if (frmSerials.NeedToShowDialog() && frmSerials.ShowDialog() == DialogResult.Cancel)
                                return false;

                            serialDependencies = frmSerials.SerialNumbers;

                            if (frmSerials.LooseMode)
                                deliveryToAmountMap = frmSerials.MapItemsToDeliveries[m_IDTowaru];
                        }

                // Every chosen serial group is checked for presence in this warehouse's stock at
                // the document date before anything is written.
                if (serialDependencies != null)
                {
                    foreach (int key in serialDependencies.Keys)
                    {
                        m_serialsDAO.VerifySerialNumbersPresence(m_elementID, key, serialDependencies[key], SerialNumberStockRelation.Present, Magazyny.AktualnyMagazyn.Id, m_documentDate);
                    }
                }
                // tworzenie wielu
                if (Ustawienia.SaveDocElementAsSeparateLines && (serialDependencies == null) && m_czyNowy && uxDeliveries.DeliveriesCount > 1)
                {
                    // A new line with several deliveries and no serials becomes one row per
                    // delivery.
                    m_blockElementsGrouping = true;

                    //Sprawdzamy, czy łączna suma dostaw odpowiada wartości na elemencie. Jeżeli tak, to wrzucamy commit,
                    //tworząc pod spodem wiele elementów, dzięki czemu będą widoczne ceny zakupu na wyświetlanych elementach.
                    //jeżeli nie - poprostu tworzymy wiele dostaw w treści z ceną dokumentu.
                    decimal totalCost = 0;
                    // If the delivery costs add up to the line total at price precision, each row
                    // keeps its delivery price; otherwise the line price is used. For example, 2
                    // at 10 plus 3 at 12 is 56, and 5 at 11.2 is also 56, so the rows get 10 and
                    // 12.
                    foreach (Delivery d in deliveriesFromLibrary)
                        totalCost += d.Amount * d.Price;
                    bool wrapInTransaction = false;
                    if (Math.Round(totalCost, Ustawienia.MiejscaCeny) == Math.Round(_ilosc * cena, Ustawienia.MiejscaCeny))
                        wrapInTransaction = true;

                    foreach (Delivery d in deliveriesFromLibrary)
                    {
                        // Deliveries with nothing allocated get no row.
                        if (d.Amount <= 0)
                            continue;

                        decimal price = wrapInTransaction ? d.Price : cena;
                        var amountDependencies = new Dictionary<int, decimal> { { d.Id, d.Amount } };
                        int elId = m_documentDAO.SaveDependiencies(m_documentID, m_documentDate, 0, m_IDTowaru,
                                                                     d.Amount, price, txtUwagi.Text, Ustawienia.IdUzytkownika,
                                                                    amountDependencies);

                        if (IsForeignCurrency)
                            m_documentDAO.UpdateElementForeignCurrencyPrice(elId, CurrencyHelper.Recalculate(price, Ustawienia.DefaultCurrency.ID, m_document.CurrencyID, m_document.CurrencyRateID));

                        elementsIds.Add(elId);

                        if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego") && m_IDTowaru > 0)
                            MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", elId);

                        //wartości niezmodyfikowanych kolumn dedykowanych przepisujemy z dostawy na nowy element
                        foreach (var col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("ElementRuchuMagazynowego", true, DocType))
                        {
                            if (!uxDedicatedFields.WasModified(col.Column))
                            {
                                object val = DedicatedColumnsDAO.Instance.GetColumnValue("ElementRuchuMagazynowego", col.Column, d.Id);
                                if (val != null)
                                    m_documentDAO.UpdateElement(elId, col.Column, val);
                            }
                        }
                    }
                }
                else //standardowe wrzucanie nowej transakcji w istniejacych dostawach
                {
                    // With delivery rows, the line and its delivery links are saved through
                    // ZapisZaleznosci, which updates m_elementID. Packaging is added only for new
                    // lines.
                    if (uxDeliveries.DeliveriesCount > 0)
                    {
                        elementsIds.Add(ZapisZaleznosci(cena, deliveryToAmountMap));
                        if ((m_czyNowy) && (m_elementID != -1))
                            ArticlesDAO.Instance.AddPackaging(m_elementID, -1);

                        if (IsForeignCurrency)
                            m_documentDAO.UpdateElementForeignCurrencyPrice(m_elementID, CurrencyHelper.Recalculate(cena, Ustawienia.DefaultCurrency.ID, m_document.CurrencyID, m_document.CurrencyRateID));

                        if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego") && m_IDTowaru > 0)
                            MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", m_elementID);
                    }
                    else
                    {
                        // Without delivery rows, a new article line is created directly with the
                        // quantity and price, and the foreign price is taken from its box as
                        // entered.
                        if (m_czyNowy)
                        {
                            if (m_IDTowaru > 0)
                            {
                                m_elementID = db.SqlInt("ElementuRuchuMagazynowego.UtworzElementUwagi.sql",
                                                        new SqlParameter("@IDRuchuMagazynowego", m_documentID),
                                                        new SqlParameter("@IDTowaru", m_IDTowaru),
                                                        new SqlParameter("@Ilosc", _ilosc),
                                                        new SqlParameter("@CenaJednostkowa", cena),
                                                        new SqlParameter("@Uwagi", txtUwagi.Text),
                                                        new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)
                                                        );

                                if (IsForeignCurrency)
                                    m_documentDAO.UpdateElementForeignCurrencyPrice(m_elementID, txtCurrencyPrice.DecValue);

                                elementsIds.Add(m_elementID);
                                ArticlesDAO.Instance.AddPackaging(m_elementID, -1);
                            }
                            else          //nowy element biblioteki - poszczególne towary
                            {
                                // A group expands into one row per member: the member amount times
                                // the group quantity (2 per set × 3 sets = 6) at the member's
                                // price, with deliveries picked per member. A row id of -1 aborts
                                // with the stored error. This branch raises its own saved event
                                // per row and returns early, skipping the common serial and event
                                // steps below.
                                var libraryElements = LibraryDAO.Instance.GetLibraryElements(-m_IDTowaru);
                                foreach (LibraryElement el in libraryElements)
                                {
                                    //element biblioteki jest zawsze elementem normalnym
                                    int IDTowaru = el.ArticleID;
                                    decimal ilosc = el.Amount * _ilosc;
                                    decimal jednCena = el.Price;
                                    int elid = m_documentDAO.SaveElement(m_documentID, 0, IDTowaru, ilosc,
                                        jednCena, txtUwagi.Text, DeliveryUtils.ToDeliveryMapForItem(deliveriesFromLibrary, IDTowaru));

                                    if (elid == -1)
                                        throw new Exception(db.LastError);

                                    elementsIds.Add(elid);

                                    if (IsForeignCurrency)
                                        m_documentDAO.UpdateElementForeignCurrencyPrice(elid, CurrencyHelper.Recalculate(m_documentDAO.GetElementPrice(elid),Ustawienia.DefaultCurrency.ID,m_document.CurrencyID,m_document.CurrencyRateID));

                                    //uzupełnienie sn
                                    if (serialDependencies != null)
                                        if (serialDependencies.ContainsKey(IDTowaru))
                                        {
                                            m_serialsDAO.SaveSerialNumbers(elid, serialDependencies[IDTowaru], SerialNumberStockRelation.Present);
                                            SerialNumbersDAO.Instance.AssertSN(elid);
                                        }

                                    DocumentEventManager.Instance.DocumentLineSaved(m_documentID, m_documentType, oldElement, m_documentDAO.GetElement(elid));
                                }

                                return true;
                            }
                        }
                        else
                        {
                            // An existing line without delivery rows is updated in place.
                            db.SqlNonQuery("ElementuRuchuMagazynowego.EdytujElement.sql",
                                        new SqlParameter("@IDElementu", m_elementID),
                                        new SqlParameter("@IDTowaru", m_IDTowaru),
                                        new SqlParameter("@Ilosc", _ilosc),
                                        new SqlParameter("@CenaJednostkowa", cena),
                                        new SqlParameter("@Uwagi", txtUwagi.Text),
                                        new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)
                                        );

                            if (IsForeignCurrency)
                                m_documentDAO.UpdateElementForeignCurrencyPrice(m_elementID, txtCurrencyPrice.DecValue);

                            elementsIds.Add(m_elementID);
                        }

                        if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego") && m_IDTowaru > 0)
                            // zapisanie innych zmiennych
                            MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego", m_elementID);
                    }
                }

                //tutaj skończyłem generować nowe elementy (część transakcji)
                if (m_elementID > 0)
                {
                    // For edits, the old serials are removed first; the chosen ones for this
                    // article are then written and asserted.
                    if (!m_czyNowy)        //mogą istnieć zależności do edycji
                        m_serialsDAO.DeleteSerialNumbers(m_elementID);

                    if (serialDependencies != null) //zapis na elementID
                    {
                        m_serialsDAO.SaveSerialNumbers(m_elementID, serialDependencies[m_IDTowaru]);
                        SerialNumbersDAO.Instance.AssertSN(m_elementID);
                    }
                }

                // One saved event for the single-row paths, with the state before and after.
                DocumentEventManager.Instance.DocumentLineSaved(m_documentID, m_documentType, oldElement, m_documentDAO.GetElement(m_elementID));
            }
            catch (StockException stEx)
            {
                // On a stock shortage with negative stock not allowed, the stored issued amounts
                // are repaired first, and if any changed the user is told to check stock.
                // Otherwise the missing item is named. The line is not saved here.
                if (!Magazyny.AktualnyMagazyn.IsNegativeStockSupported() && VerifyAndRepairEmitedField())
                {
                    MsgBox.ShowWarning("Program zaktualizował niepoprawne wpisy w kolumnie Wydano. Proszę sprawdzić czy stan magazynowy dla tego towaru jest poprawny.");
                }
                else
                    MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1 do dokonania wydania.", stEx.ItemName);
                return false;
            }
            catch (EmissionsException lmExem)
            {
                Trace.TraceError("Wyjątek podczas zapisywania elementu wz. DB.LastError: [" + db.LastError + "] EX: " + lmExem);
                // When negative stock is not allowed, serial-capable items only get the error.
                // Other items may run the repair script for the article, unless a document already
                // leaves its stock negative. Repair refreshes the article and still returns false,
                // so the user saves again.
                if (!Magazyny.AktualnyMagazyn.IsNegativeStockSupported())
                {
                    if (Ustawienia.NumerySeryjne && m_serialsDAO.AllowSerials(m_IDTowaru))
                    {
                        MsgBox.ShowError(lmExem, "Błąd przy zapisie danych do bazy: @1 \r\n Komunikat z bazy danych: @2", lmExem.Message, db.LastError);
                        SprawdzPoprawnoscKontrolek();
                        return false;
                    }

                    if (MsgBox.ShowQuestion("Błąd przy zapisie danych: @1\n Czy chcesz dokonać naprawy powiązań dostaw i wydań dla towaru @2? (naprawa powiązań nie zmieni stanu towarów)", lmExem.Message, ArticlesDAO.Instance.GetArticleName(m_IDTowaru)) == DialogResult.Yes)
                    {
                        object unused = db.SqlObject("Naprawa.IsArticleRepairable.sql", new SqlParameter("@ArticleID", m_IDTowaru));
                        // A string result names the blocking document; any other result lets the
                        // repair run.
                        if (unused is string)
                        {
                            MsgBox.ShowInfo("Dla zaznaczonego towaru istnieje dokument wprowadzający stan ujemny. Przed przystąpieniem do naprawy Należy usunąć, zmienić datę bądź zmodyfikować dokument @1", unused.ToString());
                            return false;
                        }

                        SqlParameter outParam = new SqlParameter("@ProblematicDocuments", "");
                        outParam.Direction = ParameterDirection.InputOutput;
                        db.SqlNonQuery("Naprawa.RepairArticle.sql", new SqlParameter("@ArticleID", m_IDTowaru), outParam);

                        MsgBox.ShowInfo("Naprawianie towaru zakończone");
                        OdswiezKontrolkiTowaru();
                        return false;
                    }
                    SprawdzPoprawnoscKontrolek();//żeby wymusic ponowne sprawdzenie ilości,
                    //bo jeżeli poda złą ilość, naprawi towar, to nie będzie ponownego sprawdzenia ilości
                    return false;
                }
                MsgBox.ShowError(lmExem, "Błąd przy zapisie danych do bazy: @1 \r\n Komunikat z bazy danych: @2", lmExem.Message, db.LastError);
                SprawdzPoprawnoscKontrolek();
                return false;
            }
            catch (LMReservationsException rEx)
            {
                // Reservation conflicts show the reserved amount and unit for the item the
                // exception names.
                Trace.TraceWarning("Błąd LMReservationsException przy zapisie danych WZ. DB: " + db.LastError + " \r\n EX: " + rEx.Message);
                MsgBox.ShowWarning("Nie udało się zapisać elementu ze względu na istniejące rezerwacje towaru @1 na @2 @3.", 
                    rEx.ItemName, 
                    ArticlesHelper.Instance.CalculateReservation(rEx.ItemID, m_documentDate).ToString(Fmt.FormatIlosci()),        
                    ArticlesDAO.Instance.GetArticleUnit(rEx.ItemID));
                SprawdzPoprawnoscKontrolek();//żeby wymusic ponowne sprawdzenie ilości,
                //bo jeżeli poda złą ilość, naprawi towar, to nie będzie ponownego sprawdzenia ilości
                return false;
            }
            catch (LMLogicException logicEx)
            {
                MsgBox.ShowWarning("Nie udało się zapisać elementu: @1", logicEx.Message);
                SprawdzPoprawnoscKontrolek();//żeby wymusic ponowne sprawdzenie ilości,
                //bo jeżeli poda złą ilość, naprawi towar, to nie będzie ponownego sprawdzenia ilości
                return false;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd przy zapisie danych WZ. DB: " + db.LastError + " \r\n EX: " + ex);
                MsgBox.ShowError(ex, "Błąd przy zapisie danych: @1 \r\n Komunikat z bazy danych: @2", ex.Message, db.LastError);
                SprawdzPoprawnoscKontrolek();//żeby wymusic ponowne sprawdzenie ilości,
                //bo jeżeli poda złą ilość, naprawi towar, to nie będzie ponownego sprawdzenia ilości
                return false;
            }
            return true;
        }

        /// <summary>
        /// Repairs the stored issued amount on delivery rows of this article. Groups, and articles
        /// for which the check query returns 0, are left alone. A row is changed only when its
        /// stored amount differs from the summed issues and that sum does not exceed the row's
        /// quantity. Returns true only if at least one row changed; any error returns false.
        /// </summary>
        private bool VerifyAndRepairEmitedField()
        {
            if (m_IDTowaru < 0)
                return false;

            //if no wydano != 0, then no data need to be updated
            if (db.SqlInt("Naprawa.CheckWydanoFields.sql",
                    new SqlParameter("IDTowaru", m_IDTowaru)) == 0)
                return false;

            int repairedCount = 0;

            try
            {
                using (dbReader reader = new dbReader("Naprawa.RepairWydanoFields.sql",
                    new SqlParameter("@IDTowaru", m_IDTowaru)))
                {
                    while (reader.Read())
                    {
                        decimal wydano = reader.ColumnDec("wydano");
                        decimal sumaWydan = reader.ColumnDec("suma_wydan");
                        decimal ilosc = reader.ColumnDec("ilosc");
                        int id = reader.ColumnInt("IDElementuRuchuMagazynowego");
                        string nrDokumentu = reader.Column("Nrdokumentu");

                        if (wydano != sumaWydan && sumaWydan <= ilosc)
                        {
                            if (db.SqlNonQueryQ("UPDATE ElementRuchuMagazynowego SET Wydano = @wydano WHERE IDElementuRuchuMagazynowego = @ID",
                                        new SqlParameter("@wydano", sumaWydan),
                                        new SqlParameter("@ID", id)))
                            {
                                repairedCount++;
                            }
                            else
                            {
                                Trace.TraceWarning("Nie udało się naprawić pola WYDANO dla towaru '" +
                                    ArticlesDAO.Instance.GetArticleName(m_IDTowaru) +
                                    "' dla dokumentu dostawy '" + nrDokumentu + "'");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd podczas próby naprawienia pola WYDANO dla towaru: " + m_IDTowaru + " EXC: " + ex);
                return false;
            }

            if (repairedCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Saves the line with its delivery amounts, passing the current m_elementID, and keeps the
        /// returned id in m_elementID for the serial and event steps.
        /// </summary>
        private int ZapisZaleznosci(decimal cena, Dictionary<int, decimal> deliveriesMap)
        {
            m_elementID = m_documentDAO.SaveDependiencies(m_documentID, m_documentDate, m_elementID, m_IDTowaru, _ilosc, cena, txtUwagi.Text, Ustawienia.IdUzytkownika, deliveriesMap);
            return m_elementID;
        }

        /// <summary>
        /// Returns the selected object code or ""
        /// </summary>
        /// <returns>location code</returns>
        private string GetLocation()
        {
            string location = "";
            // The code is read only with locations on and a location selected; otherwise "" means
            // any location.
            if (Ustawienia.WarehouseLocations)
                if (lormenexLocation.SelectedID != int.MinValue)
                    location = db.SqlString("WarehouseLocations.Code.sql",
                        new SqlParameter("@IDWarehouseLocation", lormenexLocation.SelectedID));

            return location;
        }

        /// <summary>
        /// Applies a parsed GS1 code. Item codes select the article through the barcode search
        /// without auto-save. Weight or count sets the quantity only when the article's unit is kg
        /// or pcs. A batch selects deliveries for that batch, using the applied quantity or the
        /// default. A comment fills the remarks. e.Applied marks that some part was used.
        /// </summary>
        private void Gs1Parser_Parsed(Gs1Parser.Gs1ParserEventArgs e)
        {
            // stare EANy 128
            if (e.Map.ContainsAny(Gs1IzTypes.IZ_00, Gs1IzTypes.IZ_01, Gs1IzTypes.IZ_02))
            {
                txtKodKreskowy.Text = ArticlesHelper.Instance.GetFirstExistingItemBarcode(e.GetCode(true), e.GetCode(false));
                FindByBarcode(txtKodKreskowy.Text, false, false);
                e.Applied = true;
            }

            // articleId is read after the item step, so a code carrying both an item and a weight
            // applies the weight to the article just found.
            int articleId = lormenexArticles.SelectedID;
            if (!lormenexArticles.NothingSelected)
            {
                bool isQtyApplied = false;

                if (e.Map.ContainsAny(Gs1IzTypes.IZ_310N, Gs1IzTypes.IZ_330N))
                {
                    // waga
                    if (!ArticlesHelper.Instance.IsUnitKg(articleId))
                        MsgBox.ShowWarning("Nie można odczytać wagi z kodu GS1. Zmień jednostkę towaru na kg.");
                    else
                    {
                        txtIlosc.Value = e.GetWeight();
                        isQtyApplied = e.Applied = true;
                    }
                }

                // ilość sztuk
                if (e.Map.ContainsKey(Gs1IzTypes.IZ_37))
                {
                    if (!ArticlesHelper.Instance.IsUnitPcs(articleId))
                        MsgBox.ShowWarning("Nie można odczytać ilości z kodu GS1. Zmień jednostkę towaru na szt.");
                    else
                    {
                        txtIlosc.Value = e.GetQuantity();
                        isQtyApplied = e.Applied = true;
                    }
                }

                // batch/wsad
                if (e.Map.ContainsKey(Gs1IzTypes.IZ_10) && Ustawienia.Serie)
                    uxDeliveries.SelectForBatch(e.GetSeries(), isQtyApplied ? txtIlosc.DecValue : Ustawienia.DomyslnaIlosc);
            }

            // komentarz
            if (e.Map.ContainsKey(Gs1IzTypes.IZ_91))
            {
                txtUwagi.Text = e.GetString(Gs1IzTypes.IZ_91);
                e.Applied = true;
            }

            if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
                uxDedicatedFields.UpdateGs1Fields(e);
        }

        /// <summary>
        /// Szuka towaru o podanym kodzie kreskowym
        /// </summary>
        /// <param name="code">kod kreskowy</param>
        /// <param name="autoSave">czy automatyczny zapis w przypadku znalezionego towaru</param>
        /// <param name="parseAsGs1First">pierwsze parsuj jako GS1</param>
        /// <returns>czy znaleziono towar</returns>
        private bool FindByBarcode(string code, bool autoSave, bool parseAsGs1First)
        {
            // parsuj jako GS1 jeżeli włączone
            try
            {
                // A GS1 code that parses ends the search here and counts as found, auto-saving if
                // allowed. A parse error is shown and counts as not found.
                if (parseAsGs1First && new Gs1Parser(Gs1Parser_Parsed).ParseSafe(code))
                {
                    if (autoSave && Ustawienia.AutoConfirmQuantity)
                        btnOK.PerformClick();

                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas parsowania kodu GS1: @1", ex.Message);
                return false;
            }

            // w przeciwnym wypadku zwykły towar, szukaj normalnie
            if (code.Trim() != "")
            {
                // Scanning the barcode of the already selected article changes nothing and returns
                // false.
                if (!lormenexArticles.NothingSelected)
                    if (art.Barcode(lormenexArticles.SelectedID) == code) return false;
                
                // A found article is refused under the strong check when it is not a service and
                // has no stock at the document date. Otherwise it is selected, which triggers the
                // full refresh, and it may be saved at once.
                int id = db.SqlInt("Towar.ZnajdzPoKodzie.sql",
                        new SqlParameter("@Kod", code),
                        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                if (id != 0)
                {
                    decimal amountOnStock = db.SqlDec("Towar.StanWDniu.sql",
                                                    new SqlParameter("@DataMax", m_documentDate),
                                                    new SqlParameter("@IDTowaru", id));

                    m_Usluga = db.SqlBool("Towar.Usluga.sql", new SqlParameter("@IDTowaru", id));

                    if (StrongQuantityCheck && amountOnStock <= 0 && m_Usluga == false)
                    {
                        MsgBox.ShowInfo("Brak stanów magazynowych dla towaru o kodzie @1", code);
                        return false;
                    }

                    lormenexArticles.SelectedID = id;

                    if (autoSave && Ustawienia.AutoConfirmQuantity)
                        btnOK_Click(null, null);

                    return true;
                }
                else if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika))
                {
                    if (MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", code) == DialogResult.Yes)
                    {
                        frmEdycjaTowaru frm = new frmEdycjaTowaru(code, code);
                        frm.ShowDialog();
                        OdswiezDaneTowarow();
                        lormenexArticles.SelectedID = frm.m_IDTowaru;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// If the returned id does not take in this warehouse's list, the selection stays at
        /// int.MinValue and a warning is shown.
        /// </summary>
        private void WybierzTowar()
        {
            frmSearch frm = new frmSearch(MdiParent as frmMain, SearchFormSelectModes.Items);
            frm.SelectedItemName = lormenexArticles.Text;

            if (frm.ShowDialog() != DialogResult.OK) return;

            lormenexArticles.SelectedID = frm.SelectedElement;
            if (lormenexArticles.SelectedID == int.MinValue)
                MsgBox.ShowWarning("Podany towar nie istnieje w tym magazynie.");
        }

        /// <summary>
        /// The save pipeline runs in order: refresh cost (which may also set _ilosc from the
        /// deliveries), validate, run the pre-save checks, write the rows, then post-save per row.
        /// m_czyNowy is cleared only after the post-save steps, which rely on it.
        /// </summary>
        private bool ZapiszZmiany()
        {
            // koryguj cene o stan magazynowy (sprawdzenie ilości)
            txtCenaZakupu.Text = ZwrocCeneZakupu().ToString(Fmt.FormatCeny());

            if (SprawdzPoprawnoscKontrolek() == false) // Sprawdza poprawnośc
            {
                MsgBox.ShowWarning("Znaleziono błędy, które uniemożliwiają zapis do bazy.");
                return false;
            }

            if (!PreSaveDocumentLine())
                return false;

            List<int> elements;
            if (!UstawDaneWierszaBazy(out elements))
            {
                return false;                
            }
            
            foreach (int elID in elements)
                PostSaveDocumentLine(elID);

            m_czyNowy = false;
            VerifyOrderRealization();
            return true;
        }

        /// <summary>
        /// Grouping runs only for new lines when it is enabled, not blocked by the split path, and
        /// not completing an order. It may merge the row and replace m_elementID. A failure only
        /// warns, because the row is already saved.
        /// </summary>
        private void PostSaveDocumentLine(int elID)
        {
            if (m_czyNowy)
            {
                try
                {
                    if (Ustawienia.ItemGroupingOnWarehouseDocuments && !m_blockElementsGrouping && !IsOrderCompleting)
                        m_elementID = m_documentDAO.TryGroupElement(elID, m_documentID);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowWarning("Grupowanie nie powiodło się: @1", ex.Message);
                }
            }
        }

        /// <summary>
        /// Checks packaging, then location consistency, then auto-assembly; the first failure stops
        /// the save. The packaging check reads _ilosc, which the cost refresh in ZapiszZmiany has
        /// set.
        /// </summary>
        private bool PreSaveDocumentLine()
        {
            // wydania opakowań
            if (!SprawdzCzyWystarczyOpakowan())
                return false;

            if (Ustawienia.WarehouseLocations)
            {
                if (!CheckDocumentLocation())
                    return false;
            }

            if (Ustawienia.AutoAssemblyProductsWZ)
            {
                if (!AutoAssemblyProduct())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only a new sale line, or one saved with zero amount, qualifies: a product whose positive
        /// quantity exceeds stock. The shortfall is assembled one second before the document date;
        /// quantity 10 with 4 on stock assembles 6. Deliveries are then rebound and reallocated.
        /// Declining lets the save continue, while missing materials or an error stop it.
        /// </summary>
        private bool AutoAssemblyProduct()
        {
            if ((!m_czyNowy && m_documentDAO.GetElementAmount(m_elementID) > 0) || m_documentType != RRM.Sprzedaz)      //edycja
                return true;

            int article = lormenexArticles.SelectedID;
            if (article == int.MinValue)
                return true;

            if (!ArticlesDAO.Instance.IsProduct(article))
                return true;

            decimal ilosc = txtIlosc.DecValue;
            if (ilosc <= 0)
                return true;

            decimal availableAmount = ArticlesDAO.Instance.OnStock(article, m_documentDate);

            if (availableAmount >= ilosc)
                return true;

            try
            {
                DateTime dt = m_documentDate.AddSeconds(-1);
                AssemblyManager manager = DocumentManagerFactory.CreateManager(RRM.Kompletacja) as AssemblyManager;

                decimal amount = ilosc - availableAmount;
                if (manager.AreProductMaterialsOnStock(article, amount, dt) == AssemblyManager.MaterialsCheck.OK)
                {
                    if (MsgBox.ShowQuestion("Brak wystarczającej ilości produktu @1 do dokonania wydania. Czy utworzyć kompletację dla brakującej ilości?",
                        ArticlesDAO.Instance.GetArticleName(article)) == DialogResult.Yes)
                    {
                        int asmId = manager.AssemblyProduct(article, amount, dt);
                        manager.AsmDAO.SetDocumentRemarks(asmId, T.R("Automatyczna kompletacja produktu."));
                        InicjujTabeleDostaw();
                        UstalIlosciLifoFifo(txtIlosc.DecValue, GetLocation());
                        MsgBox.ShowInfo("Skompletowano brakującą ilość towaru @1 dokumentem @2.", ArticlesDAO.Instance.GetArticleName(article), manager.AsmDAO.GetNumber(asmId));
                    }
                }
                else
                {
                    MsgBox.ShowWarning("Brak surowców do wykonania automatycznej kompletacji produktu.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas automatycznej kompletacji brakującego produktu: @1", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// When one location per document is required, each allocated delivery is compared with the
        /// document's location. If the document has none (-1), each is compared with the first
        /// delivery's location instead. The first mismatch asks the user, and that answer decides;
        /// later deliveries are not checked.
        /// </summary>
        private bool CheckDocumentLocation()
        {
            if (!Ustawienia.WarehouseLocations)
                return true;

            if (!Ustawienia.KeepOneLocationOnDocuments)
                return true;

            int documentLocation = m_documentDAO.GetDocumentLocationID(m_documentID);
            string documentLocCode = LocationDAO.Instance.GetLocationCode(documentLocation);

            if (lormenexArticles.SelectedID > 0)
            {
                if (uxDeliveries.DeliveriesCount > 0)
                {
                    string depLoc = "";
                    foreach (Delivery d in uxDeliveries.Deliveries)
                    {
                        if (d.Amount <= 0)
                            continue;

                        string loc = d.LocationCode;
                        if (depLoc == "")
                            depLoc = loc;

                        if (documentLocation != -1 && loc != documentLocCode)
                        {
                            if (MsgBox.ShowQuestion("Zapisanie elementu spowoduje powstanie wydań z lokalizacji innych niż domyślna lokalizacja dokumentu: @1. Czy na pewno chcesz kontynuować?", (documentLocCode == "" ? T.R("<Pusta lokalizacja>") : documentLocCode)) == DialogResult.Yes)
                                return true;
                            return false;
                        }

                        if (documentLocation == -1 && depLoc != loc)
                        {
                            if (MsgBox.ShowQuestion("Zaznaczone dostawy dokonują wydań z różnych dostaw. Czy na pewno chcesz kontynuować?") == DialogResult.Yes)
                                return true;
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// After saving a sale line for a real article linked to a customer order, warns when the
        /// order's quantity for the item is exceeded; the save is not undone.
        /// </summary>
        private void VerifyOrderRealization()
        {
            if (IsOrderCompleting)
                return;

            if (m_IDTowaru <= 0)
                return;

            if (m_documentType != RRM.Sprzedaz)
                return;

            int orderId = m_documentDAO.FindRelatedDocument(m_documentID, m_documentType, RRM.ZamowienieOdOdbiorcy);
            if (orderId == -1)
                return;

            if (db.SqlInt("Orders.IsItemOverRealized.sql", new SqlParameter("@OrderID", orderId), new SqlParameter("@ItemID", m_IDTowaru)) == 1)
            {
                MsgBox.ShowWarning("Uwaga: ilość towaru @1 jest większa niż w zamówieniu.", ArticlesDAO.Instance.GetArticleName(m_IDTowaru));
            }
        }

        /// <summary>
        /// Sets the location box from the allocated deliveries: the first location code found is
        /// selected if it resolves to an id, and any delivery in a different location clears the
        /// selection. _initForm is raised around each change so the location handler does not
        /// reallocate.
        /// </summary>
        private void UpdateLocation()
        {
            if (Ustawienia.WarehouseLocations)
            {
                string location = "";
                foreach (Delivery delivery in uxDeliveries.Deliveries)
                {
                    if (delivery.Amount > 0 && !Str.IsEmpty(delivery.LocationCode))
                    {
                        string loc = delivery.LocationCode;
                        if (location == "")
                        {
                            location = loc;
                            int idLoc = db.SqlInt("WarehouseLocations.IDfromCode.sql",
                                                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                                                new SqlParameter("@LocationCode", location));
                            if (idLoc > 0)
                            {
                                _initForm = true;
                                lormenexLocation.SelectedID = idLoc;
                                _initForm = false;
                            }
                        }
                        else
                            if (location != loc)
                            {
                                _initForm = true;
                                lormenexLocation.SelectedID = int.MinValue;
                                _initForm = false;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Handles text that matches no list entry. A name that exists in the warehouse but is not
        /// on the list gets the insufficient-stock message. Otherwise the user may create the
        /// article if permitted, or the text is cleared. Empty text flags the field.
        /// </summary>
        private void SprawdzWybranyTowar()
        {
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                if (lormenexArticles.Text != "")
                {
                    if (ArticlesDAO.Instance.ExistsWithName(lormenexArticles.Text, Magazyny.AktualnyMagazyn.Id))
                    {
                        MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1 do dokonania wydania.", lormenexArticles.Text);
                        lormenexArticles.Text = "";
                    }
                    else if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika) && MessageBox.Show(T.R("Towar") + " " + lormenexArticles.Text + " " + T.R("nie istnieje w tym magazynie. Czy dodać go do kartoteki towarów?"),
                        "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        frmEdycjaTowaru frm = new frmEdycjaTowaru(lormenexArticles.Text, txtKodKreskowy.Text);
                        frm.ShowDialog();
                        OdswiezDaneTowarow();
                        lormenexArticles.SelectedID = frm.m_IDTowaru;
                        errorP.Clear();
                    }
                    else
                        lormenexArticles.Text = "";
                }
                else errorP.SetError(lormenexArticles, T.R("Wprowadzono nieprawidłową nazwę towaru"));
            }
        }

        /// <summary>
        /// Sprawdza poprawność wszystkich kontrolek
        /// </summary>
        /// <returns></returns>
        protected virtual bool SprawdzPoprawnoscKontrolek()
        {
            // Runs every check so that all errors show at once. errorP.Tag is the shared failure
            // flag: cleared here, then set by any failing check. After that come the base
            // ValidateQuantity and a cap on price times quantity, so price 1000 with quantity
            // 100000000 is refused.
            errorP.Clear();
            errorP.Tag = null;

            SprawdzPoprawnosc(txtIlosc, true);
            SprawdzPoprawnoscIlosci();
            SprawdzPoprawnosc(txtWartosc, true);
            SprawdzPoprawnosc(txtMarzaKwota, false);
            SprawdzPoprawnosc(txtMarzaProcent, false);
            SprawdzPoprawnosc(txtCenaJednostkowa, true);
            SprawdzPoprawnosc(txtCurrencyPrice, true);
            SprawdzPoprawnosc(txtRabat, false);

            int idTowaru = lormenexArticles.SelectedID;
            if (idTowaru == int.MinValue)
            {
                errorP.SetError(lormenexArticles, T.R("Wybierz towar!"));
                errorP.Tag = 1;
            }

            if (errorP.Tag != null)
                return false;

            decimal ilosc = 0;
            decimal.TryParse(txtIlosc.Text, out ilosc);

            //sprawdzanie czy ilość jest dodatnia i czy nie przekracza maksymalnej ilości na stanie
            decimal cena = 0;
            decimal.TryParse(txtCenaJednostkowa.Text, out cena);

            if (!ValidateQuantity(idTowaru, txtIlosc, errorP))
            {
                return false;
            }
            else if (cena * ilosc > 99999999999)
            {
                string msg = T.R("Iloczyn ceny i ilości nie może być większy niż: ") + 99999999999;
                errorP.SetError(txtIlosc, msg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hidden controls pass. A negative value is flagged only when maBycNieujemna is set,
        /// and zero is allowed. The method returns false only on a parse failure; a negative value
        /// returns true but still sets Tag.
        /// </summary>
        protected bool SprawdzPoprawnosc(Control c, bool maBycNieujemna)
        {
            errorP.SetError(c, "");
            if (!c.Visible) //element niewybrany
                //jeżeli nie widoczne np. cena w przypadku elementów usługowych
                return true;
            try
            {
                decimal wartosc = decimal.Parse(c.Text);
                if (maBycNieujemna && wartosc < 0)
                {
                    errorP.SetError(c, T.R("Wprowadź nieujemną liczbę"));
                    errorP.Tag = 1;
                }
            }
            catch (Exception)
            {
                errorP.SetError(c, T.R("Wprowadź wartość liczbową"));
                errorP.Tag = 1;
                return false;
            }
            return true;
        }

        private void SprawdzPoprawnoscIlosci()
        {
            // Runs only under the strong check. Remaining stock is the stock minus the box
            // quantity, plus the old quantity on edit. An article with no delivery rows is also
            // flagged. Reservations are checked separately and put the same error on both boxes.
            if (!StrongQuantityCheck)
            {
                return;
            }

            errorP.SetError(txtIlosc, "");
            errorP.SetError(txtReserved, "");
            try
            {
                decimal stan = m_AktualnyStan - txtIlosc.DecValue;
                if (m_czyNowy == false)
                {
                    stan += _ilosc_old;//w stanie jest ilość ze starego ruchu wiec aby sprawdzić czy uda się zmienić element starego ruchu łączymy ilość z tego pola z tym ze starego ruchu, aby sprawdzić warunek
                }
                if (!m_Usluga && m_IDTowaru != 0)	// !m_Usluga - usługi nie są magazynowane
                {
                    if (stan < 0 || (uxDeliveries.DeliveriesCount == 0 && m_IDTowaru > 0))
                    {
                        errorP.SetError(txtIlosc, T.R("Nie możesz wydać takiej ilości, ponieważ w dniu") + " " +
                                                    m_documentDate.ToLocalTime() + " " + T.R("na stanie jest tylko") + " " + (m_AktualnyStan + _ilosc_old).InteliFormat(Ustawienia.MiejscaIlosci) + " " + lblJM.Text);
                        errorP.Tag = "1";
                    }

                    if (ModuleManager.IsReservationsActive() && txtReserved.DecValue > 0 && !VerifyReservations())
                    {
                        string message = Str.FormatMessage(T.R("Nie możesz wydać takiej ilości, ze względu istniejące rezerwacje na @1 @2"), txtReserved.Text, lblJM.Text);
                        errorP.SetError(txtIlosc, message);
                        errorP.SetError(txtReserved, message);
                        errorP.Tag = "1";
                    }
                }
            }
            catch (Exception ex)
            {
                errorP.SetError(txtIlosc, Str.FormatMessage(T.R("Błąd: @1"), ex.Message));
                errorP.Tag = "1";
            }
        }

        /// <summary>
        /// True when the issue does not eat into reservations. Reservations held by this document
        /// for the item cover it outright. Otherwise, stock plus this line's saved amount minus the
        /// quantity must leave the reserved amount: stock 10, quantity 6 and reserved 5 give 4 &lt;
        /// 5, so false.
        /// </summary>
        private bool VerifyReservations()
        {
            //usługi nie są magazynowane
            if (m_Usluga || m_IDTowaru == 0)
                return true;

            if (ModuleManager.IsReservationsActive() == false || txtReserved.DecValue == 0)
                return true;

            if (m_documentDAO.GetReservedQuantityForItem(m_documentID, m_documentType, m_IDTowaru) >= txtIlosc.DecValue)
                return true;

            decimal MaxValue = m_AktualnyStan;
            if (m_elementID > 0)   //na początku trzeba dodać to co było na stanie poprzednio
            {
                MaxValue += m_documentDAO.GetElementAmount(m_elementID);
            }
            //mogę znieść rezerwacje, tyle by nie naruszyć wystawianego dokumentu
            if (MaxValue - txtIlosc.DecValue < txtReserved.DecValue)
                return false;

            return true;
        }

        private bool SprawdzCzyWystarczyOpakowan()
        {
            if (!Ustawienia.ObslugaOpakowan)
                return true;

            // A packaging result of -1 means the article has no packaging; otherwise packaging
            // stock must cover _ilosc.
            decimal stanOpakowania = db.SqlDec("Towar.IloscOpakowan.sql",
                                                new SqlParameter("@IDTowaru", m_IDTowaru));

            decimal ilosc = _ilosc;//wazne aby _ilosc zostala ustawiona na wartosc z kontrolki wczesniej

            if (stanOpakowania != decimal.MinusOne && stanOpakowania < ilosc)
            {
                string nazwa = db.SqlString("Towar.NazwaOpakowania.sql",
                                            new SqlParameter("@IDTowaru", m_IDTowaru));

                MsgBox.ShowWarning("Brak wystarczającej ilości opakowań @1. Aktualna ilość na stanie to @2", nazwa, stanOpakowania.ToString(Fmt.FormatIlosci()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the typed quantity on its own. It must parse and not be negative, with a
        /// different message for services. It must be at least the number of chosen serials and
        /// whole when serials are required. For supplier returns with a related document, it must
        /// not exceed that document's amount; that last check sets the error but still returns
        /// true.
        /// </summary>
        private bool ValidateAmountField()
        {
            errorP.SetError(txtIlosc, "");
            decimal amount = 0;

            if (!m_Usluga)
            {
                if (!decimal.TryParse(txtIlosc.Text, out amount) || amount < 0)
                {
                    errorP.SetError(txtIlosc, T.R("Ilość powinna być liczbą dodatnią"));
                    errorP.Tag = "1";
                    return false;
                }
            }
            else if (!decimal.TryParse(txtIlosc.Text, out amount) || amount < 0)
            {
                errorP.SetError(txtIlosc, T.R("Ilość musi być nieujemną liczbą."));
                errorP.Tag = "1";
                return false;
            }

            //sprawdzanie czy ilość zaznaczonych numerów seryjnych jest nie mniejsza od ilości
            if (amount < m_preferedSerials.Count)
            {
                errorP.SetError(txtIlosc, T.R("Ilość nie może być mniejsza niż liczba zaznaczonych numerów seryjnych:") + " " + m_preferedSerials.Count);
                errorP.Tag = "1";
                return false;
            }

            int idArticle = lormenexArticles.SelectedID;
            if (idArticle != int.MinValue)
            {
                if (m_serialsDAO.RequireSerials(idArticle))
                {
                    if (amount != Math.Floor(amount))
                    {
                        errorP.SetError(txtIlosc, T.R("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową."));
                        errorP.Tag = "1";
                        return false;
                    }
                }
            }

            //sprawdzanie czy ilość nie przekracza ilości na dokumencie korygowanym
            if (m_documentType == RRM.ZwrotDoDostawcy && !Logika.Model.Documents.DocumentID.IsNullOrEmpty(RelatedDocumentID))
            {
                decimal oldAmount = m_documentDAO.ItemAmountOnDocument(idArticle, RelatedDocumentID);
                if (oldAmount > 0 && oldAmount < amount)
                {
                    errorP.SetError(txtIlosc, T.R("Ilość nie może przekraczać ilości na korygowanym dokumencie") + ": " + oldAmount.ToString(Fmt.FormatIlosci()));
                    errorP.Tag = 1;
                }
            }

            return true;
        }

        private void WidocznoscDostaw()
        {
            //jak element usługowy -> ukryj panel dostaw
            if (m_Usluga || m_IDTowaru < 0)
                uxDeliveries.Visible = false;
            else
                uxDeliveries.Visible = true;
        }

        /// <summary>
        /// Cost from the allocation: _ilosc becomes the allocated total and cost becomes the
        /// allocated value divided by it, so 56 over 5 gives 11.2, and zero allocation gives 0.
        /// Under the strong check, the quantity box is overwritten with the total. A request above
        /// the maximum while reservations exist sets an error after the recompute. Services return
        /// 0 and nothing changes.
        /// </summary>
        private decimal PrzeliczCeneZakupuDlaDostaw(ZABLOKUJ blokowanePole)
        {
            if (m_Usluga)
            {
                return 0;
            }

            _cenaZakupu = 0;
            _ilosc = uxDeliveries.Amount;
            decimal wartosc = uxDeliveries.Value;

            if (_ilosc == 0)
                _cenaZakupu = 0;
            else
                _cenaZakupu = wartosc / _ilosc;

            decimal ilosc;
            decimal.TryParse(txtIlosc.Text, out ilosc);

            bool maxQuantityExceeded = false;

            if (StrongQuantityCheck && ilosc != _ilosc)
            {
                txtIlosc.Text = TypeHelper.InteliFormat(_ilosc, Ustawienia.MiejscaIlosci);

                if (uxDeliveries.Reserved > 0 && ilosc > uxDeliveries.MaxAmount)
                {
                    maxQuantityExceeded = true;
                }
            }

            txtCenaZakupu.Text = _cenaZakupu.ToString(Fmt.FormatWartosci());
            txtMarzaProcent.Text = _marzaProcent.ToString(Fmt.FormatCeny());

            UstawKontrolkiZCenami(blokowanePole);

            OdswiezIloscPozostala();

            if (maxQuantityExceeded)
            {
                errorP.SetError(txtIlosc, T.R("Nie można wydać większej ilości towaru ze względu na ilość zarezerwowaną: " + uxDeliveries.Reserved.ToString(Fmt.FormatIlosci())));
            }

            return _cenaZakupu;
        }

        /// <summary>
        /// Rebinds the delivery grid for the article at the document date, including this element's
        /// rows, sorted by expiry. New lines allocate the typed quantity at once. For services and
        /// groups the grid is only cleared.
        /// </summary>
        private void InicjujTabeleDostaw()
        {
            if (m_Usluga || m_IDTowaru < 0)
            {
                uxDeliveries.Clear();
                return;
            }

            uxDeliveries.Bind("Raporty.CenyZakupuWZ.sql", m_documentDate,
                new SqlParameter("@IDTowaru", m_IDTowaru),
                new SqlParameter("@DataMax", m_documentDate),
                new SqlParameter("@IDElementuRuchuMagazynowego", m_elementID));
            uxDeliveries.SortIfVisible("Data ważności", ListSortDirection.Ascending);

            if (m_czyNowy)
            {
                decimal res;
                decimal.TryParse(txtIlosc.Text, out res);

                UstalIlosciLifoFifo(res, GetLocation());
            }
        }

        /// <summary>
        /// Reallocates the quantity over deliveries, with preferred serials counted per delivery:
        /// serials at deliveries 7, 7 and 9 give {7: 2, 9: 1}. Recalculate returns what the given
        /// location can supply. If a set location falls short, an error is shown and false is
        /// returned without recomputing cost. Services and groups return true; no selection returns
        /// false.
        /// </summary>
        private bool UstalIlosciLifoFifo(decimal ilosc, string location)
        {
            if (m_Usluga || m_IDTowaru < 0)                //Element usługowy lub element biblioteki
                return true;

            if (lormenexArticles.SelectedID == int.MinValue)
                return false;

            Dictionary<int, decimal> pDeliveries = new Dictionary<int, decimal>();
            foreach (string s in m_preferedSerials.Keys)
            {
                if (pDeliveries.ContainsKey(m_preferedSerials[s]))
                    pDeliveries[m_preferedSerials[s]]++;
                else
                    pDeliveries[m_preferedSerials[s]] = 1;
            }

            decimal ilLocation = uxDeliveries.Recalculate(ilosc, pDeliveries, location);

            //error przy wybranej lokalizacji
            if (location != "" && ilosc > ilLocation)
            {
                errorP.SetError(lormenexLocation, T.R("Brak wystarczającej ilości towaru w wybranej lokalizacji."));
                return false;
            }
            else
                errorP.SetError(lormenexLocation, "");

            PrzeliczCeneZakupuDlaDostaw(ZABLOKUJ.Ilosc);
            return true;
        }

        private void btnSaveAndPrint_Click(object sender, EventArgs e)
        {
            // The print flag is set before saving; with no article selected, the dialog is
            // cancelled instead.
            SaveAndPrintClicked = true;

            if (lormenexArticles.SelectedID == int.MinValue)
            {
                btnAnuluj.PerformClick();
                return;
            }

            btnOK.PerformClick();
        }

        /// <summary>
        /// The empty entry unlocks manual prices and, for new lines, reloads the sell price for the
        /// quantity. Any other entry locks the price groups. A price already in the prices mode
        /// goes straight to the main or foreign box; a price on the other VAT side goes through the
        /// companion box or is converted, and the dependent fields are recomputed.
        /// </summary>
        private void cmbPriceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbPriceList.SelectedItem is PriceListComboItem))
                return;

            var item = (PriceListComboItem)cmbPriceList.SelectedItem;

            if (item == PriceListComboItem.EmptyItem)
            {
                grpCena.Enabled = grpCurrencyPrice.Enabled = true;

                if (m_czyNowy)
                {
                    txtCenaJednostkowa.Value = ArticlesHelper.Instance.GetArticlePrice(m_IDTowaru, PriceTypes.SellPrice, m_documentDate, txtIlosc.DecValue);
                    FireTxtCenaJednostkowaKeyUpEvent();
                }
            }
            else
            {
                if (IsForeignCurrency)
                {
                    grpCena.Enabled = grpCurrencyPrice.Enabled = false;

                    if ((Ustawienia.PricesMode == PricesModes.Netto && item.IsNet) || (Ustawienia.PricesMode == PricesModes.Brutto && !item.IsNet))
                    {
                        txtCurrencyPrice.Value = item.Price;
                    }
                    else
                    {
                        var vatAccId = VatHelper.Instance.GetItemDefaultVatRateID(lormenexArticles.SelectedID);
                        var vatRateId = ArticlesDAO.Instance.GetVateRateID(lormenexArticles.SelectedID);

                        if (item.IsNet)
                        {
                            txtCurrencyPrice.Value = VatHelper.Instance.ToGrossByIDAcc(item.Price, vatRateId);
                        }
                        else
                        {
                            txtCurrencyPrice.Value = VatHelper.Instance.ToNettoByIDAcc(item.Price, vatRateId);
                        }
                    }

                    UstawKontrolkiZCenami(ZABLOKUJ.CeneWWalucieObcej);
                }
                else
                {
                    grpCena.Enabled = grpCurrencyPrice.Enabled = false;

                    if ((Ustawienia.PricesMode == PricesModes.Netto && item.IsNet) || (Ustawienia.PricesMode == PricesModes.Brutto && !item.IsNet))
                    {
                        txtCenaJednostkowa.Value = item.Price;
                        FireTxtCenaJednostkowaKeyUpEvent();
                    }
                    else
                    {
                        txtNetGrossSellPrice.Value = item.Price;
                        txtNetGrossSellPrice_KeyUp(this, new KeyEventArgs(Keys.Left)); // wymuszenie przeliczenia brutto dla vatu
                    }
                }
            }
        }

        /// <summary>
        /// Builds the info text shown for empty stock: one line per other warehouse the user may
        /// access, with the same item's stock there, or 0 when the item is not found (id -1).
        /// Returns "" for groups, for no article, or when there are no other warehouses.
        /// </summary>
        private string GenerateOtherWarehousesStockInfo()
        {
            if (m_IDTowaru <= 0)
                return "";

            string unit = ArticlesDAO.Instance.GetArticleUnit(m_IDTowaru);
            string lines = "";
            List<int> warehouses = SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika);

            foreach (int idMagazynu in warehouses)
            {
                if (idMagazynu == Magazyny.AktualnyMagazyn.Id)
                    continue;

                int idDualItem = ArticlesDAO.Instance.GetItemIdInWarehouse(m_IDTowaru, idMagazynu);
                decimal stan = 0;

                if (idDualItem != -1)
                    stan = ArticlesHelper.Instance.OnStock(idDualItem, m_documentDate);

                lines += " - " + SelvaRioDAO.Instance.GetWarehouseName(idMagazynu) + ": " + stan.ToString(Fmt.FormatIlosci()) + " " + unit + Environment.NewLine;
            }

            if (!Str.IsEmpty(lines))
                lines = T.R("Stany w pozostałych magazynach:") + Environment.NewLine + lines;

            return lines;
        }

        /// <summary>
        /// Only text-changing keys recompute from the foreign price.
        /// </summary>
        private void txtCurrencyPrice_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeysHelper.IsTextChangableKey(e.KeyCode))
                UstawKontrolkiZCenami(ZABLOKUJ.CeneWWalucieObcej);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tag values match column names such as Ilosc, CenaJednostkowa and IDTowaru, and the
        /// price, margin and value boxes share txtIlosc_KeyPress, so Enter in them saves.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblKodKreskowy;
            System.Windows.Forms.Label lblNazwa;
            System.Windows.Forms.Label lblUwagi;
            System.Windows.Forms.Label lblIlosc;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEdycjaElementuWZ));
            this.lblStan = new System.Windows.Forms.Label();
            this.lblCenaZakupu = new System.Windows.Forms.Label();
            this.lblMarzaProcent = new System.Windows.Forms.Label();
            this.lblMarzaKwota = new System.Windows.Forms.Label();
            this.lblCenaJednostkowa = new System.Windows.Forms.Label();
            this.txtCenaJednostkowa = new magazyn.Controls.LMTextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.txtCenaZakupu = new System.Windows.Forms.TextBox();
            this.txtMarzaProcent = new System.Windows.Forms.TextBox();
            this.txtMarzaKwota = new System.Windows.Forms.TextBox();
            this.grpCena = new System.Windows.Forms.GroupBox();
            this.txtNetGrossSellPrice = new magazyn.Controls.LMTextBox();
            this.lblNetGrossSellPrice = new System.Windows.Forms.Label();
            this.txtRabat = new magazyn.Controls.LMTextBox();
            this.lblRabat = new System.Windows.Forms.Label();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningP = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpTowar = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnSzukajTowaru = new System.Windows.Forms.Button();
            this.txtKodKreskowy = new System.Windows.Forms.TextBox();
            this.grpIlosc = new System.Windows.Forms.GroupBox();
            this.lblReserved = new System.Windows.Forms.Label();
            this.txtReserved = new magazyn.Controls.LMTextBox();
            this.txtUwagi = new System.Windows.Forms.RichTextBox();
            this.lblStanMinimalny = new System.Windows.Forms.Label();
            this.txtIlosc = new magazyn.Controls.LMTextBox();
            this.txtWartosc = new System.Windows.Forms.TextBox();
            this.txtStan = new System.Windows.Forms.TextBox();
            this.lblWartosc = new System.Windows.Forms.Label();
            this.lblJM = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSaveAndPrint = new System.Windows.Forms.Button();
            this.btnSerials = new System.Windows.Forms.Button();
            this.grpLocations = new System.Windows.Forms.GroupBox();
            this.lormenexLocation = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.uxDedicatedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.grpPriceLists = new System.Windows.Forms.GroupBox();
            this.cmbPriceList = new System.Windows.Forms.ComboBox();
            this.uxDeliveries = new magazyn.Controls.DocUtils.ucDeliveries();
            this.grpCurrencyPrice = new System.Windows.Forms.GroupBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.txtCurrencyPrice = new magazyn.Controls.LMTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            lblKodKreskowy = new System.Windows.Forms.Label();
            lblNazwa = new System.Windows.Forms.Label();
            lblUwagi = new System.Windows.Forms.Label();
            lblIlosc = new System.Windows.Forms.Label();
            this.grpCena.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningP)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpTowar.SuspendLayout();
            this.grpIlosc.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.grpLocations.SuspendLayout();
            this.grpPriceLists.SuspendLayout();
            this.grpCurrencyPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKodKreskowy
            // 
            lblKodKreskowy.Location = new System.Drawing.Point(9, 46);
            lblKodKreskowy.Name = "lblKodKreskowy";
            lblKodKreskowy.Size = new System.Drawing.Size(88, 13);
            lblKodKreskowy.TabIndex = 50;
            lblKodKreskowy.Text = "&Kod kreskowy";
            lblKodKreskowy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNazwa
            // 
            lblNazwa.Location = new System.Drawing.Point(9, 19);
            lblNazwa.Name = "lblNazwa";
            lblNazwa.Size = new System.Drawing.Size(88, 13);
            lblNazwa.TabIndex = 20;
            lblNazwa.Text = "&Towar";
            lblNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUwagi
            // 
            lblUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblUwagi.Location = new System.Drawing.Point(9, 76);
            lblUwagi.Name = "lblUwagi";
            lblUwagi.Size = new System.Drawing.Size(98, 13);
            lblUwagi.TabIndex = 160;
            lblUwagi.Text = "&Uwagi";
            lblUwagi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIlosc
            // 
            lblIlosc.Location = new System.Drawing.Point(6, 45);
            lblIlosc.Name = "lblIlosc";
            lblIlosc.Size = new System.Drawing.Size(97, 13);
            lblIlosc.TabIndex = 110;
            lblIlosc.Text = "&Ilość";
            lblIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStan
            // 
            this.lblStan.Location = new System.Drawing.Point(6, 19);
            this.lblStan.Name = "lblStan";
            this.lblStan.Size = new System.Drawing.Size(101, 13);
            this.lblStan.TabIndex = 80;
            this.lblStan.Text = "Pozostało na stanie";
            this.lblStan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCenaZakupu
            // 
            this.lblCenaZakupu.Location = new System.Drawing.Point(9, 68);
            this.lblCenaZakupu.Name = "lblCenaZakupu";
            this.lblCenaZakupu.Size = new System.Drawing.Size(98, 13);
            this.lblCenaZakupu.TabIndex = 270;
            this.lblCenaZakupu.Text = "Cena zakupu";
            this.lblCenaZakupu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMarzaProcent
            // 
            this.lblMarzaProcent.Location = new System.Drawing.Point(9, 42);
            this.lblMarzaProcent.Name = "lblMarzaProcent";
            this.lblMarzaProcent.Size = new System.Drawing.Size(98, 13);
            this.lblMarzaProcent.TabIndex = 230;
            this.lblMarzaProcent.Text = "&Narzut (%)";
            this.lblMarzaProcent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMarzaKwota
            // 
            this.lblMarzaKwota.Location = new System.Drawing.Point(190, 68);
            this.lblMarzaKwota.Name = "lblMarzaKwota";
            this.lblMarzaKwota.Size = new System.Drawing.Size(97, 13);
            this.lblMarzaKwota.TabIndex = 250;
            this.lblMarzaKwota.Text = "Narzut (kwota)";
            this.lblMarzaKwota.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCenaJednostkowa
            // 
            this.lblCenaJednostkowa.Location = new System.Drawing.Point(12, 16);
            this.lblCenaJednostkowa.Name = "lblCenaJednostkowa";
            this.lblCenaJednostkowa.Size = new System.Drawing.Size(94, 13);
            this.lblCenaJednostkowa.TabIndex = 190;
            this.lblCenaJednostkowa.Text = "&Cena sprzedaży";
            this.lblCenaJednostkowa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCenaJednostkowa
            // 
            this.txtCenaJednostkowa.BackColor = System.Drawing.SystemColors.Window;
            this.txtCenaJednostkowa.BindIfNotEnabled = true;
            this.txtCenaJednostkowa.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtCenaJednostkowa.CustomBinder = null;
            this.txtCenaJednostkowa.FormatError = false;
            this.txtCenaJednostkowa.Location = new System.Drawing.Point(112, 13);
            this.txtCenaJednostkowa.Mandatory = false;
            this.txtCenaJednostkowa.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtCenaJednostkowa.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCenaJednostkowa.Name = "txtCenaJednostkowa";
            this.txtCenaJednostkowa.Precision = 0;
            this.txtCenaJednostkowa.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCenaJednostkowa.Size = new System.Drawing.Size(63, 20);
            this.txtCenaJednostkowa.TabIndex = 0;
            this.txtCenaJednostkowa.Tag = "CenaJednostkowa";
            this.txtCenaJednostkowa.Text = "0";
            this.txtCenaJednostkowa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCenaJednostkowa.ToolTip = null;
            this.txtCenaJednostkowa.ToolTipDuration = 3000;
            this.txtCenaJednostkowa.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCenaJednostkowa.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCenaJednostkowa.TextChanged += new System.EventHandler(this.txtCenaJednostkowa_TextChanged);
            this.txtCenaJednostkowa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            this.txtCenaJednostkowa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbCenaJednostkowa_KeyUp);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(215, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 1000;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(301, 5);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(80, 23);
            this.btnAnuluj.TabIndex = 1010;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // txtCenaZakupu
            // 
            this.txtCenaZakupu.Location = new System.Drawing.Point(112, 65);
            this.txtCenaZakupu.Name = "txtCenaZakupu";
            this.txtCenaZakupu.ReadOnly = true;
            this.txtCenaZakupu.Size = new System.Drawing.Size(63, 20);
            this.txtCenaZakupu.TabIndex = 4;
            this.txtCenaZakupu.TabStop = false;
            this.txtCenaZakupu.Text = "0";
            this.txtCenaZakupu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtMarzaProcent
            // 
            this.txtMarzaProcent.Location = new System.Drawing.Point(112, 39);
            this.txtMarzaProcent.Name = "txtMarzaProcent";
            this.txtMarzaProcent.Size = new System.Drawing.Size(62, 20);
            this.txtMarzaProcent.TabIndex = 2;
            this.txtMarzaProcent.Text = "0";
            this.txtMarzaProcent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMarzaProcent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            this.txtMarzaProcent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbMarzaProcent_KeyUp);
            // 
            // txtMarzaKwota
            // 
            this.txtMarzaKwota.Location = new System.Drawing.Point(293, 65);
            this.txtMarzaKwota.Name = "txtMarzaKwota";
            this.txtMarzaKwota.Size = new System.Drawing.Size(71, 20);
            this.txtMarzaKwota.TabIndex = 5;
            this.txtMarzaKwota.Text = "0";
            this.txtMarzaKwota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMarzaKwota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            this.txtMarzaKwota.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbMarzaKwota_KeyUp);
            // 
            // grpCena
            // 
            this.grpCena.Controls.Add(this.txtNetGrossSellPrice);
            this.grpCena.Controls.Add(this.lblNetGrossSellPrice);
            this.grpCena.Controls.Add(this.txtRabat);
            this.grpCena.Controls.Add(this.lblRabat);
            this.grpCena.Controls.Add(this.lblCenaZakupu);
            this.grpCena.Controls.Add(this.lblMarzaKwota);
            this.grpCena.Controls.Add(this.txtCenaJednostkowa);
            this.grpCena.Controls.Add(this.txtMarzaKwota);
            this.grpCena.Controls.Add(this.lblCenaJednostkowa);
            this.grpCena.Controls.Add(this.lblMarzaProcent);
            this.grpCena.Controls.Add(this.txtMarzaProcent);
            this.grpCena.Controls.Add(this.txtCenaZakupu);
            this.grpCena.Location = new System.Drawing.Point(3, 340);
            this.grpCena.Name = "grpCena";
            this.grpCena.Size = new System.Drawing.Size(387, 93);
            this.grpCena.TabIndex = 5;
            this.grpCena.TabStop = false;
            this.grpCena.Text = "Cena";
            // 
            // txtNetGrossSellPrice
            // 
            this.txtNetGrossSellPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetGrossSellPrice.BindIfNotEnabled = true;
            this.txtNetGrossSellPrice.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtNetGrossSellPrice.CustomBinder = null;
            this.txtNetGrossSellPrice.FormatError = false;
            this.txtNetGrossSellPrice.Location = new System.Drawing.Point(293, 13);
            this.txtNetGrossSellPrice.Mandatory = false;
            this.txtNetGrossSellPrice.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtNetGrossSellPrice.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtNetGrossSellPrice.Name = "txtNetGrossSellPrice";
            this.txtNetGrossSellPrice.Precision = 0;
            this.txtNetGrossSellPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtNetGrossSellPrice.Size = new System.Drawing.Size(71, 20);
            this.txtNetGrossSellPrice.TabIndex = 1;
            this.txtNetGrossSellPrice.Text = "0";
            this.txtNetGrossSellPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNetGrossSellPrice.ToolTip = null;
            this.txtNetGrossSellPrice.ToolTipDuration = 3000;
            this.txtNetGrossSellPrice.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtNetGrossSellPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtNetGrossSellPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNetGrossSellPrice_KeyUp);
            // 
            // lblNetGrossSellPrice
            // 
            this.lblNetGrossSellPrice.Location = new System.Drawing.Point(190, 16);
            this.lblNetGrossSellPrice.Name = "lblNetGrossSellPrice";
            this.lblNetGrossSellPrice.Size = new System.Drawing.Size(97, 13);
            this.lblNetGrossSellPrice.TabIndex = 281;
            this.lblNetGrossSellPrice.Text = "Cena sprz. netto:";
            this.lblNetGrossSellPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRabat
            // 
            this.txtRabat.BackColor = System.Drawing.SystemColors.Window;
            this.txtRabat.BindIfNotEnabled = true;
            this.txtRabat.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRabat.CustomBinder = null;
            this.txtRabat.FormatError = false;
            this.txtRabat.Location = new System.Drawing.Point(293, 39);
            this.txtRabat.Mandatory = false;
            this.txtRabat.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.txtRabat.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtRabat.Name = "txtRabat";
            this.txtRabat.Precision = 0;
            this.txtRabat.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRabat.Size = new System.Drawing.Size(71, 20);
            this.txtRabat.TabIndex = 3;
            this.txtRabat.Text = "0";
            this.txtRabat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRabat.ToolTip = null;
            this.txtRabat.ToolTipDuration = 3000;
            this.txtRabat.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtRabat.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtRabat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRabat_KeyUp);
            // 
            // lblRabat
            // 
            this.lblRabat.Location = new System.Drawing.Point(190, 42);
            this.lblRabat.Name = "lblRabat";
            this.lblRabat.Size = new System.Drawing.Size(97, 13);
            this.lblRabat.TabIndex = 210;
            this.lblRabat.Text = "&Rabat (%)";
            this.lblRabat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorP
            // 
            this.errorP.BlinkRate = 2000;
            this.errorP.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorP.ContainerControl = this;
            // 
            // warningP
            // 
            this.warningP.ContainerControl = this;
            this.warningP.Icon = ((System.Drawing.Icon)(resources.GetObject("warningP.Icon")));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grpTowar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpIlosc, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.grpCena, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.grpLocations, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.uxDedicatedFields, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.grpPriceLists, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.uxDeliveries, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.grpCurrencyPrice, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(396, 467);
            this.tableLayoutPanel1.TabIndex = 1011;
            // 
            // grpTowar
            // 
            this.grpTowar.Controls.Add(this.lormenexArticles);
            this.grpTowar.Controls.Add(this.btnSzukajTowaru);
            this.grpTowar.Controls.Add(lblKodKreskowy);
            this.grpTowar.Controls.Add(lblNazwa);
            this.grpTowar.Controls.Add(this.txtKodKreskowy);
            this.grpTowar.Location = new System.Drawing.Point(3, 3);
            this.grpTowar.Name = "grpTowar";
            this.grpTowar.Size = new System.Drawing.Size(387, 73);
            this.grpTowar.TabIndex = 0;
            this.grpTowar.TabStop = false;
            this.grpTowar.Text = "Wybór towaru";
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(101, 16);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = -2147483648;
            this.lormenexArticles.Size = new System.Drawing.Size(245, 21);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 30;
            this.lormenexArticles.Tag = "IDTowaru";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            this.lormenexArticles.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexArticles_FocusLeave);
            // 
            // btnSzukajTowaru
            // 
            this.btnSzukajTowaru.Location = new System.Drawing.Point(352, 14);
            this.btnSzukajTowaru.Name = "btnSzukajTowaru";
            this.btnSzukajTowaru.Size = new System.Drawing.Size(29, 23);
            this.btnSzukajTowaru.TabIndex = 40;
            this.btnSzukajTowaru.Text = "...";
            this.btnSzukajTowaru.UseVisualStyleBackColor = true;
            this.btnSzukajTowaru.Click += new System.EventHandler(this.btnSzukajTowaru_Click);
            // 
            // txtKodKreskowy
            // 
            this.txtKodKreskowy.Location = new System.Drawing.Point(101, 43);
            this.txtKodKreskowy.Name = "txtKodKreskowy";
            this.txtKodKreskowy.Size = new System.Drawing.Size(245, 20);
            this.txtKodKreskowy.TabIndex = 60;
            this.txtKodKreskowy.Tag = "";
            this.txtKodKreskowy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKodKreskowy_KeyPress);
            this.txtKodKreskowy.Leave += new System.EventHandler(this.txtKodKreskowy_Leave);
            // 
            // grpIlosc
            // 
            this.grpIlosc.Controls.Add(this.lblReserved);
            this.grpIlosc.Controls.Add(this.txtReserved);
            this.grpIlosc.Controls.Add(this.txtUwagi);
            this.grpIlosc.Controls.Add(this.lblStanMinimalny);
            this.grpIlosc.Controls.Add(this.lblStan);
            this.grpIlosc.Controls.Add(this.txtIlosc);
            this.grpIlosc.Controls.Add(lblIlosc);
            this.grpIlosc.Controls.Add(this.txtWartosc);
            this.grpIlosc.Controls.Add(lblUwagi);
            this.grpIlosc.Controls.Add(this.txtStan);
            this.grpIlosc.Controls.Add(this.lblWartosc);
            this.grpIlosc.Controls.Add(this.lblJM);
            this.grpIlosc.Location = new System.Drawing.Point(3, 128);
            this.grpIlosc.Name = "grpIlosc";
            this.grpIlosc.Size = new System.Drawing.Size(387, 114);
            this.grpIlosc.TabIndex = 2;
            this.grpIlosc.TabStop = false;
            this.grpIlosc.Text = "Ilość";
            // 
            // lblReserved
            // 
            this.lblReserved.Location = new System.Drawing.Point(186, 19);
            this.lblReserved.Name = "lblReserved";
            this.lblReserved.Size = new System.Drawing.Size(101, 13);
            this.lblReserved.TabIndex = 171;
            this.lblReserved.Text = "Zarezerwowano:";
            this.lblReserved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReserved
            // 
            this.txtReserved.BackColor = System.Drawing.SystemColors.Control;
            this.txtReserved.BindIfNotEnabled = true;
            this.txtReserved.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtReserved.CustomBinder = null;
            this.txtReserved.FormatError = false;
            this.txtReserved.Location = new System.Drawing.Point(293, 16);
            this.txtReserved.Mandatory = false;
            this.txtReserved.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtReserved.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtReserved.Name = "txtReserved";
            this.txtReserved.Precision = 0;
            this.txtReserved.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtReserved.ReadOnly = true;
            this.txtReserved.Size = new System.Drawing.Size(71, 20);
            this.txtReserved.TabIndex = 172;
            this.txtReserved.TabStop = false;
            this.txtReserved.Text = "0";
            this.txtReserved.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtReserved.ToolTip = null;
            this.txtReserved.ToolTipDuration = 3000;
            this.txtReserved.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReserved.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // txtUwagi
            // 
            this.txtUwagi.Location = new System.Drawing.Point(113, 68);
            this.txtUwagi.Name = "txtUwagi";
            this.txtUwagi.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtUwagi.Size = new System.Drawing.Size(251, 40);
            this.txtUwagi.TabIndex = 170;
            this.txtUwagi.Tag = "Uwagi";
            this.txtUwagi.Text = "";
            // 
            // lblStanMinimalny
            // 
            this.lblStanMinimalny.AutoSize = true;
            this.lblStanMinimalny.BackColor = System.Drawing.Color.Yellow;
            this.lblStanMinimalny.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStanMinimalny.Location = new System.Drawing.Point(113, 0);
            this.lblStanMinimalny.Name = "lblStanMinimalny";
            this.lblStanMinimalny.Size = new System.Drawing.Size(194, 15);
            this.lblStanMinimalny.TabIndex = 100;
            this.lblStanMinimalny.Text = "UWAGA: Przekroczony stan minimalny!";
            this.lblStanMinimalny.Visible = false;
            // 
            // txtIlosc
            // 
            this.txtIlosc.BackColor = System.Drawing.SystemColors.Window;
            this.txtIlosc.BindIfNotEnabled = true;
            this.txtIlosc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtIlosc.CustomBinder = null;
            this.txtIlosc.FormatError = false;
            this.txtIlosc.Location = new System.Drawing.Point(112, 42);
            this.txtIlosc.Mandatory = false;
            this.txtIlosc.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtIlosc.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtIlosc.Name = "txtIlosc";
            this.txtIlosc.Precision = 0;
            this.txtIlosc.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtIlosc.Size = new System.Drawing.Size(63, 20);
            this.txtIlosc.TabIndex = 120;
            this.txtIlosc.Tag = "Ilosc";
            this.txtIlosc.Text = "0";
            this.txtIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIlosc.ToolTip = null;
            this.txtIlosc.ToolTipDuration = 3000;
            this.txtIlosc.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtIlosc.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtIlosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            this.txtIlosc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIlosc_KeyUp);
            this.txtIlosc.Leave += new System.EventHandler(this.txtIlosc_Leave);
            // 
            // txtWartosc
            // 
            this.txtWartosc.Location = new System.Drawing.Point(293, 42);
            this.txtWartosc.Name = "txtWartosc";
            this.txtWartosc.Size = new System.Drawing.Size(71, 20);
            this.txtWartosc.TabIndex = 150;
            this.txtWartosc.Text = "0";
            this.txtWartosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWartosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIlosc_KeyPress);
            this.txtWartosc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbWartosc_KeyUp);
            // 
            // txtStan
            // 
            this.txtStan.Location = new System.Drawing.Point(113, 16);
            this.txtStan.Name = "txtStan";
            this.txtStan.ReadOnly = true;
            this.txtStan.Size = new System.Drawing.Size(62, 20);
            this.txtStan.TabIndex = 90;
            this.txtStan.TabStop = false;
            this.txtStan.Text = "0";
            this.txtStan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWartosc
            // 
            this.lblWartosc.Location = new System.Drawing.Point(215, 45);
            this.lblWartosc.Name = "lblWartosc";
            this.lblWartosc.Size = new System.Drawing.Size(72, 13);
            this.lblWartosc.TabIndex = 140;
            this.lblWartosc.Text = "&Wartość";
            this.lblWartosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblJM
            // 
            this.lblJM.AutoSize = true;
            this.lblJM.Location = new System.Drawing.Point(181, 45);
            this.lblJM.Name = "lblJM";
            this.lblJM.Size = new System.Drawing.Size(0, 13);
            this.lblJM.TabIndex = 130;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnSaveAndPrint);
            this.pnlBottom.Controls.Add(this.btnSerials);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnAnuluj);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(3, 433);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(390, 31);
            this.pnlBottom.TabIndex = 6;
            // 
            // btnSaveAndPrint
            // 
            this.btnSaveAndPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAndPrint.Location = new System.Drawing.Point(100, 5);
            this.btnSaveAndPrint.Name = "btnSaveAndPrint";
            this.btnSaveAndPrint.Size = new System.Drawing.Size(99, 23);
            this.btnSaveAndPrint.TabIndex = 1012;
            this.btnSaveAndPrint.Text = "Zapisz i drukuj";
            this.btnSaveAndPrint.UseVisualStyleBackColor = true;
            this.btnSaveAndPrint.Click += new System.EventHandler(this.btnSaveAndPrint_Click);
            // 
            // btnSerials
            // 
            this.btnSerials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSerials.Location = new System.Drawing.Point(3, 5);
            this.btnSerials.Name = "btnSerials";
            this.btnSerials.Size = new System.Drawing.Size(94, 23);
            this.btnSerials.TabIndex = 1011;
            this.btnSerials.Text = "Numery Seryjne";
            this.btnSerials.UseVisualStyleBackColor = true;
            this.btnSerials.Click += new System.EventHandler(this.btnSerials_Click);
            // 
            // grpLocations
            // 
            this.grpLocations.Controls.Add(this.lormenexLocation);
            this.grpLocations.Controls.Add(this.lblLocation);
            this.grpLocations.Location = new System.Drawing.Point(3, 82);
            this.grpLocations.Name = "grpLocations";
            this.grpLocations.Size = new System.Drawing.Size(387, 40);
            this.grpLocations.TabIndex = 1;
            this.grpLocations.TabStop = false;
            // 
            // lormenexLocation
            // 
            this.lormenexLocation.AutoLinkItemAndAccountColumns = false;
            this.lormenexLocation.BindIfNotEnabled = true;
            this.lormenexLocation.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexLocation.CustomBinder = null;
            this.lormenexLocation.DynamicGrid = null;
            this.lormenexLocation.FiltersTable = "Filters";
            this.lormenexLocation.GridSettingsTable = "GridSettings";
            this.lormenexLocation.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexLocation.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexLocation.IdColumn = null;
            this.lormenexLocation.Location = new System.Drawing.Point(161, 13);
            this.lormenexLocation.Mandatory = false;
            this.lormenexLocation.Name = "lormenexLocation";
            this.lormenexLocation.NameColumn = null;
            this.lormenexLocation.ReadOnly = false;
            this.lormenexLocation.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexLocation.SelectedID = -2147483648;
            this.lormenexLocation.Size = new System.Drawing.Size(203, 23);
            this.lormenexLocation.SqlConnectionString = null;
            this.lormenexLocation.SqlParameters = null;
            this.lormenexLocation.SqlQuery = null;
            this.lormenexLocation.TabIndex = 66;
            this.lormenexLocation.Tag = "IDWarehouseLocation";
            this.lormenexLocation.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexLocation_SelectedItemChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(9, 16);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(146, 13);
            this.lblLocation.TabIndex = 64;
            this.lblLocation.Text = "&Lokalizacja magazynowa";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uxDedicatedFields
            // 
            this.uxDedicatedFields.AllowMoveToTab = false;
            this.uxDedicatedFields.AllowResizeParentWindow = true;
            this.uxDedicatedFields.AutoLayoutParentForm = true;
            this.uxDedicatedFields.AutoScroll = true;
            this.uxDedicatedFields.AutoScrollLayoutPanel = false;
            this.uxDedicatedFields.AutoSpan = true;
            this.uxDedicatedFields.BackColor = System.Drawing.SystemColors.Control;
            this.uxDedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDedicatedFields.DocumentType = null;
            this.uxDedicatedFields.IsDedFieldsTabbed = false;
            this.uxDedicatedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.uxDedicatedFields.ItemGroup = null;
            this.uxDedicatedFields.Label = null;
            this.uxDedicatedFields.Location = new System.Drawing.Point(3, 439);
            this.uxDedicatedFields.MinLabelWidth = 76;
            this.uxDedicatedFields.Name = "uxDedicatedFields";
            this.uxDedicatedFields.RowID = -1;
            this.uxDedicatedFields.Size = new System.Drawing.Size(390, 2);
            this.uxDedicatedFields.TabIndex = 5;
            this.uxDedicatedFields.Table = "ElementRuchuMagazynowego";
            this.uxDedicatedFields.UseTableLayout = false;
            // 
            // grpPriceLists
            // 
            this.grpPriceLists.Controls.Add(this.cmbPriceList);
            this.grpPriceLists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPriceLists.Location = new System.Drawing.Point(3, 248);
            this.grpPriceLists.Name = "grpPriceLists";
            this.grpPriceLists.Size = new System.Drawing.Size(390, 40);
            this.grpPriceLists.TabIndex = 3;
            this.grpPriceLists.TabStop = false;
            this.grpPriceLists.Text = "Cennik";
            this.grpPriceLists.Visible = false;
            // 
            // cmbPriceList
            // 
            this.cmbPriceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceList.FormattingEnabled = true;
            this.cmbPriceList.Location = new System.Drawing.Point(112, 13);
            this.cmbPriceList.Name = "cmbPriceList";
            this.cmbPriceList.Size = new System.Drawing.Size(252, 21);
            this.cmbPriceList.TabIndex = 0;
            this.cmbPriceList.SelectedIndexChanged += new System.EventHandler(this.cmbPriceList_SelectedIndexChanged);
            // 
            // uxDeliveries
            // 
            this.uxDeliveries.Amount = new decimal(new int[] { 0, 0, 0, 0 });
            this.uxDeliveries.Date = new System.DateTime(2019, 1, 5, 13, 17, 26, 668);
            this.uxDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDeliveries.Location = new System.Drawing.Point(3, 447);
            this.uxDeliveries.Name = "uxDeliveries";
            this.uxDeliveries.RecalculateWindowsHeight = false;
            this.uxDeliveries.ShowDeliveriesExclamation = true;
            this.uxDeliveries.Size = new System.Drawing.Size(390, 1);
            this.uxDeliveries.TabIndex = 7;
            this.uxDeliveries.Title = "Podgląd i wybór dostaw";
            // 
            // grpCurrencyPrice
            // 
            this.grpCurrencyPrice.Controls.Add(this.lblCurrency);
            this.grpCurrencyPrice.Controls.Add(this.txtCurrencyPrice);
            this.grpCurrencyPrice.Controls.Add(this.label1);
            this.grpCurrencyPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCurrencyPrice.Location = new System.Drawing.Point(3, 294);
            this.grpCurrencyPrice.Name = "grpCurrencyPrice";
            this.grpCurrencyPrice.Size = new System.Drawing.Size(390, 40);
            this.grpCurrencyPrice.TabIndex = 4;
            this.grpCurrencyPrice.TabStop = false;
            this.grpCurrencyPrice.Text = "Cena w walucie obcej";
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new System.Drawing.Point(180, 17);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(10, 13);
            this.lblCurrency.TabIndex = 285;
            this.lblCurrency.Text = ".";
            // 
            // txtCurrencyPrice
            // 
            this.txtCurrencyPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtCurrencyPrice.BindIfNotEnabled = true;
            this.txtCurrencyPrice.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtCurrencyPrice.CustomBinder = null;
            this.txtCurrencyPrice.FormatError = false;
            this.txtCurrencyPrice.Location = new System.Drawing.Point(111, 14);
            this.txtCurrencyPrice.Mandatory = false;
            this.txtCurrencyPrice.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtCurrencyPrice.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCurrencyPrice.Name = "txtCurrencyPrice";
            this.txtCurrencyPrice.Precision = 0;
            this.txtCurrencyPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtCurrencyPrice.Size = new System.Drawing.Size(63, 20);
            this.txtCurrencyPrice.TabIndex = 284;
            this.txtCurrencyPrice.Tag = "CurrencyPrice";
            this.txtCurrencyPrice.Text = "0";
            this.txtCurrencyPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCurrencyPrice.ToolTip = null;
            this.txtCurrencyPrice.ToolTipDuration = 3000;
            this.txtCurrencyPrice.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtCurrencyPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtCurrencyPrice.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCurrencyPrice_KeyUp);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 283;
            this.label1.Text = "&Cena sprzedaży";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // infoProvider
            // 
            this.infoProvider.ContainerControl = this;
            this.infoProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("infoProvider.Icon")));
            // 
            // frmEdycjaElementuWZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(396, 467);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DefaultButton = this.btnSaveAndPrint;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEdycjaElementuWZ";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "ElementRuchuMagazynowego";
            this.Text = "Edycja elementu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEdycjaElementuWZ_FormClosing);
            this.Load += new System.EventHandler(this.frmElementWZ_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEdycjaElementuWZ_KeyUp);
            this.grpCena.ResumeLayout(false);
            this.grpCena.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningP)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpTowar.ResumeLayout(false);
            this.grpTowar.PerformLayout();
            this.grpIlosc.ResumeLayout(false);
            this.grpIlosc.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.grpLocations.ResumeLayout(false);
            this.grpPriceLists.ResumeLayout(false);
            this.grpCurrencyPrice.ResumeLayout(false);
            this.grpCurrencyPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Label lblCenaJednostkowa;
        protected System.Windows.Forms.TextBox txtCenaZakupu;
        protected System.Windows.Forms.TextBox txtMarzaProcent;
        protected System.Windows.Forms.TextBox txtMarzaKwota;
        private System.Windows.Forms.GroupBox grpCena;
        /// <summary>
        /// Besides showing errors, its Tag serves as the failure flag for
        /// SprawdzPoprawnoscKontrolek.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorP;
        private System.Windows.Forms.ErrorProvider warningP;
        protected magazyn.Controls.LMTextBox txtCenaJednostkowa;
        private System.Windows.Forms.Label lblMarzaProcent;
        private System.Windows.Forms.Label lblMarzaKwota;
        private System.Windows.Forms.Label lblCenaZakupu;
        protected magazyn.Controls.LMTextBox txtRabat;
        private System.Windows.Forms.Label lblRabat;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpTowar;
        private System.Windows.Forms.Button btnSzukajTowaru;
        private System.Windows.Forms.TextBox txtKodKreskowy;
        private System.Windows.Forms.GroupBox grpIlosc;
        private System.Windows.Forms.Label lblStanMinimalny;
        protected magazyn.Controls.LMTextBox txtIlosc;
        protected System.Windows.Forms.TextBox txtWartosc;
        protected System.Windows.Forms.TextBox txtStan;
        private System.Windows.Forms.Label lblWartosc;
        private System.Windows.Forms.Label lblJM;
        private System.Windows.Forms.Panel pnlBottom;
        /// <summary>
        /// SelectedID is int.MinValue when nothing is chosen; negative ids above that are library
        /// groups.
        /// </summary>
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.GroupBox grpLocations;
        private magazyn.HintTextBoxNS.HintTextBox lormenexLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Button btnSerials;
        protected System.Windows.Forms.RichTextBox txtUwagi;
        private System.Windows.Forms.Label lblStan;
        private System.Windows.Forms.Button btnSaveAndPrint;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields uxDedicatedFields;
        protected magazyn.Controls.LMTextBox txtNetGrossSellPrice;
        private System.Windows.Forms.Label lblNetGrossSellPrice;
        private System.Windows.Forms.GroupBox grpPriceLists;
        private System.Windows.Forms.ComboBox cmbPriceList;
        /// <summary>
        /// Holds the delivery allocation; its Amount, Value and DeliveriesMap feed the cost
        /// recompute and the save.
        /// </summary>
        private magazyn.Controls.DocUtils.ucDeliveries uxDeliveries;
        private System.Windows.Forms.ErrorProvider infoProvider;
        private System.Windows.Forms.Label lblReserved;
        protected magazyn.Controls.LMTextBox txtReserved;
        private System.Windows.Forms.GroupBox grpCurrencyPrice;
        private System.Windows.Forms.Label lblCurrency;
        protected magazyn.Controls.LMTextBox txtCurrencyPrice;
        private System.Windows.Forms.Label label1;

        #endregion
    }
}
