using magazyn.Logika.DAO;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Modules;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Stock, reservation and price look-ups for items (articles). Stock is counted in the item's
    /// own warehouse up to the given date.
    /// </summary>
    public class ArticlesHelper
    {
        /// <summary>
        /// A single lazily created instance; the check is not locked, so it is meant for a single
        /// thread.
        /// </summary>
        static ArticlesHelper m_instance = null;
        public static ArticlesHelper Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ArticlesHelper();

                return m_instance;
            }
        }

        private ArticlesHelper()
        {
        }

        #region Stany

        /// <summary>
        /// Quantity on stock at the given date, in the item's own warehouse.
        /// </summary>
        public decimal OnStock(int id, DateTime date)
        {
            return ArticlesDAO.Instance.OnStock(id, date);
        }

        /// <summary>
        /// Quantity of the item held in one warehouse location at the given date.
        /// </summary>
        public decimal OnStockInLocation(int id, DateTime date, int locationID)
        {
            return db.ThrowIf(db.SqlDec("Towar.IloscTowaruWLokalizacji.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@IDMagazynu", ArticlesDAO.Instance.GetArticleWarehouseID(id)),
                new SqlParameter("@IDLokalizacji", locationID),
                new SqlParameter("@DataMax", date)));
        }

        /// <summary>
        /// Quantity of one delivery element (IDElementuPZ) not yet issued at the given date.
        /// </summary>
        public decimal OnStockFormDelivery(int deliveryElementID, DateTime date)
        {
            return db.ThrowIf(db.SqlDec("ElementuRuchuMagazynowego.IloscPozostalaZDostawy.sql",
                new SqlParameter("@IDElementuPZ", deliveryElementID),
                new SqlParameter("@DataMax", date)));
        }

        /// <summary>
        /// Stock counted from the deliveries alone: what the deliveries up to the date hold less
        /// what has been issued from them (linked emissions), in the item's own warehouse.
        /// </summary>
        public decimal OnStockWithNoEmissions(int id, DateTime date)
        {
            return db.ThrowIf(db.SqlDec("Towar.StanZDostawBezWydan.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@IDMagazynu", ArticlesDAO.Instance.GetArticleWarehouseID(id)),
                new SqlParameter("@DataMax", date)));
        }

        /// <summary>
        /// Quantity on stock less what is reserved at the date (reservations count only with the
        /// reservations module active). It can be negative.
        /// </summary>
        public decimal GetAvailableAmount(int id, DateTime date)
        {
            decimal onStock = OnStock(id, date);
            if (ModuleManager.IsReservationsActive())
                onStock -= CalculateReservation(id, date);
            return onStock;
        }

        #endregion

        #region Rezerwacje

        /// <summary>
        /// Quantity reserved by reservations valid at the given date.
        /// </summary>
        public decimal CalculateReservation(int id, DateTime date)
        {
            return CalculateReservation(id, date, DateTime.MaxValue);
        }

        /// <summary>
        /// Quantity reserved by reservations overlapping the period from date to endDate.
        /// DateTime.MaxValue stands for an open end and is sent to the query as NULL.
        /// </summary>
        public decimal CalculateReservation(int id, DateTime date, DateTime endDate)
        {
            return db.ThrowIf(db.SqlDec("Towar.ReservedAmount.sql",
                new SqlParameter("@ItemID", id),
                new SqlParameter("@Date", date),
                new SqlParameter("@EndDate", endDate == DateTime.MaxValue ? (object)DBNull.Value : endDate)));
        }

        /// <summary>
        /// Quantity of the item still to be withdrawn by documents of the given type that have not
        /// issued it yet (e.g. materials of assemblies).
        /// </summary>
        public decimal CalculateWithdrawAmount(int id, RRM docType)
        {
            return db.ThrowIf(db.SqlDec("Towar.IloscDoWydania.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@DocType", (int)docType)));
        }

        #endregion

        #region Ceny

        /// <summary>
        /// Value of the given quantity taken from stock at the date, priced by the deliveries it
        /// comes from.
        /// </summary>
        public decimal GetArticleValueForAmount(int id, decimal amount, DateTime date)
        {
            return db.SqlDec("Towar.WartoscDlaIlosci.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@Ilosc", amount),
                new SqlParameter("@DataMax", date));
        }

        /// <summary>
        /// Average unit purchase price of the given quantity taken from stock (FIFO/LIFO order of
        /// deliveries); 0 for a quantity that is not positive.
        /// </summary>
        public decimal GetAverageFiloLifoPrice(int id, DateTime date, decimal amount)
        {
            if (amount <= 0)
                return 0;

            return GetArticleValueForAmount(id, amount, date) / amount;
        }

        public decimal GetArticlePrice(int id, PriceTypes priceType, DateTime date)
        {
            return GetArticlePrice(id, priceType, date, 1);
        }

        /// <summary>
        /// Suggested purchase price is the item card's purchase price, real purchase price the
        /// average price of the quantity on stock, latest purchase price the price of the most
        /// recent delivery before the date, and sell price the sell price for the quantity.
        /// </summary>
        public decimal GetArticlePrice(int id, PriceTypes priceType, DateTime date, decimal amount)
        {
            switch (priceType)
            {
                case PriceTypes.SuggestedPurchasePrice:
                    Article article = ArticlesDAO.Instance.GetArticle(id);
                    return article != null ? article.PurchasePrice : 0;

                case PriceTypes.RealPurchasePrice:
                    return GetAverageFiloLifoPrice(id, date, amount);

                case PriceTypes.LatestPurchasePrice:
                    return db.SqlDec("Towar.OstatniaCenaZakupu.sql",
                        new SqlParameter("@IDTowaru", id),
                        new SqlParameter("@DataMax", date));

                case PriceTypes.SellPrice:
                    return db.SqlDec("Towar.CenaSprzedazyDlaIlosci.sql",
                        new SqlParameter("@IDTowaru", id),
                        new SqlParameter("@Ilosc", amount),
                        new SqlParameter("@DataMax", date));
            }

            throw new ArgumentException("priceType");
        }

        /// <summary>
        /// The price a new line of the item gets on a document of the given type: the card
        /// purchase price on purchases, the sell price on sales, orders from customers, offers,
        /// rentals and reservations, and the stock price on other issues.
        /// </summary>
        public decimal GetDefaultPriceForDocument(int id, decimal amount, DateTime date, RRM docType)
        {
            if (docType.IsPurchaseRecord() || docType == RRM.ZamowienieDoDostawcy || DocHlpr.IsPositiveType(docType))
                return GetArticlePrice(id, PriceTypes.SuggestedPurchasePrice, date, amount);

            if (docType == RRM.Sprzedaz || DocHlpr.IsSellType(docType) || DocHlpr.IsRentalType(docType) || DocHlpr.IsReservationType(docType))
                return GetArticlePrice(id, PriceTypes.SellPrice, date, amount);

            if (DocHlpr.IsEmissionType(docType))
                return GetArticlePrice(id, PriceTypes.RealPurchasePrice, date, amount);

            return GetArticlePrice(id, PriceTypes.SuggestedPurchasePrice, date, amount);
        }

        /// <summary>
        /// Margin (on the sell price) from a markup (on the purchase price), both in percent:
        /// markup 25 gives margin 20. A markup of -100% or less is taken as -99.99.
        /// </summary>
        public decimal CalculateMargin(decimal markup)
        {
            if (markup <= -100)
                markup = -99.99m;
            markup /= 100;
            return (markup / (markup + 1)) * 100;
        }

        #endregion

        #region Dane towaru

        /// <summary>
        /// The first of the codes that is the barcode of an item; when none is, the first
        /// non-empty code (so the caller's search reports it as not found).
        /// </summary>
        public string GetFirstExistingItemBarcode(params string[] codes)
        {
            string first = null;
            foreach (string code in codes)
            {
                if (String.IsNullOrEmpty(code) || code.Trim().Length == 0)
                    continue;

                if (first == null)
                    first = code;

                if (ArticlesDAO.Instance.FindByBarcode(code) > 0)
                    return code;
            }

            return first ?? "";
        }

        public bool IsUnitKg(int id)
        {
            return IsUnit(id, "kg");
        }

        public bool IsUnitPcs(int id)
        {
            return IsUnit(id, "szt");
        }

        /// <summary>
        /// Compares the item's unit name without case, spaces or a trailing dot ("szt." is "szt").
        /// </summary>
        private bool IsUnit(int id, string unit)
        {
            string itemUnit = ArticlesDAO.Instance.GetArticleUnit(id);
            if (itemUnit == null)
                return false;

            return String.Equals(itemUnit.Trim().TrimEnd('.'), unit, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Names of the items, comma separated, in the order of the list.
        /// </summary>
        public string GetItemNamesAsString(List<int> ids)
        {
            List<string> names = new List<string>();
            if (ids != null)
            {
                foreach (int id in ids)
                    names.Add(ArticlesDAO.Instance.GetArticleName(id));
            }

            return ListHelper.ToString(names);
        }

        #endregion
    }
}
