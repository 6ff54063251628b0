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

namespace magazyn.Forms.Documents.Invoices
{
    /// <summary>
    /// Edits one invoice line (InvoiceLines): article, quantity, VAT rate, net and gross price and
    /// remarks. A new line is inserted on OK; an existing one is updated through the bound controls.
    /// </summary>
    public partial class frmInvoiceElementEdit : frmDocumentElementEdit
    {
        protected RRM m_docType;
        protected DateTime m_documentDate;
        protected bool m_isNew;
        protected InvoiceDAO m_dao;
        /// <summary>Currency of the invoice; prices on screen are in it.</summary>
        protected int m_currencyID;
        /// <summary>Currency rate ID of the invoice.</summary>
        protected int m_currencyRate;
        private bool m_recalculating;
        /// <summary>The last recomputation started from the net price (typed last), else from the gross one.</summary>
        private bool m_fromNet = Ustawienia.PricesMode == PricesModes.Netto;
        /// <summary>The item's price in the box of the prices mode, before a discount.</summary>
        private decimal m_itemPrice;

        public frmInvoiceElementEdit(RRM type, int docID, DateTime date)
            : this(type, docID, date, -1)
        {
        }

        public frmInvoiceElementEdit(RRM type, int docID, DateTime date, int elementID)
        {
            InitializeComponent();
            m_docType = type;
            m_documentID = docID;
            m_documentDate = date;
            m_elementID = elementID;
            m_isNew = elementID == -1;
            m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(type);
            m_currencyID = m_dao.GetCurrencyID(docID);
            m_currencyRate = m_dao.GetCurrencyRateID(docID);
        }

        /// <summary>Net price as entered.</summary>
        protected decimal PriceNet
        {
            get { return txtPriceNet.DecValue; }
        }

        /// <summary>Gross price as entered.</summary>
        protected decimal PriceGross
        {
            get { return txtPriceGross.DecValue; }
        }

        /// <summary>The price in the box of the prices mode (net or gross).</summary>
        private decimal ModePrice
        {
            get { return Ustawienia.PricesMode == PricesModes.Netto ? PriceNet : PriceGross; }
            set { if (Ustawienia.PricesMode == PricesModes.Netto) txtPriceNet.Value = value; else txtPriceGross.Value = value; }
        }

        /// <summary>The invoice is kept in a currency other than the default one.</summary>
        protected bool IsForeignCurrencyInvoice
        {
            get { return m_dao.IsForeignCurrencyDocument(m_documentID, m_docType); }
        }

        /// <summary>Manager of the invoice's document type, for derived editors' checks.</summary>
        protected InvoiceManager InvManager
        {
            get { return (InvoiceManager)DocumentManagerFactory.CreateManager(m_docType); }
        }

        /// <summary>Price lists can be chosen for this document type.</summary>
        protected bool SupportPriceLists
        {
            get { return PriceListHelper.IsPriceListSupported(m_docType); }
        }

        /// <summary>Prices can be typed in; on a sales document only while no price list applies.</summary>
        protected virtual bool AllowEditValues()
        {
            return !cmbPriceList.Visible || cmbPriceList.SelectedItem == null || cmbPriceList.SelectedItem == PriceListComboItem.EmptyItem;
        }

        /// <summary>
        /// When true, the price not typed last is computed again from the other one at full
        /// precision before saving.
        /// </summary>
        protected virtual bool PrecisePricesOnSaving()
        {
            return true;
        }

        protected virtual void ReadDataFromDB()
        {
            MyBinding.Read(this, "IDInvoiceLine = " + m_elementID);
        }

        /// <summary>Shows the article's purchase price as a hint.</summary>
        protected virtual void InitBuyPrice(int itemID)
        {
            lblBuyPrice.Text = T.R("Cena zakupu:");
            txtBuyPrice.Value = ArticlesHelper.Instance.GetArticlePrice(itemID, PriceTypes.RealPurchasePrice, m_documentDate);
        }

        protected virtual void ReloadArticles()
        {
            lormenexArticles.ClearBind();
            lormenexArticles.BindFromFile(m_isNew ? "Towar.LORMENEXComboBibliotekaFV.sql" : "Towar.LORMENEXArticlesNoArchiveFV.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Lang", T.Language),
                new SqlParameter("@Date", m_documentDate));
        }

        /// <summary>Article, VAT rate and a non-zero quantity are required; prices may not be negative.</summary>
        protected virtual bool ValidateInput()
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
            if (cmbVat.SelectedValue == null)
            {
                errorP.SetError(cmbVat, T.R("Wybierz stawkę VAT"));
                return false;
            }
            if (PriceNet < 0 || PriceGross < 0)
            {
                errorP.SetError(txtPriceGross, T.R("Cena nie może być ujemna"));
                return false;
            }
            return true;
        }

        private void frmInvoiceElementEdit_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            try
            {
                T.Translate(this);
                Text = (m_isNew ? T.R("Nowa pozycja") : T.R("Edycja pozycji")) + ": " + m_dao.GetNumber(m_documentID);
                db.BindCombo(cmbVat, "VatRates.Select.sql", "IDVatRate", "Name");
                lblPriceList.Visible = cmbPriceList.Visible = false;
                lblDiscount.Visible = cmbDiscount.Visible = m_isNew && Ustawienia.UseDiscounts && m_docType.IsSalesRecord();
                ReloadArticles();
                if (!m_isNew)
                {
                    ReadDataFromDB();
                    lormenexArticles.Enabled = false;
                }
                txtPriceNet.Enabled = txtPriceGross.Enabled = AllowEditValues();
                if (lormenexArticles.SelectedID != int.MinValue)
                    InitBuyPrice(lormenexArticles.SelectedID);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>A newly chosen article brings its VAT rate and its price for the invoice: the purchase price on a purchase invoice, else the sell price.</summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            int itemID = lormenexArticles.SelectedID;
            if (itemID == int.MinValue)
                return;
            InitBuyPrice(itemID);
            if (!m_isNew)
                return;
            int vatID = db.SqlIntQ("SELECT IDVatRate FROM dbo.Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", itemID));
            if (vatID != -1)
                cmbVat.SelectedValue = vatID;
            decimal price = ArticlesHelper.Instance.GetDefaultPriceForDocument(itemID, 1, m_documentDate, m_docType);
            if (price != -1)
            {
                if (IsForeignCurrencyInvoice)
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
        /// With "Obsługa rabatów" on, a new line of a sales invoice offers the discounts of its item for the
        /// invoice's contractor, date and quantity on the item's price (the best one picked when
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
            if (m_recalculating || cmbVat.SelectedValue == null || !(cmbVat.SelectedValue is int))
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateInput())
                return;
            try
            {
                if (PrecisePricesOnSaving())
                    RecalculatePrices(m_fromNet);
                if (m_isNew)
                {
                    InvoiceElement element = (InvoiceElement)m_dao.CreateDocumentElement();
                    element.DocumentID = m_documentID;
                    element.ArticleID = lormenexArticles.SelectedID;
                    element.Amount = txtAmount.DecValue;
                    element.VatRateID = (int)cmbVat.SelectedValue;
                    element.PriceNet = PriceNet;
                    element.PriceGross = PriceGross;
                    if (IsForeignCurrencyInvoice)
                    {
                        element.ForeignCurrencyPriceNet = PriceNet;
                        element.ForeignCurrencyPriceGross = PriceGross;
                        element.PriceNet = CurrencyHelper.Recalculate(PriceNet, m_currencyID, Ustawienia.DefaultCurrency.ID, m_currencyRate);
                        element.PriceGross = CurrencyHelper.Recalculate(PriceGross, m_currencyID, Ustawienia.DefaultCurrency.ID, m_currencyRate);
                    }
                    element.Discount = 0;
                    if (cmbDiscount.SelectedItem is DiscountItem discount && discount.Discount != null)
                        element.DiscountID = discount.Discount.ID;
                    element.Comment = txtComment.Text;
                    m_elementID = m_dao.SaveElement(element);
                }
                else if (MyBinding.Save(this, "IDInvoiceLine", m_elementID, "IDUser", Ustawienia.IdUzytkownika.ToString()) == -1)
                {
                    return;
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
