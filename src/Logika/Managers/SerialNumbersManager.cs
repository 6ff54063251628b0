/*
 * Produces serial numbers for document lines, either generated by a database script or collected
 * from the user through serial-number dialogs. GenerateSN chains calls to GenerateSerialNumber so
 * each number is produced from the one before it. FetchSerials opens one issue or receipt dialog
 * per serial-tracked line and merges the chosen numbers by article. Apart from its lazily created
 * instance, the class holds no state.
 */
namespace magazyn.Logika.Managers
{
    using magazyn.Commons.Utils;
    using magazyn.Forms.SerialNumbers;
    using magazyn.Logika.DAO;
    using magazyn.Logika.DAO.Documents;
    using magazyn.Logika.Model.Elements;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    internal class SerialNumbersManager
    {
        private static SerialNumbersManager m_instance;
        public static SerialNumbersManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new SerialNumbersManager();
                }

                return m_instance;
            }
        }

        private SerialNumbersManager()
        {
        }

        /// <summary>
        /// The database script builds the number from the previous serial and EAN, either of which
        /// may be null, the warehouse ID and the global-uniqueness flag taken from settings.
        /// </summary>
        public string GenerateSerialNumber(string recentlyAddedSerialNumber, string recentlyAddedEan, int warehouseID)
        {
            return db.SqlString("SerialNumbers.Generate.sql",
                new SqlParameter("@MagID", warehouseID),
                new SqlParameter("@GlobalUniqueness", Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Global),
                new SqlParameter("@RecentlyAdded", SqlUtils.Nullable(recentlyAddedSerialNumber)),
                new SqlParameter("@RecentlyAddedEan", SqlUtils.Nullable(recentlyAddedEan)));
        }

        /// <summary>
        /// For each article, generates the per-unit amount times qty numbers and restarts the chain
        /// for each article. Example: {5: 2} with qty 3 gives six numbers for article 5. A
        /// fractional product such as 2.5 yields 3, because the loop runs while j is below it. An
        /// empty input map yields an empty result.
        /// </summary>
        public Dictionary<int, List<string>> GenerateSN(Dictionary<int, decimal> mapItemToQty, decimal qty,
            int warehouseID)
        {
            var map = new Dictionary<int, List<string>>();

            foreach (var key in mapItemToQty.Keys)
            {
                map.Add(key, new List<string>());
                string recentlyAddedSerialNumber = null;

                for (int j = 0;
                    j < mapItemToQty[key] * qty;
                    j++)
                {
                    recentlyAddedSerialNumber = GenerateSerialNumber(recentlyAddedSerialNumber, null, warehouseID);
                    map[key].Add(recentlyAddedSerialNumber);
                }
            }

            return map;
        }

        /// <summary>
        /// The mode chooses the dialog in FetchSerials. Issue always uses the issue dialog, and
        /// ReverseSign uses it only for positive amounts. Positive always uses the receipt dialog
        /// with the absolute amount.
        /// </summary>
        public enum FetchSerialsModes
        {
            /// <summary>
            /// Number of serials should always be equal to element's Quantity
            /// </summary>
            Issue,

            /// <summary>
            /// Number of serials should be equal to Math.Abs(Quantity)
            /// </summary>
            Positive,

            /// <summary>
            /// Number of serials should be equal to element's Quantity
            /// </summary>
            ReverseSign,
        }

        public Dictionary<int, List<string>> FetchSerials(
            int docID,
            RRM docType,
            RRM dstType,
            FetchSerialsModes mode)
        {
            // Loads the document's lines through the DAO factory; the other overload takes the
            // lines directly.
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
            return FetchSerials(docID, docType, dstType, mode, dao.GetElements(docID));
        }

        public Dictionary<int, List<string>> FetchSerials(
            int docID,
            RRM docType,
            RRM dstType,
            FetchSerialsModes mode, List<DocumentElement> elements)
        {
            // The map stays null when serial numbers are disabled in settings, so callers get null
            // rather than an empty map.
            Dictionary<int, List<string>> map = null;
            if (Ustawienia.NumerySeryjne)
            {
                map = new Dictionary<int, List<string>>();
                foreach (var el in elements)
                {
                    // Lines for articles without serial tracking are skipped.
                    if (ArticlesDAO.Instance.UseSerialNumbers(el.ArticleID))
                    {
                        // && binds tighter than ||, so this reads as Issue, or ReverseSign with a
                        // positive amount. Every other case opens the receipt dialog.
                        if (mode == FetchSerialsModes.Issue ||
                            mode == FetchSerialsModes.ReverseSign && el.Amount > 0)
                        {
                            // The issue dialog is asked for el.Amount serials. If it closes with
                            // anything but OK, the line contributes nothing.
                            var frm = new frmSerialNumbersWZ(-1, el.ArticleID, DateTime.Now, el.Amount);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // An article that appears on several lines gathers the serials
                                // from each dialog into one list.
                                if (map.ContainsKey(el.ArticleID))
                                {
                                    map[el.ArticleID].AddRange(frm.SerialNumbers[el.ArticleID]);
                                }
                                else
                                {
                                    map[el.ArticleID] = frm.SerialNumbers[el.ArticleID];
                                }
                            }
                        }
                        else
                        {
                            // The receipt dialog gets the destination type and the absolute amount
                            // cast to int, e.g. an amount of -2 asks for 2 serials.
                            var frm = new frmSerialNumbersPZ(dstType, DateTime.Now, -1,
                                el.ArticleID, (int)Math.Abs(el.Amount));
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                if(map.ContainsKey(el.ArticleID))
                                {
                                    map[el.ArticleID].AddRange(frm.SerialNumbers[el.ArticleID]);
                                }
                                else
                                {
                                    map[el.ArticleID] = frm.SerialNumbers[el.ArticleID];
                                }
                            }
                        }
                    }
                }
            }

            return map;
        }

    }
}
