/*
 * Reads, saves and deletes rental and rental-return documents and their lines, and generates
 * related documents (returns, rentals, invoices) by calling stored procedures. Each document and
 * line is split across the shared base tables handled by DocumentDAO and rental-specific tables:
 * the base fill or save runs first, then the rental row is read or written. List-shaped inputs
 * (deliveries, serial numbers, document IDs) are copied into a parameter table under a GUID
 * string, the GUID is passed to the procedure, and the table is cleared in a finally block.
 * Document numbers are generated before each procedure call. Failures are turned into exceptions,
 * with some procedure error codes mapped to user-facing messages.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.StatusManagers;

namespace magazyn.Logika.DAO.Documents
{
    /// <summary>
    /// Data access class for all kind of rental documents:
    ///
    /// Rental
    /// Rental return
    /// </summary>
    public class RentalDocDAO : DocumentDAO
    {
        protected override string GetElementsIDColumnName()
        {
            return "IDRentalDocumentLine";
        }

        protected override string GetElementsTableName()
        {
            return "[dbo].[RentalDocumentLines]";
        }

        /// <summary>
        /// Fills all doc info.
        /// </summary>
        /// <param name="doc"></param>
        public override void FillDocument(Document doc)
        {
            base.FillDocument(doc);
            // Only RentalDocument instances get the extra rental fields; any other Document keeps
            // just the base fields.
            if (doc is RentalDocument)
            {
                RentalDocument rentalDoc = (RentalDocument)doc;
                using (dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT * FROM dbo.RentalDocuments WHERE IDDocument = @ID", 
                    new SqlParameter("@ID", rentalDoc.ID)))
                {
                    // If no RentalDocuments row matches, the rental fields keep their current
                    // values and no error is raised.
                    if (reader.Read())
                    {
                        rentalDoc.DateFrom = reader.ColumnDate("DateFrom");
                        rentalDoc.DateTo = reader.ColumnDate("DateTo");
                        rentalDoc.IssuedDate = reader.ColumnDate("IssuedDate");
                        rentalDoc.Status = reader.ColumnInt("IDStatus");
                        // RentalDocumentID is the key of the RentalDocuments row itself, separate
                        // from doc.ID; SaveDocument uses it to address the update.
                        rentalDoc.RentalDocumentID = reader.ColumnInt("IDRentalDocument");
                    }
                }
            }
        }

        /// <summary>
        /// Builds an empty RentalDocument from the ID and type and fills it. Any exception during
        /// the fill is logged as a warning and turned into a null result, so callers must check for
        /// null.
        /// </summary>
        public override Document GetDocument(DocumentID id)
        {
            RentalDocument doc = new RentalDocument();
            doc.ID = id.ID;
            doc.Type = id.Type;
            try
            {
                FillDocument(doc);
                return doc;
            }
            catch (Exception exc)
            {
                Trace.TraceWarning("Wyjątek podczas pobierania dokumentu o ID: " + id + " Exc: " + exc);
                return null;
            }
        }

        /// <summary>
        /// Extended implementation, updates rental documents table row.
        /// </summary>
        /// <param name="document"></param>
        public override void SaveDocument(Document document)
        {
            // The base save runs first, so the shared document data is written before the rental
            // row is updated.
            base.SaveDocument(document);
            if (document is RentalDocument)
            {
                RentalDocument rentalDoc = (RentalDocument)document;
                // The update is keyed by RentalDocumentID, not the document ID, so the document
                // must have been filled or otherwise given that key first. A false result becomes
                // an exception carrying LastError.
                if (!db.SqlNonQuery("RentalDocuments.Update.sql", 
                    new SqlParameter("@DateFrom", rentalDoc.DateFrom),
                    new SqlParameter("@DateTo", rentalDoc.DateTo),
                    new SqlParameter("@IDStatus", SqlUtils.Nullable(rentalDoc.Status)),
                    new SqlParameter("@IssuedDate", rentalDoc.IssuedDate),
                    new SqlParameter("@ID", rentalDoc.RentalDocumentID)))
                    throw new Exception(db.LastError);
            }
        }

        public override bool DeleteDocument(int docID, RRM type)
        {
            // Related rentals are only looked up for a ZwrotWypozyczenia document; for any other
            // type the list stays null and no status notification follows.
            List<DocumentID> rentals = null;
            if (type == RRM.ZwrotWypozyczenia)
            {
                // The lookup runs before the base delete, while the return document still exists
                // to be queried.
                rentals = GetRelatedRentalDocuments(docID, type);
            }
            bool deleted = base.DeleteDocument(docID, type);
            // The status manager is notified only when the delete reported success and a
            // related-rentals list was obtained.
            if (deleted && rentals != null)
            {
                RentalStatusManager.Instance.RentalReturnDocumentDeleted(rentals);
            }
            return deleted;
        }

        public override void FillElement(DocumentElement element)
        {
            base.FillElement(element);
            if (element is RentalDocumentElement)
            {
                RentalDocumentElement rentalElement = (RentalDocumentElement)element;
                // The rental line is found through IDRelatedDocumentLine, which links it to the
                // base element's ID, not through its own key.
                using (dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT * FROM dbo.RentalDocumentLines WHERE IDRelatedDocumentLine = @ID",
                    new SqlParameter("@ID", element.ID)))
                {
                    if (reader.Read())
                    {
                        rentalElement.RentUnit = reader.ColumnInt("IDRentalUnit");
                        rentalElement.RentPriceNet = reader.ColumnDec("PriceNet");
                        rentalElement.RentPriceGross = reader.ColumnDec("PriceGross");
                        rentalElement.DepositNet = reader.ColumnDec("DepositNet");
                        rentalElement.DepositGross = reader.ColumnDec("DepositGross");
                        rentalElement.VatRateID = reader.ColumnInt("IDVat");
                        // RentalDocLineID keeps the rental line's own key, distinct from
                        // element.ID, which is the base line's ID.
                        rentalElement.RentalDocLineID = reader.ColumnInt("IDRentalDocumentLine");
                        rentalElement.DiscountID = reader.ColumnInt("IDDiscount");
                        // Discount falls back to zero when the column gives no value; the other
                        // columns use the reader's defaults.
                        rentalElement.Discount = reader.ColumnDec("Discount", decimal.Zero);
                    }
                }
            }
        }

        public override DocumentElement CreateDocumentElement()
        {
            return new RentalDocumentElement();
        }

        /// <summary>
        /// Saves one rental line through SaveRentalDocumentElement and returns the line ID the
        /// procedure reports. Deliveries map an ID to an amount; serial numbers are required only
        /// for items that demand them.
        /// </summary>
        public int SaveElement(DocumentElement element, Dictionary<int, decimal> deliveries, List<string> serialNumbers)
        {
            if (!(element is RentalDocumentElement))
                ExceptionHelper.ThrowLMExceptionSoft("Element should be RentalDocumentElement type.");

            // For items that require serials, the list must be present and its count must equal
            // the amount. For example, Amount 3 with two serials fails with "Wrong amount of S/N."
            if (SerialNumbersDAO.Instance.RequireSerials(element.ArticleID))
            {
                if (serialNumbers == null)
                    ExceptionHelper.ThrowLMExceptionSoft("No S/N for item that require ones.");
                if (element.Amount != serialNumbers.Count)
                    ExceptionHelper.ThrowLMExceptionSoft("Wrong amount of S/N.");
            }
            
            // Both collections are staged in parameter tables before the call; the GUIDs identify
            // them to the procedure and are cleared in the finally block whatever the outcome.
            string deliveryGuid = CopyParametersToDB(deliveries);
            string snGuid = SqlUtils.CopyParametersToDB(serialNumbers);
            try
            {
                RentalDocumentElement el = (RentalDocumentElement)element;
                bool isService = ArticlesDAO.Instance.IsService(element.ArticleID);
                SqlParameter idParam = new SqlParameter("@ElementID", el.ID);
                // InputOutput lets the current line ID go in and the saved line's ID come back in
                // the same parameter.
                idParam.Direction = ParameterDirection.InputOutput;
                if (!db.SqlNonQueryQ("EXECUTE [dbo].[SaveRentalDocumentElement] @ElementID OUTPUT,@DocumentID,@ItemID,@Amount,@PriceNet,@PriceGross,@VatID,@Discount,@DiscountID,@DepositNet,@DepositGross,@RentUnitID,@Remarks,@UserID,@LocationID,@SnGuidParam,@DeliveryGuid",
                    idParam,
                    new SqlParameter("@DocumentID", el.DocumentID),
                    new SqlParameter("@ItemID", el.ArticleID),
                    new SqlParameter("@Amount", el.Amount),
                    new SqlParameter("@PriceNet", el.RentPriceNet),
                    new SqlParameter("@PriceGross", el.RentPriceGross),
                    new SqlParameter("@VatID", SqlUtils.Nullable(el.VatRateID)),
                    new SqlParameter("@Discount", el.Discount),
                    new SqlParameter("@DiscountID", SqlUtils.Nullable(el.DiscountID)),
                    new SqlParameter("@DepositNet", el.DepositNet),
                    new SqlParameter("@DepositGross", el.DepositGross),
                    new SqlParameter("@RentUnitID", isService ? DBNull.Value : SqlUtils.Nullable(el.RentUnit)),
                    new SqlParameter("@Remarks", SqlUtils.Nullable(el.Comment)),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@SnGuidParam", SqlUtils.Nullable(snGuid)),
                    new SqlParameter("@LocationID", SqlUtils.Nullable(element.Location)),
                    new SqlParameter("@DeliveryGuid", SqlUtils.Nullable(deliveryGuid))))
                {
                    // Error code 5 means the amount cannot be lowered because the goods were
                    // already returned; the rent-amount check state means they were returned by
                    // another document. Both become LMLogicException; anything else becomes a
                    // plain Exception.
                    if (db.LastErrorCode == 5)
                        throw new LMLogicException(T.R("Nie można zmniejszyć ilości. Towar został już zwrócony."));
                    if (db.LastErrorCode == db.SqlErrorState_RentAmountCheckFailed)
                        throw new LMLogicException(T.R("Wybrany towar został już zwrócony innym dokumentem."));
                    throw new Exception(db.LastError);
                }

                // Only an int output counts as success; any other value, including DBNull, raises
                // an exception that shows the value.
                if (idParam.Value is int)
                    return (int)idParam.Value;

                throw new Exception("Wrong value returned by SaveRentalDocumentElement proc: " + idParam.Value);
            }
            finally
            {
                ClearParametersTable(deliveryGuid);
                ClearParametersTable(snGuid);
            }
        }

        /// <summary>
        /// Generate rental return using items of given rental document for a different company's
        /// and corresponding rental.
        /// </summary>
        /// <param name="srcWyElList">Source rental doc elements with amounts</param>
        /// <param name="mapItemToSerials">Serial numbers per item</param>
        /// <param name="retAccountID">Account ID for the rental return document</param>
        /// <param name="retDate">Date for the rental return document</param>
        /// <param name="retRemarks">Remarks for the rental return document</param>
        /// <param name="locationID">Location ID (warehouse-scope) for the rental return from</param>
        /// <param name="rentAccountID">Account ID for the rental document</param>
        /// <param name="rentDate">Date for the rental document</param>
        /// <param name="rentRemarks">Remarks for the rental document</param>
        /// <returns>Resulting rental document ID</returns>
        internal int GenerateCrossRental(Dictionary<int, decimal> srcWyElList, Dictionary<int, List<string>> mapItemToSerials,
            int retAccountID, DateTime retDate, string retRemarks, int locationID,
            int rentAccountID, DateTime rentDate, string rentRemarks)
        {
            // Both GUIDs start as null so the finally block clears only the tables that were
            // actually created, even if a copy throws partway through.
            string rentGUID = null, snGUID = null;
            try
            {
                rentGUID = SqlUtils.CopyParametersToDB(srcWyElList);
                // The serial-number table is created only when at least one item has serials;
                // otherwise @SNGUID is passed from a null GUID.
                if (mapItemToSerials.Count > 0)
                    snGUID = SqlUtils.CopyParametersToDB(mapItemToSerials);
                // The procedure writes the new rental document's ID into this output parameter,
                // and it becomes the method's return value.
                SqlParameter retDocParam = GetReturnIdSqlParam("@RentDocID");
                db.ThrowIf(db.SqlNonQueryQ("EXECUTE [dbo].[GenerateCrossRental] @SrcElementsGUID,@SNGUID,@ReturnNr,@ReturnAccountID,@ReturnDate,@ReturnRemarks,@ReturnLocationID,@RentNr,@RentAccountID,@RentDate,@RentRemarks,@WarehouseID,@UserID,@RentDocID OUTPUT",
                    db.Par("@SrcElementsGUID", SqlUtils.Nullable(rentGUID)),
                    db.Par("@SNGUID", SqlUtils.Nullable(snGUID)),
                    db.Par("@ReturnNr", DocumentNumberManager.Instance.GenerateNumberMCA(RRM.ZwrotWypozyczenia)),
                    db.Par("@ReturnAccountID", SqlUtils.Nullable(retAccountID)),
                    db.Par("@ReturnDate", retDate),
                    db.Par("@ReturnRemarks", retRemarks),
                    db.Par("@ReturnLocationID", SqlUtils.Nullable(locationID)),
                    db.Par("@RentNr", DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Wypozyczenie)),
                    db.Par("@RentAccountID", rentAccountID),
                    db.Par("@RentDate", rentDate),
                    db.Par("@RentRemarks", rentRemarks),
                    db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                    db.Par("@UserID", Ustawienia.IdUzytkownika),
                    retDocParam
                    ));
                // The output is cast directly to int, so a null or non-int value would raise an
                // InvalidCastException here.
                return (int)retDocParam.Value;
            }
            finally
            {
                if (rentGUID != null)
                    SqlUtils.ClearParametersTable(rentGUID);
                if (snGUID != null)
                    SqlUtils.ClearParametersTable(snGUID);
            }
        }

        public override void DeleteStatus(int statusID)
        {
            // A false result is passed to ThrowLMExceptionSoft with LastError.
            if (!db.SqlNonQueryQ("DELETE FROM [dbo].[RentalStatus] WHERE [IDRentalStatus] = @ID",
                new SqlParameter("@ID", statusID)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// Matches statuses by bit flags. For example, action 2 matches a status whose SetUpAction
        /// is 3, because 3 &amp; 2 = 2 is non-zero. When several statuses match, TOP 1 takes the
        /// first row the server returns.
        /// </summary>
        public int GetStatusForAction(RentalStatusSetUpActions action)
        {
            return db.SqlIntQ("SELECT TOP 1 [IDRentalStatus] FROM [dbo].[RentalStatus] WHERE ([SetUpAction] & @Action) <> 0",
                new SqlParameter("@Action", (int)action));
        }

        /// <summary>
        /// Sets only the IDStatus column of the RentalDocuments row addressed by document ID; the
        /// base document is not touched.
        /// </summary>
        internal void UpdateDocumentStatus(int docID, int statusID)
        {
            if (!db.SqlNonQueryQ("UPDATE dbo.RentalDocuments SET IDStatus = @StatusID WHERE IDDocument = @ID",
                new SqlParameter("@StatusID", statusID),
                new SqlParameter("@ID", docID)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal int GetStatus(int docID)
        {
            return db.SqlIntQ("SELECT IDStatus FROM dbo.RentalDocuments WHERE IDDocument = @ID",
                new SqlParameter("@ID", docID));
        }

        /// <summary>
        /// Generates rental return document.
        /// </summary>
        internal int GenerateRentalReturnDocument(int rentDocID)
        {
            // Passes -1 as the item ID, which the two-argument overload sends to the procedure
            // through SqlUtils.Nullable.
            return GenerateRentalReturnDocument(rentDocID, -1);
        }

        /// <summary>
        /// Generates a rental return from a rental document, optionally for one item, and returns
        /// the new document's ID from the output parameter.
        /// </summary>
        internal int GenerateRentalReturnDocument(int rentDocID, int itemID)
        {
            int newDocId = 0;
            SqlParameter retDocParam = new SqlParameter("@DocumentID", newDocId);
            retDocParam.Direction = ParameterDirection.InputOutput;
            // The number is generated for the company of the source rental document, so the return
            // is numbered in that company's series.
            string docNr = DocumentNumberManager.Instance.GenerateNumber(RRM.ZwrotWypozyczenia, GetCompanyID(rentDocID));
            if (!db.SqlNonQueryQ("EXEC dbo.GenerateRentalReturnFromRentalDoc @RentDocID, @Number, @NewDocTypeID, @ItemID, @WarehouseID, @UserID, @DocumentID OUTPUT",
                new SqlParameter("@RentDocID", rentDocID),
                new SqlParameter("@Number", docNr),
                new SqlParameter("@NewDocTypeID", (int)RRM.ZwrotWypozyczenia),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                db.Par("@ItemID", SqlUtils.Nullable(itemID)),
                retDocParam))
            {
                // Error code 4 means the return date is earlier than the rental date, and 6 means
                // saving serial numbers failed. Codes 1 to 3 become LMException with the server's
                // text; any other code becomes a plain Exception.
                if (db.LastErrorCode == 4)
                    throw new LMException(T.R("Data zwrotu jest wcześniejsza niż data wypożyczenia."));
                if (db.LastErrorCode == 6)
                    throw new LMException(T.R("Błąd zapisu numerów seryjnych."));
                if (db.LastErrorCode > 0 && db.LastErrorCode < 4)
                    throw new LMException(db.LastError);
                throw new Exception(db.LastError);
            }
            // A non-int output or a negative ID is rejected, so for example -1 throws; zero passes
            // this check and is returned.
            if (!(retDocParam.Value is int) || (int)retDocParam.Value < 0)
            {
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            }
            return (int)retDocParam.Value;
        }

        /// <summary>
        /// Generates an invoice of invoiceType from a rental-return document through
        /// GenerateInvoiceFromRentReturnDocument, numbered in the source document's company series.
        /// </summary>
        internal int GenerateInvoice(int srcDocID, RRM srcDocType, RRM invoiceType)
        {
            int newDocId = 0;
            SqlParameter invDocParam = new SqlParameter("@InvoiceID", newDocId);
            invDocParam.Direction = ParameterDirection.InputOutput;
            string docNr = DocumentNumberManager.Instance.GenerateNumber(invoiceType, GetCompanyID(srcDocID));
            // Brutto is the default. Netto is used only when the configured algorithm for this
            // record side is Netto and the invoice type is not a receipt type, so receipts are
            // always Brutto.
            InvoiceAlgorithms alg = InvoiceAlgorithms.Brutto;
            if (Ustawienia.GetInvoiceAlgorithm(invoiceType.IsSalesRecord()) == InvoiceAlgorithms.Netto && !DocHlpr.IsReceiptType(invoiceType))
            {
                alg = InvoiceAlgorithms.Netto;
            }
            // The current warehouse's default rental service item is passed to the procedure as
            // @ItemID.
            int serviceID = ArticlesDAO.Instance.GetDefaultRentalServiceName(Magazyny.AktualnyMagazyn.Id);

            if (!db.SqlNonQueryQ("EXEC dbo.GenerateInvoiceFromRentReturnDocument @InvoiceType, @RentDocID, @WarehouseID, @Number, @UserID, @Algorithm, @ItemID, @InvoiceID OUTPUT",
                new SqlParameter("@InvoiceType", (int)invoiceType),
                new SqlParameter("@RentDocID", srcDocID),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Number", docNr),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@Algorithm", alg),
                new SqlParameter("@ItemID", serviceID),
                invDocParam))
            {
                throw new Exception(db.LastError);
            }
            // The generated ID goes through the same validation as in the return generator:
            // non-int or negative values throw.
            if (!(invDocParam.Value is int) || (int)invDocParam.Value < 0)
            {
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            }
            return (int)invDocParam.Value;
        }

        /// <summary>
        /// Generates one invoice from a list of rental documents for an account up to a date. The
        /// ID list is staged in a parameter table, and the number is generated for the main company
        /// account.
        /// </summary>
        internal int GenerateInvoiceFromRentalDocuments(RRM invType, int accID, DateTime date, 
            List<int> wyList, string dedicatedServiceName)
        {
            string wyGuid = null;
            try
            {
                // The GUID is assigned inside the try block so the finally block, which checks for
                // null, clears the table only if the copy succeeded.
                wyGuid = SqlUtils.CopyParametersToDB(wyList);
                SqlParameter retDocParam = GetReturnIdSqlParam("@InvoiceID");
                if (!db.SqlNonQueryQ("EXEC [dbo].[GenerateInvoiceFromRentalDocuments] @InvoiceType, @Number, @AccountID, @DateTo, @Algorithm, @BaseServiceItemID,"
                    + " @DedicatedServiceName, @_WarehouseID, @_UserID, @WyGuid, @InvoiceID OUTPUT",
                    new SqlParameter("@InvoiceType", (int)invType),
                    new SqlParameter("@AccountID", accID),
                    new SqlParameter("DateTo", date),
                    new SqlParameter("@BaseServiceItemID", ArticlesDAO.Instance.GetDefaultRentalServiceName(Magazyny.AktualnyMagazyn.Id)),
                    new SqlParameter("@DedicatedServiceName", SqlUtils.Nullable(dedicatedServiceName)),
                    new SqlParameter("WyGuid", wyGuid), GetDocNrSqlParam("@Number", invType, 
                    ContractorDAO.Instance.GetMainCompanyAccountID()),
                    GetInvoiceAlgorithmSqlParam("@Algorithm", invType),
                    retDocParam))
                {
                    throw new Exception(db.LastError);
                }
                // The output is cast without validation, unlike the other generators.
                return (int)retDocParam.Value;
            }
            finally
            {
                if (wyGuid != null)
                    SqlUtils.ClearParametersTable(wyGuid);
            }
        }

        /// <summary>
        /// Gets earliest rental return document for rental document.
        /// </summary>
        /// <param name="doc">The rental document</param>
        /// <returns>DateTime.MinValue if not found, error date in case of error</returns>
        internal DateTime GetEarliestReturnDate(RentalDocument doc)
        {
            // Only Wypozyczenie documents are queried; any other type returns ERROR_DATE
            // immediately without touching the database.
            if (doc.Type != RRM.Wypozyczenie)
                return db.ERROR_DATE;
            return db.SqlDate("RentalDocuments.GetEarliestReturnDate.sql",
                new SqlParameter("@DocID", doc.ID));
        }

        /// <summary>
        /// Gets last rental document for rental return document.
        /// </summary>
        /// <param name="doc">The rental return document</param>
        /// <returns>DateTime.MinValue if not found, error date in case of error</returns>
        internal DateTime GetLatestRentDate(RentalDocument doc)
        {
            // Mirror of GetEarliestReturnDate: only ZwrotWypozyczenia documents are queried, and
            // other types get ERROR_DATE.
            if (doc.Type != RRM.ZwrotWypozyczenia)
                return db.ERROR_DATE;
            return db.SqlDate("RentalDocuments.GetLatestRentDate.sql",
                new SqlParameter("@DocID", doc.ID));
        }

        /// <summary>
        /// Gest rented amount (minus returns) for the item on some date.
        /// </summary>
        /// <param name="itemID">Item ID</param>
        /// <param name="dateTime">The date</param>
        /// <param name="accountID">The account/contractor ID</param>
        /// <returns>Sum of rents minus return corrections. If something went wrong 0 is set.</returns>
        internal decimal GetRentedAmount(int itemID, System.DateTime dateTime, int accountID)
        {
            decimal sum = db.SqlDec("RentalDocuments.RentedAmount.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@Date", dateTime),
                new SqlParameter("@AccountID", SqlUtils.Nullable(accountID)));
            // -1 is the failure value of the query, so it is reported as zero. A genuine net
            // result of -1 is also reported as zero.
            if (sum == decimal.MinusOne)
                return decimal.Zero;
            return sum;
        }

        internal bool IsFullyReturned(int rentDocID)
        {
            // The script's result is read as a three-way flag: -1 throws with LastError, 1 means
            // fully returned, and any other value means not fully returned.
            int res = db.SqlInt("RentalDocuments.IsFullyReturned.sql",
                new SqlParameter("@RentDocID", rentDocID));
            if (res == -1)
                throw new Exception(db.LastError);
            return res == 1;
        }

        public bool ExistReturnDocuments(int docID)
        {
            // Same flag pattern as IsFullyReturned: -1 throws, and only 1 counts as true.
            int res = db.SqlInt("RentalDocuments.ExistReturnDocs.sql", 
                new SqlParameter("@ID", docID));
            if (res == -1)
                throw new Exception(db.LastError);
            return res == 1;
        }

        /// <summary>
        /// Returns null for any type other than ZwrotWypozyczenia, and a list (possibly empty)
        /// otherwise; DeleteDocument relies on that difference.
        /// </summary>
        public List<DocumentID> GetRelatedRentalDocuments(int docID, RRM type)
        {
            if (type != RRM.ZwrotWypozyczenia)
            {
                return null;
            }
            List<DocumentID> docIDs = new List<DocumentID>();
            using (dbReader reader = new dbReader("RentalDocuments.RelatedRentalDocuments.sql",
                new SqlParameter("@RentalReturnDocID", docID)))
                while (reader.Read())
                    docIDs.Add(new DocumentID(reader.ColumnInt("IDRuchuMagazynowego"), (RRM)reader.ColumnInt("IDRodzajuRuchuMagazynowego")));
            return docIDs;
        }

        internal decimal CalculateRentalReturnElementPrice(int elementID, PricesModes pricesModes)
        {
            // @IsNet is true only in Netto price mode; every other mode asks the function for the
            // gross price.
            decimal price = db.SqlDecQ("SELECT dbo.CalculateRentalReturnElementPrice(@ElementID, @IsNet)",
            new SqlParameter("@ElementID", elementID),
            new SqlParameter("@IsNet", pricesModes == PricesModes.Netto));
            // -1 is the failure value of the query and is passed to ThrowLMExceptionSoft with
            // LastError.
            if (price == decimal.MinusOne)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return price;
        }

        /// <summary>
        /// Collects the NrDokumentu values of the return documents that reference the given rental
        /// line, in reader order; the list is empty when none do.
        /// </summary>
        internal List<string> GetReturnDocsForRentalElementID(int rentalElementID)
        {
            List<string> nrList = new List<string>();
                using (dbReader reader = new dbReader("RentalDocuments.ReturnDocsForRentElement.sql", new SqlParameter("@ID", rentalElementID)))
                    while (reader.Read())
                        nrList.Add(reader.Column("NrDokumentu"));
            return nrList;
        }

        public bool IsAutoCalcRentalSelection(int elementID)
        {
            int res = db.SqlInt("RentalDocuments.IsAutoCalcRentalSelection.sql",
                new SqlParameter("@ElementID", elementID));
            // -1 is the failure value; the selection counts as auto-calculated only when the
            // result is exactly 1.
            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return res == 1;
        }

        /// <summary>
        /// Keys are rental line IDs and values are unit counts, all written against one return
        /// line. Each entry goes in its own call, so a failure partway leaves the earlier entries
        /// already sent.
        /// </summary>
        internal void SaveRentalSelectionUnitsCounts(int elementID, Dictionary<int, decimal> mapIdToUnitsCount)
        {
            foreach (int selectedID in mapIdToUnitsCount.Keys)
            {
                decimal count = mapIdToUnitsCount[selectedID];
                if (!db.SqlNonQuery("RentalDocuments.SetRentalSelectionUnitCount.sql",
                    new SqlParameter("@RetElementID", elementID),
                    new SqlParameter("@RentElementID", selectedID),
                    new SqlParameter("@Val", count)))
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal decimal GetReturnedQty(int elementID)
        {
            return db.SqlDec("RentalDocuments.GetReturnedQty.sql", db.Par("@ID", elementID));
        }

        /// <summary>
        /// Despite its parameter name, rentDocID is the rental-return document the new rental is
        /// generated from; the number is generated in that document's company series.
        /// </summary>
        internal int GenerateRentalFromRentalReturn(int rentDocID)
        {
            int newDocId = 0;
            SqlParameter retDocParam = new SqlParameter("@DocumentID", newDocId);
            retDocParam.Direction = ParameterDirection.InputOutput;
            string docNr = DocumentNumberManager.Instance.GenerateNumber(RRM.Wypozyczenie, GetCompanyID(rentDocID));
            if (!db.SqlNonQueryQ("EXEC dbo.[GenerateRentalFromRentalReturn] @RentDocID, @Number, @WarehouseID, @UserID, @DocumentID OUTPUT",
                new SqlParameter("@RentDocID", rentDocID),
                new SqlParameter("@Number", docNr),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                retDocParam))
            {
                // Error code 6 means no serial numbers are in stock; it is reported as a plain
                // Exception with that message, not as LMException.
                if (db.LastErrorCode == 6)
                    throw new Exception(T.R("Brak numerów seryjnych na stanie."));
                throw new Exception(db.LastError);
            }
            if (!(retDocParam.Value is int) || (int)retDocParam.Value < 0)
            {
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            }
            return (int)retDocParam.Value;
        }

        internal bool ReturnsFromDifferentAccount(int docID, int accountID, out List<int> items)
        {
            // Item IDs come from the IDTowaru column of the script's rows; the method returns true
            // when the list is non-empty, and the list is always assigned.
            items = db.SelectIntList(db.R("RentalDocuments.ItemsReturnedFromDifferentAccount.sql"), "IDTowaru",
                db.Par("@AccountID", accountID),
                db.Par("@DocID", docID));
            return items.Count > 0;
        }

        public override void RollbackDocument(int docID, RRM docType)
        {
            base.RollbackDocument(docID, docType);
        }

        /// <summary>
        /// Generates an invoice for the items of a rental document that have not been returned,
        /// with the given type and algorithm, and returns the ID written to the output parameter.
        /// </summary>
        internal int GenerateInvoiceForUnreturnedItems(int docID, RRM outInvoiceType, InvoiceAlgorithms alg)
        {
            SqlParameter invId = db.ParOut("@InvID", 0);
            db.ThrowIf(
                db.SqlNonQueryQ("EXEC dbo.GenerateInvoiceForUnreturnedItems @RentDocID, @InvoiceType, @InvAlg, @Nr, @_UserID, @InvID OUT",
                invId,
                db.Par("@RentDocID", docID),
                db.Par("@InvoiceType", outInvoiceType),
                db.Par("@InvAlg", alg),
                db.Par("@Nr", DocumentNumberManager.Instance.GenerateNumberMCA(outInvoiceType))
                ));
            // The output value is cast directly to int without the non-negative check used by the
            // other generators.
            return (int)invId.Value;
        }

        internal string GetStatusName(int statusID)
        {
            return db.SqlString("RentalStatus.Name.sql",
                db.Par("@ID", statusID));
        }
    }
}
