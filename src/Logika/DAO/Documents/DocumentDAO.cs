/*
 * Reads and writes warehouse document headers in RuchMagazynowy and their element rows in
 * ElementRuchuMagazynowego, mapping rows onto Document and DocumentElement objects. The work is
 * done through calls on db with inline SQL, named SQL files or stored procedures. The
 * BaseDocumentDAO overrides supply the table and key names that the inherited SelectInt, Update
 * and SelectBool helpers use. Multi-value inputs such as delivery dictionaries, serial lists or
 * source ID lists go into a parameter table whose key is passed to the SQL and cleared in a
 * finally block; ID lists for IN clauses are spliced into the query text instead. Methods that
 * create documents generate a number first, read the new ID from an output parameter, then raise a
 * DocumentEventManager event.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Exceptions;
using System.Text;
using System.Data;
using magazyn.Logika.Model.Elements;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Logika.DocumentEvents;
using magazyn.Commons.Enums;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.Helpers;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DAO.Documents
{
    public class DocumentDAO : BaseDocumentDAO, IDocumentDAO
    {
        /// <summary>
        /// Bracketed, schema-qualified names, so they can be concatenated straight into SQL. They
        /// are returned by the overrides below and also passed directly to SelectInt by
        /// GetCompanyID and GetElementArticleID.
        /// </summary>
        public const string RuchMagazynowy = "[dbo].[RuchMagazynowy]";
        public const string IDRuchuMagazynowego = "[IDRuchuMagazynowego]";

        public const string ElementRuchuMagazynowego = "[dbo].[ElementRuchuMagazynowego]";

        public const string IDElementuRuchuMagazynowego = "[IDElementuRuchuMagazynowego]";
        #region BaseDocumentDAO Members

        /// <summary>
        /// These four overrides tell the inherited BaseDocumentDAO code which header table, header
        /// key, element table and element key to use. Some methods here go through the overrides
        /// (GetElementLocationID, GetBatchNumber, GetElementParentID, GetDocumentUserID) and others
        /// use the constants directly (GetCompanyID, GetElementArticleID). A subclass that
        /// overrides these again therefore changes only the first group.
        /// </summary>
        protected override string GetTableName()
        {
            return DocumentDAO.RuchMagazynowy;
        }

        protected override string GetIDColumnName()
        {
            return DocumentDAO.IDRuchuMagazynowego;
        }

        protected override string GetElementsTableName()
        {
            return DocumentDAO.ElementRuchuMagazynowego;
        }

        protected override string GetElementsIDColumnName()
        {
            return DocumentDAO.IDElementuRuchuMagazynowego;
        }

        #endregion

        /// <summary>
        /// The company read here is used for numbering. GenerateWTFromWTDocument, GenerateOrder,
        /// GenerateDocument, GenerateDiscountFromWT, GenerateAssembly and ChangeDocumentType pass
        /// it to DocumentNumberManager before they create or retype a document.
        /// </summary>
        public virtual int GetCompanyID(int docID)
        {
            return SelectInt(RuchMagazynowy, "IDCompany", IDRuchuMagazynowego, docID);
        }

        public virtual DateTime GetDocumentDate(int docID)
        {
            using (SqlConnection conn = this.CreateSqlConnection())
            {
                object result = db.SqlObjectQC(conn,
                    this.PrepareQueryQ(db.R("RuchMagazynowy.Data.sql")),
                    new SqlParameter("@IDRuchuMagazynowego", docID));

                // The scalar comes back as an object. Anything that is not a DateTime is reported
                // through ThrowLMExceptionSoft, with the document ID appended to the message.
                if (result is DateTime)
                {
                    return ((DateTime)result);
                }

                ExceptionHelper.ThrowLMExceptionSoft(
                    T.R("Nie udało się pobrać daty dla dokumentu o ID") + " = " + docID.ToString());
            }

            // This line is reached only when ThrowLMExceptionSoft returns instead of throwing.
            // Callers then receive db.ERROR_DATE, the same value that VerifyDocumentDate compares
            // its other date lookups against.
            return db.ERROR_DATE;
        }

        /// <summary>
        /// The date is written with no checks here. The rules for moving a date live in
        /// VerifyDocumentDate, and that method reads the stored date as the old date. It therefore
        /// has to run before this write.
        /// </summary>
        public void SetDocumentDate(int documentID, DateTime documentDate)
        {
            db.SqlNonQuery("RuchMagazynowy.SetDate.sql",
                new SqlParameter("@Date", documentDate),
                new SqlParameter("@DocumentID", documentID));

        }

        /// <summary>
        /// Only a count of exactly zero gives false. DeleteDocument(int) relies on this to treat an
        /// absent document as already deleted.
        /// </summary>
        public virtual bool Exists(int docID)
        {
            using (SqlConnection conn = this.CreateSqlConnection())
            {
                if (db.SqlIntQC(conn,
                    @"SELECT Count(*) FROM RuchMagazynowy WHERE IdRuchuMagazynowego = @ID",
                    new SqlParameter("@ID", docID)) == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The stored type ID is cast straight to RRM, without testing that it is a declared
        /// member. The value -1 is the only result turned into an exception, and its message
        /// includes the ID.
        /// </summary>
        public virtual RRM GetDocumentType(int docID)
        {
            using (SqlConnection conn = this.CreateSqlConnection())
            {
                int result =
                db.SqlIntQC(conn,
                    this.PrepareQueryQ(db.R("RuchMagazynowy.IDRodzaju.sql")),
                    new SqlParameter("@IDRuchuMagazynowego", docID));

                if (result == -1)
                    throw new Exception(T.R("Nie udało się pobrać rodzaju dokumentu o ID") + " = " + docID.ToString());

                return ((RRM)result);
            }
        }

        /// <summary>
        /// A result that is not a string gives an empty string. A caller therefore cannot tell an
        /// absent document from one whose NrDokumentu is empty or null.
        /// </summary>
        public virtual string GetNumber(int docID)
        {
            using (SqlConnection conn = this.CreateSqlConnection())
            {
                object number = db.SqlObjectQC(conn,
                    @"SELECT NrDokumentu FROM RuchMagazynowy WHERE IDRuchuMagazynowego = @docID",
                    new SqlParameter("@docID", docID));

                return (number is string ? (string)number : "");
            }
        }

        /// <summary>
        /// SetDocumentName and SetDocumentNumber both write NrDokumentu. This one ignores the
        /// result of the write, while SetDocumentNumber throws with db.LastError when the write
        /// fails.
        /// </summary>
        public void SetDocumentName(int docID, string name)
        {
            db.SqlNonQueryQ("UPDATE RuchMagazynowy SET NrDokumentu = @Name WHERE IDRuchuMagazynowego = @docID",
                new SqlParameter("@docID", docID),
                new SqlParameter("@Name", name));
        }

        public virtual int GetDocumentWarehouseID(int docID)
        {
            return db.SqlInt("RuchMagazynowy.IDMagazynu.sql", new SqlParameter("@IDRuchuMagazynowego", docID));
        }

        /// <summary>
        /// The operator value comes from RuchMagazynowy.Operator.sql, and a null or non-int result
        /// throws with the ID in the message. IsDocumentAccepted compares this value with the
        /// type's own operator, and VerifyDocumentDate reads the same SQL file.
        /// </summary>
        public virtual int GetDocumentOperator(int docID)
        {
            object result = db.SqlObjectQ(this.PrepareQueryQ(db.R("RuchMagazynowy.Operator.sql")),
                new SqlParameter("@DocumentID", docID));

            if (result != null && result is int)
                return (int)result;
            else
                throw new Exception("No document with ID: " + docID.ToString());
        }

        /// <summary>
        /// Reads IDKontrahenta. SetDocumentAccount writes the same column, and FillDocumentInternal
        /// maps it to ContractorID.
        /// </summary>
        public virtual int GetAccountID(int documentID)
        {
            return db.SqlIntQ("SELECT IDKontrahenta FROM dbo.RuchMagazynowy WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@ID", documentID));
        }

        public virtual int GetDocumentLocationID(int documentID)
        {
            return db.SqlInt("RuchMagazynowy.DocumentLocation.sql",
                new SqlParameter("@DocID", documentID));
        }

        /// <summary>
        /// The element-level location comes from IDWarehouseLocation on the element row.
        /// GetDocumentLocationID above asks a separate SQL file for the document-level location.
        /// </summary>
        public virtual int GetElementLocationID(int elementID)
        {
            return SelectInt(GetElementsTableName(), "IDWarehouseLocation", GetElementsIDColumnName(), elementID);
        }

        /// <summary>
        /// Unlike SetDocumentDate and SetDocumentName, a failed update here throws with
        /// db.LastError as the message.
        /// </summary>
        public virtual void SetDocumentRemarks(int docID, string remarks)
        {
            if (!db.SqlNonQueryQ(@"UPDATE RuchMagazynowy SET Uwagi = @Remarks WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@ID", docID),
                new SqlParameter("@Remarks", remarks)))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// A result of -1 is replaced by Ustawienia.DefaultCurrency.ID, so callers get a currency
        /// ID even when the query gives -1. GetCurrencyRateID below has no such fallback and
        /// returns the raw value.
        /// </summary>
        public virtual int GetCurrencyID(int docID)
        {
            int result =
                db.SqlIntQ(@"SELECT IDCurrency FROM dbo.RuchMagazynowy WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@ID", docID));

            if (result == -1)
                return Ustawienia.DefaultCurrency.ID;

            return result;
        }

        public virtual int GetCurrencyRateID(int docID)
        {
            return db.SqlIntQ(@"SELECT [IDCurrencyRate] FROM dbo.RuchMagazynowy WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@ID", docID));
        }

        /// <summary>
        /// Element prices are not touched by these two setters. RecalculateCurrencyPriceForElements
        /// reads the rate back with GetCurrencyRateID when it recomputes them.
        /// </summary>
        public void SetCurrencyID(int docID, int currID)
        {
            Update(docID, "IDCurrency", currID);
        }

        public void SetCurrencyRateID(int docID, int rateID)
        {
            Update(docID, "IDCurrencyRate", rateID);
        }

        /// <summary>
        /// doc.ID must be set before the call, because it is the only key used. No row throws
        /// DocumentNotExistsException, which GetDocument(DocumentID) catches and turns into null.
        /// The nested using blocks dispose the reader before the connection.
        /// </summary>
        public virtual void FillDocument(Document doc)
        {
            using (SqlConnection conn = CreateSqlConnection())
            using (dbReader r = new dbReader(conn, dbReaderTypes.Query,
                PrepareQueryQ(db.R("RuchMagazynowy.Document.sql")),
                new SqlParameter("@DocumentID", doc.ID)))
            {
                if (!r.Read())
                    throw new magazyn.Logika.Exceptions.DocumentNotExistsException(doc.ID);

                FillDocumentInternal(doc, r);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row. Each column is copied onto the Document
        /// by name, so Type and Operator from the row overwrite any values set before the call.
        /// Being protected, the method can be reused by subclasses with readers of their own.
        /// </summary>
        protected void FillDocumentInternal(Document doc, dbReader r)
        {
            doc.ModifyDate = r.ColumnDate("Zmodyfikowano");
            doc.CreateDate = r.ColumnDate("Utworzono");
            doc.Remarks = r.Column("Uwagi");
            doc.ContractorID = r.ColumnInt("IDKontrahenta");
            doc.Date = r.ColumnDate("Data");
            doc.Number = r.Column("NrDokumentu");
            doc.TransportType = r.ColumnInt("IDRodzajuTransportu");
            doc.TransportNr = r.Column("TransportNumber");
            doc.GroupOfCostsID = r.ColumnInt("IDGrupyKosztow");
            doc.UserID = r.ColumnInt("IDUzytkownika");
            doc.Operator = r.ColumnInt("Operator");
            doc.Type = (RRM)r.ColumnInt("IDRodzajuRuchuMagazynowego");
            doc.WarehouseID = r.ColumnInt("IDMagazynu");
            doc.PaymentType = r.ColumnInt("IDPaymentType");
            // The currency, rate and supply-address columns are read only when the result set has
            // them. When a column is absent, the Document keeps its earlier value instead of the
            // read failing.
            if (r.ContainsColumn("IDCurrency"))
                doc.CurrencyID = r.ColumnInt("IDCurrency");
            if (r.ContainsColumn("IDCurrencyRate"))
                doc.CurrencyRateID = r.ColumnInt("IDCurrencyRate");
            doc.CompanyID = r.ColumnInt("IDCompany");
            doc.Value = r.ColumnDec("WartoscDokumentu");
            doc.AcceptanceDate = r.ColumnDate("AcceptedDate");
            doc.AcceptedUserID = r.ColumnInt("IDUserAccepted");
            if (r.ContainsColumn("IDSupplyAddress"))
                doc.SupplyAddressID = r.ColumnInt("IDSupplyAddress");
        }

        public virtual void SaveDocument(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("Document");

            if (!db.SqlNonQuery("RuchMagazynowy.Update.sql",
                new SqlParameter("@DocumentID", doc.ID),
                new SqlParameter("@Date", doc.Date),
                new SqlParameter("@Comment", doc.Remarks),
                new SqlParameter("@Name", doc.Number),
                new SqlParameter("@ContractorID", (doc.ContractorID > 0 ? (object)doc.ContractorID : DBNull.Value)),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@IDGrupyKosztow", (doc.GroupOfCostsID > 0 ? (object)doc.GroupOfCostsID :
                    DBNull.Value)),
                new SqlParameter("@IDRodzajuTransportu", (doc.TransportType > 0 ? (object)doc.TransportType :
                    DBNull.Value)),
                new SqlParameter("@CompanyID", doc.CompanyID.Nullable()),
                db.Par("@PaymentTypeID", doc.PaymentType.Nullable())
                ))
                throw new Exception(T.R("Nie udało się zapisać dokumentu") + ": " + db.LastError);
        }

        /// <summary>
        /// A document that does not exist counts as deleted and returns true. A time blockade for
        /// the document's type and date sets db.LastError and returns false instead of throwing. An
        /// LMException passes through unchanged; any other exception is traced and turned into
        /// false.
        /// </summary>
        public virtual bool DeleteDocument(int docID)
        {
            if (!Exists(docID))
                return true;

            try
            {
                RRM type = GetDocumentType(docID);

                if (IsTimeBlockadeForDocument(type, GetDocumentDate(docID)))
                {
                    db.LastError = T.R("Nie można usuwać zablokowanych dokumentów.");
                    return false;
                }

                return DeleteDocument(docID, type);
            }
            catch (LMException)
            {
                throw;
            }
            catch (Exception exc)
            {
                Trace.TraceError("Nie udało się usunąć dokumentu: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// The order of steps matters. The lock, the BilansOtwarcia archiving check, the
        /// related-order lookup and the attachment list all run before RuchMagazynowy.Delete.sql,
        /// while the document ID still resolves to a row. Only a successful delete fires the event,
        /// cleans attachments and updates order statuses.
        /// </summary>
        public virtual bool DeleteDocument(int docID, RRM type)
        {
            // A WarehouseTransferDocument lock held on this ID stops the delete with a soft
            // exception. The message names the locking user.
            if (LocksDAO.Instance.IsLocked(docID, LockTypes.WarehouseTransferDocument))
            {
                ExceptionHelper.ThrowLMExceptionSoft(Str.FormatMessage(T.R("Dokument jest zablokowany przez użytkownika @1."),
                    LocksDAO.Instance.GetLockingUserName(docID, LockTypes.WarehouseTransferDocument)));
            }

            // For a BilansOtwarcia, the object is viewed as an OpeningBalanceDAO to ask
            // IsArchivingOB. If the document is tied to archiving, the delete is refused.
            if (type == RRM.BilansOtwarcia && (this as OpeningBalanceDAO).IsArchivingOB(docID))
            {
                ExceptionHelper.ThrowLMExceptionSoft(Str.FormatMessage(T.R("Nie można usunąć Bilansu Otwarcia powiązanego z archiwizacją.")));
            }

            List<DocumentID> relatedOrders = null;

            // Related orders are looked up for these six types only, asking FindRelatedDocumentsEx
            // for ZamowienieOdOdbiorcy and ZamowienieDoDostawcy links. For other types
            // relatedOrders stays null and the status update after the delete is skipped.
            if (type == RRM.Sprzedaz || type == RRM.Dostawa ||
                type == RRM.RozchodWewnetrzny || type == RRM.PrzychodWewnetrzny ||
                type == RRM.PrzesuniecieMM || type == RRM.Wypozyczenie)
            {
                relatedOrders = FindRelatedDocumentsEx(docID, type, RRM.ZamowienieOdOdbiorcy, RRM.ZamowienieDoDostawcy);
            }

            // The attachment names are taken before the delete. Once the row is gone,
            // DeleteUnusedAttachments is given this list.
            List<string> attachments = DedicatedColumnHelper.GetAttachmentsForTable("RuchMagazynowy", "IDRuchuMagazynowego", docID);

            bool result = db.SqlNonQuery("RuchMagazynowy.Delete.sql", new SqlParameter("@IDRuchuMagazynowego", docID));
            if (result)
            {
                DocumentEventManager.Instance.FireDocumentDeletedEvent(this, new DocumentChangedEventArgs(docID, type));

                if (attachments.Count > 0)
                    DedicatedColumnHelper.DeleteUnusedAttachments(attachments);

                // Each related order gets UpdateOrderStatus with both UpdateRealizations and
                // UpdateGenerations. A failure here is only traced as a warning, because the
                // document row is already deleted and the method still returns true.
                if (relatedOrders != null)
                {
                    try
                    {
                        OrderDAO orderDAO = new OrderDAO();

                        foreach (var orderID in relatedOrders)
                        {
                            orderDAO.UpdateOrderStatus(orderID, OrderDAO.UpdateOrderStatusFlags.UpdateRealizations
                                | OrderDAO.UpdateOrderStatusFlags.UpdateGenerations
                                );
                        }
                    }
                    catch (Exception e) 
                    {
                        Trace.TraceWarning("Nie udało się zaktualizować statusów na powiązanych zamówieniach: " + e.Message);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The type is looked up first to build the DocumentID. GetDocumentType runs outside the
        /// try block of the other overload, so its exception reaches the caller; this overload can
        /// therefore throw where GetDocument(DocumentID) would return null.
        /// </summary>
        public Document GetDocument(int id)
        {
            return GetDocument(new DocumentID(id, GetDocumentType(id)));
        }

        /// <summary>
        /// Only ID and Type are set before the virtual FillDocument runs, so a subclass override
        /// decides what else gets loaded. Any exception, including DocumentNotExistsException, is
        /// traced as a warning and yields null, so callers must check for null.
        /// </summary>
        public virtual Document GetDocument(DocumentID id)
        {
            Document doc = new Document();
            doc.ID = id.ID;
            doc.Type = id.Type;

            try
            {
                this.FillDocument(doc);

                return doc;
            }
            catch (Exception exc)
            {
                Trace.TraceWarning("Wyjątek podczas pobierania dokumentu o ID: " + 
                    id + " Exc: " + exc);

                return null;
            }
        }

        /// <summary>
        /// Differs from Exists in three ways. It runs RuchMagazynowy.Exists.sql, treats -1 as an
        /// error and throws db.LastError, and returns true only for exactly 1.
        /// </summary>
        public virtual bool DocumentExists(int docID)
        {
            int result = db.SqlInt("RuchMagazynowy.Exists.sql", new SqlParameter("@ID", docID));
            if (result == -1)
                throw new Exception(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// The element object comes from CreateDocumentElement, so the DAO chooses its concrete
        /// class. If no row matches the ID, the element is returned with only ID set.
        /// </summary>
        public virtual DocumentElement GetElement(int id)
        {
            DocumentElement element = CreateDocumentElement();
            element.ID = id;

            this.FillElement(element);

            return element;
        }

        /// <summary>
        /// When the query returns no row, the element is left as it was. CenaJednostkowa and Flags
        /// are read with a default of 0, and IDRodzajuRuchuMagazynowego is cast to RRM without a
        /// range check.
        /// </summary>
        public virtual void FillElement(DocumentElement element)
        {
            using (SqlConnection conn = this.CreateSqlConnection())
            using (dbReader r = new dbReader(conn, dbReaderTypes.FileWithQuery,
                "ElementuRuchuMagazynowego.Select.sql",
                new SqlParameter("@IDElementuRuchuMagazynowego", element.ID)))
            {
                if (r.Read())
                {
                    element.ArticleID = r.ColumnInt("IDTowaru");
                    element.Amount = r.ColumnDec("Ilosc");
                    element.Comment = r.Column("Uwagi");
                    element.Created = r.ColumnDate("Utworzono");
                    element.Modified = r.ColumnDate("Zmodyfikowano");
                    element.DocumentID = r.ColumnInt("IDRuchuMagazynowego");
                    element.Emitted = r.ColumnDec("Wydano");
                    element.ParentID = r.ColumnInt("IDRodzic");
                    element.Price = r.ColumnDec("CenaJednostkowa", 0);
                    element.Series = r.Column("NumerSerii");
                    element.UserID = r.ColumnInt("Uzytkownik");
                    element.ValidityDate = r.ColumnDate("DataWaznosci");
                    element.Measure = r.Column("Jednostka");
                    element.Location = r.ColumnInt("IDWarehouseLocation");
                    element.DocumentType = (RRM)r.ColumnInt("IDRodzajuRuchuMagazynowego");
                    element.OrderLineID = r.ColumnInt("IDOrderLine");
                    // Flags is assigned only when Enum.IsDefined accepts the stored integer. A
                    // combination of bits that is not itself a declared member fails that test,
                    // and the element keeps its previous Flags value.
                    var flags = r.ColumnInt("Flags", 0);
                    if (Enum.IsDefined(typeof(DocumentElementFlags), flags))
                        element.Flags = (DocumentElementFlags)flags;
                }
            }
        }

        /// <summary>
        /// Passes the document, article and element to RemoveDuplicates.sql; the result of the
        /// write is not checked.
        /// </summary>
        public void RemoveDuplicates(int documentID, int articleID, int elementID)
        {
            db.SqlNonQuery("ElementuRuchuMagazynowego.RemoveDuplicates.sql",
                new SqlParameter("@DocumentID", documentID),
                new SqlParameter("@ArticleID", articleID),
                new SqlParameter("@ElementID", elementID));
        }

        /// <summary>
        /// Only a result of exactly 0 means the article is not on the document. Any other value,
        /// including -1, returns true.
        /// </summary>
        public bool ContainsElement(int documentID, int articleID)
        {
            if (db.SqlInt("ElementuRuchuMagazynowego.SelectWithArticle.sql", 
                new SqlParameter("@IDRuchuMagazynowego", documentID),
                new SqlParameter("@IDTowaru", articleID)) == 0)
                return false;
            
            return true;
        }

        /// <summary>
        /// The shorter overloads chain to the full SaveElement. They fill in location -1, which is
        /// sent as NULL, and no serial numbers.
        /// </summary>
        public virtual int SaveElement(int documentID, int elementID, int articleID,
            decimal amount, decimal price, string comment, Dictionary<int, decimal> deliveries)
        {
            return SaveElement(documentID, elementID, articleID, amount, price, comment, deliveries, -1);
        }

        public virtual int SaveElement(int documentID, int elementID, int articleID,
            decimal amount, decimal price, string comment, Dictionary<int, decimal> deliveries, int location)
        {
            return SaveElement(documentID, elementID, articleID, amount, price, comment, deliveries, location, null);
        }

        public virtual int SaveElement(int documentID, int elementID, int articleID,
            decimal amount, decimal price, string comment, Dictionary<int, decimal> deliveries, int location, List<string> serials)
        {
            RRM type = GetDocumentType(documentID);
            if (type == RRM.Korekta || type == RRM.Remanent || type == RRM.PrzesuniecieMM)
                throw new Exception("Saving not supported for doc type: " + type);

            string paramID = null;
            string serialParamID = null;

            try
            {
                paramID = CopyParametersToDB(deliveries);
                serialParamID = SqlUtils.CopyParametersToDB(serials);

                // @ElementID is InputOutput: the caller's elementID goes in and the SQL writes
                // back the ID of the saved row. That ID becomes the return value, and zero or
                // below is treated as failure.
                SqlParameter outElementID = new SqlParameter("@ElementID", elementID);
                outElementID.Direction = ParameterDirection.InputOutput;

                if (!db.SqlNonQuery("ElementuRuchuMagazynowego.SaveElement.sql",
                    new SqlParameter("@DocumentID", documentID),
                    outElementID,
                    new SqlParameter("@ArticleID", articleID),
                    new SqlParameter("@Amount", amount),
                    new SqlParameter("@Price", price),
                    new SqlParameter("@Comment", comment),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@ParamGUID", (paramID != null ? (object)paramID : DBNull.Value)),
                    new SqlParameter("@LocationID", location == -1 ? DBNull.Value : (object)location),
                    db.Par("@SnGuid", serialParamID.Nullable())))
                    throw new Exception(db.LastError);

                if (((int)outElementID.Value) <= 0)
                {
                    throw new Exception(T.R("Nie udało się dodać elementu. Procedura [dbo].[SaveElement] zwróciła wartość -1"));
                }

                return ((int)outElementID.Value);
            }
            catch (Exception exc)
            {
                // Every failure inside the try block is wrapped in a new Exception, including the
                // two throws above. db.LastError is appended when it is non-empty, and the
                // original is kept as the inner exception.
                string error = "Wyjątek podczas zapisywania elementu ujemnego: " + exc.Message;
                if (!string.IsNullOrEmpty(db.LastError))
                    error += ". Komunikat z bazy danych: " + db.LastError;

                throw new Exception(error, exc);
            }
            finally
            {
                if (paramID != null)
                    ClearParametersTable(paramID);
                if (serialParamID != null)
                    ClearParametersTable(serialParamID);
            }
        }

        public virtual int SaveElement(DocumentElement element, Dictionary<int, decimal> deliveries)
        {
            return SaveElement(element.DocumentID, element.ID, element.ArticleID,
                element.Amount, element.Price, element.Comment, deliveries, -1, element.SerialNumbers);
        }

        public virtual int SaveElement(DocumentElement element)
        {
            return SaveElement(element, null);
        }

        /// <summary>
        /// documents is reset to empty first. A non-empty string from CheckRelations.sql is copied
        /// into documents and the result is false. An empty or null string gives true with
        /// documents left empty.
        /// </summary>
        public virtual bool CheckElementRelations(int elementID, int documentID, ref string documents)
        {
            documents = "";

            string result = db.SqlString("ElementuRuchuMagazynowego.CheckRelations.sql",
                new SqlParameter("@IDElementuRuchuMagazynowego", elementID));

            if (!string.IsNullOrEmpty(result))
            {
                documents = result;
                return false;
            }

            return true;
        }

        public virtual void DeleteElement(int id)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.Delete.sql",
                new SqlParameter("@IDElementuRuchuMagazynowego", id)))
                throw new Exception(T.R("Nie udało się usunąć elementu") + ": " + db.LastError);
        }

        /// <summary>
        /// This method and UpdateElementPrice differ only in the SQL file they run. Both throw with
        /// db.LastError when the write fails.
        /// </summary>
        public void UpdateElementForeignCurrencyPrice(int elementID, decimal newPrice)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateForeignCurrencyPrice.sql",
                new SqlParameter("@Price", newPrice),
                new SqlParameter("@IDElementu", elementID)))
                throw new Exception(db.LastError);
        }

        public virtual void UpdateElementPrice(int elementID, decimal newPrice)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.UpdatePrice.sql",
                new SqlParameter("@Price", newPrice),
                new SqlParameter("@IDElementu", elementID)))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// A -1 from the count is turned into 0. A failed count and an empty document therefore
        /// look the same to callers such as GetGrossValue and VerifyDocumentDate.
        /// </summary>
        public virtual int GetElementsCount(int docID)
        {
            int result = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql",
                new SqlParameter("@IDRuchuMagazynowego", docID));
            if (result == -1)
                return 0;

            return result;
        }

        /// <summary>
        /// All IDs are read and the reader and connection disposed before returning. GetElements
        /// then opens a fresh connection per element without one still held.
        /// </summary>
        internal List<int> GetElementsIDs(int docID)
        {
            using (SqlConnection conn = this.CreateSqlConnection())
            {
                List<int> ids = new List<int>();
                using (dbReader r = new dbReader(conn, dbReaderTypes.FileWithQuery,
                    "ElementuRuchuMagazynowego.SelectAll.sql",
                    new SqlParameter("@DocID", docID)))
                {
                    while (r.Read())
                    {
                        ids.Add(r.ColumnInt("IDElementuRuchuMagazynowego"));
                    }
                }

                return ids;
            }
        }

        /// <summary>
        /// Loads elements one at a time: one query for the IDs, then one FillElement query per ID,
        /// in the order SelectAll.sql returns them. A document with n elements costs n + 1 queries.
        /// </summary>
        public virtual List<DocumentElement> GetElements(int docID)
        {
            List<DocumentElement> elements = new List<DocumentElement>();

            foreach (var id in this.GetElementsIDs(docID))
            {
                DocumentElement element = this.CreateDocumentElement();
                element.ID = id;

                this.FillElement(element);

                elements.Add(element);
            }

            return elements;
        }

        /// <summary>
        /// ISNULL in the query maps a null Ilosc to 0.
        /// </summary>
        internal virtual decimal GetAmountForElementID(int elementID)
        {
            return db.SqlDecQ(@"SELECT ISNULL(ilosc, 0) FROM ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @ID",
                new SqlParameter("@ID", elementID));
        }

        /// <summary>
        /// Sums issued quantities of one article from a document, up to docDate. Rows whose Ilosc
        /// is exactly -1 are skipped, and docs collects the NrDokumentu of counted rows separated
        /// by ", ". A total of zero or below returns -1. Example: rows of 3, -1 and 2 give 5, with
        /// docs listing the first and third numbers.
        /// </summary>
        public virtual decimal SumOfEmissionsForDocument(int documentID, int articleID, DateTime docDate, out string docs)
        {
            decimal result = 0;
            docs = "";

            using (dbReader r = new dbReader("ZaleznosciPZWZ.EmissionsForDocument.sql",
                new SqlParameter("@DocumentID", documentID),
                new SqlParameter("@Date", docDate),
                new SqlParameter("@ArticleID", articleID)))
            {
                while (r.Read())
                {
                    decimal emission = r.ColumnDec("Ilosc");
                    if (emission == -1)
                        continue;

                    result += emission;
                    if (!string.IsNullOrEmpty(docs))
                        docs += ", ";
                    docs += r.Column("NrDokumentu");
                }
            }

            if (result <= 0)
                return -1;

            return result;
        }

        /// <summary>
        /// Runs the same loop as SumOfEmissionsForDocument for a single element, with the same -1
        /// skip. A non-positive total also returns -1.
        /// </summary>
        public virtual decimal SumOfEmissionsForElement(int elementID, DateTime docDate, out string docs)
        {
            decimal result = 0;
            docs = "";

            using (dbReader r = new dbReader("ZaleznosciPZWZ.EmissionsForElement.sql",
                new SqlParameter("@ElementID", elementID),
                new SqlParameter("@Date", docDate)))
            {
                while (r.Read())
                {
                    decimal emission = r.ColumnDec("Ilosc");
                    if (emission == -1)
                        continue;

                    result += emission;
                    if (!string.IsNullOrEmpty(docs))
                        docs += ", ";
                    docs += r.Column("NrDokumentu");
                }
            }

            if (result <= 0)
                return -1;

            return result;
        }

        /// <summary>
        /// Throws when newDate would break an ordering rule and returns silently otherwise. The
        /// checks run in this order: each element against its linked issues, BilansOtwarcia bounds
        /// for ordinary documents, a BilansOtwarcia's own bounds, then a Remanent's neighbours. The
        /// old date comes from GetDocumentDate, so this must run before the new date is stored.
        /// </summary>
        public virtual void VerifyDocumentDate(RRM documentType, int documentID, DateTime newDate)
        {
            int @operator = db.SqlInt("RuchMagazynowy.Operator.sql",
                new SqlParameter("@DocumentID", documentID));
            DateTime prevDate;
            using (dbReader r = new dbReader("ElementuRuchuMagazynowego.DocumentElements.sql",
                new SqlParameter("@DocumentID", documentID)))
            {
                while (r.Read())
                {
                    // The sign of quantity times the document operator picks the check, and
                    // Remanent forces 1 so its elements take the positive branch. Example: Ilosc 5
                    // with operator -1 gives -5, so the MaxDateForWZEmission branch runs. A
                    // product of 0 skips both branches.
                    decimal docOperator = r.ColumnDec("ilosc") * @operator;
                    if (documentType == RRM.Remanent)
                        docOperator = 1;

                    // Positive branch: the date from MinDateForPZEmission must not be earlier than
                    // newDate. A result that is not a DateTime skips the check.
                    if (docOperator > 0)
                    {
                        var minDate = db.SqlObject("ZaleznosciPZWZ.MinDateForPZEmission.sql",
                            new SqlParameter("@ElementID", r.ColumnInt("id")));
                        if (minDate is DateTime && (DateTime)minDate < newDate)
                            throw new Exception(T.R("Data dokumentu nie może przekraczać daty wydania elementów") + " [" + minDate + "].");
                    }
                    else if (docOperator < 0)
                    {
                        // Negative branch: the date from MaxDateForWZEmission must not be later
                        // than newDate, and ERROR_DATE skips the check. The Full query only adds
                        // the item name and barcode to the message. If it returns no row, the
                        // shorter message below is thrown instead.
                        DateTime maxDate = db.SqlDate("ZaleznosciPZWZ.MaxDateForWZEmission.sql",
                            new SqlParameter("@ElementID", r.ColumnInt("id")));
                        if (maxDate != db.ERROR_DATE && maxDate > newDate)
                        {
                            using (dbReader r2 = new dbReader(dbReaderTypes.FileWithQuery,
                                "ZaleznosciPZWZ.MaxDateForWZEmissionFull.sql",
                                new SqlParameter("@ElementID", r.ColumnInt("id"))))
                            {
                                if (r2.Read())
                                {
                                    string name = r2.Column("Nazwa");
                                    string barcode = r2.Column("KodKreskowy");

                                    throw new Exception(T.R("Data dokumentu nie może być wcześniejsza od daty dodania elementów") +
                                        " [" + maxDate.ToString() + ", " + T.R("Nazwa towaru:") + " " +
                                        name + ", " + T.R("Kod kreskowy:") + " " + barcode + "].");
                                }
                            }

                            throw new Exception(T.R("Data dokumentu nie może być wcześniejsza od daty dodania elementów") +
                                        " [" + maxDate.ToString() + "].");
                        }
                    }
                }
            }

            int warID = GetDocumentWarehouseID(documentID);
            DateTime oldDate = GetDocumentDate(documentID);

            // This applies to stock-changing documents (operator not 0) other than BilansOtwarcia.
            // newDate must not precede the MostRecentOBDate and must not pass the ClosestOBDate,
            // both found from the old date in the same warehouse. ERROR_DATE from either lookup
            // leaves that side unbounded.
            if (@operator != 0 && documentType != RRM.BilansOtwarcia)
            {
                prevDate = db.SqlDate("RuchMagazynowy.MostRecentOBDate.sql",
                    new SqlParameter("@Date", oldDate),
                    new SqlParameter("@WarID", warID));

                if (prevDate != db.ERROR_DATE)
                {
                    if (newDate < prevDate)
                        throw new Exception(T.R("Data dokumentu nie może być wcześniejsza niż data ostatniego aktywnego Bilansu Otwarcia") +
                            " [" + prevDate.ToString() + "]");
                }

                prevDate = db.SqlDate("RuchMagazynowy.ClosestOBDate.sql",
                new SqlParameter("@Date", oldDate),
                new SqlParameter("@WarID", warID));

                if (prevDate != db.ERROR_DATE)
                {
                    if (newDate > prevDate)
                        throw new Exception(T.R("Data dokumentu nie może być późniejsza niż data najbliższego aktywnego Bilansu Otwarcia") +
                            " [" + prevDate.ToString() + "]");
                }
            }

            // An active BilansOtwarcia (operator 1) is bounded from above by BOTopDateLimit and
            // from below by BOBottomDateLimit, both found from its old date and warehouse. Equal
            // dates pass.
            if (documentType == RRM.BilansOtwarcia && @operator == 1)
            {
                prevDate = db.SqlDate("RuchMagazynowy.BOTopDateLimit.sql",
                    new SqlParameter("@Date", oldDate),
                    new SqlParameter("@WarID", warID));

                if (prevDate != db.ERROR_DATE)
                {
                    if (newDate > prevDate)
                        throw new Exception(T.R("Data aktywnego Bilansu Otwarcia nie może przekraczać daty dokumentów przyszłych zmieniających stan magazynu ") + " [" + prevDate.ToString() + "]");
                }

                prevDate = db.SqlDate("RuchMagazynowy.BOBottomDateLimit.sql",
                    new SqlParameter("@Date", oldDate),
                    new SqlParameter("@WarID", warID));

                if (prevDate != db.ERROR_DATE)
                {
                    if (newDate < prevDate)
                        throw new Exception(T.R("Data aktywnego Bilansu Otwarcia nie może być wcześniejszą od daty dokumentów przeszłych zmieniających stan magazynu ") + " [" + prevDate.ToString() + "]");
                }
            }

            // A Remanent with at least one element must keep its date between the nearest earlier
            // and later documents with Operator not 0 in its warehouse, both found from the old
            // date. The bounds are inclusive. Example: neighbours on day 5 and day 15 around an
            // old day 10 allow days 5 to 15, so day 20 fails the first check.
            if (documentType == RRM.Remanent)
            {
                if (this.GetElementsCount(documentID) > 0)
                {
                    var nextDate = db.SqlDateQ(@"SELECT TOP 1 Data FROM RuchMagazynowy WHERE Data > @Date AND Operator <> 0 AND IDMagazynu = @MagID
                ORDER BY Data ASC",
                        new SqlParameter("@Date", oldDate),
                        new SqlParameter("@MagID", this.GetDocumentWarehouseID(documentID)));
                    if (nextDate != db.ERROR_DATE)
                    {
                        if (nextDate < newDate)
                        {
                            throw new Exception(Str.FormatMessage(T.R("Data nie może być późniejsza niż @1."), nextDate.ToString()));
                        }
                    }

                    var prevDate2 = db.SqlDateQ(@"SELECT TOP 1 Data FROM RuchMagazynowy WHERE Data < @Date AND Operator <> 0 AND IDMagazynu = @MagID
                ORDER BY Data DESC",
                        new SqlParameter("@Date", oldDate),
                        new SqlParameter("@MagID", this.GetDocumentWarehouseID(documentID)));
                    if (prevDate2 != db.ERROR_DATE)
                    {
                        if (prevDate2 > newDate)
                        {
                            throw new Exception(Str.FormatMessage(T.R("Data nie może być wcześniejsza niż @1."), prevDate2.ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each delivery, checks that quantity already issued from it plus this element's need
        /// does not exceed what the delivery holds. A null or empty list returns at once. The
        /// article name and unit are read once and reused in messages.
        /// </summary>
        public void VerifyDeliveries(RRM documentType, int articleID, int elementID, DateTime documentDate, List<magazyn.Logika.Model.Delivery> deliveries)
        {
            if (deliveries == null || deliveries.Count == 0)
                return;

            var articleName = ArticlesDAO.Instance.GetArticleName(articleID);
            var articleMeasure = ArticlesDAO.Instance.GetArticleUnit(articleID);

            StringBuilder docs;

            foreach (var i in deliveries)
            {
                docs = new StringBuilder();
                decimal sum = 0, tmpSum;

                #region Count outcomes on all documents

                // Issues from the delivery up to documentDate are summed. Rows whose IDElementuWZ
                // is this element are skipped, so an edited element's own earlier issue is not
                // counted against it.
                using (dbReader r = new dbReader("ZaleznosciPZWZ.EmissionsForElement.sql",
                    new SqlParameter("@ElementID", i.Id),
                    new SqlParameter("@Date", documentDate)))
                {
                    while (r.Read())
                    {
                        if (r.ColumnInt("IDElementuWZ") == elementID)
                            continue;

                        if (docs.Length != 0)
                            docs.Append("\n");
                        docs.Append(r.Column("NrDokumentu"));
                        sum += r.ColumnDec("Ilosc");
                    }
                }

                // If existing issues alone exceed AvailableAmount, the query is rerun from a fixed
                // early date to list every issue with its quantity and unit, and
                // EmissionsException is thrown. TrimEnd strips the ", " left after the last entry.
                if (sum > i.AvailableAmount)
                {
                    docs = new StringBuilder();

                    using (dbReader r = new dbReader("ZaleznosciPZWZ.EmissionsForElement.sql", new SqlParameter("@ElementID", i.Id),
                        new SqlParameter("@Date", new DateTime(1900, 01, 01))))
                    {
                        while (r.Read())
                        {
                            if (r.ColumnInt("IDElementuWZ") == elementID)
                                continue;

                            if (docs.Length > 0)
                                docs.Append("\n");
                            docs.Append(r.Column("NrDokumentu").ToString() + " [" + r.ColumnDec("Ilosc").ToString(Fmt.FormatIlosci()) + " " + articleMeasure + "], ");

                        }

                        docs = new StringBuilder(docs.ToString().TrimEnd(new char[] { ' ', ',' }));
                    }

                    throw new Logika.Exceptions.EmissionsException(T.R("Towar") + " " + articleName + " " +
                        T.R("z dostawy") + " " + i.DocumentNumber + "[" + i.AvailableAmount.ToString(Fmt.FormatIlosci()) + " " + articleMeasure + "] " +
                        T.R("został nadmiarowo wydany na dokumentach") + ": " + docs.ToString());
                }

                #endregion

                // Korekta and Remanent compare the issued sum with the delivery's Amount; other
                // types add Amount to the sum and compare with AvailableAmount. Example:
                // AvailableAmount 10, issued 7 and Amount 4 give 11 > 10, so it throws and reports
                // 3 as the most that can still be issued.
                if (documentType == RRM.Korekta || documentType == RRM.Remanent)
                {
                    if (sum > i.Amount)
                    {
                        throw new Exception(T.R("Nie można zapisać danych ponieważ towar") + " " + ArticlesDAO.Instance.GetArticleName(articleID) + " " +
                            T.R("z dostawy") + " " + i.DocumentNumber + " " + T.R("został już wydany na dokumentach") + " " + docs + ". " +
                            T.R("Maksymalna ilość którą można wydać z tej dostawy to") + ": " + sum.ToString(Fmt.FormatIlosci()) + ". " +
                            T.R("Edytując historyczne dokumenty upewnij się, że towar nie został wydany na dokumentach z późniejszą datą lub godziną."));
                    }
                }
                else
                {
                    if (sum + i.Amount > i.AvailableAmount)
                    {
                        throw new Exception(T.R("Nie można zapisać danych ponieważ towar") + " " + ArticlesDAO.Instance.GetArticleName(articleID) + " " +
                            T.R("z dostawy") + " " + i.DocumentNumber + " " + T.R("został już wydany na dokumentach") + " " + docs + ". " +
                            T.R("Maksymalna ilość którą można wydać z tej dostawy to") + ": " + (i.AvailableAmount - sum).ToString(Fmt.FormatIlosci()) + ". " +
                            T.R("Edytując historyczne dokumenty upewnij się, że towar nie został wydany na dokumentach z późniejszą datą lub godziną."));
                    }
                }
            }
        }

        /// <summary>
        /// IsBlocked is written and read through the inherited Update and SelectBool helpers, keyed
        /// by the header ID.
        /// </summary>
        internal void SetBlockedFlag(int id, bool v)
        {
            this.Update(id, "IsBlocked", v);
        }

        internal bool IsBlockedFlagSet(int id)
        {
            return this.SelectBool("IsBlocked", id);
        }

        /// <summary>
        /// Returns false as soon as a second delivery with Amount above zero is seen. Null, empty
        /// and single-positive lists pass. Example: amounts 0, 5, 0 and 2 fail on the fourth item.
        /// </summary>
        public bool VerifyBatch(List<magazyn.Logika.Model.Delivery> deliveries)
        {
            if (deliveries == null)
                return true;

            int count = 0;
            foreach (magazyn.Logika.Model.Delivery d in deliveries)
            {
                if (d.Amount > 0) count++;
                if (count > 1) return false;
            }

            return true;
        }

        /// <summary>
        /// Any row from DocumentEmissions.sql makes the result false, and docs then holds those
        /// document numbers for a message. No rows gives true and an empty list.
        /// </summary>
        public bool VerifyDocumentEmissions(int docID, out List<string> docs)
        {
            docs = new List<string>();

            using (dbReader r = new dbReader("ZaleznosciPZWZ.DocumentEmissions.sql",
                new SqlParameter("@DocID", docID)))
            {
                while (r.Read())
                {
                    docs.Add(r.Column("NrDokumentu"));
                }
            }

            if (docs.Count > 0)
                return false;

            return true;
        }

        /// <summary>
        /// Runs ResetCurrencyPriceForElements.sql for every element of the document in one call; a
        /// failure throws with db.LastError.
        /// </summary>
        internal void ResetCurrencyPriceForElements(int docID)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.ResetCurrencyPriceForElements.sql",
                new SqlParameter("@DocID", docID)))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// Sets new price of elements according to the currency rate.
        /// </summary>
        /// <param name="docID">Document ID.</param>
        public void RecalculateCurrencyPriceForElements(int docID)
        {
            // Uses the rate ID stored on the document.
            this.RecalculateCurrencyPriceForElements(docID, this.GetCurrencyRateID(docID));
        }

        /// <summary>
        /// Sets new price of elements according to the currency rate.
        /// </summary>
        /// <param name="docID">Document ID.</param>
        /// <param name="rateID">Currency rate id.</param>
        public virtual void RecalculateCurrencyPriceForElements(int docID, int rateID)
        {
            // Defaults baseToForeign to false.
            this.RecalculateCurrencyPriceForElements(docID, rateID, false);
        }

        /// <summary>
        /// Turns the rate into a multiplier relative to Ustawienia.DefaultCurrency and passes it,
        /// with the direction flag, to the recalculation SQL. A zero rate is refused before any
        /// division. A destination in the default currency gives 1 / Rate, a source in it gives
        /// Rate, and neither side throws. Example: Rate 4 with the default as destination gives
        /// 0.25.
        /// </summary>
        public virtual void RecalculateCurrencyPriceForElements(int docID, int rateID, bool baseToForeign)
        {
            decimal rateValue = 0;

            CurrencyRate rate = CurrencyDAO.Instance.GetRateDetailed(rateID);
            if (rate.Rate == 0)
                throw new Exception(T.R("Zerowa wartość kursu."));

            if (rate.DstCurrencyID == Ustawienia.DefaultCurrency.ID)
            {
                rateValue = 1 / rate.Rate;
            }
            else if (rate.SrcCurrencyID == Ustawienia.DefaultCurrency.ID)
            {
                rateValue = rate.Rate;
            }
            else
                throw new Exception(T.R("Zaznaczony kurs nie obsługuje waluty podstawowej programu."));

            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.RecalculateCurrencyPriceForElements.sql",
                new SqlParameter("@DocID", docID),
                new SqlParameter("@rate", rateValue),
                db.Par("@BaseToForeign", baseToForeign)))
                throw new Exception(db.LastError);
        }

        internal string GetBatchNumber(int elementID)
        {
            return SelectString(GetElementsTableName(), "NumerSerii", GetElementsIDColumnName(), elementID);
        }

        internal int TryGroupElement(int elementID, int documentID)
        {
            RRM type = GetDocumentType(documentID);

            int result = db.SqlInt("ElementuRuchuMagazynowego.TryGroupElement.sql",
                db.Par("@ElementID", elementID),
                db.Par("@DocID", documentID),
                db.Par("@IsPositiveWarehouseTransfer", (type.IsPositiveType() || type == RRM.ArkuszSpisowy)));

            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return result;
        }

        public virtual int FindDocumentByName(string docNr)
        {
            return FindDocumentByNameExcludeID(docNr, -1);
        }

        public virtual int FindDocumentByNameExcludeID(string docNr, int excludeID)
        {
            return db.SqlInt("RuchMagazynowy.FindByNumber.sql",
                new SqlParameter("@DocNr", docNr),
                new SqlParameter("@ExcludeID", excludeID));
        }

        /// <summary>
        /// The count is taken at the document's own date but for Magazyny.AktualnyMagazyn, not for
        /// the warehouse stored on the document.
        /// </summary>
        public int GetRemainingArticlesCount(int documentID)
        {
            DateTime date = this.GetDocumentDate(documentID);

            return db.SqlInt("RuchMagazynowy.RemainingArticles.sql",
                new SqlParameter("@DocumentID", documentID),
                new SqlParameter("@Date", date),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
        }

        /// <summary>
        /// Averages the purchase price over the given amount by taking rows in the order the SQL
        /// returns them, with the mode from GetCurrentCalculatingMode. Each row supplies up to its
        /// quantity. Example: amount 10 with rows 6 at 2.00 and 8 at 3.00 gives 12 + 12 = 24, so
        /// 2.4. Quantity left when rows run out adds nothing but still counts in the divisor.
        /// </summary>
        internal decimal PurchasePriceForEmission(int itemID, DocumentID emissionID, decimal amount)
        {
            // Returning here keeps the final division from dividing by zero.
            if (amount == 0)
                return 0;

            decimal result = 0;
            decimal totalAmount = amount;
            decimal docQuantity, docPrice;

            using (dbReader r = new dbReader("ZaleznosciPZWZ.PurchaseElementsForEmission.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@WZID", emissionID.ID),
                new SqlParameter("@FifoAlg", SelvaRioDAO.Instance.GetCurrentCalculatingMode())))
            {
                while (r.Read() && amount > 0)
                {
                    docQuantity = r.ColumnDec("ilosc");
                    docPrice = r.ColumnDec("CenaJednostkowa");

                    if (amount > docQuantity)
                    {
                        result += docQuantity * docPrice;
                        amount -= docQuantity;
                    }
                    else
                    {
                        result += amount * docPrice;
                        amount = 0;
                    }
                }
            }

            return result / totalAmount;
        }

        internal decimal ItemAmountOnDocument(int articleID, DocumentID docID)
        {
            return db.SqlDec("ElementuRuchuMagazynowego.AmountForItem.sql",
                new SqlParameter("@DocID", docID.ID),
                new SqlParameter("@ItemID", articleID));
        }

        /// <summary>
        /// Passes -1 for the destination warehouse and location.
        /// </summary>
        internal int GenerateWTFromWTDocument(int srcDocID, RRM srcDocType, RRM dstDocType, GenerateWTFromWTDocumentFlags flags)
        {
            return GenerateWTFromWTDocument(srcDocID, srcDocType, dstDocType, flags, -1, -1);
        }

        internal int GenerateWTFromWTDocument(int srcDocID, RRM srcDocType, RRM dstDocType, GenerateWTFromWTDocumentFlags flags, int dstWarehouseID, int dstLocationID)
        {
            if (srcDocID < 0)
                throw new ArgumentException("srcDocID");

            int docID = -1;
            SqlParameter outParam = new SqlParameter("@DocumentID", docID);
            outParam.Direction = ParameterDirection.InputOutput;

            string nr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, this.GetCompanyID(srcDocID));

            if (!db.SqlNonQueryQ(@"EXEC [dbo].[GenerateWTFromWT] @SrcDocID, @DocumentNumber, @UserID, " +
                @"@DocumentType, @DstWarehouseID, @DstLocationID, @Flags, @DocumentID output",
                new SqlParameter("@SrcDocID", srcDocID),
                new SqlParameter("@DocumentNumber", nr),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@DocumentType", dstDocType),
                new SqlParameter("@Flags", flags),
                outParam,
                db.Par("@DstWarehouseID", dstWarehouseID.Nullable()),
                db.Par("@DstLocationID", dstLocationID.Nullable())))
                throw new Exception(db.LastError);

            if (!(outParam.Value is int) || ((int)outParam.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));

            this.CreateRelation(srcDocID, srcDocType, (int)outParam.Value, dstDocType);

            docID = (int)outParam.Value;

            DocumentEventManager.Instance.DocumentSaved(docID, dstDocType);

            return docID;
        }

        /// <summary>
        /// Creates an order from a warehouse document through GenerateOrderFromWarehouseTransfer,
        /// passing Ustawienia.PricesMode as an int. The new ID is checked the same way as in
        /// GenerateWTFromWTDocument. No relation is created here before DocumentSaved is raised.
        /// </summary>
        internal int GenerateOrder(int srcDocID, RRM srcDocType, RRM dstDocType)
        {
            if (srcDocID < 0)
                throw new ArgumentException("srcDocID");

            int docID = -1;
            SqlParameter outParam = new SqlParameter("@DocumentID", docID);
            outParam.Direction = ParameterDirection.InputOutput;

            string nr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, this.GetCompanyID(srcDocID));

            if (!db.SqlNonQueryQ(
                @"EXEC [dbo].[GenerateOrderFromWarehouseTransfer] @SrcDocID, @DocumentNumber, @UserID, " +
                @"@OrderType, @PricesMode, @DocumentID output",
                new SqlParameter("@SrcDocID", srcDocID),
                new SqlParameter("@DocumentNumber", nr),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@OrderType", dstDocType),
                outParam,
                new SqlParameter("@PricesMode", (int)Ustawienia.PricesMode)))
                throw new Exception(db.LastError);

            if (!(outParam.Value is int) || ((int)outParam.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            
            DocumentEventManager.Instance.DocumentSaved((int)outParam.Value, dstDocType);

            return (int)outParam.Value;
        }

        internal int AccountCntForDocuments(int[] docs)
        {
            return db.SqlIntQ(db.R("RuchMagazynowy.DocumentsAccounts.sql")
                .Replace("@IDs", ListHelper.ToString<int>(new List<int>(docs))));
        }

        public virtual void DeleteStatus(int statusID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Only warehouse transfer types other than PrzesuniecieMM, Kompletacja, Remanent and
        /// Korekta can be copied. The number comes from GenerateNumberMCA for the given warehouse,
        /// and userID is passed instead of the current user. DropRelations runs on the new document
        /// before DocumentSaved is raised.
        /// </summary>
        public virtual int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
        {
            if (!this.DocumentExists(srcDocID))
                throw new Exception(T.R("Dokument o podanym ID nie istnieje"));

            RRM docType = this.GetDocumentType(srcDocID);
            if (docType == RRM.PrzesuniecieMM || docType == RRM.Kompletacja ||
                docType == RRM.Remanent || docType == RRM.Korekta ||
                !docType.IsWarehouseTransferType())
                throw new Exception(T.R("Nieobsługiwany rodzaj dokumentu"));

            System.Diagnostics.Trace.TraceInformation("Tworzę kopię dokumentu " + docType + 
                " o ID: " + srcDocID.ToString());

            int docID = -1;
            SqlParameter outParam = new SqlParameter("@DocumentID", docID);
            outParam.Direction = ParameterDirection.InputOutput;

            string nr = DocumentNumberManager.Instance.GenerateNumberMCA(docType, warehouseID);

            if (!db.SqlNonQueryQ(
                @"EXEC [dbo].[GenerateWTFromWT] @SrcDocID, @DocumentNumber, @UserID, " +
                @"@DocumentType, NULL, NULL, 4, @DocumentID output",
                new SqlParameter("@SrcDocID", srcDocID),
                new SqlParameter("@DocumentNumber", nr),
                new SqlParameter("@UserID", userID),
                new SqlParameter("@DocumentType", docType),
                outParam))
                throw new Exception(db.LastError);

            if (!(outParam.Value is int) || ((int)outParam.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));

            docID = (int)outParam.Value;

            this.DropRelations(docID, docType);

            DocumentEventManager.Instance.DocumentSaved(docID, docType);

            return docID;
        }

        /// <summary>
        /// -1 throws with db.LastError; only 1 means true.
        /// </summary>
        internal bool IsLatestDocument(DateTime docDate)
        {
            int result = db.SqlInt("RuchMagazynowy.IsLatestDocument.sql",
                new SqlParameter("@DocDate", docDate));

            if (result == -1)
                throw new Exception(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// Static entry points that take the DAO for id.Type from DocumentDAOFactory, so the
        /// type-specific subclass handles loading and deleting.
        /// </summary>
        public static Document LoadDocument(DocumentID id)
        {
            return DocumentDAOFactory.CreateDAO(id.Type).GetDocument(id);
        }

        public static bool DeleteDocument(DocumentID id)
        {
            return DocumentDAOFactory.CreateDAO(id.Type).DeleteDocument(id.ID);
        }

        public virtual void SetDocumentNumber(int docID, string number)
        {
            if (!db.SqlNonQueryQ("UPDATE dbo.RuchMagazynowy SET NrDokumentu = @Nr WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@Nr", number),
                new SqlParameter("@ID", docID)))
                throw new Exception(db.LastError);
        }

        public virtual void SetDocumentAccount(int docID, int accountID)
        {
            if (!db.SqlNonQueryQ("UPDATE dbo.RuchMagazynowy SET IDKontrahenta = @AccountID WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@AccountID", accountID.Nullable()),
                new SqlParameter("@ID", docID)))
                throw new Exception(db.LastError);
        }

        public virtual void ApplyDiscountForDocument(int docID, RRM docType, int discountID)
        {
            throw new Exception("No support for discount in warehouse transfer documents.");
        }

        public virtual bool VerifyDocumentNumber(string docNr, int docID)
        {
            List<string> docList = new List<string>();
            docList.Add(docID.ToString());
            if (DocHlpr.In(this.GetDocumentType(docID), new RRM[] { RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji, RRM.ZmianaNrSerii }))
            {
                magazyn.Logika.DAO.Documents.ArticleShiftDAO d =
                    (this as ArticleShiftDAO);

                if (d.IsDestinationShiftDocument(docID))
                {
                    docList.Add(d.GetSourceShiftDocument(docID).ToString());
                }
                else
                {
                    docList.Add(d.GetDestinationShiftDocument(docID).ToString());
                }
            }

            int result = db.SqlIntQ(db.R("RuchMagazynowy.VerifyNumberDuplicate.sql")
                .Replace("@DocID", ListHelper.ToString<string>(new List<string>(docList.ToArray()))),
                new SqlParameter("@Number", docNr));

            if (result == -1)
                throw new Exception(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// -1 throws with db.LastError; only 1 means true.
        /// </summary>
        internal bool ContainsElementsWithSN(int docID)
        {
            int result = db.SqlInt("ElementuRuchuMagazynowego.ExistElementsWithSN.sql",
                new SqlParameter("@DocID", docID));

            if (result == -1)
                throw new Exception(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// Reads each article on the document in turn and returns at the first one for which
        /// SerialNumbersDAO.RequireSerials holds. A document without elements gives false.
        /// </summary>
        internal bool ContainsItemsThatRequireSN(int docID)
        {
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT IDTowaru FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @DocID",
                new SqlParameter("@DocID", docID)))
            {
                while (r.Read())
                {
                    int artID = r.ColumnInt("IDTowaru");
                    if (SerialNumbersDAO.Instance.RequireSerials(artID))
                        return true;
                }
            }

            return false;
        }

        internal virtual void UpdateElementLocationID(int elementID, int locationID)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateLocation.sql",
                new SqlParameter("@IDElementu", elementID),
                new SqlParameter("@IDWarehouseLocation", locationID)))
                throw new Exception(db.LastError);
        }

        internal virtual decimal GetElementAmount(int relatedElementID)
        {
            return db.SqlDecQ(@"SELECT Ilosc FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ID",
                new SqlParameter("@ID", relatedElementID));
        }

        internal virtual decimal GetElementPrice(int elementID)
        {
            return db.SqlDecQ(@"SELECT CenaJednostkowa FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ID",
                new SqlParameter("@ID", elementID));
        }

        /// <summary>
        /// Set amount of element without any checking. Use only when deliveries verification was already done successfully.
        /// </summary>
        /// <param name="elementID">Element.</param>
        /// <param name="amount">Element new amount.</param>
        internal virtual void UpdateElementAmount(int elementID, decimal amount)
        {
            if (!db.SqlNonQueryQ(@"UPDATE ElementRuchuMagazynowego SET Ilosc = @Amount WHERE IDElementuRuchuMagazynowego = @IDElementu",
                new SqlParameter("@IDElementu", elementID),
                new SqlParameter("@Amount", amount)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Update price in all issue documents related to element.
        /// </summary>
        internal void UpdatePriceForIssues(int elementID)
        {
            // @IncludeWZ is true only when both AutoUpdateWZPricesAfterPZModification and
            // CenaJakoMarza are set. ExistEmissionsToBeUpdated checks the same pair before
            // counting Sprzedaz issues.
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.UpdatePriceForIssues.sql",
                new SqlParameter("@ElementID", elementID),
                new SqlParameter("@IncludeWZ", Ustawienia.AutoUpdateWZPricesAfterPZModification && Ustawienia.CenaJakoMarza)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal void UpdateRelatedMMBatchNr(int elementID)
        {
            if (!db.SqlNonQueryQ(@"EXEC UpdatePriceForIssues @ElementID, 0, 0, 1",
                db.Par("@ElementID", elementID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal bool ExistEmissionsToBeUpdated(int elementID)
        {
            if (ExistEmissions(elementID, RRM.ZwrotDoDostawcy, RRM.Korekta, RRM.PrzesuniecieMM,
                RRM.RozchodWewnetrzny, RRM.Kompletacja, RRM.ZmianaLokalizacji, RRM.Wypozyczenie))
                return true;
            if (Ustawienia.AutoUpdateWZPricesAfterPZModification && Ustawienia.CenaJakoMarza &&
                ExistEmissions(elementID, RRM.Sprzedaz))
                return true;

            return false;
        }

        internal bool ExistEmissions(int elementID, params RRM[] emissionTypes)
        {
            if (emissionTypes.Length == 0)
                throw new ArgumentNullException("emissionTypes");

            int result = db.SqlIntQ(db.R("ElementuRuchuMagazynowego.ExistEmissions.sql")
                .Replace("@Types", ListHelper.ToString<int>(new List<int>(Array.ConvertAll<RRM, int>(emissionTypes, delegate(RRM value)
                {
                    return (int)value;
                })))),
                new SqlParameter("@PZElementID", elementID));

            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return result > 0;
        }

        internal int FindElementID(int docID, int itemID, decimal amount, decimal price)
        {
            return db.SqlInt("ElementuRuchuMagazynowego.FindElementID.sql",
                new SqlParameter("@DocID", docID),
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@Amount", amount),
                new SqlParameter("@Price", price),
                db.Par("@PricePrec", Ustawienia.MiejscaCeny));
        }

        internal int GenerateInvoiceFromWarehouseTransfer(int docID, RRM docType, RRM invType,
            string nr, InvoiceAlgorithms alg)
        {
            // Single-source invoice: the document ID is passed and there is no source list.
            return GenerateInvoiceFromWarehouseTransferInternal(docID, null, docType, invType, nr, alg, null);
        }

        internal int GenerateInvoiceFromWarehouseTransfer(int docID, RRM docType, RRM invType,
            string nr, InvoiceAlgorithms alg, List<int> selectedRows)
        {
            return GenerateInvoiceFromWarehouseTransferInternal(docID, null, docType, invType, nr, alg, selectedRows);
        }

        internal int GenerateInvoiceFromWarehouseTransfers(List<int> srcDocs,
            RRM docType, RRM invType, string nr, InvoiceAlgorithms alg)
        {
            // Multi-source invoice: -1 is passed as the single ID, with the list of source
            // documents.
            return GenerateInvoiceFromWarehouseTransferInternal(-1, srcDocs, docType, invType, nr, alg);
        }

        private int GenerateInvoiceFromWarehouseTransferInternal(int docID, List<int> srcDocs,
            RRM docType, RRM invType, string nr, InvoiceAlgorithms alg)
        {
            return GenerateInvoiceFromWarehouseTransferInternal(-1, srcDocs, docType, invType, nr, alg, null);
        }

        /// <summary>
        /// Parameter tables are created only for a non-empty srcDocs and a non-null selectedRows,
        /// and each created table is cleared in finally. The new invoice ID is read from the output
        /// parameter made by GetReturnIdSqlParam once the procedure succeeds.
        /// </summary>
        private int GenerateInvoiceFromWarehouseTransferInternal(int docID, List<int> srcDocs,
            RRM docType, RRM invType, string nr, InvoiceAlgorithms alg, List<int> selectedRows)
        {
            SqlParameter outID = GetReturnIdSqlParam("@DocumentID");
            string docParamID = null;
            string elementsParam = null;
            try
            {
                if (srcDocs != null && srcDocs.Count > 0)
                    docParamID = SqlUtils.CopyParametersToDB(srcDocs);

                if (selectedRows != null)
                    elementsParam = SqlUtils.CopyParametersToDB(selectedRows);

                if (!db.SqlNonQueryQ(@"EXECUTE [dbo].[GenerateInvoiceFromWT] @SrcDocID,@SrcDocsGuid,@ElementsGuid," +
                    "@SrcDocType,@InvoiceType,@Number,@_WarehouseID,@_UserID,@Algorithm,@DocumentID OUTPUT",
                    new SqlParameter("@SrcDocID", docID.Nullable()),
                    new SqlParameter("@SrcDocsGuid", docParamID.Nullable()),
                    new SqlParameter("@SrcDocType", docType),
                    new SqlParameter("@InvoiceType", invType),
                    new SqlParameter("@Number", nr.Nullable()),
                    new SqlParameter("@Algorithm", alg),
                    db.Par("@ElementsGuid", elementsParam.Nullable()),
                    outID
                    ))
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

                return (int)outID.Value;
            }
            finally
            {
                if (docParamID != null)
                    ClearParametersTable(docParamID);
                if (elementsParam != null)
                    ClearParametersTable(elementsParam);
            }
        }

        internal int SelectElementID(object docID, int itemID, decimal price)
        {
            return db.SqlInt("ElementuRuchuMagazynowego.SelectElementID.sql",
                new SqlParameter("@DocID", docID),
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@Price", price));
        }

        internal decimal GetEmittedQuantity(int elementID)
        {
            return db.SqlDecQ(@"SELECT [Wydano] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ID",
                new SqlParameter("@ID", elementID));
        }

        public virtual int GenerateDocument(RRM dstType, List<int> srcDocIDs, RRM srcDocType)
        {
            // Uses no generation flags.
            return GenerateDocument(dstType, srcDocIDs, srcDocType, GenerateWTFromWTDocumentFlags.None);
        }

        /// <summary>
        /// srcDocIDs must hold at least one ID, because the number is generated from the first
        /// document's company before any count check. The algorithm is Brutto unless the configured
        /// one for the IsSalesRecord kind is Netto. Only transfer-to-transfer and
        /// transfer-to-invoice are supported; anything else throws.
        /// </summary>
        public virtual int GenerateDocument(RRM dstType, List<int> srcDocIDs, RRM srcDocType, GenerateWTFromWTDocumentFlags flags)
        {
            string nr = DocumentNumberManager.Instance.GenerateNumber(dstType, GetCompanyID(srcDocIDs[0]));
            InvoiceAlgorithms alg = InvoiceAlgorithms.Brutto;
            if ((Ustawienia.GetInvoiceAlgorithm(dstType.IsSalesRecord())) == InvoiceAlgorithms.Netto)
                alg = InvoiceAlgorithms.Netto;

            if (dstType.IsWarehouseTransferType() && srcDocType.IsWarehouseTransferType())
            {
                return GenerateWTFromMultipleWTs(dstType, srcDocIDs, srcDocType, nr, flags);
            }
            else if (dstType.IsInvoiceType() && srcDocType.IsWarehouseTransferType())
            {
                return GenerateInvoiceFromWarehouseTransfers(srcDocIDs, srcDocType, dstType, nr, alg);
            }

            throw new Exception("Unsupported document generation");
        }

        /// <summary>
        /// A Sprzedaz target gets UseSellPrices added to the flags passed in. The source IDs travel
        /// in a parameter table cleared in finally. The document is created for
        /// Magazyny.CurrentWarehouseID, and DocumentSaved is raised with the new ID.
        /// </summary>
        public virtual int GenerateWTFromMultipleWTs(RRM dstType, List<int> srcDocIDs, RRM srcDocType, string nr, GenerateWTFromWTDocumentFlags flags)
        {
            if (!dstType.IsWarehouseTransferType())
                throw new ArgumentException("dstType should be Warehouse Transfer: " + dstType);
            if (!srcDocType.IsWarehouseTransferType())
                throw new ArgumentException("dstType should be Warehouse Transfer: " + srcDocType);
            if (srcDocIDs.Count == 0)
                throw new ArgumentException("No src docs");

            if (dstType == RRM.Sprzedaz)
            {
                flags |= GenerateWTFromWTDocumentFlags.UseSellPrices;
            }

            string docIDs = null;
            try
            {
                docIDs = CopyParametersToDB(srcDocIDs);

                SqlParameter docID = GetReturnIdSqlParam("@DocumentID");
                if (!db.SqlNonQueryQ(@"EXECUTE [dbo].[GenerateWTFromMultipleWTs] @SrcDocGUID,@DocumentNumber,@_UserID,@DocumentType,@WarehouseID,@Flags,@DocumentID OUTPUT",
                    new SqlParameter("@SrcDocGUID", docIDs),
                    new SqlParameter("@DocumentNumber", nr),
                    new SqlParameter("@DocumentType", (int)dstType),
                    db.Par("@WarehouseID", Magazyny.CurrentWarehouseID),
                    new SqlParameter("@Flags", (int)flags),
                    docID
                    ))
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

                DocumentEventManager.Instance.DocumentSaved((int)docID.Value, dstType);
                return (int)docID.Value;
            }
            finally
            {
                if (docIDs != null)
                {
                    ClearParametersTable(docIDs);
                }
            }
        }

        public virtual int GenerateDiscountFromWT(int srcDocID, RRM srcDocType)
        {
            if (srcDocType != RRM.Dostawa)
                throw new ArgumentException("wrong src doc type " + srcDocType);

            string nr = DocumentNumberManager.Instance.GenerateNumber(RRM.Przecena, GetCompanyID(srcDocID));

            int docID = -1;
            SqlParameter docIDParam = new SqlParameter("@DocumentID", docID);
            docIDParam.Direction = ParameterDirection.Output;

            if (!db.SqlNonQueryQ(@"EXECUTE [dbo].[GenerateDiscountFromWT] @SrcDocID,@DocumentNumber,@UserID,@DocumentID OUTPUT",
                new SqlParameter("@SrcDocID", srcDocID),
                new SqlParameter("@DocumentNumber", nr),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                docIDParam
                ))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            if (!(docIDParam.Value is int))
                ExceptionHelper.ThrowLMExceptionSoft("GenerateDiscountFromWT returned wrong value: " + docIDParam.Value);

            docID = (int)docIDParam.Value;

            DocumentEventManager.Instance.DocumentSaved(docID, RRM.Przecena);
            return docID;
        }

        public bool ExistIssuessFromDocument(int docID)
        {
            int result = db.SqlInt("ZaleznosciPZWZ.ExistIssuessFromDocument.sql",
                new SqlParameter("@DocID", docID));

            // -1 is raised soft with db.LastError; only 1 means true.
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// Sets the same location on every element row of the document in one UPDATE.
        /// </summary>
        internal virtual void SetDocumentElementsLocation(DocumentID docID, int locID)
        {
            if (!db.SqlNonQueryQ(@"UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDWarehouseLocation] = @LocID WHERE [IDRuchuMagazynowego] = @DocID",
                new SqlParameter("@LocID", locID),
                new SqlParameter("@DocID", docID.ID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        public virtual int GetElementArticleID(int elementID)
        {
            return SelectInt(ElementRuchuMagazynowego, "IDTowaru", IDElementuRuchuMagazynowego, elementID);
        }

        /// <summary>
        /// A document counts as not accepted only when its own operator is 0 while its type's
        /// operator in RodzajRuchuMagazynowego is non-zero. Example: document 0 with type -1 gives
        /// false, and document -1 gives true whatever the type.
        /// </summary>
        public virtual bool IsDocumentAccepted(int docID, RRM docType)
        {
            int @operator = this.GetDocumentOperator(docID);
            int typeOperator = db.SqlIntQ(@"SELECT [Operator] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @Type",
                new SqlParameter("@Type", docType));

            if (@operator == 0 && typeOperator != 0)
                return false;

            return true;
        }

        public virtual void AcceptDocument(int docID, RRM docType, bool logAcceptanceUserAndDate)
        {
            if (!db.SqlNonQueryQ(@"EXEC [dbo].[AcceptWarehouseTransfer] @DocID, @DocType, @Log",
                new SqlParameter("@DocType", docType), new SqlParameter("@DocID", docID),
                db.Par("@Log", logAcceptanceUserAndDate)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        public virtual void AcceptDocument(int docID, RRM docType)
        {
            AcceptDocument(docID, docType, false);
        }

        /// <summary>
        /// LastErrorCode 1 after a failed rollback becomes EmissionsException, so callers can catch
        /// that case apart from other failures, which are raised soft.
        /// </summary>
        public virtual void RollbackDocument(int docID, RRM docType)
        {
            if (!db.SqlNonQueryQ(@"EXEC [dbo].[RollbackWarehouseTransfer] @DocID, @DocType",
                    new SqlParameter("@DocType", docType), new SqlParameter("@DocID", docID)))
            {
                if (db.LastErrorCode == 1) // wyjatek
                    throw new EmissionsException(T.R("Istnieją wydania z dokumentu."));

                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        /// <summary>
        /// IDs are gathered while the reader is open, and the elements are filled only after it is
        /// disposed. Each FillElement then opens its own connection with no reader still active;
        /// GetReservationDocsFromElementID uses the same pattern.
        /// </summary>
        internal List<DocumentElement> GetEmissionsDocsFromElementID(int elementID)
        {
            List<DocumentElement> docs = new List<DocumentElement>();
            using (dbReader r = new dbReader("ZaleznosciPZWZ.AllEmissionsForElement.sql",
                new SqlParameter("@ID", elementID)))
            {
                while (r.Read())
                {
                    DocumentElement elem = this.CreateDocumentElement();
                    elem.ID = r.ColumnInt("IDElementuRuchuMagazynowego");
                    docs.Add(elem);
                }
            }

            foreach (DocumentElement elem in docs)
            {
                FillElement(elem);
            }

            return docs;
        }

        internal List<DocumentElement> GetReservationDocsFromElementID(int elementID)
        {
            List<DocumentElement> docs = new List<DocumentElement>();
            using (dbReader r = new dbReader("ZaleznosciPZWZ.AllReservationsForElement.sql",
                new SqlParameter("@ID", elementID)))
            {
                while (r.Read())
                {
                    DocumentElement elem = this.CreateDocumentElement();
                    elem.ID = r.ColumnInt("IDElementuRuchuMagazynowego");
                    docs.Add(elem);
                }
            }

            foreach (DocumentElement elem in docs)
            {
                FillElement(elem);
            }

            return docs;
        }

        public virtual int GetDocumentIDForElementID(int elementID)
        {
            using (SqlConnection conn = CreateSqlConnection())
            {
                return db.SqlIntQC(conn, db.R("ElementuRuchuMagazynowego.DocIDForElementID.sql"),
                    new SqlParameter("@ID", elementID));
            }
        }

        public virtual string GetTemplateQuery(int docID, RRM docType, int templateID)
        {
            throw new Exception("not implemented");
        }

        public virtual SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
        {
            throw new Exception("not implemented");
        }

        internal bool ExistDocumentsWithItem(int itemID, params RRM[] types)
        {
            List<int> typesIDs = new List<int>();
            foreach (RRM r in types)
                typesIDs.Add((int)r);

            int result = db.SqlIntQ(
                db.R("ElementuRuchuMagazynowego.ExistDocumentsWithItem.sql")
                .Replace("@IDS", ListHelper.ToString<int>(typesIDs)),
                new SqlParameter("@ItemID", itemID));

            if(result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);


            return (result == 1);
        }

        public virtual void ReplaceDocumentElementsWithComposedItems(int docID, RRM docType, Dictionary<int, decimal> config)
        {
            string paramID = null;
            try
            {
                paramID = CopyParametersToDB(config);
                if (!db.SqlNonQueryQ("EXEC [dbo].[ReplaceDocumentElementsWithComposedItems] @DocID, @GuidParam, @UserID",
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@DocID", docID),
                    new SqlParameter("@GuidParam", paramID)))
                    throw new Exception(db.LastError);
            }
            finally
            {
                if (paramID != null)
                    ClearParametersTable(paramID);
            }
        }

        public enum ChangeDocumentTypeFlags : int
        {
            None = 0x00000000,

            PricesToIssuedValues = 0x00000001
        }

        /// <summary>
        /// A number for the target type is generated from the document's warehouse and company. It
        /// is then passed, with both types and the flags, to ChangeWarehouseDocumentType.
        /// </summary>
        public void ChangeDocumentType(int docID, RRM docType, RRM dstDocType, ChangeDocumentTypeFlags flags)
        {
            string nr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, this.GetDocumentWarehouseID(docID),
                this.GetCompanyID(docID));

            if (!db.SqlNonQueryQ(@"EXEC [dbo].[ChangeWarehouseDocumentType] @DocID, @DocType, @DstDocType, @NewDocumentNr, @Flags",
                new SqlParameter("@DocID", docID),
                new SqlParameter("@DocType", docType),
                new SqlParameter("@NewDocumentNr", nr),
                new SqlParameter("@DstDocType", dstDocType),
                new SqlParameter("@Flags", flags)))
                throw new Exception(db.LastError);
        }

        internal int FindDelivery(int itemID, string docNr, DateTime docDate, RRM docType)
        {
            return db.SqlInt("ElementuRuchuMagazynowego.FindDelivery.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@Date", docDate),
                new SqlParameter("@Nr", docNr),
                new SqlParameter("@Type", docType));
        }

        internal int FindDocument(RRM docType, string nr, DateTime date, decimal value)
        {
            return db.SqlInt("RuchMagazynowy.FindByNTVD.sql",
                new SqlParameter("@Date", date),
                new SqlParameter("@Type", docType),
                new SqlParameter("@Nr", nr),
                new SqlParameter("@Value", value));
        }

        internal decimal GetRecentPrice(int itemID, int docID, RRM docType, DateTime docDate)
        {
            return db.SqlDec("ElementuRuchuMagazynowego.RecentPrice.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@DocType", docType),
                new SqlParameter("@DocDate", docDate));
        }

        public int GetDocumentUserID(int docID, RRM docType)
        {
            // Reads IDUzytkownika through GetTableName and GetIDColumnName, so it follows any
            // override of those.
            return SelectInt(GetTableName(), "IDUzytkownika", GetIDColumnName(), docID);
        }

        internal bool ExistUninvoicedElements(int docID, RRM invoiceType)
        {
            // @IsNet is true when PricesMode is Netto, and @PricePrec is
            // Ustawienia.InvoicePrecision. -1 is raised soft, and only 1 means true.
            int result = db.SqlInt("ElementuRuchuMagazynowego.ExistUninvoicedElements.sql",
                db.Par("@ID", docID),
                db.Par("@IsNet", Ustawienia.PricesMode == PricesModes.Netto),
                db.Par("@InvoiceType", invoiceType),
                db.Par("@PricePrec", Ustawienia.InvoicePrecision));

            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// Returns the IDTowaru of each row from ItemsExceedingStock.sql for the document at
        /// docDate; negativeElementsOnly is passed through unchanged.
        /// </summary>
        internal List<int> GetItemsExceedingStock(int docID, DateTime docDate, bool negativeElementsOnly)
        {
            return db.SelectIntList(
                db.R("ElementuRuchuMagazynowego.ItemsExceedingStock.sql"),
                "IDTowaru",
                new SqlParameter("@DocDate", docDate),
                new SqlParameter("@DocID", docID),
                db.Par("@NegativeElementsOnly", negativeElementsOnly));
        }

        internal bool ContainsLinesWithService(int docID, bool isService)
        {
            int result = db.SqlInt("ElementuRuchuMagazynowego.ContainsLinesWithService.sql",
                db.Par("@DocID", docID),
                db.Par("@IsService", isService));

            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return (result == 1);
        }

        internal decimal GetReservedQuantityForItem(int docID, RRM docType, int itemID)
        {
            decimal result = db.SqlDec("Reservations.GetReservedQuantityForItem.sql",
                db.Par("@DocID", docID),
                db.Par("@DocType", docType),
                db.Par("@ItemID", itemID));

            // A -1 result is raised as a soft exception with db.LastError.
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return result;
        }

        /// <summary>
        /// Only Kompletacja may be generated, and a negative source ID is refused. generateProducts
        /// is converted by SqlUtils.TrileanToSqlObj before being sent. The new ID is checked the
        /// same way as in GenerateWTFromWTDocument and then announced through DocumentSaved.
        /// </summary>
        internal override int GenerateAssembly(int docID, RRM dstDocType, Trilean generateProducts)
        {
            if (docID < 0)
                throw new ArgumentException("srcDocID");
            if (dstDocType != RRM.Kompletacja)
                throw new ArgumentException("dstDocType not an Assembly");

            SqlParameter docIDOut = new SqlParameter("@DocumentID", docID);
            docIDOut.Direction = ParameterDirection.InputOutput;

            string nr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(docID));

            if (!db.SqlNonQueryQ(@"EXEC [dbo].[GenerateAssemblyFromWarehouseTransfer] @SrcDocID, @DstDocType, @Number, @UserID, @GenerateProducts, @DocumentID OUTPUT",
                new SqlParameter("@SrcDocID", docID),
                new SqlParameter("@Number", nr), 
                db.Par("@DstDocType", (int)dstDocType), new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@GenerateProducts", SqlUtils.TrileanToSqlObj(generateProducts)), 
                    docIDOut))
                throw new Exception(db.LastError);

            if (!(docIDOut.Value is int) || ((int)docIDOut.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));

            int result = (int)docIDOut.Value;

            DocumentEventManager.Instance.DocumentSaved(result, dstDocType);

            return result;
        }

        /// <summary>
        /// Reads IDRodzic of an element. GetElementForParentID below goes the other way, returning
        /// the element whose IDRodzic equals parentID.
        /// </summary>
        internal int GetElementParentID(int elementID)
        {
            return SelectInt(GetElementsTableName(), "IDRodzic", GetElementsIDColumnName(), elementID);
        }

        internal int GetElementForParentID(int parentID)
        {
            return db.SqlIntQ("SELECT IDElementuRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDRodzic = @ID",
                db.Par("@ID", parentID));
        }

        /// <summary>
        /// Passes the document and the cost to AddCostProportionally.sql; a failure is raised soft
        /// with db.LastError.
        /// </summary>
        internal void AddCostProportionally(int docID, decimal cost)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.AddCostProportionally.sql",
                db.Par("@DocID", docID),
                db.Par("@Cost", cost)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        public bool IsForeignCurrencyDocument(int docID, RRM docType)
        {
            int result = db.SqlInt("ElementuRuchuMagazynowego.IsForeignCurrency.sql",
                db.Par("@DocID", docID), db.Par("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));

            if (result == -1)
                throw new Exception(db.LastError);

            return (result == 1);
        }

        /// <summary>
        /// The base version reports only Magazyny.AktualnyMagazyn. Being virtual, it can be
        /// overridden to report other destinations.
        /// </summary>
        internal virtual int[] GetDestinationWarehouses(int docID, RRM docType)
        {
            return new int[] { Magazyny.AktualnyMagazyn.Id };
        }

        /// <summary>
        /// These setters each write one header column through the inherited Update, with the value
        /// given and no range check.
        /// </summary>
        public void SetTransportNr(int id, string transportNr)
        {
            this.Update(id, "TransportNumber", transportNr);
        }

        public void SetTransportType(int id, int transportType)
        {
            this.Update(id, "IDRodzajuTransportu", transportType);
        }

        public void SetPaymentType(int id, int paymentType)
        {
            this.Update(id, "IDPaymentType", paymentType);
        }

        public void SetGroupOfCosts(int id, int groupOfCostsID)
        {
            this.Update(id, "IDGrupyKosztow", groupOfCostsID);
        }

        public void SetCompanyID(int id, int companyID)
        {
            this.Update(id, "IDCompany", companyID);
        }

        /// <summary>
        /// A null list or a single document passes without a query. Otherwise distinct
        /// ISNULL(IDKontrahenta, 0) values are counted, so documents without a contractor form one
        /// group. Example: contractors 5 and NULL give 2, so false; NULL and NULL give 1, so true.
        /// </summary>
        internal bool TheSameContractor(List<int> docs)
        {
            if (docs == null || docs.Count == 1)
                return true;
            return db.ThrowIf(db.SqlIntQ(@"select count(distinct isnull(IDKontrahenta, 0)) from ruchmagazynowy where IDRuchuMagazynowego in (@IDs)"
                .Replace("@IDs", ListHelper.ToString<int>(docs)))) 
                    == 1;
        }

        public void UpdateOrderLineID(int elementID, int orderLineID)
        {
            db.ThrowIf(db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateOrderLineID.sql",
                db.Par("@OrderLineID", orderLineID), db.Par("@IDElementu", elementID)));
        }

        public void UpdateDocumentStatus(int docID, string status)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills docs with the numbers from Top10FutureNon0Docs.sql for the date and warehouse, and
        /// returns true when at least one came back.
        /// </summary>
        public bool ExistFutureNon0Docs(DateTime date, int warehouseID, out List<string> docs)
        {
            docs = new List<string>();

            using (dbReader r = new dbReader(@"RuchMagazynowy.Top10FutureNon0Docs.sql",
                new SqlParameter("@MagID", warehouseID.Nullable()),
                new SqlParameter("@Date", date)))
            {
                while (r.Read())
                {
                    docs.Add(r.Column("NrDokumentu"));
                }
            }

            return docs.Count > 0;
        }

        public decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID)
        {
            return db.ThrowIf(db.SqlDec(@"ElementuRuchuMagazynowego.ItemQtyFromRelatedDocuments.sql",
                db.Pars("@DocID", docID, "@DocType", docType, "@RelatedDocType", relatedType,
                "@ItemID", articleID, "@ExclDocID", excludeDocID)));
        }

        public bool ExistArchivedDocuments()
        {
            // True when Archived_RuchMagazynowy holds at least one row.
            return db.SqlIntQ(@"select case when exists(select * from Archived_RuchMagazynowy) then 1 else 0 end") == 1;
        }

        internal decimal GetGrossValue(int docID)
        {
            // A document without elements returns 0 without calling WartoscDokumentuBrutto.
            if (this.GetElementsCount(docID) == 0) return 0;

            return db.ThrowIf(db.SqlDecQ(@"SELECT [dbo].[WartoscDokumentuBrutto](@ID)",
                db.Par("@ID", docID)));
        }

        /// <summary>
        /// Bit values for the generation procedures; they combine with |, as
        /// GenerateWTFromMultipleWTs does when it adds UseSellPrices for Sprzedaz.
        /// </summary>
        public enum GenerateWTFromWTDocumentFlags : int
        {
            None = 0,
            UseSellPrices = 1,
            SourceDocIssueOnly = 2,
            DocDateAsMaxSrcDocsDates = 4,
            OmitCopingDocumentDedicatedFields = 8,
            GenerateForUngeneratedElements = 16
        }
    }
}
