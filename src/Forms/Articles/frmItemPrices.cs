/*
 * Edits one item's purchase and sell prices, one grid row per currency. Load adds a row for each
 * currency, tags it with the currency ID and fills both prices with one query each, left blank
 * where nothing is stored. Editing a purchase price fills an empty sell price from the markup or
 * margin passed to the constructor. OK saves every row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Currencies;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Sugerowane ceny towaru w walutach (tabela ItemPrices): cena zakupu i sprzedaży dla każdej
    /// waluty. Pusta cena sprzedaży liczy się z ceny zakupu i domyślnego narzutu, a gdy narzutu nie
    /// ma, z domyślnej marży towaru.
    /// </summary>
    public partial class frmItemPrices : SelvaRioForm
    {
        /// <summary>
        /// These indices must match the order of the columns added in InitializeComponent.
        /// </summary>
        private const int COL_CURRENCY = 0;
        private const int COL_PURCHASE = 1;
        private const int COL_SELL = 2;

        private readonly int m_itemID;
        private readonly decimal m_markup;
        private readonly decimal m_margin;

        public frmItemPrices(int itemID, decimal markup, decimal margin)
        {
            m_itemID = itemID;
            m_markup = markup;
            m_margin = margin;

            InitializeComponent();
            T.Translate(this);
            // The item name is added to the window title.
            Text += " - " + ArticlesDAO.Instance.GetArticleName(itemID);
        }

        private void frmItemPrices_Load(object sender, EventArgs e)
        {
            foreach (Currency currency in CurrencyDAO.Instance.GetCurrencies())
            {
                int row = grdPrices.Rows.Add(currency.ShortName,
                    PriceOrEmpty("PurchasePrice", currency.ID),
                    PriceOrEmpty("SellPrice", currency.ID));
                grdPrices.Rows[row].Tag = currency.ID;
            }
        }

        private string PriceOrEmpty(string column, int currencyID)
        {
            object value = db.SqlObjectQ("SELECT [" + column + "] FROM dbo.ItemPrices WHERE IDItem = @ItemID AND IDCurrency = @CurrID",
                db.Par("@ItemID", m_itemID), db.Par("@CurrID", currencyID));
            // A missing row and a NULL column both give an empty cell. Otherwise the value is
            // formatted with the price format.
            return value == null || value is DBNull ? "" : ((decimal)value).ToString(Fmt.FormatCeny());
        }

        /// <summary>
        /// Sell price suggested for a purchase price; 0 when neither markup nor margin is set or
        /// the margin is 100% or more.
        /// </summary>
        private decimal SuggestedSellPrice(decimal purchasePrice)
        {
            // A markup takes precedence over a margin. Purchase 80 with markup 25 gives 80 × 1.25
            // = 100, rounded to Ustawienia.MiejscaCeny places.
            if (m_markup != 0)
                return Math.Round(purchasePrice * (1 + m_markup / 100m), Ustawienia.MiejscaCeny);
            // A margin of 100 or more is skipped, because the divisor 1 - margin/100 would be zero
            // or negative. Purchase 80 with margin 20 gives 80 / 0.8 = 100.
            if (m_margin != 0 && m_margin < 100)
                return Math.Round(purchasePrice / (1 - m_margin / 100m), Ustawienia.MiejscaCeny);
            return 0;
        }

        private void grdPrices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only purchase edits trigger a suggestion. A sell price already present is never
            // overwritten, and a suggestion of 0 leaves the cell empty.
            if (e.ColumnIndex != COL_PURCHASE)
                return;

            decimal purchase;
            DataGridViewRow row = grdPrices.Rows[e.RowIndex];
            if (decimal.TryParse(Convert.ToString(row.Cells[COL_PURCHASE].Value), out purchase)
                && string.IsNullOrEmpty(Convert.ToString(row.Cells[COL_SELL].Value)))
            {
                decimal sell = SuggestedSellPrice(purchase);
                if (sell != 0)
                    row.Cells[COL_SELL].Value = sell.ToString(Fmt.FormatCeny());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in grdPrices.Rows)
                {
                    decimal purchase, sell;
                    // A blank or unparsable cell leaves 0 in the out variable, and parsing uses
                    // the current culture.
                    decimal.TryParse(Convert.ToString(row.Cells[COL_PURCHASE].Value), out purchase);
                    decimal.TryParse(Convert.ToString(row.Cells[COL_SELL].Value), out sell);
                    // Zero prices are stored as empty (SaveItemPrices passes them through Nullable).
                    ArticlesDAO.Instance.SaveItemPrices(m_itemID, (int)row.Tag, purchase, sell);
                }
                // Every currency row is saved, even rows the user did not touch.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać cen: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
