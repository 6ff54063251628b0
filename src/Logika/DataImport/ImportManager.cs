/*
 * Imports rows of parsed import data into an existing warehouse, order or invoice document. Each
 * row becomes one or more document lines, saved through the DAO that matches the document type.
 * Before rows are imported, CheckAndUpdateEmissions and CheckOneLocationOnImportData may lower row
 * amounts, assign locations and set context flags, after asking the user. Each row then goes
 * either to ImportRowWithSerials, which filters its serial numbers and saves a line plus serials,
 * or to ImportRow, which handles plain articles and library rows through AddDocumentElement and,
 * for emission types, PrepareEmissionMap. The shared ImportContext carries flags between these
 * calls and collects saved line IDs, updated rows and error log entries, while row methods report
 * back through ImportRowStatus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Forms.Locations;
using magazyn.Logika.Exceptions;
using magazyn.Forms;
using magazyn.Logika.DAO;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Libraries;
using System.Diagnostics;
using System.IO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Items;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Managers.WarehouseLocations;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Modules;

namespace magazyn.Logika.DataImport {
    /// <summary>
    /// Holds no state apart from the two cached DAO references and the instance itself. All
    /// per-import state lives in the ImportContext passed into each call, so one shared instance
    /// serves successive imports.
    /// </summary>
    public class ImportManager
    {
        /// <summary>
        /// Creates the single instance on first read. Because the constructor is private, this
        /// property is the only way other code obtains an ImportManager.
        /// </summary>
        static public ImportManager Instance {
            get {
                if (m_instance == null) m_instance = new ImportManager();
                return m_instance;
            }
        }

        private ImportManager()
        {
        }

        /// <summary>
        /// Outcome of one row. Done means the row was saved. IgnoreOne means it was skipped and the
        /// import goes on, either after a silent check or because the user answered Yes. IgnoreAll
        /// means the user answered that the remaining rows should not be imported.
        /// </summary>
        public enum ImportRowStatus {Done, IgnoreOne, IgnoreAll}

        static private ImportManager m_instance;

        /// <summary>
        /// DAO singletons cached once for both row import methods and for the error messages, which
        /// look up article names by ID.
        /// </summary>
        SerialNumbersDAO m_serialsDAO = SerialNumbersDAO.Instance;
        ArticlesDAO m_articlesDAO = ArticlesDAO.Instance;

        /// <summary>
        /// Calculates cost of some article amounts.
        /// The first parameter is ID or article/library/etc. (depending on document type) and the second parameter is its amount.
        /// </summary>
        public delegate decimal PriceCalculatorDelegate(int id, decimal amount);

        /// <summary>
        /// Imports one row whose quantity is given by serial numbers. The serial list is checked
        /// against stock for the document type, the surviving serials become one document line
        /// whose amount is their count, and the serials are then saved against that line. The row's
        /// Prices and Comments lists are treated as parallel to Serials, so every dropped serial
        /// also drops the entry at the same index. Serials rejected as already present or rented
        /// are appended to duplicatedSerials as quoted, comma-terminated items with single quotes
        /// doubled, e.g. O'K becomes 'O''K',.
        /// </summary>
        public ImportRowStatus ImportRowWithSerials(int documentID, RRM documentType, DateTime date, int dstMagID, ImportDataRow row,
                                                    ref string duplicatedSerials, ImportContext context) {
            #region Fetch data rows
            int articleID = row.ArticleID;
            List<string> serials = row.Serials;
            List<decimal> prices = row.Prices;
            List<string> comments = row.Comments;
            // A DstWarehouse of -1 on the row means the row names no destination, so the
            // document-wide dstMagID is used instead.
            int dstWarehouse = row.DstWarehouse == -1 ? dstMagID : row.DstWarehouse;
            #endregion

            #region Basic checks
            // RRM.PrzesuniecieMM needs a destination warehouse ID above zero, and RRM.Przecena is
            // rejected outright. Both checks throw before the try block, so these exceptions reach
            // the caller instead of turning into a Yes/No prompt.
            if (documentType == RRM.PrzesuniecieMM && dstWarehouse <= 0)
                throw new Exception(T.R("Nieprawidłowy identyfikator magazynu docelowego")+": "+dstMagID);
            if (documentType == RRM.Przecena)
                throw new Exception(T.R("Aktualna wersja programu nie obsługuje importu numerów seryjnych w dokumentach przeceny"));

            // Articles that do not accept serials are logged, and the user chooses between
            // skipping this row (Yes) and stopping the import (No).
            if (!m_serialsDAO.AllowSerials(articleID)) {
                context.AddErrorLog(-1, T.R("Towar @1 nie może zostać zaimportowany, gdyż nie obsługuje numerów seryjnych."), m_articlesDAO.GetArticleName(articleID));
                if (MsgBox.ShowQuestion("Towar @1 nie może zostać zaimportowany, gdyż nie obsługuje numerów seryjnych. Czy kontynuować importowanie pozostałych towarów?", m_articlesDAO.GetArticleName(articleID)) == DialogResult.Yes)
                    return ImportRowStatus.IgnoreOne;
                return ImportRowStatus.IgnoreAll;
            }
            #endregion

            // ConvertAll builds a new list, so removals from realSerials leave row.Serials
            // untouched. The prices and comments variables, by contrast, are the row's own lists
            // and are trimmed in place.
            List<string> realSerials = serials.ConvertAll<string>(ListHelper.ObjectToString);

            try {
                #region Check if imported serials are correct (or should be recognized as w/d).

                #region Check business logic of serials
                // Sets the relation the serials must have to current stock. For RRM.Sprzedaz,
                // ZwrotDoDostawcy, RozchodWewnetrzny, PrzesuniecieMM and ZmianaLokalizacji they
                // must already be Present. For every other type they must be NotPresent, and
                // serials already found in the database are dropped as duplicates.
                SerialNumberStockRelation documentRelation = SerialNumberStockRelation.NotPresent;
                if (documentType == RRM.Sprzedaz || documentType == RRM.ZwrotDoDostawcy || documentType == RRM.RozchodWewnetrzny || documentType == RRM.PrzesuniecieMM || documentType == RRM.ZmianaLokalizacji)
                    documentRelation = SerialNumberStockRelation.Present;

                // The database list used for comparison comes from the PZ query when serials must
                // be absent and from the general per-article query otherwise; both are evaluated
                // at the document date.
                List<string> serialsFromDb; // serials present in the DB
                if (documentRelation == SerialNumberStockRelation.NotPresent)
                    serialsFromDb = m_serialsDAO.GetSerialNumbersForArticlePZ(articleID, date);
                else
                    serialsFromDb = m_serialsDAO.GetSerialNumbersForArticle(articleID, date);

                // Filled only for RRM.ArkuszSpisowy, Remanent and Korekta, where the stored
                // serials come from comparing stock with the file rather than from the file alone.
                List<string> differentialSave = null;
                SerialNumberStockRelation differentialSaveRelation = SerialNumberStockRelation.None;

                int totalSerialsFromDb;
                int totalSerialsFromFile;
                // Stocktake-style types compare the file with stock as sets. totalMissing ends up
                // holding serials on stock but absent from the file, and totalAdded holds serials
                // in the file but not on stock. Matching here uses List.Contains, so it is
                // case-sensitive, unlike the case-insensitive checks used for other types.
                if (documentType == RRM.ArkuszSpisowy || documentType == RRM.Remanent || documentType == RRM.Korekta) {
                    totalSerialsFromDb = serialsFromDb.Count;
                    totalSerialsFromFile = realSerials.Count;
                    List<string> totalMissing = new List<string>(serialsFromDb);
                    List<string> totalAdded = new List<string>(realSerials);
                    // Removing a matched serial from both copies leaves each list holding only its
                    // unmatched items. The loop reads realSerials, which is not modified here, so
                    // removing during iteration is not an issue.
                    foreach (string serialFromFile in realSerials) {
                        if (totalMissing.Contains(serialFromFile)) {
                            totalMissing.Remove(serialFromFile);
                            totalAdded.Remove(serialFromFile);
                        }
                    }

                    // Worked case: stock {A,B,C} and file {A,B} give totalMissing {C} and
                    // totalAdded {}, so only C is saved, with relation Present. If the file has no
                    // more serials than stock yet contains an unknown one, e.g. stock {A,B} and
                    // file {A,X}, the row is a conflict and the user chooses to skip it or stop.
                    if (totalSerialsFromDb >= totalSerialsFromFile) {
                        if (totalAdded.Count != 0) {
                            context.AddErrorLog(T.R("Towaru @1 nie można zaimportować, gdyż zaistniał konflikt numerów seryjnych. Importowane numery seryjne obejmują nieistniejące numery [@2] podczas gdy na stanie znajdują się numery [@3]."),
                                               m_articlesDAO.GetArticleName(articleID),
                                               ListHelper.ToString(totalAdded),
                                               ListHelper.ToString(serialsFromDb));
                            if (MsgBox.ShowQuestion("Towaru @1 nie można zaimportować, gdyż zaistniał konflikt numerów seryjnych. Importowane numery seryjne obejmują nieistniejące numery [@2] podczas gdy na stanie znajdują się numery [@3]. Czy chcesz kontynuować importowanie pozostałych towarów?", m_articlesDAO.GetArticleName(articleID), ListHelper.ToString(totalAdded), ListHelper.ToString(serialsFromDb)) == DialogResult.Yes)
                                return ImportRowStatus.IgnoreOne;
                            return ImportRowStatus.IgnoreAll;
                        }

                        // Update the document only with serials missing from the file
                        differentialSave = totalMissing;
                        // Present marks the differential serials as ones that are on stock but
                        // missing from the file.
                        differentialSaveRelation = SerialNumberStockRelation.Present;
                    } else if (totalSerialsFromDb < totalSerialsFromFile) {
                        // Worked case: stock {A,B} and file {A,B,C,D} give totalAdded {C,D}, which
                        // are saved with relation NotPresent. A larger file that still omits a
                        // stocked serial, e.g. stock {A,B} and file {A,C,D}, leaves totalMissing
                        // {B} and is treated as a conflict.
                        if (totalMissing.Count != 0) {
                            context.AddErrorLog(T.R("Towaru @1 nie można zaimportować, gdyż zaistniał konflikt numerów seryjnych. Importowane numery seryjne [@2] nie obejmują wszystkich istniejących numerów [@3]."),
                                               m_articlesDAO.GetArticleName(articleID),
                                               ListHelper.ToString(realSerials),
                                               ListHelper.ToString(serialsFromDb));
                            if (MsgBox.ShowQuestion("Towaru @1 nie można zaimportować, gdyż zaistniał konflikt numerów seryjnych. Importowane numery seryjne [@2] nie obejmują wszystkich istniejących numerów [@3]. Czy chcesz kontynuować importowanie pozostałych towarów?", m_articlesDAO.GetArticleName(articleID), ListHelper.ToString(realSerials), ListHelper.ToString(serialsFromDb)) == DialogResult.Yes)
                                return ImportRowStatus.IgnoreOne;
                            return ImportRowStatus.IgnoreAll;
                        }

                        // Update the document only with serials added in the file
                        differentialSave = totalAdded;
                        differentialSaveRelation = SerialNumberStockRelation.NotPresent;
                    }
                } else {
                    #region Remove already presented ones
                    // For NotPresent types, serials already in the database are removed before
                    // anything is saved and are reported through duplicatedSerials.
                    // ImportContext.OptimalizedSNPresenceCheck selects a single DAO lookup of
                    // non-unique serials instead of comparing against the full serialsFromDb list.
                    if (documentRelation == SerialNumberStockRelation.NotPresent) {
                        if (context.OptimalizedSNPresenceCheck) {
                            foreach (string item in m_serialsDAO.FindNotUniqueSerials(realSerials, articleID)) {
                                // The index is taken before Remove so that the price and comment
                                // at the same position can be dropped together with the serial.
                                // The parallel lists are touched only when they have entries.
                                int index = realSerials.IndexOf(item);
                                duplicatedSerials += "'" + item.Replace("'", "''") + "',";
                                realSerials.Remove(item);
                                if (prices != null && prices.Count > 0) prices.RemoveAt(index);
                                if (comments != null && comments.Count > 0) comments.RemoveAt(index);
                            }
                        } else
                        foreach (string sInDB in serialsFromDb) {
                            // Compares each file serial with each stored serial, ignoring case. A
                            // match is removed from realSerials together with its price and
                            // comment at index i.
                            for (int i = 0; i < realSerials.Count; i++) {
                                string s = realSerials[i];
                                if (String.Compare(s, sInDB, true)==0) {
                                    duplicatedSerials += "'" + s.Replace("'", "''") + "',";
                                    realSerials.Remove(s);
                                    if (prices != null && prices.Count > 0) prices.RemoveAt(i);
                                    if (comments != null && comments.Count > 0) comments.RemoveAt(i);
                                }
                            }
                        }

                        // Serials reported as rented for this article are also treated as
                        // duplicates. Removing at i shifts the next serial into position i, so --i
                        // makes the loop examine that position again.
                        for (int i = 0; i < realSerials.Count; ++i) {
                            if (m_serialsDAO.IsSerialRented(realSerials[i], articleID)) {
                                duplicatedSerials += "'" + realSerials[i].Replace("'", "''") + "',";
                                realSerials.Remove(realSerials[i]);
                                if (prices != null && prices.Count > 0) prices.RemoveAt(i);
                                if (comments != null && comments.Count > 0) comments.RemoveAt(i);
                                --i;
                            }
                        }
                    }
                    #endregion
                    #region Other checks
                    // The index advances only at the end of the loop body. Each rejection removes
                    // the serial at i and uses continue, so the serial that moved into position i
                    // is checked next. For these checks, answering Yes drops only the offending
                    // serial and keeps the row, while No stops the whole import.
                    for (int i = 0; i < realSerials.Count; ) {
                        // For Present types, every serial must exist on stock for this article,
                        // compared without regard to case.
                        if (documentRelation == SerialNumberStockRelation.Present && !ListHelper.ContainsNoCase(serialsFromDb, realSerials[i])) {
                            context.AddErrorLog(T.R("Numer seryjny @1 nie występuje w bazie dla towaru @2."), realSerials[i], m_articlesDAO.GetArticleName(articleID));
                            if (MsgBox.ShowQuestion("Numer seryjny @1 nie występuje w bazie dla towaru @2 Czy chcesz mimo to kontynuować importowanie towarów?", realSerials[i], m_articlesDAO.GetArticleName(articleID)) == DialogResult.No)
                                return ImportRowStatus.IgnoreAll;

                            realSerials.RemoveAt(i);
                            if (prices != null && prices.Count > 0) prices.RemoveAt(i);
                            if (comments != null && comments.Count > 0) comments.RemoveAt(i);
                            continue;
                        }

                        if (documentRelation == SerialNumberStockRelation.Present) {
                            string docNumber;
                            // A Present-type serial already used on a document dated after this
                            // one is rejected. The DAO fills docNumber so it can be shown in the
                            // log and the prompt.
                            if (m_serialsDAO.IsSerialNumberUsedInFutureDocuments(articleID, realSerials[i], date, out docNumber)) {
                                context.AddErrorLog(T.R("Numer seryjny @1 nie może być dodany, gdyż jest już używany na dokumentach z datą późniejszą [@2]."), realSerials[i], docNumber);
                                if (MsgBox.ShowQuestion("Numer seryjny @1 nie może być dodany, gdyż jest już używany na dokumentach z datą późniejszą [@2] Czy chcesz mimo to kontynuować importowanie towarów?", realSerials[i], docNumber) == DialogResult.No)
                                    return ImportRowStatus.IgnoreAll;

                                realSerials.RemoveAt(i);
                                if (prices != null && prices.Count > 0) prices.RemoveAt(i);
                                if (comments != null && comments.Count > 0) comments.RemoveAt(i);
                                continue;
                            }
                        }

                        // For RRM.PrzesuniecieMM, a serial already on stock in the destination
                        // warehouse at the document date is rejected. The error names the
                        // warehouse by its symbol.
                        if (documentType == RRM.PrzesuniecieMM && m_serialsDAO.IsSerialNumberOnStock(realSerials[i], date, dstWarehouse)) {
                            context.AddErrorLog(T.R("Numer seryjny @1 już istnieje w magazynie @2."), realSerials[i], SelvaRioDAO.Instance.GetWarehouseSymbol(dstWarehouse));
                            if (MsgBox.ShowQuestion("Numer seryjny @1 już istnieje w magazynie @2. Czy chcesz mimo to kontynuować importowanie towarów?", realSerials[i], SelvaRioDAO.Instance.GetWarehouseSymbol(dstWarehouse)) == DialogResult.No)
                                return ImportRowStatus.IgnoreAll;

                            realSerials.RemoveAt(i);
                            if (prices != null && prices.Count > 0) prices.RemoveAt(i);
                            if (comments != null && comments.Count > 0) comments.RemoveAt(i);
                            continue;
                        }
                        // Reached only when no check rejected the serial at i.
                        ++i;
                    }
                    #endregion
                }
                #endregion

                // If every serial was filtered out, or the row had none, no line is created and
                // the row counts as IgnoreOne without a prompt.
                if (realSerials.Count == 0) {
                    Trace.TraceWarning("ImportRow: Brak numerów seryjnych - nie importuję niczego");
                    return ImportRowStatus.IgnoreOne;
                }
                
                #endregion

                // The factory result is cast to DocumentDAO, and the shift branch below casts it
                // further to ArticleShiftDAO. The factory must therefore return those types for
                // the document types that reach here.
                DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(documentType);

                // For these types, GetDeliveriesMapForSerials turns the serials into a deliveries
                // map that is passed to SaveElement. The Pass action is handed to the DAO for
                // serials with no delivery. All other types save with a null map.
                Dictionary<int, decimal> deliveriesMap = null;
                if (documentType == RRM.Remanent 
                 || documentType == RRM.Korekta 
                 || documentType == RRM.Sprzedaz 
                 || documentType == RRM.PrzesuniecieMM 
                 || documentType == RRM.RozchodWewnetrzny 
                 || documentType == RRM.ZwrotDoDostawcy 
                 || documentType == RRM.ZmianaLokalizacji) {
                        deliveriesMap = m_serialsDAO.GetDeliveriesMapForSerials(realSerials, articleID, date, SerialNumbersDAO.NoDeliveryForSerialAction.Pass);
                }
                // dstArticleID equals articleID unless a shift between warehouses needs the
                // destination copy; the dedicated-column step below relies on this value.
                int documentLineID = 0, dstDocumentLineID = 0, dstArticleID = articleID;

                // Shifts save through ArticleShiftDAO, which fills documentLineID and
                // dstDocumentLineID by reference. The amount is the serial count, all per-serial
                // comments are joined into one string by ListHelper.ToString, and no price is
                // passed.
                if (documentType == RRM.PrzesuniecieMM || documentType == RRM.ZmianaLokalizacji)
                {
                    #region Shifts
                    if (documentType == RRM.PrzesuniecieMM)
                    {
                        // For RRM.PrzesuniecieMM the article must exist in the destination
                        // warehouse. The SQL script returns its counterpart's ID there, with 0
                        // meaning none, in which case a copy is created. A result that is still
                        // not positive throws with db.LastError, which the catch turns into the
                        // usual prompt.
                        dstArticleID = db.SqlInt("Towar.SprawdzCzyIstnieje.sql", new SqlParameter("@IDStaregoTowaru", articleID), new SqlParameter("@IDMagazynuDocelowego", dstWarehouse));
                        if (dstArticleID == 0) dstArticleID = ArticlesDAO.Instance.CreateCopyInWarehouse(articleID, dstWarehouse);
                        if (dstArticleID <= 0) throw new Exception("Creating item in dst warehouse failed: "+db.LastError);
                    }
                    ((ArticleShiftDAO)dao).SaveElement(documentID, ref documentLineID, ref dstDocumentLineID, articleID, dstArticleID, realSerials.Count, ListHelper.ToString(comments), Ustawienia.IdUzytkownika, "", DateTime.Now, deliveriesMap, row.Location);
                    #endregion
                } else {
                    #region Average price and comment for document line
                    // Non-shift lines get one unit price: the mean of the surviving per-serial
                    // prices, or row.Price when there are none. Example: prices 10, 20 and 30 give
                    // 60 / 3 = 20.
                    decimal price = row.Price;
                    if (prices != null && prices.Count > 0) {
                        price = 0;
                        foreach (decimal dec in prices)
                            price += dec;
                        price /= prices.Count;
                    }
                    // Per-serial comments are merged into row.Comment, and each one that differs
                    // from the whole text built so far is appended with ', '. Comments a, a, b
                    // give 'a, b', while a, b, a give 'a, b, a', because the last a is compared
                    // with 'a, b'.
                    string comment = row.Comment;
                    if (comments != null && comments.Count > 0) {
                        foreach (string str in comments) {
                            if (string.IsNullOrEmpty(comment)) comment = str;
                            else if (str != comment)
                                comment += ", " + str;
                        }
                    }
                    #endregion
                    // The line amount equals the number of surviving serials, so each imported
                    // serial counts as one unit.
                    documentLineID = dao.SaveElement(documentID, -1, articleID, realSerials.Count, price, comment, deliveriesMap, row.Location);
                }

                // The saved line ID is recorded for the caller. For shifts this is documentLineID,
                // whereas AddDocumentElement returns dstDocumentLineID.
                context.ImportedElementsIDs.Add(documentLineID);

                // Remanent and Korekta store only the differential serials, with the relation
                // chosen above. realSerials is then replaced by them, so dedicated columns below
                // are written only for those serials.
                if (documentType == RRM.Remanent || documentType == RRM.Korekta)
                {
                    if (differentialSave == null) throw new Exception("No serials for diferential saving.");
                    m_serialsDAO.SaveSerialNumbers(documentLineID, differentialSave, differentialSaveRelation);
                    realSerials = differentialSave;
                } else if (documentType == RRM.ArkuszSpisowy)
                {
                    // RRM.ArkuszSpisowy stores the full file list with relation None rather than
                    // the difference.
                    m_serialsDAO.SaveSerialNumbers(documentLineID, realSerials, SerialNumberStockRelation.None);
                } else {
                    // Every other type stores the surviving serials on the line.
                    // RRM.PrzesuniecieMM stores them a second time on the destination line that
                    // SaveElement filled in.
                    m_serialsDAO.SaveSerialNumbers(documentLineID, realSerials, SerialNumberStockRelation.None);

                    // For movements save also in the dest (target) localization
                    if (documentType == RRM.PrzesuniecieMM) 
                        m_serialsDAO.SaveSerialNumbers(dstDocumentLineID, realSerials, SerialNumberStockRelation.None);
                }

                #region Save dedicated columns fields
                // Per-serial dedicated column values are written only for types that
                // DocHlpr.IsPositiveType accepts and for RRM.PrzesuniecieMM, where they go to the
                // destination copy of the article. Each surviving serial must have a map entry. A
                // missing entry throws after the line and its serials are already saved, and the
                // catch below then asks the user.
                if (row.MapSerialToDcMap.Count > 0)
                {
                    if (DocHlpr.IsPositiveType(documentType) || documentType == RRM.PrzesuniecieMM)
                    {
                        int itemToSaveDCid = articleID;
                        if (documentType == RRM.PrzesuniecieMM) itemToSaveDCid = dstArticleID;

                        foreach (string snKey in realSerials)
                        {
                            if (!row.MapSerialToDcMap.ContainsKey(snKey))
                                throw new Exception("No dedicated columns map for serial number: " + snKey);

                            SerialNumbersDAO.Instance.SaveSerialNumbersDedicatedColumns(
                                snKey, row.MapSerialToDcMap[snKey], itemToSaveDCid);
                        }
                    }
                }
                #endregion
            } catch (Exception e) {
                // Any failure inside the try, including DAO exceptions, is traced with
                // db.LastError and logged. It then becomes a Yes (skip this row) or No (stop
                // importing) choice, and the exception is not rethrown.
                Trace.TraceError("Wyjątek podczas importowania towaru ["+articleID+"] DB: ["+db.LastError+"]  EX: "+e);
                context.AddErrorLog(T.R("Wystąpił wyjątek podczas importowania towaru @1: @2."), m_articlesDAO.GetArticleName(articleID), e.Message);
                if (MsgBox.ShowQuestion("Wystąpił wyjątek podczas importowania towaru @1: @2. Czy chcesz mimo to kontynuować importowanie pozostałych towarów?", m_articlesDAO.GetArticleName(articleID), e.Message) == DialogResult.Yes) {
                    return ImportRowStatus.IgnoreOne;
                }
                return ImportRowStatus.IgnoreAll;
            }
            return ImportRowStatus.Done;
        }

        /// <summary>
        /// Imports one row without serial numbers. A positive ArticleID becomes one line via
        /// AddDocumentElement, or an update of an existing order line when
        /// ImportContext.UpdateExistingRows finds one. Any other ArticleID names a library, and
        /// each library element becomes a line whose amount and price are derived from the row. The
        /// price calculator is mandatory even for plain article rows, though it is called only for
        /// library elements.
        /// </summary>
        public ImportRowStatus ImportRow(int documentID, RRM documentType, int dstMagID, ImportDataRow row, PriceCalculatorDelegate priceCalculator, ImportContext context)
        {
            if (priceCalculator == null) throw new ArgumentNullException("priceCalculator");

            // Negative amounts are always skipped. Zero is allowed only for RRM.Korekta, Remanent
            // and ArkuszSpisowy. Skips here return IgnoreOne without a prompt.
            if (row.Amount < 0 || (row.Amount == 0 && 
                                   documentType != RRM.Korekta && 
                                   documentType != RRM.Remanent && 
                                   documentType != RRM.ArkuszSpisowy)) {
                Trace.TraceWarning("ImportRow: Ilość niedodatnia - nie importuję niczego");
                return ImportRowStatus.IgnoreOne;
            }

            // A row-level destination warehouse replaces the document-wide one for every line this
            // row produces.
            if (row.DstWarehouse != -1) dstMagID = row.DstWarehouse;

            // When serial numbers are switched on and both the document type and the article
            // require them, the row cannot be imported by quantity here. The user is asked whether
            // to skip it or stop.
            if (Ustawienia.NumerySeryjne &&
                DocHlpr.DocTypeSupportSN(documentType) &&
                m_serialsDAO.RequireSerials(row.ArticleID)) {
                context.AddErrorLog(T.R("Towar @1 nie może zostać zaimportowany, gdyż wymaga numerów seryjnych."), m_articlesDAO.GetArticleName(row.ArticleID));
                if (MsgBox.ShowQuestion("Towar @1 nie może zostać zaimportowany, gdyż wymaga numerów seryjnych. Kontynuować importowanie pozostałych towarów?", m_articlesDAO.GetArticleName(row.ArticleID)) == DialogResult.Yes)
                    return ImportRowStatus.IgnoreOne;
                return ImportRowStatus.IgnoreAll;
            }

            try {
                IDocumentDAO dao = DocumentDAOFactory.CreateDAO(documentType);

                // ArticleID doubles as a library reference: values of zero or less are negated to
                // get the library ID, so -7 reads library 7.
                if (row.ArticleID > 0) { // Item (artykul) import
                    // The flag must be set before AddDocumentElement, because PrepareEmissionMap
                    // reads it to choose the location-bound delivery search for library elements.
                    context.LibraryElementImport = false;
                    int elementID = -1;
                    // With UpdateExistingRows, an unused order line for the same item is updated
                    // in place and no new line is added. Otherwise a new element is added and, if
                    // it was saved, its dedicated column values are written.
                    if (context.UpdateExistingRows && LookupRowToBeUpdated(documentID, documentType, row, context, ref elementID))
                        UpdateRow(elementID, documentID, documentType, row, context);
                    else {
                        elementID = AddDocumentElement(dao, documentType, documentID, row.ArticleID, row.Amount, row.Price, row.PriceGross, row.CurrencyPrice, row.IdVatRate, row.Comment, row.Location, row.ExpiryDate, dstMagID, row.Series, row.ItemNameOnDocument, context);
                        if (elementID != -1 && row.MapDCtoValue.Count > 0) SaveDocumentElementDedicatedFields(row, elementID, documentType);
                    }
                    // The ID is recorded in every case: when the line was updated, when it was
                    // added, and when AddDocumentElement returned -1.
                    context.ImportedElementsIDs.Add(elementID);
                } else { // Library import
                    // Library rows are refused for RRM.ZmianaLokalizacji. The exception is caught
                    // below and becomes the usual prompt.
                    if (documentType == RRM.ZmianaLokalizacji) 
                            throw new Exception(T.R("Import bibliotek nie jest obsługiwany podczas importu do dokumentu typu Zmiana Lokalizacji."));
                    List<LibraryElement> elements;
                    context.LibraryElementImport = true;
                    // The library's own location, when it has one (not -1), overrides the row's
                    // location for all its elements.
                    elements = LibraryDAO.Instance.GetLibraryElements(-row.ArticleID);
                    int location = row.Location;
                    int locationID = LibraryDAO.Instance.GetLibraryLocation(-row.ArticleID);
                    if (locationID != -1)
                        location = locationID;
                    // With KeepOneLocationOnDocuments, a library bound to a location other than
                    // the row's asks whether to skip it. Yes skips the row; any other answer
                    // imports it using the library's location.
                    if (Ustawienia.KeepOneLocationOnDocuments && row.Location != -1 && locationID != -1 && row.Location != locationID) {
                        if (MsgBox.ShowQuestion("Biblioteka @1 jest powiązana z inną lokalizacją (@2) niż domyślna lokalizacja dokumentu (@3). Czy pominąć import tej biblioteki?", LibraryDAO.Instance.GetName(row.LibraryID), LocationDAO.Instance.GetLocationCode(locationID), LocationDAO.Instance.GetLocationCode(row.Location)) == DialogResult.Yes)
                            return ImportRowStatus.IgnoreOne;
                    }
                    foreach (LibraryElement elem in elements) {
                        // Ilość wymagana przez artykuł można znaleźć jako Library.Amount
                        // Poniżej następuje naliczenie ile wynoszą koszta wszystkich surowców dla towaru
                        // Które wynoszą jako sum(Suma(Cuad)) / Awym
                        decimal price = 0, priceGross = 0;
                        // Each element's amount is the row amount times the element's amount, and
                        // the calculator's total cost is divided back to a unit price. Example:
                        // row amount 2 and element amount 3 give 6 units; if the calculator
                        // returns 120, the unit price is 20. A product of zero or less leaves
                        // price at 0 and avoids dividing by zero.
                        if (row.Amount * elem.Amount > 0)
                            price = priceCalculator(elem.ArticleID, row.Amount * elem.Amount) / (row.Amount * elem.Amount);
                        // The gross price is computed only when the row names a VAT rate.
                        // Otherwise it stays 0 and AddDocumentElement resolves it according to the
                        // document type.
                        if (row.IdVatRate != -1)
                            priceGross = VatHelper.Instance.ToGrossByID(price, row.IdVatRate);

                        // Each element line gets the row's comment, expiry date and series plus
                        // the resolved location, but no custom item name.
                        int addedElementID = AddDocumentElement(dao, documentType, documentID, elem.ArticleID, row.Amount * elem.Amount, price, priceGross, row.CurrencyPrice, row.IdVatRate, row.Comment, location, row.ExpiryDate, dstMagID, row.Series, "", context);
                        context.ImportedElementsIDs.Add(addedElementID);
                    }
                }
            } catch (Exception e) {
                Trace.TraceError("Wyjątek podczas importowania towaru [" + row.ArticleID + "] DB: [" + db.LastError + "]  EX: " + e);
                context.AddErrorLog(T.R("Wystąpił wyjątek podczas importowania towaru @1: @2."), m_articlesDAO.GetArticleName(row.ArticleID), e.Message);
                if (MsgBox.ShowQuestion("Wystąpił wyjątek podczas importowania towaru @1: @2. Czy chcesz mimo to kontynuować importowanie pozostałych towarów?", m_articlesDAO.GetArticleName(row.ArticleID), e.Message) == DialogResult.Yes) 
                    return ImportRowStatus.IgnoreOne;
                return ImportRowStatus.IgnoreAll;
            }
            return ImportRowStatus.Done;
        }

        /// <summary>
        /// Writes every dedicated column value from the row onto an already saved element, one
        /// UpdateElement call per column, through a DAO created afresh for the document type.
        /// </summary>
        void SaveDocumentElementDedicatedFields(ImportDataRow row, int elementID, RRM documentType) {
            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(documentType);
            foreach (KeyValuePair<DedicatedColumn, object> pair in row.MapDCtoValue) { // MFI003  Iteracja po wszystkich pozycjach w słowniku pomiędzy dedicated column a wartościami
                dao.UpdateElement(elementID, pair.Key.Column, pair.Value); // MFI003 update pozycji dedykowanej kolumny
            }
        }
        /// <summary>
        /// Doda element do dokumentu.
        /// </summary>
        /// <returns>ID elementu dokumentu (lub -1 gdy nie można było dodać elementu)</returns>
        /// <exception cref="LMFieldMaxDecimalExceededException">amount*price > 99999999999.00M</exception>
        /// <exception cref="LMFieldMaxDecimalExceededException">amount > 99999999999.00M</exception>
        public int AddDocumentElement(IDocumentDAO dao, RRM docType, int docID, int articleID, decimal amount, decimal price, decimal priceGross, int idVatRate, string comment, int location, DateTime expiryDate, int dstMagID, string series, ImportContext context) {
            // Convenience overload. It passes -1 as currencyPrice, so no foreign-currency price
            // update is made, and an empty item name, so no name override is applied.
            return AddDocumentElement(dao, docType, docID, articleID, amount, price, priceGross, -1, idVatRate, comment, location, expiryDate, dstMagID, series, "", context);
        }
        /// <summary>
        /// Adds one article line to a document and returns its ID, or -1 in cases such as an
        /// emission document with nothing on stock. After the size checks, emission types get an
        /// emission map from PrepareEmissionMap, which may lower amount. An if-else chain on the
        /// document type then picks the DAO call or SQL script that saves the line, and an
        /// unmatched type throws. Branch order matters: shift, stocktake, order, invoice, Przecena
        /// and Kompletacja checks come before the generic emission, warehouse-transfer and
        /// reservation checks.
        /// </summary>
        public int AddDocumentElement(IDocumentDAO dao, RRM docType, int docID, int articleID, decimal amount, decimal price, decimal priceGross, decimal currencyPrice, int idVatRate, string comment, int location, DateTime expiryDate, int dstMagID, string series, string itemNameOnDocument, ImportContext context) {
            // The limit is 99,999,999,999.00, applied to amount times the net price, amount times
            // the gross price, and amount alone. Example: 1,000,000 units at 100,000 each make
            // 100,000,000,000, which exceeds it and throws.
            if (amount * price > 99999999999.00M || amount * priceGross > 99999999999.00M) 
                throw new LMFieldMaxDecimalExceededException(T.R("iloczyn ceny i ilości"));
            if (amount > 99999999999.00M)
                throw new LMFieldMaxDecimalExceededException(T.R("ilość"));

            int elementID = -1;
            Article article = ArticlesDAO.Instance.GetArticle(articleID);

            // For RRM.ZmianaLokalizacji the destination warehouse is the article's own, so the
            // counterpart lookup below stays within the same warehouse.
            if (docType == RRM.ZmianaLokalizacji) 
                    dstMagID = ArticlesDAO.Instance.GetArticleWarehouseID(articleID);

            // The document's currency, currency rate and date are read once up front. The order
            // and invoice branches use the currency values, and the Serie shift branch and invoice
            // pricing use the date.
            int docCurrencyID = dao.GetCurrencyID(docID);
            int docCurrencyRateID = dao.GetCurrencyRateID(docID);
            DateTime docDate = dao.GetDocumentDate(docID);

            #region Emissions
            Dictionary<int, decimal> emissionMap = null;
            // For types that DocHlpr.IsEmissionType accepts, the stock to draw from is planned
            // first. PrepareEmissionMap may cut amount to what it found. A result of 0 means
            // nothing is available, so the row is logged and -1 is returned without saving.
            if (DocHlpr.IsEmissionType(docType)) { // Dokument emisyjny.
                
                emissionMap = PrepareEmissionMap(dao, docType, docID, articleID, ref amount, price, location, expiryDate, dstMagID, series, context);

                if (amount == 0) {
                    context.AddErrorLog(T.R("Towar @1 nie może zostać zaimportowany, ze względu na brak stanów magazynowych."), m_articlesDAO.GetArticleName(articleID));
                    return -1;
                }
            }
            #endregion

            if (docType == RRM.PrzesuniecieMM || docType == RRM.ZmianaLokalizacji) {
                #region Shifts
                int documentLineID = -1, dstDocumentLineID = -1;
                // The article's counterpart in the destination warehouse is looked up, and a copy
                // is created when the script returns 0, as in the serial path.
                int articleToMoveID = db.SqlInt("Towar.SprawdzCzyIstnieje.sql", new SqlParameter("@IDStaregoTowaru", articleID), new SqlParameter("@IDMagazynuDocelowego", dstMagID));
                if (articleToMoveID == 0) articleToMoveID = ArticlesDAO.Instance.CreateCopyInWarehouse(articleID, dstMagID);
                ArticleShiftDAO shifter = dao as ArticleShiftDAO;

                // With Serie enabled, the shift is split per delivery, in the order the script
                // returns them. Each delivery supplies at most the remaining quantity, with its
                // own batch number, expiry date and one-entry emission map. Example: amount 10 and
                // deliveries of 6 and 7 give lines of 6 and 4. If deliveries run out first, fewer
                // units are shifted and no error is raised.
                if (Ustawienia.Serie) {
                        #region Serie - partuj shift
                        decimal amachieved = 0;
                        using (dbReader serieReader = new dbReader("ElementuRuchuMagazynowego.DeliveriesForArticle.sql",
                                              new SqlParameter("@ArticleID", articleID),
                                              new SqlParameter("@WarehouseID", article.WarehouseID),
                                              new SqlParameter("@Date", docDate))) {
                            while (serieReader.Read() && amachieved < amount) {
                                    decimal qty = serieReader.ColumnDec("ilosc");
                                    if (qty + amachieved > amount)
                                        qty = amount - amachieved;

                                    series = serieReader.Column("NumerSerii");
                                    expiryDate = serieReader.ColumnDate("DataWaznosci");
                                    Dictionary<int, decimal> emap = new Dictionary<int,decimal>();
                                    emap[serieReader.ColumnInt("IDElementuPZ")] = qty;

                                    // Both line IDs are reset to -1 before each call, the same
                                    // start values used for an unsplit shift, so every delivery is
                                    // saved as its own pair.
                                    documentLineID = dstDocumentLineID = -1;

                                    shifter.SaveElement(docID, ref documentLineID, ref dstDocumentLineID, articleID, articleToMoveID, qty, comment, Ustawienia.IdUzytkownika, series, expiryDate, emap, location);

                                    amachieved += qty;
                            }
                        }
                        #endregion
                } else {
                        #region Po prostu zaimportuj
                        shifter.SaveElement(docID, ref documentLineID, ref dstDocumentLineID, articleID, articleToMoveID, amount, comment, Ustawienia.IdUzytkownika, series, expiryDate, null, location);
                        #endregion
                }
                // The returned ID is dstDocumentLineID. When the shift was split it comes from the
                // last delivery, and it stays -1 if no delivery was read.
                elementID = dstDocumentLineID;
                #endregion
            } else if (docType == RRM.Remanent || docType == RRM.Korekta) {
                

                // RRM.Remanent and Korekta lines are saved with 0 as the second argument and no
                // deliveries map; location, series and expiry are not passed.
                elementID = ((DocumentDAO)dao).SaveElement(docID, 0, articleID, amount, price, comment, null);

            } else if (docType == RRM.Oferta || docType == RRM.ZamowienieOdOdbiorcy || docType == RRM.ZamowienieDoDostawcy) {
                #region ORDERS
                // Order-type lines: a VAT rate of -1 falls back to the item's default rate. When
                // no gross price was supplied, the single price is read according to PricesMode.
                // In Netto mode it is copied to priceGross and priceNet is derived from it with
                // ToNettoByID. In the other mode it stays net and gross is derived with
                // ToGrossByID. Without a rate, only the copy happens.
                int vatRateID = idVatRate;
                if (vatRateID == -1) vatRateID = VatHelper.Instance.GetItemDefaultVatRateID(articleID);
                decimal priceNet = price;
                if (priceGross == 0) {
                    if (Ustawienia.PricesMode == PricesModes.Netto) {
                        priceGross = price;
                        if (vatRateID != -1)
                            priceNet = VatHelper.Instance.ToNettoByID(price, vatRateID);
                    } else {
                        priceNet = price;
                        if (vatRateID != -1)
                            priceGross = VatHelper.Instance.ToGrossByID(price, vatRateID);
                    }
                }
                // If net is still 0, for instance when only a gross price came in, it is derived
                // from the gross price.
                if (priceNet == 0)
                    priceNet = VatHelper.Instance.ToNettoByID(priceGross, vatRateID);

                OrderElement elem = (OrderElement)dao.CreateDocumentElement();
                elem.DocumentID = docID;
                elem.ArticleID = articleID;
                elem.Amount = amount;
                elem.PriceNet = priceNet;
                elem.PriceGross = priceGross;
                // The foreign-currency fields keep the prices as given, in the document's
                // currency. When that currency is set and differs from the default, PriceNet and
                // PriceGross are recalculated into the default currency with the document's rate,
                // and a missing rate raises a soft exception.
                elem.ForeignCurrencyPriceNet = priceNet;
                elem.ForeignCurrencyPriceGross = priceGross;
                elem.VatRateID = vatRateID;
                elem.Comment = comment;
                elem.UserID = Ustawienia.IdUzytkownika;

                if (docCurrencyID != -1 && docCurrencyID != Ustawienia.DefaultCurrency.ID) {
                    if (docCurrencyRateID == -1)
                        ExceptionHelper.ThrowLMExceptionSoft("No currency rate!");
                    elem.PriceNet = CurrencyHelper.Recalculate(elem.ForeignCurrencyPriceNet, docCurrencyID, Ustawienia.DefaultCurrency.ID, docCurrencyRateID);
                    elem.PriceGross = CurrencyHelper.Recalculate(elem.ForeignCurrencyPriceGross, docCurrencyID, Ustawienia.DefaultCurrency.ID, docCurrencyRateID);
                }

                elementID = ((OrderDAO)dao).SaveElement(elem);

                // A custom item name from the file replaces the line's name only when the setting
                // allows it and the name is not empty.
                if (Ustawienia.AllowItemNameChangeOnOrders &&
                    !Str.IsEmpty(itemNameOnDocument)) {
                        ((OrderDAO)dao).UpdateElement(elementID, "ItemName", itemNameOnDocument);
                }
                #endregion
            } else if (DocHlpr.IsInvoiceType(docType)) {
                // Invoice lines: when neither price was given, the article supplies one. Sales
                // records use a sell price computed from date, amount and currency; other types
                // use the purchase price in the document currency.
                int vatRateID = idVatRate;
                if (vatRateID == -1) vatRateID = VatHelper.Instance.GetItemDefaultVatRateID(articleID);

                if (price == 0 && priceGross == 0) {
                    if (docType.IsSalesRecord()) {
                        price = article.CalculateSellPrice(docDate, amount, docCurrencyID, docCurrencyRateID);
                    } else {
                        price = article.GetPurchasePrice(docCurrencyID, docCurrencyRateID);
                    }
                }
                // Net and gross are then resolved as for orders. The exception is that, without a
                // VAT rate, a net price derived from gross simply takes the gross value unchanged.
                decimal priceNet = price;
                if (priceGross == 0) {
                    if (Ustawienia.PricesMode == PricesModes.Netto) {
                        priceGross = price;
                        if (vatRateID != -1)
                            priceNet = VatHelper.Instance.ToNettoByID(price, vatRateID);
                    } else {
                        priceNet = price;
                        if (vatRateID != -1)
                            priceGross = VatHelper.Instance.ToGrossByID(price, vatRateID);
                    }
                }
                if (priceNet == 0 && priceGross != 0) {
                    priceNet = vatRateID != -1 ? VatHelper.Instance.ToNettoByID(priceGross, vatRateID) : priceGross;
                }
                // fcyPriceNet and fcyPriceGross keep the document-currency values. Only priceNet
                // and priceGross are converted to the default currency when the document uses
                // another one.
                decimal fcyPriceNet = priceNet;
                decimal fcyPriceGross = priceGross;

                if (docCurrencyID != -1 && docCurrencyID != Ustawienia.DefaultCurrency.ID) {
                    if (docCurrencyRateID == -1)
                        ExceptionHelper.ThrowLMExceptionSoft("No currency rate!");
                    priceNet = CurrencyHelper.Recalculate(priceNet, docCurrencyID, Ustawienia.DefaultCurrency.ID, docCurrencyRateID);
                    priceGross = CurrencyHelper.Recalculate(priceGross, docCurrencyID, Ustawienia.DefaultCurrency.ID, docCurrencyRateID);
                }

                // The line is inserted by an SQL script with zero discount. A VAT rate of -1 is
                // stored as NULL, and the comment goes through SqlUtils.Nullable.
                elementID = db.SqlInt("Invoices.InsertElement.sql",
                    new SqlParameter("@IDInvoice", docID),
                    new SqlParameter("@IDItem", articleID),
                    new SqlParameter("@Quantity", amount),
                    new SqlParameter("@PriceNet", priceNet),
                    new SqlParameter("@PriceGross", priceGross),
                    new SqlParameter("@ForeignCurrencyPriceNet", fcyPriceNet),
                    new SqlParameter("@ForeignCurrencyPriceGross", fcyPriceGross),
                    new SqlParameter("@IDVat", (vatRateID == -1 ? (object)DBNull.Value : vatRateID)),
                    new SqlParameter("@Remarks", SqlUtils.Nullable(comment)),
                    new SqlParameter("@IDUser", Ustawienia.IdUzytkownika),
                    db.Par("@Discount", 0.00M),
                    db.Par("@DiscountID", DBNull.Value));

                if (Ustawienia.AllowItemNameChangeOnInvoices &&
                    !Str.IsEmpty(itemNameOnDocument)) {
                        ((InvoiceDAO)dao).UpdateElement(elementID, "ItemName", itemNameOnDocument);
                }
            } else if (docType == RRM.Przecena) {
                #region Przeceny 

                elementID = ((DiscountDocumentDAO)dao).SaveElement(docID, -1, articleID, amount, price, articleID, amount, price, comment, null, -1);
                #endregion
            } else if (docType == RRM.Kompletacja) {
                #region Asemblacja
                // For Kompletacja with IsAssemblyProductImport set, only articles flagged as
                // products are accepted. The same flag is passed on to AssemblyDAO.SaveElement.
                if (context.IsAssemblyProductImport && !ArticlesDAO.Instance.IsProduct(articleID))
                    ExceptionHelper.ThrowLMExceptionSoft(T.R("Próba importu towaru który nie jest produktem."));

                AssemblyElement elem = new AssemblyElement();
                elem.Amount = amount;
                elem.ArticleID = articleID;
                elem.Comment = comment;
                elem.Price = price;
                // A new Assembly object is attached only to carry the document ID and type into
                // AssemblyDAO.
                elem.Document = new Model.Documents.Assembly();
                elem.DocumentID = docID;
                elem.Document.ID = docID;
                elem.Document.Type = docType;
                elem.ValidityDate = expiryDate;
                elem.Location = location;
                elem.Series = series;
                elementID = ((AssemblyDAO)dao).SaveElement(elem, null, context.IsAssemblyProductImport);
                #endregion
            } else if (DocHlpr.IsEmissionType(docType) && emissionMap != null && emissionMap.Count > 0) {
                // Generic emission types reach this branch only with a non-empty map; otherwise
                // the chain continues to the later checks. With LocationsSeparateLines, the map is
                // grouped by location and one line is saved per group with the group's summed
                // amount. For example, groups of 3+2 and 4 give lines of 5 and 4, and elementID
                // ends as the last line's ID.
                if (context.LocationsSeparateLines) {
                    var value = DeliveryUtils.GetEmissionsByLocations(emissionMap);
                    foreach (var elemsForLocation in value.Values) {
                        var amountForLocation = elemsForLocation.Sum(x => x.Value);
                        elementID = ((EmissionDAO)dao).SaveElement(docID, -1, articleID, amountForLocation, price, comment, elemsForLocation);
                    }
                } else {
                    elementID = ((EmissionDAO)dao).SaveElement(docID, -1, articleID, amount, price, comment, emissionMap);
                }

                // A per-line foreign price from the file (any value other than -1) is stored only
                // on documents in a foreign currency.
                if (currencyPrice != -1 && ((DocumentDAO)dao).IsForeignCurrencyDocument(docID, docType))
                    ((DocumentDAO)dao).UpdateElementForeignCurrencyPrice(elementID, currencyPrice);

            } else if (DocHlpr.IsWarehouseTransferType(docType)) {
                // Warehouse-transfer types are inserted by an SQL script with the unit price. The
                // location is set afterwards, and only when one is given.
                elementID = db.SqlInt("ElementuRuchuMagazynowego.UtworzElementUwagi.sql",
                                    new SqlParameter("@IDRuchuMagazynowego", docID),
                                    new SqlParameter("@IDTowaru", articleID),
                                    new SqlParameter("@Ilosc", amount),
                                    new SqlParameter("@Uwagi", SqlUtils.Nullable(comment)),
                                    new SqlParameter("@CenaJednostkowa", price),
                                    new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));

                if (location != -1) db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateLocation.sql", new SqlParameter("@IDElementu", elementID), new SqlParameter("@IDWarehouseLocation", location));

                if (currencyPrice != -1 && ((DocumentDAO)dao).IsForeignCurrencyDocument(docID, docType))
                    ((DocumentDAO)dao).UpdateElementForeignCurrencyPrice(elementID, currencyPrice);

                if (Ustawienia.Serie) {
                    // With Serie enabled and no expiry date (db.ERROR_DATE), the article's default
                    // number of days is added to the current time, not to the document date; e.g.
                    // 30 days gives now plus 30 days. Series and expiry are then written only when
                    // present.
                    if (expiryDate == db.ERROR_DATE) {
                        int defaultDays = ArticlesDAO.Instance.GetDefaultExpireDays(articleID);
                        if (defaultDays != -1) {
                            expiryDate = DateUtils.AddDaysSafe(DateTime.Now, defaultDays);
                        }
                    }

                    if (!String.IsNullOrEmpty(series))
                        db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateSeries.sql", new SqlParameter("@Series", series), new SqlParameter("@IDElementu", elementID));
                    if (expiryDate != db.ERROR_DATE)
                        db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateExpireDate.sql", new SqlParameter("@ExpireDate", expiryDate), new SqlParameter("@IDElementu", elementID));
                }
            } else if (DocHlpr.IsReservationType(docType)) 
            {
                // Reservation lines carry only article, amount, comment and document; price and
                // location are not stored.
                ReservationElement elem = new ReservationElement();
                elem.ArticleID = articleID;
                elem.Amount = amount;
                elem.Comment = comment;
                elem.DocumentID = docID;
                elementID = ((ReservationsDAO)dao).SaveElement(elem);
            } else {
                ExceptionHelper.ThrowLMExceptionSoft("Unsupported type of document: " + docType);
            }

            // Notification happens after the type-specific save, with the line read back through
            // the DAO by its ID.
            if (context.AllowNotification) {
                DocumentEventManager.Instance.DocumentLineSaved(docID, docType, null, dao.GetElement(elementID));
            }

            return elementID;
        }

        /// <summary>
        /// Builds the map from delivery ID to amount used to draw an emission line from stock, and
        /// may lower amount by reference. ImportContext.EmissionMap, when set, is returned as is.
        /// Only RRM.Sprzedaz and RozchodWewnetrzny are planned here; any other type gets an empty
        /// map. The branches fill deliveries greedily, each taking at most what is still needed:
        /// amount 10 over deliveries of 4, 5 and 8 gives 4, 5 and 1.
        /// </summary>
        private Dictionary<int, decimal> PrepareEmissionMap(IDocumentDAO dao, RRM docType, int docID, int articleID,
                                        ref decimal amount, decimal price, int location, DateTime expiryDate, int dstMagID,
                                        string series, ImportContext context) {
            Dictionary<int, decimal> emissionMap = new Dictionary<int, decimal>();

            if (context.EmissionMap != null) {
                return context.EmissionMap;
            }

            if (docType == RRM.Sprzedaz || docType == RRM.RozchodWewnetrzny) {
                // With LocationColumnImport, deliveries are searched location-first. amount is
                // left unchanged even if the deliveries cover less.
                if (context.LocationColumnImport) {
                    Article article = ArticlesDAO.Instance.GetArticle(articleID);
                    DateTime docDate = dao.GetDocumentDate(docID);
                    decimal cache = 0;
                    var deliveriesInLoc = DeliveryUtils.DeliveriesForArticleLocationFirst(article, location, docDate);
                    foreach (Delivery d in deliveriesInLoc) {
                        if (amount <= cache) {
                            break;
                        }
                        decimal remAmount = d.Amount;
                        if (cache + remAmount > amount) remAmount = amount - cache;
                        emissionMap[d.Id] = remAmount;
                        cache += remAmount;
                    }
                } else if (docType == RRM.Sprzedaz && context.LibraryElementImport && location != -1) {
                    // For library elements of an RRM.Sprzedaz with a known location, only
                    // deliveries in that location count. A shortfall throws a soft exception
                    // instead of lowering the amount.
                    Article article = ArticlesDAO.Instance.GetArticle(articleID);
                    DateTime docDate = dao.GetDocumentDate(docID);
                    decimal cache = 0;
                    var deliveriesInLoc = DeliveryUtils.DeliveriesForArticleInLocation(article, location, docDate);
                    foreach (Delivery d in deliveriesInLoc) {
                        if (amount <= cache) {
                            break;
                        }
                        decimal remAmount = d.Amount;
                        if (cache + remAmount > amount) remAmount = amount - cache;
                        emissionMap[d.Id] = remAmount;
                        cache += remAmount;
                    }
                    if (amount != cache)
                        ExceptionHelper.ThrowLMExceptionSoft(Str.FormatMessage(T.R("Brak wystarczającej ilości towaru @1 w lokalizacji @2."), article.Name, LocationDAO.Instance.GetLocationCode(location, T.R("<pusta>"))));
                } else if (DocHlpr.In(docType, RRM.Sprzedaz, RRM.RozchodWewnetrzny) && series != null) {
                    // When a series is given, only deliveries whose batch number equals the series
                    // or its trimmed form, ignoring case, are used; e.g. series 'ab ' matches
                    // batch AB. amount is cut to what was found, so no match gives 0 and
                    // AddDocumentElement then skips the row.
                    DateTime docDate = dao.GetDocumentDate(docID);
                    decimal cache = 0;
                    var deliveries = DeliveryUtils.DeliveriesForArticle(articleID, docDate);
                    foreach (Delivery d in deliveries) {
                        if (amount <= cache) {
                            break;
                        }
                        if (String.Compare(d.BatchNumber, series, true) == 0 || String.Compare(d.BatchNumber, series.Trim(), true) == 0) {
                            decimal remAmount = d.Amount;
                            if (cache + remAmount > amount) remAmount = amount - cache;
                            emissionMap[d.Id] = remAmount;
                            cache += remAmount;
                        }
                    }
                    if (cache < amount)
                        amount = cache;
                } else if (docType == RRM.Sprzedaz && context.LocationsSeparateLines) {
                    // With LocationsSeparateLines, any delivery of the article counts and amount
                    // is cut to the total found. AddDocumentElement later splits the map by
                    // location.
                    decimal cache = 0;
                    var deliveries = DeliveryUtils.DeliveriesForArticle(articleID, dao.GetDocumentDate(docID));
                    foreach (Delivery d in deliveries) {
                        if (amount <= cache) {
                            break;
                        }

                        decimal remAmount = d.Amount;
                        if (cache + remAmount > amount) remAmount = amount - cache;
                        emissionMap[d.Id] = remAmount;
                        cache += remAmount;
                    }
                    if (cache < amount)
                            amount = cache;
                }
            }

            return emissionMap;
        }

        /// <summary>
        /// Returns the first row for the article, or null when none matches. Later rows for the
        /// same article are not seen.
        /// </summary>
        public static ImportDataRow GetDataRow(List<ImportDataRow> list, int articleID) {
            foreach (ImportDataRow row in list) {
                if (row.ArticleID == articleID) return row;
            }
            return null;
        }

        /// <summary>
        /// Same as above, but the row's location must match as well.
        /// </summary>
        public static ImportDataRow GetDataRow(List<ImportDataRow> list, int articleID, int locID)
        {
            foreach (ImportDataRow row in list)
            {
                if (row.ArticleID == articleID && row.Location == locID) return row;
            }
            return null;
        }

        /// <summary>
        /// Adds an emission line using a deliveries map supplied by the caller, for RRM.Sprzedaz,
        /// RozchodWewnetrzny and PrzesuniecieMM only; other types throw. It applies the same size
        /// limits as AddDocumentElement, creates the DAO from the document ID, and reports failures
        /// by throwing instead of prompting.
        /// </summary>
        internal void AddEmissionDocumentElement(int docID, RRM docType, DateTime docDate, int itemID, decimal amount, decimal price, string comment, int locationID, DateTime expiryDate, string batchNr, int dstWarehouse, Dictionary<int, decimal> deliveriesMap) {
            if (amount * price > 99999999999.00M)
                throw new LMFieldMaxDecimalExceededException(T.R("iloczyn ceny i ilości"));
            if (amount > 99999999999.00M)
                throw new LMFieldMaxDecimalExceededException(T.R("ilość"));

            #region checks
            if (docID == -1) throw new ArgumentException("no document ID");

            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docID);
            #endregion

            // A -1 result from the emission DAO is turned into an exception carrying db.LastError.
            if (docType == RRM.Sprzedaz || docType == RRM.RozchodWewnetrzny) {
                if (((EmissionDAO)dao).SaveElement(docID, -1, itemID, amount, price, comment, deliveriesMap) == -1) {
                    throw new Exception(db.LastError);
                }
            } else if (docType == RRM.PrzesuniecieMM) {
                ArticleShiftDAO shifter = dao as ArticleShiftDAO;
                int documentLineID = -1, dstDocumentLineID = -1;
                // LastError is cleared first so the message below shows an error from this lookup
                // or copy, falling back to fixed text when none was set.
                db.LastError = "";
                int articleToMoveID = db.SqlInt("Towar.SprawdzCzyIstnieje.sql", new SqlParameter("@IDStaregoTowaru", itemID), new SqlParameter("@IDMagazynuDocelowego", dstWarehouse));
                if (articleToMoveID == 0) articleToMoveID = ArticlesDAO.Instance.CreateCopyInWarehouse(itemID, dstWarehouse);
                if (articleToMoveID <= 0) throw new Exception(db.LastError == "" ? "Nie udało się utworzyć towaru w magazynie docelowym" : db.LastError);
                shifter.SaveElement(docID, ref documentLineID, ref dstDocumentLineID, itemID, articleToMoveID, amount, comment, Ustawienia.IdUzytkownika, batchNr, expiryDate, deliveriesMap, locationID);
            } else {
                throw new Exception("Unsupported type of document");
            }
        }

        /// <returns>False if the user does not want to continue, true otherwise.</returns>
        public bool CheckAndUpdateEmissions(List<ImportDataRow> dataRows, RRM docType, DateTime docDate, bool importAsSerials) 
        {
            // For RRM.ZamowienieOdOdbiorcy with BlockOrderedItems, each non-service row is
            // compared with stock. The quantity already ordered plus the row amount must not
            // exceed stock at the document date, and any excess is cut from the row. Example:
            // stock 10, already ordered 7 and a row of 5 give 12, so the row drops to 3. The user
            // is only informed, and true is returned.
            if (docType == RRM.ZamowienieOdOdbiorcy && Ustawienia.BlockOrderedItems) {
                List<string> itemNames = new List<string>();
                OrderDAO dao = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieOdOdbiorcy);
                foreach (ImportDataRow row in dataRows) {
                    #region z DocumentElementsTableManager - prawie wklejka
                    if (ArticlesDAO.Instance.IsService(row.ArticleID)) continue;

                    decimal alreadyOrdered = dao.GetOrderedItemQuantity(row.ArticleID, -1);
                    decimal onStock = ArticlesHelper.Instance.OnStock(row.ArticleID, docDate);
                    alreadyOrdered += row.Amount;
                    if (alreadyOrdered > onStock) {
                        row.Amount -= Math.Max(alreadyOrdered - onStock, 0);
                        itemNames.Add(ArticlesDAO.Instance.GetArticleName(row.ArticleID));
                    }
                    #endregion
                }
                if (itemNames.Count > 0) {
                    MsgBox.ShowInfo("Zmniejszono ilości dla następujących towarów ze względu na przekroszenie stanów magazynowych: @1", ListHelper.ToString(itemNames));
                }
                return true;
            }

            // For the listed types, stock minus reservations must cover each non-service row's
            // amount. Otherwise the row is recorded with that availability, floored at 0. Example:
            // stock 8, reservations 3 and a row of 10 give 5 available, so the row is blocked at
            // 5.
            if (DocHlpr.In(docType, RRM.Sprzedaz, RRM.RozchodWewnetrzny, RRM.ZwrotDoDostawcy, RRM.PrzesuniecieMM)) 
            {
                Dictionary<ImportDataRow, decimal> blockedArticles = new Dictionary<ImportDataRow, decimal>();
                foreach (ImportDataRow row in dataRows) {
                    if (ArticlesDAO.Instance.IsService(row.ArticleID)) continue;

                    decimal onStock = ArticlesHelper.Instance.OnStock(row.ArticleID, docDate);
                    decimal reservations = ArticlesHelper.Instance.CalculateReservation(row.ArticleID, docDate);

                    // Library rows take stock from the library's location when it has one; the
                    // article's reservations are still subtracted.
                    if (row.IsLibrary) 
                    {
                        int locationID = LibraryDAO.Instance.GetLibraryLocation(row.LibraryID);
                        if (locationID != -1) {
                            onStock = (decimal)LibraryDAO.Instance.GetAvailableAmountInLocation(row.LibraryID, docDate, locationID);
                        }
                    }

                    db.SqlString("Towar.Nazwa.sql", new SqlParameter("@IDTowaru", row.ArticleID));
                    if (onStock - reservations < row.Amount) 
                    {
                        blockedArticles[row] = Math.Max(onStock - reservations, 0);
                    }
                }
                // Blocked rows are listed in a dialog table, with stock and reservations read
                // again for display. Three assembly columns appear only when auto-assembly
                // applies, followed by the article's dedicated columns.
                if (blockedArticles.Count > 0) {
                    DataTable table = new DataTable();
                    table.Columns.Add(T.R("Towar"));
                    table.Columns.Add(T.R("Kod kreskowy"));
                    table.Columns.Add(T.R("Importowana ilość"));
                    table.Columns.Add(T.R("Na stanie"));
                    table.Columns.Add(T.R("Rezerwacje")); 

                    if (Ustawienia.AutoAssemblyProductsWZ && !importAsSerials) {
                        table.Columns.Add(T.R("Czy produkt"), typeof(bool));
                        table.Columns.Add(T.R("Podlega autokompletowaniu"), typeof(bool));
                        table.Columns.Add(T.R("Surowców na stanie"), typeof(decimal));
                    }

                    List<DedicatedColumn> dcs = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);
                    foreach (DedicatedColumn dc in dcs) { 
                        table.Columns.Add(dc.Name);
                    }
                    foreach (ImportDataRow vals in blockedArticles.Keys) {
                        decimal onStock = ArticlesHelper.Instance.OnStock(vals.ArticleID, docDate);
                        decimal reservations = ArticlesHelper.Instance.CalculateReservation(vals.ArticleID, docDate);
                        List<object> rowVals = new List<object>();
                        rowVals.Add(ArticlesDAO.Instance.GetArticleName(vals.ArticleID));
                        rowVals.Add(ArticlesDAO.Instance.GetBarcode(vals.ArticleID));
                        rowVals.Add(vals.Amount.ToString(Fmt.FormatIlosci()));
                        rowVals.Add(onStock.ToString(Fmt.FormatIlosci()));
                        rowVals.Add(reservations.ToString(Fmt.FormatIlosci()));
                        if (Ustawienia.AutoAssemblyProductsWZ && !importAsSerials) {
                            int matLib = ArticlesDAO.Instance.GetMaterialLibID(vals.ArticleID);
                            rowVals.Add(ArticlesDAO.Instance.IsProduct(vals.ArticleID));
                            rowVals.Add(matLib != -1);
                            rowVals.Add((decimal)(matLib != -1 ? LibraryDAO.Instance.GetAvailableAmount(matLib, docDate) : 0));
                        }
                        foreach (DedicatedColumn dc in dcs) {
                            object val = DedicatedColumnsDAO.Instance.GetColumnValue("Towar", "IDTowaru", dc.Column, vals.ArticleID);
                            string str = val != null ? val.ToString() : "";
                            if (val is decimal) str = ((decimal)val).ToString(Fmt.FormatIlosci());
                            rowVals.Add(str);
                        }
                        table.Rows.Add(rowVals.ToArray());
                    }
                    // Column 4 is the reservations column. It is removed after the rows are filled
                    // when the reservations module is inactive.
                    if (!ModuleManager.IsReservationsActive())
                        table.Columns.RemoveAt(4);
                    // Yes continues with amounts lowered to availability; any other answer makes
                    // the method return false.
                    Forms.Utils.MsgBoxDgv msgbox = new Forms.Utils.MsgBoxDgv(Forms.Utils.MsgBoxDgvTypes.Question, "Dla następujących towarów brak jest na stanie wystarczającej ilości.\r\nNaciśnij 'Tak' aby kontynuować z ilością zmniejszoną do aktualnego stanu lub 'Nie' aby przerwać import.", T.R("Pytanie"), table);
                    if (Ustawienia.AutoAssemblyProductsWZ && !importAsSerials) {
                        msgbox.SetOption1(T.R("Autokompletowanie produktów"), true, T.R("Produkty dla których wystarczy surowców zostaną automatycznie skompletowane."));
                    }
                    DialogResult dgvResult = msgbox.ShowDialog();

                    Commons.Model.LMDataTable assemblyErrors = new Commons.Model.LMDataTable().AddStrCols(new [] { T.R("Produkt"), T.R("Brakujący materiał"), T.R("Brakująca ilość") });

                    AssemblyManager assManager = DocumentManagerFactory.CreateManager(RRM.Kompletacja) as AssemblyManager;
                    // Assembly runs at a time 3 milliseconds before the document date.
                    // productsIssuanceDocLoc is passed by reference to every AssemblyProduct call
                    // in the loop, so its value is shared across products.
                    var docTime = docDate.AddMilliseconds(-3);
                    int productsIssuanceDocLoc = -1;

                    if (dgvResult == DialogResult.Yes) {
                        foreach (ImportDataRow key in blockedArticles.Keys)
                        {
                            decimal newAmount = blockedArticles[key];
                            // With auto-assembly ticked, a product that has a material library is
                            // assembled for the shortfall instead of being reduced. Example: a row
                            // of 10 with 6 available assembles 4, and when the materials check and
                            // the assembly both succeed, the row keeps 10. Otherwise the failure
                            // is listed with the missing material and quantity, and the row falls
                            // through to the reduction below.
                            if(msgbox.Option1.Checked && Ustawienia.AutoAssemblyProductsWZ && !importAsSerials && 
                                ArticlesDAO.Instance.IsProduct(key.ArticleID) &&
                                ArticlesDAO.Instance.GetMaterialLibID(key.ArticleID) != -1) {
                                decimal missingQty = key.Amount - newAmount;
                                AssemblyManager.MaterialsCheckData materialsCheck;
                                if (assManager.AreProductMaterialsOnStock(key.ArticleID, missingQty, docDate, out materialsCheck) == AssemblyManager.MaterialsCheck.OK &&
                                    assManager.AssemblyProduct(key.ArticleID, missingQty, docTime, ref productsIssuanceDocLoc) ) {
                                    continue;
                                }
                                assemblyErrors.AddRow(
                                    ArticlesDAO.Instance.GetArticleName(key.ArticleID),
                                    ArticlesDAO.Instance.GetArticleName(materialsCheck.MissingMaterialID),
                                    Fmt.Qty(materialsCheck.MissingQty)
                                );
                            }
                            // Lowered amounts are written back to the rows. With serials, the
                            // Serials, Comments and Prices lists are trimmed from the end, so none
                            // of them may be null. For example, 5 serials and an amount of 3 drop
                            // the last two, and an amount of 2.5 leaves 2.
                            key.Amount = newAmount; // To update serials saveList
                            if (importAsSerials) {
                                while (key.Serials.Count > newAmount) key.Serials.RemoveAt(key.Serials.Count - 1);
                                while (key.Comments.Count > newAmount) key.Comments.RemoveAt(key.Comments.Count - 1);
                                while (key.Prices.Count > newAmount) key.Prices.RemoveAt(key.Prices.Count - 1);
                            }
                        }
                        if (assemblyErrors.RowCount > 0)
                            Forms.Utils.MsgBoxDgv.ShowWarning("Automatyczna kompletacja nie powiodła się dla następujących produktów:", assemblyErrors);

                        return true;
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the one-location-per-document rule before import. It runs only when warehouse
        /// locations and KeepOneLocationOnDocuments are both on, and only for the listed types. It
        /// either checks that file locations agree or assigns one location to every row. Then, for
        /// types that DocHlpr.IsPositiveType rejects, it checks stock in that location and may
        /// lower amounts. It returns false when the user cancels.
        /// </summary>
        internal bool CheckOneLocationOnImportData(List<ImportDataRow> dataRows, RRM docType, bool locationImport, DateTime docDate, int defaultDocLocationID, ImportContext context)
        {
            if (!Ustawienia.WarehouseLocations || !Ustawienia.KeepOneLocationOnDocuments) return true;

            if (!DocHlpr.In(docType, RRM.Dostawa, RRM.ZwrotDoDostawcy, RRM.PrzychodWewnetrzny, RRM.Sprzedaz, RRM.RozchodWewnetrzny, RRM.ZwrotOdOdbiorcy)) return true;


            if (locationImport)
            {
                #region Dane z plikow zawieraja selekcje lokalizacji
                // -2 marks that no row has been read yet, since -1 is a possible row location. The
                // first row sets the reference location. The first disagreement prompts and
                // returns at once, so the stock check at the end does not run after either answer.
                int locationID = -2;
                foreach (ImportDataRow row in dataRows)
                {
                    if (locationID == -2) locationID = row.Location;

                    if (locationID != row.Location)
                    {
                        if (MsgBox.ShowQuestion("Importowane dane pochodzą z różnych lokalizacji. Czy na pewno chcesz kontynuować?") == DialogResult.Yes) return true;
                        return false;
                    }
                    else
                    {
                        // A file location that differs from the document's default location also
                        // prompts and returns immediately, with the same effect.
                        if (defaultDocLocationID != -1 && locationID != defaultDocLocationID)
                        {
                            if (MsgBox.ShowQuestion("Importowane dane pochodzą z lokalizacji innej niż domyślnej lokalizacja dokumentu: @1. Czy na pewno chcesz kontynuować?", LocationDAO.Instance.GetLocationCode(defaultDocLocationID)) == DialogResult.Yes) return true;
                            return false;
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region  Dane z plikow nie zawieraja lokalizacji wczytaj sobie.

                // Without locations in the file, all rows get the document's default location or,
                // if there is none, one picked by the user. Setting LocationColumnImport makes
                // PrepareEmissionMap search deliveries in that location first. Cancelling the
                // picker returns false.
                if (defaultDocLocationID == -1) {
                    frmLocationSelect fls = new frmLocationSelect();
                    fls.Info = T.R("Proszę wybrać lokalizację magazynową dla importowanych towarów:");
                    fls.ShowRememeberChoiceCheckBox = false;

                    if (fls.ShowDialog() == DialogResult.OK) {
                        context.LocationColumnImport = true;
                        foreach (ImportDataRow row in dataRows)
                            row.Location = fls.SelectedLocationID;
                    } else return false;
                } else {
                    context.LocationColumnImport = true;
                    foreach (ImportDataRow row in dataRows) {
                        row.Location = defaultDocLocationID;
                    }
                }
                #endregion
            }

            // Sprawdz czy ilosc nienegatywna
            if (!DocHlpr.IsPositiveType(docType))
            {
                // onStocks keeps a running balance per article across rows, so several rows of one
                // article share its stock. Example: with 10 in stock and two rows of 6, the first
                // leaves 4; the second is blocked at 4 and the balance drops to 0. The balance is
                // keyed by article only and uses the location of the first row seen for it.
                Dictionary<int, decimal> onStocks = new Dictionary<int, decimal>();
                Dictionary<ImportDataRow, decimal> blockedArticles = new Dictionary<ImportDataRow, decimal>();
                foreach (ImportDataRow row in dataRows)
                {
                    
                    if (!onStocks.ContainsKey(row.ArticleID))
                    {
                        // For library rows, the balance starts from the library's available amount
                        // in the row's location.
                        if (row.IsLibrary)
                        {
                            onStocks[row.ArticleID] = (decimal)LibraryDAO.Instance.GetAvailableAmountInLocation(row.LibraryID, docDate, row.Location);
                        }
                        else onStocks[row.ArticleID] = ArticlesHelper.Instance.OnStockInLocation(row.ArticleID, docDate, row.Location);
                    }
                    if (onStocks[row.ArticleID] < row.Amount)
                    {
                        blockedArticles[row] = onStocks[row.ArticleID];
                        onStocks[row.ArticleID] = decimal.Zero;
                    }
                    else onStocks[row.ArticleID] = onStocks[row.ArticleID] - row.Amount;
                }
                if (blockedArticles.Count > 0)
                {
                    DataTable table = new DataTable();
                    table.Columns.Add(T.R("Towar"));
                    table.Columns.Add(T.R("Kod kreskowy"));
                    table.Columns.Add(T.R("Importowana ilość"));
                    table.Columns.Add(T.R("Na stanie"));
                    List<DedicatedColumn> dcs = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);
                    foreach (DedicatedColumn dc in dcs)
                    {
                        table.Columns.Add(dc.Name);
                    }
                    foreach (ImportDataRow vals in blockedArticles.Keys)
                    {              
                        List<object> rowVals = new List<object>();
                        rowVals.Add(ArticlesDAO.Instance.GetArticleName(vals.ArticleID));
                        rowVals.Add(ArticlesDAO.Instance.GetBarcode(vals.ArticleID));
                        rowVals.Add(vals.Amount.ToString(Fmt.FormatIlosci()));
                        rowVals.Add(blockedArticles[vals].ToString(Fmt.FormatIlosci()));
                        foreach (DedicatedColumn dc in dcs)
                        {
                            object val = DedicatedColumnsDAO.Instance.GetColumnValue("Towar", "IDTowaru", dc.Column, vals.ArticleID);
                            string str = val != null ? val.ToString() : "";
                            if (val is decimal) str = ((decimal)val).ToString(Fmt.FormatIlosci());
                            rowVals.Add(str);
                        }
                        table.Rows.Add(rowVals.ToArray());
                    }
                    // Yes lowers each blocked row to its recorded availability; No returns false.
                    if (magazyn.Forms.Utils.MsgBoxDgv.ShowQuestion("Dla poniższych towarów brak jest wystarczającej ilości we wskazanej lokalizacji do dokonania wydania. Czy kontynuować ze zmniejszonymi ilościami?", table) == DialogResult.Yes)
                    {
                        foreach (ImportDataRow key in blockedArticles.Keys)
                        {
                            key.Amount = blockedArticles[key];
                        }
                    }
                    else return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Moves file to archive directory.
        /// </summary>
        public void ArchiveFile(string file)
        {
            // Moves an import file into the archive subdirectory named by
            // Ustawienia.ArchiveXlsFilesDirName beside it. If that directory does not exist, the
            // move is skipped and only a trace message is written. A name clash gets an underscore
            // and a yyyyMMddHHmmss timestamp before the extension, so report.xls becomes report_
            // followed by 14 digits and .xls. Errors are shown to the user and not rethrown.
            string fileName = "";
            string newFile = "";
            try
            {
                fileName = Path.GetFileName(file);
                string dir = Path.GetDirectoryName(file);
                dir = Path.Combine(dir, Ustawienia.ArchiveXlsFilesDirName);
                if (!Directory.Exists(dir))
                {
                    Trace.TraceInformation(Str.FormatMessage("Katalog archiwum @1 nie istnieje. Pomijam archiwizację.", dir));
                    return;
                }
                newFile = Path.Combine(dir, fileName);
                if (File.Exists(newFile))
                {
                    string fileWithoutExt = Path.GetFileNameWithoutExtension(file);
                    fileWithoutExt += "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(file);
                    newFile = Path.Combine(dir, fileWithoutExt);
                }
                File.Move(file, newFile);

            }
            catch (Exception e)
            {
                MsgBox.ShowError(e, "Nie udało się przenieść pliku '@1' do archiwum '@2': @3.", fileName, newFile, e.Message);
            }
        }

        /// <summary>
        /// Overwrites the prices of an existing line on order-type documents and records the line
        /// in ImportContext.UpdatedRows, which LookupRowToBeUpdated then skips. Other document
        /// types are left untouched.
        /// </summary>
        private void UpdateRow(int elementID, int documentID, RRM documentType, ImportDataRow row, ImportContext context)
        {
            if (!context.UpdateExistingRows) return;

            if (DocHlpr.In(documentType, RRM.ZamowienieDoDostawcy, RRM.ZamowienieOdOdbiorcy, RRM.Oferta)) {
                #region MF001 update cen
                OrderDAO dao = (OrderDAO)DocumentDAOFactory.CreateDAO(documentType);
                // The line's current discount is passed to PriceUtils so that derived prices take
                // it into account. When the file gives both prices, they are used unchanged; with
                // only one, the other is derived; with neither, both stay 0 and the line's prices
                // are set to zero.
                decimal discountPercent = dao.GetElementDiscount(elementID);
                Model.Prices.Price price = new Model.Prices.Price(0, 0);
                if (row.Price != 0 && row.PriceGross != 0) { //MFI006 dwie kolumny cen zgodność z wcześniejszymi cenami jeżeli wszystie trzy różne od zera wybiera ceny z wartościami cen.net i ceny.gross 
                    price = new Model.Prices.Price(row.Price, row.PriceGross);
                }
                else if (row.Price != 0) { //MFI006 oblicza kiedy tylko plik zawuiera ceny.net lub ceny.gross jednak nigdy obie
                    price = PriceUtils.FromPrice(row.Price, (Ustawienia.PricesMode == PricesModes.Netto), row.IdVatRate, row.ArticleID, discountPercent); // Pobierz ceny, z uwzględnieniem rabatu dla oferty.
                }
                else if (row.PriceGross != 0) { //MFI006
                    price = PriceUtils.FromPrice(row.PriceGross, false, row.IdVatRate, row.ArticleID, discountPercent); // Pobierz ceny, z uwzględnieniem rabatu dla oferty.
                }
                // priceNet and priceGross keep the document-currency values. price is converted to
                // the default currency for foreign-currency documents, and both sets go to
                // UpdateElementPrices.
                decimal priceNet = price.Net;
                decimal priceGross = price.Gross;
                if (dao.IsForeignCurrencyDocument(documentID, documentType)) {
                    price.Net = CurrencyHelper.Recalculate(priceNet, dao.GetCurrencyID(documentID), Ustawienia.DefaultCurrency.ID, dao.GetCurrencyRateID(documentID));
                    price.Gross = CurrencyHelper.Recalculate(priceGross, dao.GetCurrencyID(documentID), Ustawienia.DefaultCurrency.ID, dao.GetCurrencyRateID(documentID));
                }
                dao.UpdateElementPrices(elementID, price.Net, price.Gross, priceNet, priceGross);
                #endregion
                context.UpdatedRows.Add(elementID);
            }
        }

        /// <summary>
        /// Finds the first order line for the row's item, in the order the query returns lines,
        /// that has not yet been updated in this import, and returns its ID through elementID.
        /// Example: with lines A and B for one item and three rows for it, rows one and two update
        /// A and B. Row three finds none and is added as a new line.
        /// </summary>
        private bool LookupRowToBeUpdated(int documentID, RRM documentType, ImportDataRow row, ImportContext context, ref int elementID)
        {
            if (!context.UpdateExistingRows) return false;

            if (DocHlpr.In(documentType, RRM.ZamowienieDoDostawcy, RRM.ZamowienieOdOdbiorcy, RRM.Oferta)) {
                // Parameterised query on orderlines, filtered by order ID and item ID.
                using (dbReader reader = new dbReader(dbReaderTypes.Query, "select * from orderlines where IDOrder = @ID and IDItem = @ItemID ", db.Par("@ID", documentID), db.Par("@ItemID", row.ArticleID))) {
                        while (reader.Read()) {
                            int id = reader.ColumnInt("IDOrderLine");
                            if (!context.UpdatedRows.Contains(id)) {
                                elementID = id;
                                return true;
                            }
                        }
                }
                return false;
            }
            return false;
        }
    }
}
