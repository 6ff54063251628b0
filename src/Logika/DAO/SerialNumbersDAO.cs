/*
 * Reads, writes and checks serial numbers stored against stock-movement elements, and derives
 * deliveries, stock presence and issue order from them. Most members run a named SQL script
 * through db with parameters, and many pass the configured Ustawienia.SerialsUniqueness as
 * @SNUniqeMode so each script can scope its match. SaveSerialNumbers checks each number against
 * stock according to a SerialNumberStockRelation, inserts it, and keeps the new row IDs so it can
 * delete them if a later step fails; it then runs AssertSN and writes a log entry. GetDelivery
 * resolves the delivery behind one number and feeds the grouping methods and the LIFO/FIFO sort.
 * Some methods refuse to run unless uniqueness is Global. The single instance is created on the
 * first read of Instance.
 */
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

using magazyn.Commons.Utils;
namespace magazyn.Logika.DAO
{
    public class SerialNumbersDAO
    {
        /// <summary>
        /// Null until Instance is first read; from then on every read of Instance returns this same
        /// object.
        /// </summary>
        private static SerialNumbersDAO m_instance;
        public static SerialNumbersDAO Instance
        {
            get
            {
                // Created on first use rather than at type load.
                if (m_instance == null)
                {
                    m_instance = new SerialNumbersDAO();
                }
                return m_instance;
            }
        }



        /// <summary>
        /// Checks each number against stock as of docDate and throws on the first one that breaks
        /// the relation. The count comes from the same script and parameters that IsUnique(itemID,
        /// sn, elementID, maxDate, magID) uses, so both give the same verdict for one number.
        /// NotPresent needs a count of zero and Present needs one or more. Nothing is written.
        /// </summary>
        public void VerifySerialNumbersPresence(int elementID, int itemID, List<string> serialNumbers, SerialNumberStockRelation stockRelation, int warehouseID, DateTime docDate)
        {
            // With None no query runs at all; an empty list also runs none and returns normally.
            if (stockRelation == SerialNumberStockRelation.None)
            {
                return;
            }

            foreach (string sn in serialNumbers)
            {
                if (stockRelation != SerialNumberStockRelation.None)
                {
                    int count = db.SqlInt("SerialNumbers.CheckStockExcElementIDWithDate.sql", new SqlParameter("@Number", sn), new SqlParameter("@ElementID", elementID), new SqlParameter("@MaxDate", docDate), new SqlParameter("@ItemID", itemID), new SqlParameter("@MagID", warehouseID), new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness));

                    // For example, a count of 2 under NotPresent throws here, and a count of 0
                    // under Present throws at the next check.
                    if (stockRelation == SerialNumberStockRelation.NotPresent && count > 0)
                    {
                        throw new Exception($"{T.R("Numer seryjny")} '{sn}' {T.R("już istnieje w bazie")}");
                    }

                    if (stockRelation == SerialNumberStockRelation.Present && count == 0)
                    {
                        throw new Exception($"{T.R("Brak numer seryjnego")} '{sn}'.");
                    }
                }
            }
        }

        /// <summary>
        /// Uses the current warehouse from Magazyny.AktualnyMagazyn for the stock checks.
        /// </summary>
        public void SaveSerialNumbers(int elementID, List<string> serialNumbers, SerialNumberStockRelation stockRelation)
        {
            SaveSerialNumbers(elementID, serialNumbers, stockRelation, Magazyny.AktualnyMagazyn.Id);
        }

        /// <summary>
        /// Checks each number against stock in warehouseID, inserts it against elementID, then runs
        /// AssertSN and logs the count. Any failure deletes the rows inserted by this call before
        /// rethrowing, so a failed call leaves no partial set of new numbers. Rows that existed
        /// before the call are not touched.
        /// </summary>
        public void SaveSerialNumbers(int elementID, List<string> serialNumbers, SerialNumberStockRelation stockRelation, int warehouseID)
        {
            // A null list returns without AssertSN or a log entry. An empty list still goes
            // through AssertSN and logs a count of "0".
            if (serialNumbers == null)
            {
                return;
            }

            // Only IDs inserted by this call are recorded, so the cleanup in the catch removes
            // just those.
            List<int> savedIDs = new List<int>();
            // Cleared so the db.LastError text appended to the trace and exception messages below
            // comes from this call.
            db.LastError = "";

            try
            {
                // The item is read from the element itself. The code treats -1 as no known item,
                // and then skips the stock checks below but still inserts.
                int ItemId = db.SqlIntQ($"SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE  IDElementuRuchuMagazynowego = {elementID}");

                foreach (string sn in serialNumbers)
                {
                    // The check runs per number before its insert, so an earlier number in the
                    // list may already be inserted when a later one fails and is then removed
                    // again in the catch.
                    if (stockRelation != SerialNumberStockRelation.None && ItemId != -1)
                    {
                        int count = db.SqlInt("SerialNumbers.CheckStock.sql", new SqlParameter("@Number", sn), new SqlParameter("@MagID", warehouseID), new SqlParameter("@ItemID", ItemId), new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness));

                        if (stockRelation == SerialNumberStockRelation.NotPresent && count > 0)
                        {
                            throw new Exception($"{T.R("Numer seryjny")} '{sn}' {T.R("już istnieje w bazie")}");
                        }

                        if (stockRelation == SerialNumberStockRelation.Present && count == 0)
                        {
                            throw new Exception($"{T.R("Brak numer seryjnego")} '{sn}'.");
                        }
                    }

                    // The insert returns the new row ID, which feeds the cleanup list. The code
                    // treats -1 as a failed insert.
                    int savedNrSer = db.SqlInt("SerialNumbers.Insert.sql", new SqlParameter("@IDElementuRuchuMagazynowego", elementID), new SqlParameter("@Number", sn));
                    if (savedNrSer == -1)
                    {
                        throw new Exception(db.LastError);
                    }

                    savedIDs.Add(savedNrSer);
                }

                // Runs after all inserts; if it fails, control reaches the catch and every row
                // inserted above is deleted.
                AssertSN(elementID);
                // The log records the element, the article name and how many numbers were passed
                // in.
                LogsDAO.Instance.AddLog(DateTime.Now, Ustawienia.IdUzytkownika, Magazyny.AktualnyMagazyn.Id, "SerialNumbers", LogOperationTypes.Create, elementID, ArticlesDAO.Instance.GetArticleName(ItemId), serialNumbers.Count.ToString() ?? "", null, null, null);
            }
            catch (Exception e)
            {
                // Logged before cleanup, so the trace keeps the original message even if the
                // deletes fail.
                Trace.TraceError("Wyjątek podczas zapisywania numerów seryjnych dla elementu: " + elementID + ". " + e.Message + ". " + db.LastError);
                // Deletes run one at a time by ID.
                foreach (int id in savedIDs)
                {
                    db.SqlNonQuery("SerialNumbers.Delete.sql", new SqlParameter("@IDSerialNumber", id));
                }
                // LMException is rethrown with throw, which keeps its message and stack as they
                // are. Any other exception is wrapped with a translated prefix plus db.LastError
                // and kept as the inner exception.
                if (e is LMException)
                {
                    throw; //nie rozpakowujemy złożonego komunikatu
                }
                else
                {
                    throw new Exception($"{T.R("Wyjątek podczas zapisywania numerów seryjnych")}" + ": " + e.Message + ". " + db.LastError, e);
                }
            }
        }

        /// <summary>
        /// The script is given the number, article and an element to ignore. Any non-empty string
        /// returned is the reserving document, which is passed back through reservingDoc and makes
        /// the method return true.
        /// </summary>
        internal bool IsSerialReserved(string sn, int articleID, int ignoreElementID, out string reservingDoc)
        {
            reservingDoc = db.SqlString("ReservedSerialNumbers.IsSerialReserved.sql", db.Pars("@SN", sn, "@ItemID", articleID, "@IgnoreElementID", ignoreElementID));
            return reservingDoc != "";
        }

        /// <summary>
        /// Saves without any stock checks, into the current warehouse.
        /// </summary>
        public void SaveSerialNumbers(int elementID, List<string> serialNumbers)
        {
            SaveSerialNumbers(elementID, serialNumbers, SerialNumberStockRelation.None);
        }

        /// <summary>
        /// Collects every ID for the element first and closes the reader, then deletes the rows one
        /// by one. With no rows it returns without logging. The log entry's article name comes from
        /// a fresh lookup of the element's item.
        /// </summary>
        public void DeleteSerialNumbers(int elementID)
        {
            List<int> ids = new List<int>();

            using (dbReader r = new dbReader("SerialNumbers.Select.sql", new SqlParameter("@IDElementuRuchuMagazynowego", elementID)))
            {
                while (r.Read())
                {
                    ids.Add(r.ColumnInt("IDSerialNumber"));
                }
            }

            if (ids.Count == 0)
            {
                return;
            }

            foreach (int id in ids)
            {
                db.SqlNonQuery("SerialNumbers.Delete.sql", new SqlParameter("@IDSerialNumber", id));
            }
            LogsDAO.Instance.AddLog(DateTime.Now, Ustawienia.IdUzytkownika, Magazyny.AktualnyMagazyn.Id, "SerialNumbers", LogOperationTypes.Delete, elementID, ArticlesDAO.Instance.GetArticleName(db.SqlIntQ($"SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE  IDElementuRuchuMagazynowego = {elementID}")), ids.Count.ToString() ?? "", null, null, null);
        }

        /// <summary>
        /// Answers from the article's UseSerialNumbers flag; RequireSerials returns the same value.
        /// </summary>
        public bool AllowSerials(int articleID)
        {
            return ArticlesDAO.Instance.UseSerialNumbers(articleID);
        }

        public bool RequireSerials(int articleID)
        {
            return ArticlesDAO.Instance.UseSerialNumbers(articleID);
        }

        /// <summary>
        /// Same answer as RequireSerials, but read through the caller's connection.
        /// </summary>
        public bool RequireSerialsC(SqlConnection conn, int articleID)
        {
            return ArticlesDAO.Instance.UseSerialNumbersC(conn, articleID);
        }

        public bool IsUnique(string sn, int itemID)
        {
            int warehouseID = Magazyny.AktualnyMagazyn.Id;

            if (itemID != -1)
            {
                warehouseID = db.SqlInt("Towar.IDMagazynu.sql", new SqlParameter("@IDTowaru", itemID));
            }

            if (warehouseID == -1)
            {
                warehouseID = Magazyny.AktualnyMagazyn.Id;
            }

            if (db.SqlInt("SerialNumbers.CheckStock.sql",
                new SqlParameter("@Number", sn),
                new SqlParameter("@MagID", warehouseID),
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness))
                > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the numbers from serials that the script reports as on stock for the item's
        /// warehouse, falling back to the current warehouse. The numbers are sent as one quoted
        /// list written into the script text, not as parameters.
        /// </summary>
        public List<string> FindNotUniqueSerials(List<string> serials, int itemID)
        {
            List<string> serialsOnStock = new List<string>();

            int warehouseID = db.SqlInt("Towar.IDMagazynu.sql", new SqlParameter("@IDTowaru", itemID));

            if (warehouseID == -1)
            {
                warehouseID = Magazyny.AktualnyMagazyn.Id;
            }

            StringBuilder sb = new StringBuilder();
            foreach (string sn in serials)
            {
                // Each number is passed through SqlUtils.SecureString, then quoted and followed by
                // a comma.
                sb.Append("'").Append(SqlUtils.SecureString(sn)).Append("',");
            }
            string sns = sb.ToString();
            // Drops the trailing comma: ["A","B"] becomes 'A','B'.
            sns = sns.Trim(',');

            using (dbReader r = new dbReader(db.R("SerialNumbers.CheckStockForManySN.sql")
                .Replace("@MagID", warehouseID.ToString())
                .Replace("@ItemID", itemID.ToString())
                .Replace("@SNUniqeMode", ((int)Ustawienia.SerialsUniqueness).ToString())
                .Replace("@Numbers", sns)))
            {
                while (r.Read())
                {
                    serialsOnStock.Add(r.Column("Number"));
                }
            }

            return serialsOnStock;
        }

        /// <summary>
        /// Unlike the other uniqueness checks, this one passes no warehouse or date, only the item,
        /// the number and the element.
        /// </summary>
        public bool IsUniqueExceptSNForElementID(int itemID, string sn, int elementID)
        {
            if (db.SqlInt("SerialNumbers.CheckStockExcElementID.sql",
                new SqlParameter("@Number", sn),
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@ElementID", elementID),
                new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness))
                > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scoped by warehouse, date and element as well as item. It uses the same script as
        /// VerifySerialNumbersPresence.
        /// </summary>
        public bool IsUnique(int itemID, string sn, int elementID, DateTime maxDate, int magID)
        {
            if (db.SqlInt("SerialNumbers.CheckStockExcElementIDWithDate.sql",
                new SqlParameter("@Number", sn),
                new SqlParameter("@ElementID", elementID),
                new SqlParameter("@MaxDate", maxDate),
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@MagID", magID),
                new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness))
                > 0)
            {
                return false;
            }

            return true;
        }

        public List<string> GetSerialNumbers(int elementID)
        {
            List<string> list = new List<string>();

            // An element ID of 0 or less returns an empty list without querying.
            if (elementID <= 0)
            {
                return list;
            }

            using (dbReader r = new dbReader("SerialNumbers.Select.sql", new SqlParameter("@IDElementuRuchuMagazynowego", elementID)))
            {
                while (r.Read())
                {
                    list.Add(r.Column("Number"));
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the Number column of every row the script gives for the delivery element.
        /// </summary>
        public List<string> GetSerialNumbersFromDelivery(int deliveryID)
        {
            List<string> list = new List<string>();

            using (dbReader r = new dbReader("SerialNumbers.SerialsFromDelivery.sql", new SqlParameter("@IDElementuPZ", deliveryID)))
            {
                while (r.Read())
                {
                    list.Add(r.Column("Number"));
                }
            }

            return list;
        }

        /// <summary>
        /// Finds the delivery that a number came from, in the item's warehouse or the current one,
        /// up to maxDate. Only the first row is used. It returns null when there is no row, and
        /// GetDeliveriesMapForSerials, GetDeliveriesForSerials and the LIFO/FIFO sort all handle
        /// that null.
        /// </summary>
        public Delivery GetDelivery(string sn, int itemID, DateTime maxDate)
        {
            int warehouseID = db.SqlInt("Towar.IDMagazynu.sql", new SqlParameter("@IDTowaru", itemID));

            if (warehouseID == -1)
            {
                warehouseID = Magazyny.AktualnyMagazyn.Id;
            }

            using (dbReader r = new dbReader("SerialNumbers.DeliveryForSN.sql", new SqlParameter("@Number", sn), new SqlParameter("@MagazineID", warehouseID), new SqlParameter("@MaxDate", maxDate), new SqlParameter("@ItemID", itemID), new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness)))
            {
                if (r.Read())
                {
                    // Ilosc fills both quantity arguments, and a missing DataWaznosci becomes
                    // db.MAX_DATE.
                    return new Delivery(
                        itemID,
                        r.ColumnInt("IDElementuRuchuMagazynowego"),
                        r.Column("NrDokumentu"),
                        r.ColumnDate("Data"),
                        r.Column("NumerSerii"),
                        r.ColumnDate("DataWaznosci", db.MAX_DATE),
                        r.ColumnDec("CenaJednostkowa"),
                        r.ColumnDec("Ilosc"),
                        r.ColumnDec("Ilosc"));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the serials of delivery element PZelementID still on stock on it (last received on it) and,
        /// when WZelementID is positive, also those issue element WZelementID took from it.
        /// </summary>
        public List<string> GetSerialNumbersOnStock(int PZelementID, int WZelementID)
        {
            List<string> list = new List<string>();

            using (dbReader r = new dbReader("SerialNumbers.SerialsFromDelivery.sql", new SqlParameter("@IDElementuPZ", PZelementID)))
            {
                while (r.Read())
                {
                    list.Add(r.Column("Number"));
                }
            }

            // A WZelementID of 0 or less skips the second query, so only the delivery's list is
            // returned.
            if (WZelementID > 0)
            {
                // INTERSECT keeps only numbers recorded on both the delivery element and the issue
                // element; these are appended after the first list.
                using (dbReader r = new dbReader("SELECT [Number] FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = " + PZelementID + " INTERSECT SELECT [Number] FROM [dbo].[SerialNumbers] WHERE [IDElementuRuchuMagazynowego] = " + WZelementID))
                {
                    while (r.Read())
                    {
                        list.Add(r.Column("Number"));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Only valid under Global uniqueness; any other mode throws
        /// LMSerialNumbersUniquenessNotGlobalException before querying. A result of -1 is raised as
        /// an error with db.LastError, 1 means on stock, and any other value returns false.
        /// </summary>
        public bool IsSerialNumberOnStock(string sn, DateTime maxDate, int warehouseID)
        {
            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
            {
                throw new LMSerialNumbersUniquenessNotGlobalException();
            }

            int exists = db.SqlInt("SerialNumbers.OnStockWithDate2.sql",
                new SqlParameter("@Number", sn),
                new SqlParameter("@MagID", warehouseID),
                new SqlParameter("@MaxDate", maxDate));

            if (exists == -1)
            {
                throw new Exception(db.LastError);
            }

            return (exists == 1);
        }


        /// <summary>
        /// Reads the "Numer seryjny" column for the article with no date limit; the two overloads
        /// below add maxDate.
        /// </summary>
        public List<string> GetSerialNumbersForArticle(int articleID)
        {
            List<string> list = new List<string>();

            using (dbReader r = new dbReader("SerialNumbers.OnStock.sql", new SqlParameter("@IDTowaru", articleID)))
            {
                while (r.Read())
                {
                    list.Add(r.Column("Numer seryjny"));
                }
            }

            return list;
        }

        public List<string> GetSerialNumbersForArticle(int articleID, DateTime maxDate)
        {
            List<string> list = new List<string>();

            using (dbReader r = new dbReader("SerialNumbers.OnStockWithDate.sql", new SqlParameter("@IDTowaru", articleID), new SqlParameter("@MaxDate", maxDate)))
            {
                while (r.Read())
                {
                    list.Add(r.Column("Numer seryjny"));
                }
            }

            return list;
        }

        /// <summary>
        /// Same shape as the dated overload above but runs the PZ variant of the script.
        /// </summary>
        public List<string> GetSerialNumbersForArticlePZ(int articleID, DateTime maxDate)
        {
            List<string> list = new List<string>();

            using (dbReader r = new dbReader("SerialNumbers.OnStockWithDatePZ.sql", new SqlParameter("@IDTowaru", articleID), new SqlParameter("@MaxDate", maxDate)))
            {
                while (r.Read())
                {
                    list.Add(r.Column("Numer seryjny"));
                }
            }

            return list;
        }


        /// <summary>
        /// Returns true when any row comes back, and joins all document numbers with ", ". For
        /// example, rows A1 and B2 give "A1, B2"; no rows give false and an empty documentNumber.
        /// </summary>
        public bool IsSerialNumberUsedInFutureDocuments(int itemID, string serialNumber, DateTime documentDate, out string documentNumber)
        {
            bool result = false;
            documentNumber = "";

            using (dbReader r = new dbReader("SerialNumbers.SNInFutureDocuments.sql", new SqlParameter("@Number", serialNumber), new SqlParameter("@ItemID", itemID), new SqlParameter("@SNUniqeMode", (int)Ustawienia.SerialsUniqueness), new SqlParameter("@Date", documentDate)))
            {
                while (r.Read())
                {
                    result = true;
                    if (!string.IsNullOrEmpty(documentNumber))
                    {
                        documentNumber += ", ";
                    }
                    documentNumber += r.Column("NrDokumentu");
                }
            }

            return result;
        }

        /// <summary>
        /// Counts how many of the given numbers came from each delivery, keyed by delivery ID. For
        /// example, three numbers where two trace to delivery 10 and one to 12 give {10: 2, 12: 1}.
        /// With Pass, numbers without a delivery are skipped. With Exception, the first one throws
        /// and the partial map is lost.
        /// </summary>
        public Dictionary<int, decimal> GetDeliveriesMapForSerials(List<string> serials, int articleID, DateTime date, NoDeliveryForSerialAction mode)
        {
            Dictionary<int, decimal> dictRes = new Dictionary<int, decimal>();

            foreach (string sn in serials)
            {
                Delivery dostawa = GetDelivery(sn, articleID, date);
                if (dostawa == null)
                {
                    if (mode == NoDeliveryForSerialAction.Exception)
                    {
                        throw new Exception(T.R("Brak dostawy dla numeru") + ": " + sn);
                    }
                    continue;
                }

                if (dictRes.ContainsKey(dostawa.Id))
                {
                    dictRes[dostawa.Id] += 1;
                }
                else
                {
                    dictRes.Add(dostawa.Id, 1);
                }
            }

            return dictRes;
        }

        /// <summary>
        /// Same grouping as GetDeliveriesMapForSerials, but it returns Delivery objects whose
        /// Amount is replaced by the count of numbers. The first Delivery found for an ID is kept,
        /// and later lookups of the same ID only increment it. The list is searched linearly for
        /// each number.
        /// </summary>
        public List<Delivery> GetDeliveriesForSerials(List<string> serials, int articleID, DateTime date, NoDeliveryForSerialAction mode)
        {
            List<Delivery> resultsList = new List<Delivery>();

            foreach (string sn in serials)
            {
                Delivery delivery = GetDelivery(sn, articleID, date);
                if (delivery == null)
                {
                    if (mode == NoDeliveryForSerialAction.Exception)
                    {
                        throw new Exception(T.R("Brak dostawy dla numeru") + ": " + sn);
                    }
                }
                else
                {
                    bool found = false;
                    foreach (Delivery deliveryFromResults in resultsList)
                    {
                        if (deliveryFromResults.Id == delivery.Id)
                        {
                            deliveryFromResults.Amount++;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // Overwrites the quantity read by GetDelivery, so Amount here means the
                        // number of serials, starting at 1.
                        delivery.Amount = 1;
                        resultsList.Add(delivery);
                    }
                }
            }

            return resultsList;
        }

        /// <summary>
        /// Only valid under Global uniqueness, where a number identifies one item; other modes
        /// throw before querying.
        /// </summary>
        internal int GetItemIdForSerial(string sn, int warehouseID)
        {
            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
            {
                throw new LMSerialNumbersUniquenessNotGlobalException();
            }

            return db.SqlInt("SerialNumbers.ItemIDForSN.sql", new SqlParameter("@Number", sn), new SqlParameter("@WarehouseID", warehouseID));
        }

        /// <summary>
        /// Stops at the first failed update and throws db.LastError; rows updated before it stay
        /// updated.
        /// </summary>
        internal void UpdateItemForDedicatedRows(List<int> dcIDs, int itemID)
        {
            foreach (int dcID in dcIDs)
            {
                if (!db.SqlNonQuery("SerialNumbers.UpdateItemInDedicatedRow.sql", new SqlParameter("@ItemID", itemID), new SqlParameter("@ID", dcID)))
                {
                    throw new Exception(db.LastError);
                }
            }
        }

        /// <summary>
        /// Copies every dedicated column of the SerialNumbersDC set from the source item's row to
        /// the destination item's row, for each number. The column name is written into the script
        /// text. A failed copy is only traced, and the loops carry on.
        /// </summary>
        internal void CopyDedicatedFields(int srcItemID, int dstItemID, List<string> serials)
        {
            List<DedicatedColumn> dedicatedColumns = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);
            foreach (DedicatedColumn d in dedicatedColumns)
            {
                foreach (string sn in serials)
                {
                    if (!db.SqlNonQueryQ(db.R("SerialNumbers.CopyDedicatedField.sql").Replace("@Column", d.Column),
                        new SqlParameter("@SrcItemID", srcItemID), new SqlParameter("@DstItemID", dstItemID), new SqlParameter("@Number", sn)))
                    {
                        Trace.TraceWarning($"{"Nie udało się skopiować kolumn dedykowanych dla numeru seryjnego"}: {sn}: {db.LastError}");
                    }
                }
            }
        }

        internal void ModifySerialNumber(int itemID, int warehouseID, string oldSN, string newSN)
        {
            if (!db.SqlNonQueryQ("EXEC dbo.ModifySerialNumber @ItemID, @WarehouseID, @SNItemUnique, @OldSN, @NewSN, 0",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@WarehouseID", warehouseID),
                new SqlParameter("@SNItemUnique", Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Item),
                new SqlParameter("@OldSN", oldSN),
                new SqlParameter("@NewSN", newSN)))
            {
                if (db.LastErrorCode == 3)
                {
                    int docID = 0;
                    int.TryParse(db.LastError, out docID);
                    throw new SerialNumberAlreadyExistsException(newSN, docID);
                }
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Passes magID and the number to the script and returns its integer result as the
        /// warehouse.
        /// </summary>
        internal int GetWarehouseWithSnOnStock(string sn, int magID)
        {
            return db.SqlInt("SerialNumbers.WarehouseWithSnOnStock.sql",
                new SqlParameter("@MagID", magID),
                new SqlParameter("@Number", sn));
        }

        public void SaveSerialNumbersDedicatedColumns(string sn, Dictionary<DedicatedColumn, object> mapDcToValue, int articleID)
        {
            if (mapDcToValue.Count == 0)
            {
                return;
            }

            List<string> columns = new List<string>();
            List<string> variables = new List<string>();
            List<string> columnsToVariables = new List<string>();
            List<SqlParameter> pars = new List<SqlParameter>();
            foreach (DedicatedColumn dc in mapDcToValue.Keys)
            {
                // The parameter name is built from the column name after
                // SqlUtils.ReplaceForbiddenChars.
                string variable = $"{"@"}{SqlUtils.ReplaceForbiddenChars(dc.Column)}";
                pars.Add(new SqlParameter(variable, SqlUtils.NullableObj(mapDcToValue[dc])));
                columns.Add(dc.Column);
                variables.Add(variable);
                columnsToVariables.Add($"{dc.Column} = {variable}");
            }
            // @DedicatedColumnsAndValues must be replaced before @DedicatedColumns, because the
            // shorter placeholder is a prefix of the longer one. Replacing it first would corrupt
            // the longer placeholder.
            string query = db.R("SerialNumbersDC.Save.sql").Replace("@DedicatedColumnsAndValues", ListHelper.ToString(columnsToVariables, ",")).Replace("@DedicatedColumns", ListHelper.ToString(columns, ",")).Replace("@DedicatedValues", ListHelper.ToString(variables, ","));
            pars.Add(new SqlParameter("@ItemID", articleID));
            pars.Add(new SqlParameter("@SN", sn));

            if (!db.SqlNonQueryQ(query, pars.ToArray()))
            {
                throw new Exception($"{T.R("Błąd podczas zapisu kolumn dedykowanych numerów seryjnych")}{": "}{db.LastError}");
            }
        }


        /// <summary>
        /// Runs one query per dedicated column and stores each result under its column, so the map
        /// has an entry for every active column of the SerialNumbersDC set.
        /// </summary>
        public Dictionary<DedicatedColumn, object> GetMapDcToValueForSerialNumber(string sn, int itemID)
        {
            Dictionary<DedicatedColumn, object> mapDcToValue = new Dictionary<DedicatedColumn, object>();
            List<DedicatedColumn> dcs = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);
            foreach (DedicatedColumn dc in dcs)
            {
                object res = 
                    db.SqlObjectQ($"SELECT [{dc.Column}] FROM [dbo].[SerialNumbersDC] WHERE [IDItem] = @ItemID AND Number = @Number",
                    new SqlParameter("@ItemID", itemID),
                    new SqlParameter("@Number", sn));

                mapDcToValue[dc] = res;
            }
            return mapDcToValue;
        }

        /// <summary>
        /// Sorts each item's list in place; the caller's lists are reordered and nothing is
        /// returned.
        /// </summary>
        internal void OrderSerialsByLifoFifo(Dictionary<int, List<string>> serials)
        {
            foreach (int itemId in serials.Keys)
            {
                OrderSerialsByLifoFifo(itemId, serials[itemId]);
            }
        }

        /// <summary>
        /// Sorts numbers by their delivery: by BatchDate in EXPIRE mode, otherwise by DocumentDate.
        /// LIFO puts the latest first and every other mode puts the earliest first. For example,
        /// under FIFO a number delivered on day 1 sorts before one delivered on day 5. LOCPRIO
        /// throws before any sorting.
        /// </summary>
        private void OrderSerialsByLifoFifo(int itemID, List<string> list)
        {
            // Caches each number's delivery so GetDelivery runs once per number, not once per
            // comparison.
            Dictionary<string, Delivery> map = new Dictionary<string, Delivery>();
            CalculatingMode mode = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            if (mode == CalculatingMode.LOCPRIO)
            {
                throw new Exception("LocPrio calculating mode is not implemented!");
            }
            list.Sort((sn1, sn2) =>
                {
                    if (!map.ContainsKey(sn1))
                    {
                        map[sn1] = GetDelivery(sn1, itemID, DateTime.Now);
                    }
                    if (!map.ContainsKey(sn2))
                    {
                        map[sn2] = GetDelivery(sn2, itemID, DateTime.Now);
                    }
                    // A number without a delivery gets the current time, so it sorts as the
                    // newest.
                    DateTime dateTime1 = DateTime.Now;
                    DateTime dateTime2 = DateTime.Now;
                    if (map[sn1] != null)
                    {
                        dateTime1 = (mode == CalculatingMode.EXPIRE ? map[sn1].BatchDate : map[sn1].DocumentDate);
                    }
                    if (map[sn2] != null)
                    {
                        dateTime2 = (mode == CalculatingMode.EXPIRE ? map[sn2].BatchDate : map[sn2].DocumentDate);
                    }
                    if (mode == CalculatingMode.LIFO)
                    {
                        return DateTime.Compare(dateTime2, dateTime1);
                    }
                    return DateTime.Compare(dateTime1, dateTime2);
                });
        }

        public int GetDedicatedColumnID(int itemID, string sn)
        {
            return db.SqlInt("SerialNumbers.DedicatedColumnID.sql", new SqlParameter("@ItemID", itemID), new SqlParameter("@SN", sn));
        }

        /// <summary>
        /// The code treats -1 from the script as an error and passes db.LastError to
        /// ExceptionHelper.ThrowLMExceptionSoft. Only 1 means rented; any other value returns
        /// false.
        /// </summary>
        internal bool IsSerialRented(string sn, int itemID)
        {
            int res = db.SqlInt("SerialNumbers.IsSerialRented.sql",
                db.Par("@SN", sn),
                db.Par("@ItemID", itemID));

            if (res == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            return res == 1;
        }

        internal int GetRentalIdForRentedSN(string sn, int itemID)
        {
            return db.SqlInt("SerialNumbers.RentalIdForRentedSN.sql",
                db.Par("@SN", sn),
                db.Par("@ItemID", itemID));
        }

        /// <summary>
        /// Returns every IDTowaru row the script gives for this number.
        /// </summary>
        internal List<int> GetArticlesForSerial(string sn)
        {
            return db.SelectIntList(db.R("SerialNumbers.GetArticlesForSerial.sql"), "IDTowaru", db.Par("@SN", sn));
        }

        /// <summary>
        /// Only valid under Global uniqueness. It uses the current warehouse, and accountID is
        /// passed through SqlUtils.Nullable.
        /// </summary>
        internal List<string> GetRentedNotReturnedSerials(DateTime docDate, int accountID)
        {
            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
            {
                throw new LMSerialNumbersUniquenessNotGlobalException();
            }

            List<string> res = new List<string>();
            using (dbReader r = new dbReader(dbReaderTypes.FileWithQuery, "SerialNumbers.RentedNotReturnedSerials.sql", db.Par("@DocDate", docDate), db.Par("@WarehouseID", Magazyny.CurrentWarehouseID), db.Par("@AccountID", SqlUtils.Nullable(accountID))))
            {
                while (r.Read())
                {
                    res.Add(r.Column("Number"));
                }
            }
            return res;
        }


        /// <summary>
        /// returnElementID defaults to -1 when no return element is given.
        /// </summary>
        internal List<string> GetRentedNotReturnedSerials(int rentElementID, int returnElementID = -1)
        {

            return db.SelectStringList("SerialNumbers.RentedNotReturnedSerials2.sql", "Number",
                db.Par("@RentElementID", rentElementID), db.Par("@ReturnElementID", returnElementID));
        }

        /// <summary>
        /// Error code 1 becomes an LMLogicException with a translated message. Any other failure
        /// goes to ExceptionHelper.ThrowLMExceptionSoft with db.LastError.
        /// </summary>
        internal void EnableSerialNumbers(int itemID)
        {
            if (!db.SqlNonQueryQ("EXEC dbo.EnableSerialNumbers @ItemID",
                db.Par("@ItemID", itemID)))
            {
                if (db.LastErrorCode == 1)
                {
                    throw new LMLogicException(T.R("Istnieją dokumenty na których ilość towaru nie jest liczbą całkowitą."));
                }
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// The code treats -1 as a failed query and passes db.LastError to
        /// ExceptionHelper.ThrowLMExceptionSoft.
        /// </summary>
        internal int GetSerialNumbersCount(int elementID)
        {
            int res = db.SqlIntQ("select count(*) from SerialNumbers where IDElementuRuchuMagazynowego = @ID",
                db.Par("@ID", elementID));
            if (res == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return res;
        }

        /// <summary>
        /// Runs a stored procedure for the element. SaveSerialNumbers calls it after inserting, so
        /// when it fails, the inserted rows are deleted there.
        /// </summary>
        internal void AssertSN(int elementID)
        {
            if (!db.SqlNonQueryQ("EXEC dbo.AssertSN @ID", db.Par("@ID", elementID)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Tells the delivery grouping methods what to do with a number that has no delivery: Pass
        /// skips it and Exception throws.
        /// </summary>
        public enum NoDeliveryForSerialAction
        {
            Pass,
            Exception
        }
    }
}
