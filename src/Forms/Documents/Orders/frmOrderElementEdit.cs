using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Forms.Documents.Orders
{
    /// <summary>
    /// Edits one order or offer line (OrderLines): article, quantity, VAT rate, net and gross price
    /// and remarks. A new line is inserted through OrderDAO.SaveElement on OK; an existing one is
    /// updated through the bound controls. In a foreign-currency order the prices on screen are in
    /// the order's currency and the base prices are computed with its rate.
    /// </summary>
    public partial class frmOrderElementEdit : frmDocumentElementEdit
    {
        private DateTime m_documentDate;
        private bool m_isNew;
        private OrderDAO m_dao;
        private int m_currencyID;
        private int m_currencyRate;
        private bool m_foreignCurrency;
        private bool m_recalculating;
        /// <summary>The last recomputation started from the net price (typed last), else from the gross one.</summary>
        private bool m_fromNet = Ustawienia.PricesMode == PricesModes.Netto;
        /// <summary>The item's price in the box of the prices mode, before a discount.</summary>
        private decimal m_itemPrice;

        public frmOrderElementEdit(RRM type, int docID)
            : this(type, docID, -1)
        {
        }

        public frmOrderElementEdit(RRM type, int docID, int elementID)
        {
            InitializeComponent();
            m_documentType = type;
            m_documentID = docID;
            m_elementID = elementID;
            m_isNew = elementID == -1;
            m_dao = (OrderDAO)DocumentDAOFactory.CreateDAO(type);
            m_documentDate = m_dao.GetDocumentDate(docID);
            m_currencyID = m_dao.GetCurrencyID(docID);
            m_currencyRate = m_dao.GetCurrencyRateID(docID);
            m_foreignCurrency = m_dao.IsForeignCurrencyDocument(docID, type);
        }

        private decimal PriceNet
        {
            get { return txtPriceNet.DecValue; }
        }

        private decimal PriceGross
        {
            get { return txtPriceGross.DecValue; }
        }

        /// <summary>The price in the box of the prices mode (net or gross).</summary>
        private decimal ModePrice
        {
            get { return Ustawienia.PricesMode == PricesModes.Netto ? PriceNet : PriceGross; }
            set { if (Ustawienia.PricesMode == PricesModes.Netto) txtPriceNet.Value = value; else txtPriceGross.Value = value; }
        }

        /// <summary>Supplier orders suggest the purchase price, customer orders and offers the sell price.</summary>
        private PriceTypes SuggestedPriceType
        {
            get { return m_documentType == RRM.ZamowienieDoDostawcy ? PriceTypes.RealPurchasePrice : PriceTypes.SellPrice; }
        }

        private void ReloadArticles()
        {
            lormenexArticles.ClearBind();
            lormenexArticles.BindFromFile(m_isNew ? "Towar.LORMENEXComboBiblioteka.sql" : "Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Lang", T.Language));
        }

        /// <summary>Article, VAT rate and a non-zero quantity are required; prices may not be negative.</summary>
        private bool ValidateInput()
        {
            errorP.Clear();
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                errorP.SetError(lormenexArticles, T.R("Wybierz towar"));
                return false;
            }
            if (txtAmount.DecValue == 0)
            {
                errorP.SetError(txtAmount, T.R("Podaj ilość"));
                return false;
            }
            if (cmbVat.SelectedValue == null || !(cmbVat.SelectedValue is int) || (int)cmbVat.SelectedValue == -1)
            {
                errorP.SetError(cmbVat, T.R("Wybierz stawkę VAT"));
                return false;
            }
            if (PriceNet < 0 || PriceGross < 0)
            {
                errorP.SetError(txtPriceGross, T.R("Cena nie może być ujemna"));
                return false;
            }
            try
            {
                OrderManager manager = new OrderManager(m_documentType);
                manager.ValidateQuantity(txtAmount.DecValue, lormenexArticles.SelectedID, m_elementID, m_documentID);
            }
            catch (Exception ex)
            {
                errorP.SetError(txtAmount, ex.Message);
                return false;
            }
            return true;
        }

        private void frmOrderElementEdit_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            try
            {
                T.Translate(this);
                Text = (m_isNew ? T.R("Nowa pozycja") : T.R("Edycja pozycji")) + ": " + m_dao.GetNumber(m_documentID);
                db.BindCombo(cmbVat, "VatRates.Select.sql", "IDVatRate", "Name");
                lblDiscount.Visible = cmbDiscount.Visible = m_isNew && Ustawienia.UseDiscounts && SuggestedPriceType == PriceTypes.SellPrice;
                ReloadArticles();
                if (!m_isNew)
                {
                    MyBinding.Read(this, "IDOrderLine = " + m_elementID);
                    lormenexArticles.Enabled = false;
                    if (m_foreignCurrency)
                    {
                        // The bound controls read the base prices; a foreign order is edited in
                        // its own currency.
                        OrderElement el = (OrderElement)m_dao.GetElement(m_elementID);
                        m_recalculating = true;
                        txtPriceNet.Value = el.ForeignCurrencyPriceNet;
                        txtPriceGross.Value = el.ForeignCurrencyPriceGross;
                        m_recalculating = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>A newly chosen article brings its price and VAT rate.</summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            int itemID = lormenexArticles.SelectedID;
            if (itemID == int.MinValue || !m_isNew)
                return;
            int vatID = db.SqlIntQ("SELECT IDVatRate FROM dbo.Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", itemID));
            if (vatID != -1)
                cmbVat.SelectedValue = vatID;
            decimal price = ArticlesHelper.Instance.GetArticlePrice(itemID, SuggestedPriceType, m_documentDate);
            if (price != -1)
            {
                if (m_foreignCurrency)
                    price = CurrencyHelper.Recalculate(price, Ustawienia.DefaultCurrency.ID, m_currencyID, m_currencyRate);
                ModePrice = price;
            }
            m_itemPrice = ModePrice;
            BindDiscounts(false);
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            BindDiscounts(true);
        }

        /// <summary>
        /// With "Obsługa rabatów" on, a new line of a sales order offers the discounts of its item for the
        /// order's contractor, date and quantity on the item's price (the best one picked when
        /// "Automatycznie wybieraj najkorzystniejszy rabat" is on); a new quantity recomputes them and keeps
        /// the one picked. The picked discount's price goes into the box of the prices mode.
        /// </summary>
        private void BindDiscounts(bool refresh)
        {
            if (!cmbDiscount.Visible || lormenexArticles.SelectedID == int.MinValue)
                return;
            int accountID = m_dao.GetAccountID(m_documentID);
            if (refresh)
                DiscountsHelper.RefreshCombo(cmbDiscount, lormenexArticles.SelectedID, accountID, m_documentDate, txtAmount.DecValue, m_itemPrice);
            else
                DiscountsHelper.BindCombo(cmbDiscount, lormenexArticles.SelectedID, accountID, m_documentDate, txtAmount.DecValue, m_itemPrice);
            if (cmbDiscount.SelectedItem is DiscountItem item && item.Discount != null)
                ModePrice = item.Value;
        }

        /// <summary>A discount picked gives its price, "brak" the item's price; "inny" leaves the price to be typed.</summary>
        private void cmbDiscount_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbDiscount.SelectedItem is DiscountItem item && item != DiscountItem.Other)
                ModePrice = item.Discount == null ? m_itemPrice : item.Value;
        }

        private void txtPriceNet_TextChanged(object sender, EventArgs e)
        {
            RecalculatePrices(true);
        }

        private void txtPriceGross_TextChanged(object sender, EventArgs e)
        {
            RecalculatePrices(false);
        }

        private void cmbVat_SelectedIndexChanged(object sender, EventArgs e)
        {
            RecalculatePrices(Ustawienia.PricesMode == PricesModes.Netto);
        }

        /// <summary>Computes the gross price from the net one, or the other way round.</summary>
        private void RecalculatePrices(bool fromNet)
        {
            if (m_recalculating || cmbVat.SelectedValue == null || !(cmbVat.SelectedValue is int) || (int)cmbVat.SelectedValue == -1)
                return;
            m_recalculating = true;
            m_fromNet = fromNet;
            try
            {
                if (fromNet)
                    txtPriceGross.Value = VatHelper.Instance.ToGrossByID(PriceNet, cmbVat.SelectedValue);
                else
                    txtPriceNet.Value = VatHelper.Instance.ToNettoByID(PriceGross, cmbVat.SelectedValue);
            }
            finally
            {
                m_recalculating = false;
            }
        }

        private decimal ToBase(decimal price)
        {
            return CurrencyHelper.Recalculate(price, m_currencyID, Ustawienia.DefaultCurrency.ID, m_currencyRate);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateInput())
                return;
            try
            {
                RecalculatePrices(m_fromNet);
                if (m_isNew)
                {
                    OrderElement element = (OrderElement)m_dao.CreateDocumentElement();
                    element.DocumentID = m_documentID;
                    element.ArticleID = lormenexArticles.SelectedID;
                    element.Amount = txtAmount.DecValue;
                    element.VatRateID = (int)cmbVat.SelectedValue;
                    element.PriceNet = PriceNet;
                    element.PriceGross = PriceGross;
                    if (cmbDiscount.SelectedItem is DiscountItem discount && discount.Discount != null)
                        element.DiscountID = discount.Discount.ID;
                    if (m_foreignCurrency)
                    {
                        element.ForeignCurrencyPriceNet = PriceNet;
                        element.ForeignCurrencyPriceGross = PriceGross;
                        element.PriceNet = ToBase(PriceNet);
                        element.PriceGross = ToBase(PriceGross);
                    }
                    element.Comment = txtComment.Text;
                    m_elementID = m_dao.SaveElement(element);
                }
                else
                {
                    if (MyBinding.Save(this, "IDOrderLine", m_elementID, "IDUser", Ustawienia.IdUzytkownika.ToString()) == -1)
                        return;
                    if (m_foreignCurrency)
                        m_dao.UpdateElementPrices(m_elementID, ToBase(PriceNet), ToBase(PriceGross), PriceNet, PriceGross);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (LMBindingException ex)
            {
                if (ex.Control != null)
                    errorP.SetError(ex.Control, ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać pozycji: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
