/*
 * Builds lists of deliveries, and maps from delivery element ID to amount, from the deliveries
 * grid or from stored SQL queries run through dbReader. It also orders grid rows by the configured
 * calculating mode, groups issue amounts by warehouse location and reads a remaining amount limit
 * for a delivery. The maps key each delivery by its element ID (the grid's COL_ID column or
 * Delivery.Id). Reshuffle, MapFromList and ToDeliveryMapForItem convert between those maps and
 * Delivery lists. FromLibrary is the method that allocates quantities: it walks each article's
 * deliveries in query order and takes from each until the need is covered. Apart from
 * RowsComparer, the methods are static and keep no state of their own; they rely on the database,
 * the current warehouse and DAO singletons.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Items;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using magazyn.GUS.BIR;

namespace magazyn.Logika.Helpers
{
    public class DeliveryUtils
    {
        /// <summary>
        /// Converts every row, and an empty grid or one with no columns gives an empty list. ID,
        /// price and amount cells are cast directly, so a null or wrongly typed cell throws. Any
        /// such error is traced in full and rethrown as a plain Exception carrying only its
        /// message; the expiry date gets db.ERROR_DATE as its fallback.
        /// </summary>
        public static List<Delivery> FromGrid(DataGridView grid)
        {
            List<Delivery> ret = new List<Delivery>();
            if (grid.Rows.Count == 0 || grid.Columns.Count == 0)
                return ret;

            try
            {
                foreach (DataGridViewRow row in grid.Rows)
                    ret.Add(new Delivery
                    (
                        (int)row.Cells[Delivery.COL_ID].Value,
                        row.Cells[Delivery.COL_NR_DOKUMENTU].Value?.ToString() ?? "",
                        TypeHelper.ToDateTime(row.Cells[Delivery.COL_DATA_DOKUMENTU].Value),
                        row.Cells[Delivery.COL_SERIA].Value?.ToString() ?? "",
                        TypeHelper.ToDateTime(row.Cells[Delivery.COL_DATA_WAZNOSC].Value, db.ERROR_DATE),
                        (decimal)row.Cells[Delivery.COL_CENA].Value,
                        (decimal)row.Cells[Delivery.COL_EDYCJA].Value,
                        (decimal)row.Cells[Delivery.COL_ILOSC].Value
                    ));
            }
            catch (Exception ex)
            {
                Trace.TraceError("Delivery.FromGrid: Niepoprawna struktura grid-a 'Dostawy':" + ex);
                throw new Exception("Wrong structure of 'Deliveries' grid: " + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// A locationID of -1 means no location filter, so FromLibrary runs the article-wide query.
        /// </summary>
        public static List<Delivery> FromLibrary(int libraryID, decimal libAmount, DateTime documentDate)
        {
            return FromLibrary(libraryID, libAmount, documentDate, -1);
        }

        /**
         * @brief: Tworzone przy realizacji biblioteki
         */
        public static List<Delivery> FromLibrary(int libraryID, decimal libAmount, DateTime documentDate, int locationID)
        {
            // Allocates stock for a library ordered libAmount times; each element needs libAmount
            // × element.Amount of its article, taken from that article's deliveries in query
            // order. Services, zero needs and serial-tracked articles with a fractional need are
            // left out without error. An article whose deliveries do not cover its need makes the
            // whole call throw.
            var articlesDAO = ArticlesDAO.Instance;
            var lDAO = LibraryDAO.Instance;
            var snDAO = SerialNumbersDAO.Instance;
            var elements = lDAO.GetLibraryElements(libraryID);

            var deliveryList = new List<Delivery>();
            foreach (var element in elements)
            {
                int articleID = element.ArticleID;
                if (ArticlesDAO.Instance.IsService(articleID))
                    continue;
                // For example, libAmount 3 and element.Amount 2.5 give a need of 7.5.
                decimal neededAmount = libAmount * element.Amount;
                if (neededAmount == 0)
                    continue;

                bool requireSerials = snDAO.RequireSerials(articleID);
                // Serial numbers come in whole units, so a need such as 7.5 cannot be served and
                // the element is skipped.
                if (requireSerials && neededAmount != Math.Floor(neededAmount))
                    continue;

                string articleName = articlesDAO.GetArticleName(articleID);

                string SQL = "ElementuRuchuMagazynowego.DeliveriesForArticle.sql";
                // The same four parameters go to either file, so the article-wide query also
                // receives @LocationID, with -1.
                if (locationID != -1)
                    SQL = "ElementuRuchuMagazynowego.DeliveriesForArticleInLoc.sql";

                using (dbReader reader = new dbReader(SQL, new[]
                {
                    new SqlParameter("@Date",documentDate),
                    new SqlParameter("@LocationID",locationID),
                    new SqlParameter("@ArticleID",articleID),
                    new SqlParameter("@WarehouseID",Magazyny.AktualnyMagazyn.Id),
                }))
                {
                    while (reader.Read())
                    {
                        decimal available = reader.ColumnDec("ilosc");
                        Delivery delivery = null;
                        // Greedy take: with a need of 7 and rows offering 5 and 4, the first
                        // delivery is used fully (amount 5, available 5) and the need drops to 2.
                        // The second delivery then gives amount 2 of its 4 available, leaving a
                        // need of 0.
                        if (neededAmount >= available)
                        {
                            neededAmount -= available;
                            delivery = new Delivery(
                                articleID,
                                articleName,
                                reader.ColumnInt("IDElementuPZ"),
                                reader.Column("NrDokumentu"),
                                reader.ColumnDate("DataDokumentu"),
                                reader.Column("NumerSerii"),
                                reader.ColumnDate("DataWaznosci", db.MAX_DATE),
                                reader.ColumnDec("CenaJednostkowa"),
                                available,
                                available
                            );
                        }
                        else
                        {
                            delivery = new Delivery(
                                articleID,
                                articleName,
                                reader.ColumnInt("IDElementuPZ"),
                                reader.Column("NrDokumentu"),
                                reader.ColumnDate("DataDokumentu"),
                                reader.Column("NumerSerii"),
                                reader.ColumnDate("DataWaznosci", db.MAX_DATE),
                                reader.ColumnDec("CenaJednostkowa"),
                                neededAmount,
                                available
                            );
                            neededAmount = 0;
                        }
                        delivery.RequireSerials = requireSerials;
                        deliveryList.Add(delivery);
                        // Stops reading once the need is covered, so later deliveries are not
                        // listed.
                        if (neededAmount == 0)
                            break;
                    }
                    // Reached when the rows run out first; the exception discards everything
                    // gathered so far, including other articles' deliveries.
                    if (neededAmount != 0)
                        throw new Exception(Commons.Utils.Str.FormatMessage(T.R("Brak wystarczającej ilości towarów (ID: @1) w dostawach, dla biblioteki ID: @2"), articleID, libraryID));
                }
            }
            return deliveryList;
        }

        /// <summary>
        /// Maps each row's element ID to the amount in the COL_EDYCJA column. An empty grid gives
        /// null rather than an empty map, and a repeated ID throws from Dictionary.Add.
        /// </summary>
        public static Dictionary<int, decimal> MapFromGrid(DataGridView grid)
        {
            if (grid.Rows.Count == 0 || grid.Columns.Count == 0)
                return null;
            Dictionary<int, decimal> ret = new Dictionary<int, decimal>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                var key = (int)row.Cells[Delivery.COL_ID].Value;
                var value = (decimal)row.Cells[Delivery.COL_EDYCJA].Value;
                ret.Add(key, value);
            }
            return ret;
        }

        /// <summary>
        /// Same ordering as LifoFifoOrder but back to front, using the calculating mode currently
        /// configured.
        /// </summary>
        public static List<DataGridViewRow> LifoFifoOrderReversed(DataGridView grid)
        {
            var calcMode = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            var ordered = LifoFifoOrder(grid, calcMode);
            ordered.Reverse();
            return ordered;
        }

        public static List<DataGridViewRow> LifoFifoOrder(DataGridView grid)
        {
            var calcMode = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            return LifoFifoOrder(grid, calcMode);
        }

        /// <summary>
        /// Copies the rows into a new list and sorts that, leaving the grid's own row order as it
        /// was. List.Sort is not stable, so rows comparing as equal may come out in any order.
        /// </summary>
        public static List<DataGridViewRow> LifoFifoOrder(DataGridView grid, CalculatingMode method)
        {
            var ret = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.Rows)
                ret.Add(row);
            ret.Sort(new RowsComparer(method));
            return ret;
        }

        /// <summary>
        /// Orders delivery rows for the given calculating mode; a negative result puts rowA first.
        /// </summary>
        public class RowsComparer : IComparer<DataGridViewRow>
        {
            CalculatingMode m_calcMode;

            public RowsComparer(CalculatingMode calcMode)
            {
                m_calcMode = calcMode;
            }

            public int Compare(DataGridViewRow rowA, DataGridViewRow rowB)
            {
                int compa, compb;
                // Each row's location priority is read from the database on every comparison, so a
                // sort makes two lookups per comparison; the smaller priority value comes first.
                if (m_calcMode == CalculatingMode.LOCPRIO)
                {
                    var cmpa = LocationDAO.Instance.GetPriorityForElementID((int)rowA.Cells[Delivery.COL_ID].Value);
                    var cmpb = LocationDAO.Instance.GetPriorityForElementID((int)rowB.Cells[Delivery.COL_ID].Value);
                    if (cmpa == cmpb) return 0;
                    return cmpa < cmpb ? -1 : 1;
                }
                // Earliest expiry first; a cell not holding a DateTime, such as DBNull, counts as
                // db.MAX_DATE and sorts last.
                if (m_calcMode == CalculatingMode.EXPIRE)
                {
                    DateTime expira = db.MAX_DATE;
                    DateTime expirb = db.MAX_DATE;
                    if (rowA.Cells[Delivery.COL_DATA_WAZNOSC].Value is DateTime)
                        expira = (DateTime)rowA.Cells[Delivery.COL_DATA_WAZNOSC].Value;
                    if (rowB.Cells[Delivery.COL_DATA_WAZNOSC].Value is DateTime)
                        expirb = (DateTime)rowB.Cells[Delivery.COL_DATA_WAZNOSC].Value;
                    return DateTime.Compare(expira, expirb);
                }
                else
                {
                    // A missing document date counts as DateTime.MinValue, so it is treated as the
                    // oldest.
                    DateTime datea = DateTime.MinValue;
                    DateTime dateb = DateTime.MinValue;
                    if (rowA.Cells[Delivery.COL_DATA_DOKUMENTU].Value is DateTime)
                        datea = (DateTime)rowA.Cells[Delivery.COL_DATA_DOKUMENTU].Value;
                    if (rowB.Cells[Delivery.COL_DATA_DOKUMENTU].Value is DateTime)
                        dateb = (DateTime)rowB.Cells[Delivery.COL_DATA_DOKUMENTU].Value;
                    // On equal dates the element ID breaks the tie, ascending for FIFO and
                    // descending for any other mode. For example, IDs 10 and 12 give 10 first
                    // under FIFO and 12 first otherwise.
                    if (datea == dateb)
                    {
                        compa = (int)rowA.Cells[Delivery.COL_ID].Value;
                        compb = (int)rowB.Cells[Delivery.COL_ID].Value;
                        if (compa == compb) return 0;
                        if (m_calcMode == CalculatingMode.FIFO)
                            return compa < compb ? -1 : 1;
                        else
                            return compa < compb ? 1 : -1;
                    }
                    // FIFO puts the older document first; any other mode reaching here puts the
                    // newer one first.
                    if (m_calcMode == CalculatingMode.FIFO)
                        return datea < dateb ? -1 : 1;
                    else
                        return datea < dateb ? 1 : -1;
                }
            }

        }

        /// <summary>
        /// Groups positive amounts by the warehouse location of their element, with one query per
        /// entry, giving location ID → (element ID → amount). Null input yields null, and amounts
        /// of zero or below are dropped. For example, {5: 2, 6: 0, 7: 1} with elements 5 and 7 in
        /// location 3 gives {3: {5: 2, 7: 1}}.
        /// </summary>
        public static Dictionary<int, Dictionary<int, decimal>> GetEmissionsByLocations(Dictionary<int, decimal> emissionMap)
        {
            Dictionary<int, Dictionary<int, decimal>> ret = new Dictionary<int, Dictionary<int, decimal>>();
            if (emissionMap == null)
                return null;
            foreach (var elem in emissionMap)
            {
                var amount = elem.Value;
                if (amount <= 0)
                    continue;
                var locationID = db.SqlIntQ("SELECT IDWarehouseLocation FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID", new SqlParameter("@ID", elem.Key));
                if (!ret.ContainsKey(locationID))
                    ret[locationID] = new Dictionary<int, decimal>();
                ret[locationID].Add(elem.Key, amount);
            }
            return ret;
        }

        /**
         * @brief: Tworzone przy zmianie lokalizacji, gdzie dostawy są sortowane przez bieżącą lokalizację
         */
        public static List<Delivery> DeliveriesForArticleLocationFirst(Article article, int locationID, DateTime date)
        {
            // Concatenates two queries so that deliveries in locationID come before those outside
            // it; order within each part is whatever the SQL returns. Amount and available
            // quantity are both set from the 'ilosc' column.
            List<Delivery> retList = new List<Delivery>();

            using (dbReader reader = new dbReader("ElementuRuchuMagazynowego.DeliveriesForArticleInLoc.sql", new[]
            {
                new SqlParameter("@ArticleID",article.ID),
                new SqlParameter("@WarehouseID", article.WarehouseID),
                new SqlParameter("@Date",date),
                new SqlParameter("@LocationID",locationID),
            }))
            {
                while (reader.Read())
                {
                    Delivery del = new Delivery(
                        article.ID,
                        reader.ColumnInt("IDElementuPZ"),
                        reader.Column("NrDokumentu"),
                        reader.ColumnDate("DataDokumentu"),
                        reader.Column("NumerSerii"),
                        reader.ColumnDate("DataWaznosci", db.MAX_DATE),
                        reader.ColumnDec("CenaJednostkowa"),
                        reader.ColumnDec("ilosc"),
                        reader.ColumnDec("ilosc")
                    );
                    retList.Add(del);
                }
            }

            using (dbReader reader = new dbReader("ElementuRuchuMagazynowego.DeliveriesForArticleOutOfLoc.sql", new[]
            {
                new SqlParameter("@ArticleID",article.ID),
                new SqlParameter("@WarehouseID",article.WarehouseID),
                new SqlParameter("@Date",date),
                new SqlParameter("@LocationID",locationID),
            }))
            {
                while (reader.Read())
                {
                    Delivery del = new Delivery(
                        article.ID,
                        reader.ColumnInt("IDElementuPZ"),
                        reader.Column("NrDokumentu"),
                        reader.ColumnDate("DataDokumentu"),
                        reader.Column("NumerSerii"),
                        reader.ColumnDate("DataWaznosci", db.MAX_DATE),
                        reader.ColumnDec("CenaJednostkowa"),
                        reader.ColumnDec("ilosc"),
                        reader.ColumnDec("ilosc")
                    );
                    retList.Add(del);
                }
            }
            return retList;
        }

        /**
         * @brief: Tworzone przy zmianie zawartości grida
         */
        public static List<Delivery> DeliveriesForArticle(int articleID, DateTime date)
        {
            // Reads the article's deliveries for the given date in the warehouse ArticlesDAO
            // reports for it. Uses the Delivery overload without an article name, with amount and
            // available both set from 'ilosc'.
            List<Delivery> retList = new List<Delivery>();

            using (dbReader reader = new dbReader("ElementuRuchuMagazynowego.DeliveriesForArticle.sql", new[]
            {
                new SqlParameter("@ArticleID", articleID),
                new SqlParameter("@WarehouseID", ArticlesDAO.Instance.GetArticleWarehouseID(articleID)),
                new SqlParameter("@Date", date)
            }))
            {
                while (reader.Read())
                {
                    Delivery del = new Delivery(
                        articleID,
                        reader.ColumnInt("IDElementuPZ"),
                        reader.Column("NrDokumentu"),
                        reader.ColumnDate("DataDokumentu"),
                        reader.Column("NumerSerii"),
                        reader.ColumnDate("DataWaznosci", db.MAX_DATE),
                        reader.ColumnDec("CenaJednostkowa"),
                        reader.ColumnDec("ilosc"),
                        reader.ColumnDec("ilosc")
                    );
                    retList.Add(del);
                }
            }
            return retList;
        }

        /**
         * @brief: Tworzone dla grid-a, które są w lokalizacji
         */
        public static List<Delivery> DeliveriesForArticleInLocation(Article article, int locationID, DateTime date)
        {
            // Only the deliveries that the in-location query returns for locationID, the same rows
            // as the first half of DeliveriesForArticleLocationFirst.
            List<Delivery> retList = new List<Delivery>();
            using (dbReader reader = new dbReader("ElementuRuchuMagazynowego.DeliveriesForArticleInLoc.sql", new[]
            {
                new SqlParameter("@ArticleID",article.ID),
                new SqlParameter("@WarehouseID", article.WarehouseID),
                new SqlParameter("@Date",date),
                new SqlParameter("@LocationID",locationID),
            }))
            {
                while (reader.Read())
                {
                    Delivery del = new Delivery(
                        article.ID,
                        reader.ColumnInt("IDElementuPZ"),
                        reader.Column("NrDokumentu"),
                        reader.ColumnDate("DataDokumentu"),
                        reader.Column("NumerSerii"),
                        reader.ColumnDate("DataWaznosci", db.MAX_DATE),
                        reader.ColumnDec("CenaJednostkowa"),
                        reader.ColumnDec("ilosc"),
                        reader.ColumnDec("ilosc")
                    );
                    retList.Add(del);
                }
            }
            return retList;
        }

        public static decimal AmountLimitFromDelivery(int deliveryID, int emissionID, decimal defaultLimit)
        {
            // Cleared first so that a non-empty LastError after the call comes from this query; a
            // -1 together with an error text is rethrown as an exception.
            db.LastError = "";
            var left = db.SqlDec("ElementuRuchuMagazynowego.AmountLimitFromDelivery.sql", new[]
            {
                new SqlParameter("@IDElementuPZ",deliveryID),
                new SqlParameter("@IDElementuWZ", emissionID),
            });
            if (left == -1 && db.LastError != "")
                throw new Exception(db.LastError);

            // Any other negative result is logged as a warning and replaced by defaultLimit (for
            // example, -3 returns defaultLimit). Zero and positive values are returned as the
            // limit.
            if (left < 0)
            {
                Trace.TraceWarning("Błędna wartość obliczania limitu dla dostawy " + deliveryID + " z uwzględnieniem wydania " + emissionID + ": " + left);
                return defaultLimit;
            }

            return left;
        }

        /// <summary>
        /// Keeps only deliveries of article itemID, mapping Id to Amount; a repeated Id keeps the
        /// last amount because the indexer overwrites.
        /// </summary>
        internal static Dictionary<int, decimal> ToDeliveryMapForItem(List<Delivery> deliveries, int itemID)
        {
            var ret = new Dictionary<int, decimal>();
            foreach (var d in deliveries)
            {
                if (d.ArticleID == itemID)
                    ret[d.Id] = d.Amount;
            }
            return ret;
        }

        /// <summary>
        /// Returns the serial-tracked deliveries, and in snCnt the number of serial numbers they
        /// need; amounts 2 and 3 give 5. A fractional amount throws, naming the delivery's document
        /// number.
        /// </summary>
        internal static List<Delivery> SubsetWithSNSupport(List<Delivery> deliveries, out int snCnt)
        {
            snCnt = 0;
            var ret = new List<Delivery>();
            foreach (var d in deliveries)
            {
                if (d.RequireSerials)
                {
                    ret.Add(d);
                    snCnt += (int)d.Amount;
                    if (Math.Floor(d.Amount) != d.Amount)
                        throw new Exception(Commons.Utils.Str.Fmt("Wrong SN count @1 from delivery @2", d.Amount, d.DocumentNumber));
                }
            }
            return ret;
        }

        /// <summary>
        /// Every existing key is set to 0 but kept, then the new amounts overwrite or add keys;
        /// ToList makes the loop run over a copy rather than the dictionary being changed. For
        /// example, {1: 5, 2: 3} with {2: 1, 4: 2} becomes {1: 0, 2: 1, 4: 2}.
        /// </summary>
        internal static void Reshuffle(Dictionary<int, decimal> deliveriesMap, Dictionary<int, decimal> newDeliveries)
        {
            foreach (var d in deliveriesMap.ToList())
                deliveriesMap[d.Key] = 0;
            foreach (var delID in newDeliveries.Keys)
            {
                deliveriesMap[delID] = newDeliveries[delID];
            }
        }

        /// <summary>
        /// Includes deliveries of every article, unlike ToDeliveryMapForItem, and passes repeated
        /// Ids to DictUtils.AddOrIncrement rather than overwriting.
        /// </summary>
        internal static Dictionary<int, decimal> MapFromList(List<Delivery> deliveries)
        {
            var map = new Dictionary<int, decimal>();
            foreach (var d in deliveries)
                Commons.Utils.DictUtils.AddOrIncrement(map, d.Id, d.Amount);
            return map;
        }
    }
}
