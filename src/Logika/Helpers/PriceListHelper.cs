using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Prices;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Price lists on documents: the price list combo of a document line and the recalculation
    /// of lines when the document's contractor changes.
    /// </summary>
    public static class PriceListHelper
    {
        /// <summary>
        /// Document types whose lines can take prices from a contractor's price list: deliveries,
        /// sales, rentals, invoices and orders.
        /// </summary>
        public static bool IsPriceListSupported(RRM docType)
        {
            return docType == RRM.Dostawa
                || docType == RRM.Sprzedaz
                || docType == RRM.Wypozyczenie
                || DocHlpr.IsInvoiceType(docType)
                || DocHlpr.IsOrderType(docType);
        }

        /// <summary>
        /// Lines whose price should follow the new contractor's price list: the lines of items on
        /// that list, when the list is in the given currency and differs from the old contractor's
        /// list. Empty when the new contractor has no price list.
        /// </summary>
        public static List<DocumentElement> SelectDocumentElementsToBeRecalculated(int oldAccountID, int newAccountID, List<DocumentElement> elements, int currencyID)
        {
            List<DocumentElement> result = new List<DocumentElement>();
            if (elements == null || newAccountID < 0)
                return result;

            int newPriceListID = ContractorDAO.Instance.GetPriceList(newAccountID);
            if (newPriceListID == -1)
                return result;

            int oldPriceListID = oldAccountID < 0 ? -1 : ContractorDAO.Instance.GetPriceList(oldAccountID);
            if (oldPriceListID == newPriceListID)
                return result;

            if (PriceListsDAO.Instance.GetCurrencyID(newPriceListID) != currencyID)
                return result;

            foreach (DocumentElement el in elements)
            {
                if (el.ArticleID > 0 && PriceListsDAO.Instance.ExistsItemOnList(newPriceListID, el.ArticleID))
                    result.Add(el);
            }

            return result;
        }

        /// <summary>
        /// Fills the combo with the "no price list" entry and one entry for each price list of the
        /// given type, in the document's currency, that prices the item. The price of an entry
        /// is net or gross as the prices mode is. Selected is the entry of the contractor's price
        /// list or, in choice mode (an existing line), the entry whose price is the line's current
        /// price; otherwise the empty entry.
        /// </summary>
        public static void BindCombo(ComboBox combo, DocumentDAO dao, Document doc, int itemID, Price currentPrice, bool choiceMode, PriceListTypes type)
        {
            List<PriceListComboItem> items = new List<PriceListComboItem>();
            items.Add(PriceListComboItem.EmptyItem);
            PriceListComboItem selected = PriceListComboItem.EmptyItem;

            int accountPriceListID = -1;
            if (doc != null)
            {
                int accountID = dao != null ? dao.GetAccountID(doc.ID) : doc.ContractorID;
                if (accountID >= 0)
                    accountPriceListID = ContractorDAO.Instance.GetPriceList(accountID);
            }

            bool isNet = Ustawienia.IsPricesModeNet;
            List<int> priceListIDs = new List<int>();
            using (dbReader r = new dbReader("PriceLists.SelectForItem.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@Lang", T.Language)))
            {
                while (r.Read())
                {
                    int priceListID = r.ColumnInt("IDPriceList");
                    if (!priceListIDs.Contains(priceListID))
                        priceListIDs.Add(priceListID);
                }
            }

            foreach (int priceListID in priceListIDs)
            {
                if (PriceListsDAO.Instance.GetPriceListType(priceListID) != type)
                    continue;

                if (doc != null && PriceListsDAO.Instance.GetCurrencyID(priceListID) != doc.CurrencyID)
                    continue;

                Price price = PriceListsDAO.Instance.GetPrice(priceListID, itemID, true);
                if (price == Price.Empty)
                    continue;

                decimal value = isNet ? price.Net : price.Gross;
                PriceListComboItem item = new PriceListComboItem(priceListID, PriceListsDAO.Instance.GetName(priceListID), value, isNet, false);
                items.Add(item);

                if (choiceMode)
                {
                    if (currentPrice != null && selected == PriceListComboItem.EmptyItem && currentPrice.Compare(value, isNet))
                        selected = item;
                }
                else if (priceListID == accountPriceListID)
                {
                    selected = item;
                }
            }

            combo.DataSource = null;
            combo.Items.Clear();
            combo.Items.AddRange(items.ToArray());
            combo.SelectedItem = selected;
        }
    }
}
