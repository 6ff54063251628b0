/*
 * Reads, writes and converts orders kept in the Orders table, along with their lines in
 * OrderLines. Simple reads and updates go through the db helper, using either inline SQL or named
 * script files. The generation methods follow one pattern: draw a new number from
 * DocumentNumberManager, pass it to a stored procedure together with an InputOutput or Output ID
 * parameter, check the ID that comes back, then raise DocumentSaved. Lists of IDs, serial numbers
 * or quantities reach the procedures through a parameter table that CopyParametersToDB fills under
 * a GUID, and a finally block clears that table again. Order status is derived from realization
 * and from generated documents by UpdateOrderStatusInternal, which normally runs on a background
 * task.
 */
namespace magazyn.Logika.DAO.Documents
{
    using magazyn.Commons.Utils;
    using magazyn.Controls.DynamicGrid.Model.DAO;
    using magazyn.Logika.DocumentEvents;
    using magazyn.Logika.Exceptions;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Model.Currencies;
    using magazyn.Logika.Model.Documents;
    using magazyn.Logika.Model.Elements;
    using magazyn.Logika.Model.Prices;
    using magazyn.Logika.Modules;
    using magazyn.Logika.NumberGenerators.DocumentNumeration;
    using magazyn.MIRALIO.Model.DAO;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;

    /// <summary>
    /// Maps the base document DAO onto the Orders and OrderLines tables through the overrides
    /// below. It also serves the description-row and document interfaces, so order lines can be
    /// plain remark rows as well as item lines.
    /// </summary>
    public class OrderDAO : BaseDocumentDAO, IDescriptionRowsDAO, IDocumentDAO, IBaseDAO
    {
        /// <summary>
        /// These table and key names feed the base-class overrides and the SelectInt calls, such as
        /// GetCompanyID. Much of the inline SQL in this class spells the same names out literally,
        /// so a table rename has to touch those strings too.
        /// </summary>
        public const string Orders = "[dbo].[Orders]";
        public const string OrderLines = "[dbo].[OrderLines]";
        /// <summary>
        /// Used as the key column both in SelectInt lookups and in the attachment lookup in
        /// DeleteDocument. It also serves as the column name when GetElement reads a line's parent
        /// order.
        /// </summary>
        public const string IDOrder = "IDOrder";

        /// <summary>
        /// GetOrderElements and GetElement cast this result straight to OrderElement, so it has to
        /// keep returning that type or those casts fail at run time.
        /// </summary>
        public override DocumentElement CreateDocumentElement()
        {
            return new OrderElement();
        }

        protected override string GetTableName()
        {
            return Orders;
        }

        protected override string GetIDColumnName()
        {
            return IDOrder;
        }

        protected override string GetElementsTableName()
        {
            return OrderLines;
        }

        protected override string GetElementsIDColumnName()
        {
            return "IDOrderLine";
        }

        public virtual int GetDocumentWarehouseID(int docID)
        {
            // The query text comes from the Orders.WarehouseID.sql resource, loaded with db.R and
            // passed through PrepareQueryQ before running with the order ID.
            return db.SqlIntQ(PrepareQueryQ(db.R("Orders.WarehouseID.sql")), new SqlParameter("@IDOrder", docID));
        }

        public virtual void SetDocumentDate(int docID, DateTime date)
        {
            Update(docID, "Date", date);
        }

        public virtual DateTime GetDocumentDate(int docID)
        {
            // The date is read through the Orders.Date.sql script. db.ERROR_DATE serves as the
            // failure marker, and it is turned into an exception naming the document ID, so
            // callers never receive that sentinel as a real date.
            DateTime date =
                 db.SqlDateQ(PrepareQuery("Orders.Date.sql"), new SqlParameter("@IDOrder", docID));
            if (date == db.ERROR_DATE)
                throw new Exception(T.R("Nie udało się pobrać daty dla dokumentu o ID") + " = " + docID);
            return date;
        }

        public virtual RRM GetDocumentType(int docID)
        {
            // A result of -1 is treated as a failed read and raises an exception. Any other
            // integer is cast to RRM as it stands, without checking that the enum defines it.
            int type = db.SqlIntQ(PrepareQueryQ("SELECT IDOrderType FROM Orders WHERE IDOrder = @ID"), new SqlParameter("@ID", docID));
            if (type == -1)
                throw new Exception(T.R("Nie udało się pobrać rodzaju dokumentu o ID") + " = " + docID);
            return (RRM)type;
        }

        public virtual int GetAccountID(int documentID)
        {
            // The account ID is returned without any error check, so a caller sees whatever
            // SqlIntQ gives back for a missing order.
            return db.SqlIntQ("SELECT IDAccount FROM dbo.Orders WHERE IDOrder = @ID", new SqlParameter("@ID", documentID));
        }

        public virtual string GetNumber(int docID)
        {
            // The object from SqlObjectQ is cast directly to string, so the Number column must
            // come back as text.
            return (string)db.SqlObjectQ("SELECT Number FROM Orders WHERE IDOrder = @docID", new SqlParameter("@docID", docID));
        }

        public virtual bool Exists(int docID)
        {
            // A count of zero means the order is absent; any other count returns true.
            int cnt = db.SqlIntQ(PrepareQueryQ("SELECT Count(*) FROM Orders WHERE IDOrder = @ID"), new SqlParameter("@ID", docID));
            if (cnt == 0)
                return false;
            return true;
        }
        
        public virtual void DeleteElement(int id)
        {
            // The line is removed through the Orders.DeleteElement.sql script. A false result is
            // turned into an exception carrying db.LastError.
            if (!db.SqlNonQuery("Orders.DeleteElement.sql",
                new SqlParameter("@IDOrderLine", id)))
                throw new Exception(db.LastError);
        }

        public virtual bool DeleteDocument(int docID)
        {
            // An order that no longer exists counts as already deleted, so calling this twice for
            // the same ID returns true both times.
            if (!Exists(docID))
                return true;

            // The lock check comes before the blockade and delete steps. A locked order throws an
            // LMException whose message names the user holding the lock, as reported by LocksDAO.
            if (LocksDAO.Instance.IsLocked(docID, LockTypes.Order))
                throw new LMException(
                    Commons.Utils.Str.FormatMessage(T.R("Dokument jest zablokowany przez użytkownika @1."),
                    LocksDAO.Instance.GetLockingUserName(docID, LockTypes.Order)));

            RRM docType = GetDocumentType(docID);
            

            // A time blockade on the document's type and date does not throw. It sets db.LastError
            // and returns false, so callers must read LastError to learn why nothing was deleted.
            if (IsTimeBlockadeForDocument(docType, GetDocumentDate(docID)))
            {
                db.LastError = T.R("Nie można usuwać zablokowanych dokumentów.");
                return false;
            }
            // Attachments linked to the order are collected before the delete script runs. Unused
            // ones are removed only after a successful delete. If the delete fails, or the order
            // has no attachments, the cleanup step is skipped.
            var attachments = DedicatedColumnHelper.GetAttachmentsForTable("Orders", IDOrder, docID);
            bool result = db.SqlNonQuery("Orders.DeleteOrder.sql",
                new SqlParameter("@IDOrder", docID));
            if (result && attachments.Count > 0)
                DedicatedColumnHelper.DeleteUnusedAttachments(attachments);
            return result;
        }

        public virtual void FillDocument(Document doc)
        {
            // A null document and any non-Order document are rejected before the query, so the
            // cast below cannot fail.
            if (doc == null)
                throw new ArgumentNullException("document");
            if (!(doc is Order))
                throw new ArgumentException("Document powinien być typu Order");
            Order dok = (Order)doc;

            // When the query finds no row, the Order keeps only what the caller already set. In
            // GetDocument that is just ID and Type, and no error is raised.
            using (dbReader dr = new dbReader("Orders.Order.sql",
                new SqlParameter("@ID", doc.ID)))
                if (dr.Read())
                {
                    dok.Number = dr.Column("Number");
                    dok.GroupOfCostsID = dr.ColumnInt("IDCostType");
                    dok.TransportType = dr.ColumnInt("IDTransport");
                    dok.TransportNr = dr.Column("TransportNumber");
                    dok.UserID = dr.ColumnInt("IDUser");
                    dok.Date = dr.ColumnDate("Date");
                    dok.ContractorID = dr.ColumnInt("IDAccount");
                    dok.Remarks = dr.Column("Remarks");
                    dok.OrderStatus = dr.ColumnInt("IDOrderStatus");
                    dok.CurrencyID = dr.ColumnInt("IDCurrency");
                    dok.CurrencyRateID = dr.ColumnInt("IDCurrencyRate");
                    dok.SupplyAddressID = dr.ColumnInt("IDSupplyAddress");
                }
        }

        public virtual Document GetDocument(DocumentID id)
        {
            // Creates an empty Order, copies ID and Type from the DocumentID, and lets
            // FillDocument load the remaining header columns.
            Order doc = new Order();
            doc.ID = id.ID;
            doc.Type = id.Type;
            FillDocument(doc);
            return doc;
        }

        public List<OrderElement> GetOrderElements(int docID)
        {
            List<OrderElement> elements = new List<OrderElement>();

            // Builds one OrderElement per OrderLines row of the order. DocumentID is taken from
            // the argument rather than from the row, and an order with no lines yields an empty
            // list, never null.
            using (dbReader dr = new dbReader(dbReaderTypes.Query,
                "SELECT * FROM OrderLines WHERE IDOrder = @ID",
                new SqlParameter("@ID", docID)))
                while (dr.Read())
                {
                    OrderElement el = (OrderElement)this.CreateDocumentElement();
                    el.Amount = dr.ColumnDec("Quantity");
                    el.ArticleID = dr.ColumnInt("IDItem");
                    el.Comment = dr.Column("Remarks");
                    el.Created = dr.ColumnDate("Created");
                    // Discount and the two foreign-currency prices are read with a second argument
                    // of 0, unlike PriceNet and PriceGross, which are read without one.
                    el.Discount = dr.ColumnDec("Discount", 0);
                    el.DiscountID = dr.ColumnInt("IDDiscount");
                    el.DocumentID = docID;
                    el.ForeignCurrencyPriceGross = dr.ColumnDec("ForeignCurrencyPriceGross", 0);
                    el.ForeignCurrencyPriceNet = dr.ColumnDec("ForeignCurrencyPriceNet", 0);
                    el.ID = dr.ColumnInt("IDOrderLine");
                    el.Modified = dr.ColumnDate("Modified");
                    el.PriceGross = dr.ColumnDec("PriceGross");
                    el.PriceNet = dr.ColumnDec("PriceNet");
                    el.UserID = dr.ColumnInt("IDUser");
                    el.VatRateID = dr.ColumnInt("IDVat");
                    elements.Add(el);
                }
            return elements;
        }

        public bool ExistArchivedDocuments()
        {
            // The EXISTS query returns 1 as soon as Archived_Orders holds any row, so the table is
            // not counted in full.
            return db.SqlIntQ("select case when exists(select * from Archived_Orders) then 1 else 0 end") == 1;
        }

        public virtual DocumentElement GetElement(int elementID)
        {
            // Returns null when no line has this ID. Unlike GetOrderElements, DocumentID comes
            // from the row's IDOrder column and DisplayIndex is filled as well.
            using (dbReader dr = new dbReader(dbReaderTypes.Query,
                "SELECT * FROM OrderLines WHERE IDOrderLine = @ID",
                    new SqlParameter("@ID", elementID)))
                if (dr.Read())
                {
                    OrderElement el = (OrderElement)this.CreateDocumentElement();
                    el.Amount = dr.ColumnDec("Quantity");
                    el.ArticleID = dr.ColumnInt("IDItem");
                    el.Comment = dr.Column("Remarks");
                    el.Created = dr.ColumnDate("Created");
                    el.Discount = dr.ColumnDec("Discount", 0);
                    el.DiscountID = dr.ColumnInt("IDDiscount");
                    el.DocumentID = dr.ColumnInt(IDOrder);
                    el.ForeignCurrencyPriceGross = dr.ColumnDec("ForeignCurrencyPriceGross", 0);
                    el.ForeignCurrencyPriceNet = dr.ColumnDec("ForeignCurrencyPriceNet", 0);
                    el.ID = dr.ColumnInt("IDOrderLine");
                    el.Modified = dr.ColumnDate("Modified");
                    el.PriceGross = dr.ColumnDec("PriceGross");
                    el.PriceNet = dr.ColumnDec("PriceNet");
                    el.UserID = dr.ColumnInt("IDUser");
                    el.VatRateID = dr.ColumnInt("IDVat");
                    el.DisplayIndex = dr.ColumnInt("DisplayIndex");
                    return el;
                }
            return null;
        }

        public virtual List<DocumentElement> GetElements(int docID)
        {
            // ConvertAll only upcasts each OrderElement, so the result holds the same element
            // objects as GetOrderElements in a new list.
            return GetOrderElements(docID).ConvertAll(
                new Converter<OrderElement, DocumentElement>(
                    (OrderElement el) =>  { return el; } ));
            
        }

        public virtual int SaveElement(DocumentElement element)
        {
            // Only OrderElement instances are accepted. Any other element type throws, and the
            // message includes the element's text.
            if (!(element is OrderElement))
                throw new Exception("Wrong element type: " + element);
            OrderElement maElement = (OrderElement)element;
            // The inserting user comes from Ustawienia.IdUzytkownika, not from element.UserID.
            // VatRateID and DiscountID are passed through Nullable() before reaching the script.
            int newID = db.SqlInt("Orders.InsertElement.sql",
                new SqlParameter("@IDOrder", maElement.DocumentID),
                new SqlParameter("@IDItem", maElement.ArticleID),
                new SqlParameter("@Quantity", maElement.Amount),
                new SqlParameter("@PriceNet", maElement.PriceNet),
                new SqlParameter("@PriceGross", maElement.PriceGross),
                new SqlParameter("@ForeignCurrencyPriceNet", maElement.ForeignCurrencyPriceNet),
                new SqlParameter("@ForeignCurrencyPriceGross", maElement.ForeignCurrencyPriceGross),
                new SqlParameter("@IDVat", maElement.VatRateID.Nullable()),
                new SqlParameter("@Remarks", maElement.Comment),
                new SqlParameter("@IDUser", Ustawienia.IdUzytkownika),
                new SqlParameter("@DiscountID", maElement.DiscountID.Nullable()),
                new SqlParameter("@Discount", maElement.Discount));
            // An insert that yields -1 is reported through ExceptionHelper.ThrowLMExceptionSoft
            // with db.LastError.
            if (newID == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return newID;
        }

        public int GenerateDocument(int srcDocID, RRM srcDocType, RRM dstDocType, int userID)
        {
            // The overloads that follow fill in defaults one step at a time. This one uses Full
            // amounts, a destination warehouse of -1, a docID of -1, a location of -1, no
            // serial-number map and no selected rows.
            return GenerateDocumentFromOrder(srcDocID, srcDocType, dstDocType, userID, GenerateDocumentAmountOpts.Full, -1);
        }

        public int GenerateDocumentFromOrder(int srcDocID, RRM srcDocType, RRM dstDocType, int userID, GenerateDocumentAmountOpts amountOpts, int dstWarehouseID)
        {
            return GenerateDocumentFromOrder(srcDocID, srcDocType, dstDocType, userID, amountOpts, dstWarehouseID, -1);
        }

        public int GenerateDocumentFromOrder(int srcDocID, RRM srcDocType, RRM dstDocType, int userID, GenerateDocumentAmountOpts amountOpts, int dstWarehouseID, int docID)
        {
            return GenerateDocumentFromOrder(srcDocID, srcDocType, dstDocType, userID, amountOpts, dstWarehouseID, docID, -1);
        }

        public int GenerateDocumentFromOrder(int srcDocID, RRM srcDocType, RRM dstDocType, int userID, GenerateDocumentAmountOpts amountOpts, int dstWarehouseID, int docID, int locationID)
        {
            return GenerateDocumentFromOrder(srcDocID, srcDocType, dstDocType, userID, amountOpts, dstWarehouseID, docID, locationID, null);
        }

        public int GenerateDocumentFromOrder(int srcDocID, RRM srcDocType, RRM dstDocType, int userID, GenerateDocumentAmountOpts amountOpts, int dstWarehouseID, int docID, int locationID, Dictionary<int, List<string>> mapItemToSerialNumers)
        {
            return GenerateDocumentFromOrder(srcDocID, srcDocType, dstDocType, userID, amountOpts, dstWarehouseID, docID, locationID, mapItemToSerialNumers, null);
        }

        public int GenerateDocumentFromOrder(int srcDocID, RRM srcDocType, RRM dstDocType, int userID,
            GenerateDocumentAmountOpts amountOpts, int dstWarehouseID, int docID, int locationID, 
            Dictionary<int, List<string>> mapItemToSerialNumers, List<int> selectedRows)
        {
            // A negative source ID is rejected before any number is generated or any parameter
            // table is filled.
            if (srcDocID < 0)
                throw new ArgumentException("srcDocID");
            // The ID parameter is InputOutput and starts at the caller's docID. Each procedure
            // call below writes the generated document's ID back into it, and that value is
            // checked after the try block.
            var docNr = new SqlParameter("@DocumentID", docID)
            {
                Direction = ParameterDirection.InputOutput
            };

            // The new number is drawn for the destination type within the source order's company
            // before a branch is chosen. It is therefore drawn even when the dialog is cancelled
            // or the type pair ends in the unsupported-types exception.
            string newDocNr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(srcDocID));

            bool result = false;

            string snGuid = null;
            string gripGuid = null;

            try
            {
                // The serial-number map is written to the parameter table under snGuid. Only the
                // warehouse-transfer and rental branches pass that GUID on, as @SnGuid.
                if (mapItemToSerialNumers != null)
                {
                    snGuid = SqlUtils.CopyParametersToDB(mapItemToSerialNumers);
                }

                // Selected row IDs are stored under gripGuid, which only the invoice branch passes
                // on, as @ElementsGUID.
                if (selectedRows != null)
                {
                    gripGuid = SqlUtils.CopyParametersToDB(selectedRows);
                }

                // The first matching condition wins, and && binds tighter than ||, so each line of
                // this test pairs one source type with its set of destinations. For example,
                // ZamowienieOdOdbiorcy to Sprzedaz is not in this set and falls to the
                // GenerateWZfromOrder branch below.
                if (srcDocType == RRM.ZamowienieDoDostawcy && DocHlpr.In(dstDocType, RRM.Dostawa, RRM.Sprzedaz, RRM.PrzychodWewnetrzny) ||
                    srcDocType == RRM.ZamowienieOdOdbiorcy && DocHlpr.In(dstDocType, RRM.PrzychodWewnetrzny, RRM.RozchodWewnetrzny))
                {
                    result = db.SqlNonQueryQ("EXEC dbo.GenerateWarehouseTransferFromOrder @OrderID, @DocumentNumber, @UserID, @DocumentType, @SnGuid, @AmountOpts, @DocumentID output",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@DocumentType", dstDocType),
                        new SqlParameter("@DocumentNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID),
                        new SqlParameter("@AmountOpts", (int)amountOpts),
                        new SqlParameter("@SnGuid", snGuid.Nullable()));

                }
                else if (srcDocType == RRM.ZamowienieOdOdbiorcy && dstDocType == RRM.Sprzedaz)
                {
                    // NULL is passed in the elements-GUID slot, so the procedure works on the
                    // whole order. GenerateWZfromOrderSelectedItems calls the same procedure with
                    // a list instead.
                    result = db.SqlNonQueryQ("EXEC dbo.GenerateWZfromOrder @OrderID, @DocumentNumber, @DocumentType, @UserID, @AmountOpts, NULL, @DocumentID output",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@DocumentType", dstDocType),
                        new SqlParameter("@DocumentNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID),
                        new SqlParameter("@AmountOpts", (int)amountOpts));
                }
                else if (DocHlpr.IsOrderType(srcDocType) && DocHlpr.IsOrderType(dstDocType))
                {
                    // The literal 0 in the flags slot equals
                    // GenerateOrderFromOrderFlags.UseOfferPrices. CreateDocumentCopy calls the
                    // same procedure but passes its flags through.
                    result = db.SqlNonQueryQ("EXEC dbo.GenerateOrderFromOrder @OrderID, @DocumentNumber, @UserID, @OrderType, 0, @DocumentID output",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@DocumentNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID),
                        new SqlParameter("@OrderType", (int)dstDocType));
                }
                else if (srcDocType == RRM.ZamowienieOdOdbiorcy && DocHlpr.In(dstDocType, RRM.Faktura, RRM.FakturaProforma, RRM.Paragon) ||
                    srcDocType == RRM.ZamowienieDoDostawcy && dstDocType.EqualsWeak(RRM.FakturaZakupowa))
                {
                    // The invoice algorithm is taken from settings, keyed on whether the
                    // destination is a sales record. When the setting is Question, a dialog asks
                    // the user. Cancelling returns -1 with no exception and no DocumentSaved
                    // event, and the finally block still clears any parameter tables.
                    InvoiceAlgorithms alg = Ustawienia.GetInvoiceAlgorithm(dstDocType.IsSalesRecord());
                    if (alg == InvoiceAlgorithms.Question)
                    {
                        Forms.Utils.frmSelectFVAlgorithm frm = new Forms.Utils.frmSelectFVAlgorithm();
                        if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return -1;
                        }
                        else
                        {
                            alg = frm.Algorithm;
                        }
                    }
                    bool useCurrencies = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
                    // Receipt-type destinations never use currencies, whatever
                    // UseCurrenciesOnInvoicesAndOrders says.
                    if (DocHlpr.IsReceiptType(dstDocType))
                        useCurrencies = false;
                    result = db.SqlNonQueryQ("EXEC [dbo].[GenerateInvoiceFromOrder] @OrderID, @UserID, @InvoiceType, @InvoiceNumber, @InvoiceAlgorithm, @UseCurrencies, @ElementsGUID,@DocumentID output",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@InvoiceNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID),
                        new SqlParameter("@InvoiceType", dstDocType),
                        new SqlParameter("@InvoiceAlgorithm", alg),
                        new SqlParameter("@UseCurrencies", useCurrencies),
                        db.Par("ElementsGUID", gripGuid.Nullable()));
                    // Error code 2 becomes a DocumentNumberDuplicateException, so callers can tell
                    // a number clash apart. Any other failure keeps result false and ends in the
                    // generic exception after the finally block.
                    if (!result && db.LastErrorCode == 2)
                        throw new DocumentNumberDuplicateException(db.LastError);
                }
                else if (srcDocType == RRM.ZamowienieOdOdbiorcy && dstDocType == RRM.FakturaZaliczkowa)
                {
                    // The advance-invoice path uses a fixed Brutto algorithm with no dialog. It
                    // runs a script file rather than an EXEC string and passes no selected-rows
                    // GUID.
                    InvoiceAlgorithms alg = InvoiceAlgorithms.Brutto;
                    bool useCurrencies = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
                    if (DocHlpr.IsReceiptType(dstDocType))
                        useCurrencies = false;
                    result = db.SqlNonQuery("Invoices.GenerateAdvanceInvoiceFromOrder.sql",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@InvoiceNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID),
                        new SqlParameter("@InvoiceType", dstDocType),
                        new SqlParameter("@InvoiceAlgorithm", alg),
                        new SqlParameter("@UseCurrencies", useCurrencies));
                    if (!result && db.LastErrorCode == 2)
                        throw new DocumentNumberDuplicateException(db.LastError);
                }
                else if (srcDocType == RRM.ZamowienieOdOdbiorcy && dstDocType == RRM.PrzesuniecieMM)
                {
                    // The caller's dstWarehouseID is passed unchanged, and NULL fills the location
                    // slot of the shared interbranch-transfer procedure.
                    result = db.SqlNonQueryQ("EXEC [dbo].[GenerateInterbranchTransferFromOrder] @OrderID, @DocumentNumber, @DstWarehouseID, @UserID, @DocumentType, NULL, @DocumentID output",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@DocumentType", dstDocType),
                        new SqlParameter("@DstWarehouseID", dstWarehouseID),
                        new SqlParameter("@DocumentNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID));
                }
                else if (srcDocType == RRM.ZamowienieOdOdbiorcy && dstDocType == RRM.ZmianaLokalizacji)
                {
                    // The same procedure is used here, but the destination is the current
                    // warehouse, Magazyny.AktualnyMagazyn.Id, rather than dstWarehouseID, and
                    // locationID goes through Nullable().
                    result = db.SqlNonQueryQ("EXEC [dbo].[GenerateInterbranchTransferFromOrder] @OrderID, @DocumentNumber, @DstWarehouseID, @UserID, @DocumentType, @LocationID, @DocumentID output",
                        new SqlParameter("@OrderID", srcDocID),
                        new SqlParameter("@DocumentType", dstDocType),
                        new SqlParameter("@DstWarehouseID", Magazyny.AktualnyMagazyn.Id),
                        new SqlParameter("@LocationID", locationID.Nullable()),
                        new SqlParameter("@DocumentNumber", newDocNr),
                        docNr,
                        new SqlParameter("@UserID", userID));
                }
                else if (srcDocType == RRM.ZamowienieOdOdbiorcy && dstDocType == RRM.Rezerwacja)
                {
                    result = db.SqlNonQueryQ("EXEC [dbo].[GenerateReservationFromOrder] @OrderID, @Number, @UserID, @DocumentID OUTPUT",
                        new SqlParameter("OrderID", srcDocID),
                        new SqlParameter("@Number", newDocNr),
                        new SqlParameter("@UserID", userID),
                        docNr);
                }
                else if (dstDocType == RRM.Wypozyczenie)
                {
                    // This branch checks only the destination type. Any source type that reached
                    // it is handed to GenerateRentalDocFromOrder together with the serial-number
                    // GUID.
                    result = db.SqlNonQueryQ("EXEC [dbo].[GenerateRentalDocFromOrder] @OrderID, @Number, @UserID, @SnGuid, @DocumentID OUTPUT",
                        new SqlParameter("OrderID", srcDocID),
                        new SqlParameter("@Number", newDocNr),
                        new SqlParameter("@UserID", userID),
                        docNr, 
                        new SqlParameter("@SnGuid", snGuid.Nullable()));
                }
                else
                    throw new Exception("Document generation not supported for selected document types.");
            }
            finally
            {
                // Both temporary parameter tables are cleared on every exit from the try block:
                // normal completion, an exception, or the early -1 return after a cancelled
                // dialog.
                if (snGuid != null)
                {
                    SqlUtils.ClearParametersTable(snGuid);
                }

                if (gripGuid != null)
                {
                    SqlUtils.ClearParametersTable(gripGuid);
                }
            }

            // A failed procedure call is turned into an exception carrying db.LastError. This
            // happens only after the parameter tables have been cleared.
            if (!result)
                throw new Exception(db.LastError);



            // The output must be a boxed int of zero or more. A DBNull or a negative value throws
            // before DocumentSaved is raised for the destination type.
            if (!(docNr.Value is int) || ((int)docNr.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            int newID = (int)docNr.Value;
            DocumentEventManager.Instance.DocumentSaved(newID, dstDocType);
            return newID;
        }

        internal override int GenerateAssembly(int docID, RRM dstDocType, Commons.Enums.Trilean generateProducts)
        {
            // Only a non-negative order ID with Kompletacja as the destination is accepted. The
            // number is drawn for the company of this order, and the user comes from settings
            // rather than a parameter.
            if (docID < 0)
                throw new ArgumentException("srcDocID");

            if (dstDocType != RRM.Kompletacja)
                throw new ArgumentException("dstDocType not an Assembly");

            var docNr = new SqlParameter("@DocumentID", docID)
            {
                Direction = ParameterDirection.InputOutput
            };

            string newDocNr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(docID));

            bool result = db.SqlNonQueryQ("EXEC [dbo].[GenerateAssemblyFromOrder] @OrderID, @DstDocType, @Number, @UserID, @GenerateProducts, @DocumentID OUTPUT",
                new SqlParameter("@OrderID", docID),
                new SqlParameter("@Number", newDocNr),
                db.Par("@DstDocType", (int)dstDocType),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@GenerateProducts", SqlUtils.TrileanToSqlObj(generateProducts)),
                docNr);

            if (!result)
                throw new Exception(db.LastError);

            // Uses the same ID check as GenerateDocumentFromOrder: a non-int or negative output
            // throws, and otherwise DocumentSaved is raised with Kompletacja.
            if (!(docNr.Value is int) || ((int)docNr.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            int newID = (int)docNr.Value;
            DocumentEventManager.Instance.DocumentSaved(newID, RRM.Kompletacja);
            return newID;
        }

        internal int GenerateWZfromOrderSelectedItems(int srcDocID, int docID, RRM dstDocType, int userID, List<int> srcElements)
        {
            // Creates a document from chosen lines of one order through GenerateWZfromOrder,
            // always with the Available amount option.
            if (srcDocID < 0)
                throw new ArgumentException("srcDocID");

            var docNr = new SqlParameter("@DocumentID", docID)
            {
                Direction = ParameterDirection.InputOutput
            };

            string newDocNr = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(srcDocID));
            string guid = null;
            // A null or empty list leaves guid null, so nothing is copied to the parameter table,
            // the procedure receives guid.Nullable(), and the finally block has nothing to clear.
            if (srcElements != null && srcElements.Count > 0)
            {
                guid = CopyParametersToDB(srcElements);
            }
            try
            {
                if (!db.SqlNonQueryQ("EXEC dbo.GenerateWZfromOrder @OrderID, @DocumentNumber, @DocumentType, @UserID, @AmountOpts, @ElementsGUID, @DocumentID output",
                    new SqlParameter("@OrderID", srcDocID),
                    new SqlParameter("@DocumentType", dstDocType),
                    new SqlParameter("@DocumentNumber", newDocNr),
                    docNr,
                    new SqlParameter("@UserID", userID),
                    new SqlParameter("@ElementsGUID", guid.Nullable()),
                    new SqlParameter("@AmountOpts", GenerateDocumentAmountOpts.Available)))
                {
                    throw new Exception(db.LastError);
                }
            }
            finally
            {
                if (guid != null)
                {
                    ClearParametersTable(guid);
                }
            }

            if (!(docNr.Value is int) || ((int)docNr.Value) < 0)
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            int newID = (int)docNr.Value;
            DocumentEventManager.Instance.DocumentSaved(newID, dstDocType);
            return newID;
        }

        /// <summary>
        /// Builds one supplier order from several customer orders. The number is taken for the
        /// company of the current warehouse, which the new order is given.
        /// </summary>
        internal int GenerateZDfromZO(int supplierID, List<int> srcOrders, bool groupByRemarks, int amountsAlogrithm, string roundingColumn, int currencyID, int rateID)
        {
            // guid is declared outside the try block so that finally can see it. If
            // CopyParametersToDB throws, guid stays null and no table is cleared.
            string guid = null;

            try
            {
                guid = CopyParametersToDB(srcOrders);

                int docID = -1;

                // This parameter is Output only. Its starting value of -1 is not sent to the
                // procedure, and the value written back is checked below.
                var IDParam = new SqlParameter("@DocumentID", docID)
                {
                    Direction = ParameterDirection.Output
                };

                // The number is drawn for the company that owns the current warehouse, since no
                // source order is used to pick a company here.
                string newNumber = DocumentNumberManager.Instance.GenerateNumber(RRM.ZamowienieDoDostawcy, SelvaRioDAO.Instance.GetWarehouseCompany(Magazyny.AktualnyMagazyn.Id));

                if (!db.SqlNonQueryQ("EXEC [dbo].[GenerateOrderFromOrders] @OrderNumber, @SupplierID, @OrdersGUID, @UserID, @WarehouseID, @GroupByRemarks, @AmountsAlogrithm, @RoundingColumnID, @CurrencyID, @CurrencyRateID, @DocumentID output",
                    new SqlParameter("@OrderNumber", newNumber),
                    new SqlParameter("@SupplierID", supplierID),
                    new SqlParameter("@OrdersGUID", guid),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@GroupByRemarks", groupByRemarks),
                    new SqlParameter("@AmountsAlogrithm", amountsAlogrithm),
                    db.Par("@CurrencyID", currencyID.Nullable()),
                    db.Par("@CurrencyRateID", rateID.Nullable()),
                    new SqlParameter("@RoundingColumnID", roundingColumn.Nullable()),
                    IDParam))
                    throw new Exception(db.LastError);

                // Only a non-int value or exactly -1 is rejected here. Any other integer is
                // accepted as the new order's ID.
                if (!(IDParam.Value is int) || ((int)IDParam.Value) == -1)
                    throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));

                // Errors raised while announcing the new order or refreshing the source orders'
                // statuses are traced and ignored, so the new ID is still returned.
                // UpdateOrderStatus starts its work on a task, so only synchronous errors, such as
                // from GetDocumentType, reach this catch.
                try
                {
                    DocumentEventManager.Instance.DocumentSaved((int)IDParam.Value, RRM.ZamowienieDoDostawcy);

                    foreach (int item in srcOrders)
                        UpdateOrderStatus(new DocumentID(item, this.GetDocumentType(item)), OrderDAO.UpdateOrderStatusFlags.UpdateGenerations);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceWarning("Ignoruję wyjątek podczas aktualizacji statusów zamówień źródłowych: " + ex);
                }

                return (int)IDParam.Value;
            }
            finally
            {
                if (guid != null)
                {
                    ClearParametersTable(guid);
                }
            }
        }

        internal int GenerateWZfromOrders(List<int> srcDocs, RRM dstType, int userID, GenerateWZfromOrdersFlags flags)
        {
            string guid = null;

            try
            {
                // The source IDs go to the parameter table first, so an empty list makes First()
                // throw only after the table exists. The finally block then clears it.
                guid = CopyParametersToDB(srcDocs);

                int newID = -1;

                var IDParam = new SqlParameter("@DocumentID", newID)
                {
                    Direction = ParameterDirection.Output
                };

                // The number is always drawn for RRM.Sprzedaz in the company of the first source
                // order, whatever dstType is. DocumentSaved below also uses RRM.Sprzedaz.
                string newDocNr = DocumentNumberManager.Instance.GenerateNumber(RRM.Sprzedaz, GetCompanyID(srcDocs.First()));

                if (!db.SqlNonQueryQ("EXEC [dbo].[GenerateWZfromOrders] @OrderIDsGUID, @DocumentNumber, @DocumentType, @UserID, @AmountFlag, @DocumentID OUTPUT",
                    new SqlParameter("@OrderIDsGUID", guid),
                    new SqlParameter("@DocumentNumber", newDocNr),
                    new SqlParameter("@DocumentType", dstType),
                    new SqlParameter("@UserID", userID),
                    new SqlParameter("@AmountFlag", flags),
                    IDParam))
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

                if (!(IDParam.Value is int) || ((int)IDParam.Value) == -1)
                    ExceptionHelper.ThrowLMExceptionSoft(T.R("Niepoprawne ID wygenerowanego dokumentu"));

                DocumentEventManager.Instance.DocumentSaved((int)IDParam.Value, RRM.Sprzedaz);

                return (int)IDParam.Value;
            }
            finally
            {
                if (guid != null)
                {
                    ClearParametersTable(guid);
                }
            }
        }

        internal int GenerateInvoiceFromOrders(List<int> srcDocs, RRM ordType, RRM invType, InvoiceAlgorithms alg)
        {
            // Question is refused because this path shows no dialog. Callers must resolve the
            // algorithm before calling.
            if (alg == InvoiceAlgorithms.Question)
                throw new ArgumentException("Wrong algorith type");

            string guid = null;

            try
            {
                guid = CopyParametersToDB(srcDocs);

                int newID = -1;

                var IDParam = new SqlParameter("@InvoiceID", newID)
                {
                    Direction = ParameterDirection.Output
                };

                // srcDocs[0] picks the company for the number, so an empty list throws
                // ArgumentOutOfRangeException once the parameter table has been filled.
                string newDocNr = DocumentNumberManager.Instance.GenerateNumber(invType, GetCompanyID(srcDocs[0]));

                if (!db.SqlNonQueryQ("EXEC [dbo].[GenerateInvoiceFromOrders] @OrdersGUID, @UserID, @InvoiceType, @DocumentNumber, @InvAlg, @InvoiceID OUTPUT",
                    new SqlParameter("@OrdersGUID", guid),
                    new SqlParameter("@DocumentNumber", newDocNr),
                    new SqlParameter("@InvoiceType", invType),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@InvAlg", alg),
                    IDParam))
                {
                    // Error code 3 maps to LMValidationException and code 4 to VatRateException.
                    // Every other failure goes through ThrowLMExceptionSoft with db.LastError.
                    if (db.LastErrorCode == 3)
                        throw new LMValidationException(db.LastError);
                    if (db.LastErrorCode == 4)
                        throw new VatRateException(db.LastError);
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
                }

                if (!(IDParam.Value is int) || ((int)IDParam.Value) == -1)
                    ExceptionHelper.ThrowLMExceptionSoft(T.R("Niepoprawne ID wygenerowanego dokumentu"));

                DocumentEventManager.Instance.DocumentSaved((int)IDParam.Value, invType);

                return (int)IDParam.Value;
            }
            finally
            {
                if (guid != null)
                {
                    ClearParametersTable(guid);
                }
            }
        }

        internal List<ComboItem<int>> GetAvailableStatuses()
        {
            List<ComboItem<int>> statuses = new List<ComboItem<int>>();

            // Each OrderStatus row becomes a ComboItem holding the status Name as text and
            // IDOrderStatus as value, in the order the query returns them.
            using (dbReader dr = new dbReader("select IDOrderStatus, Name from OrderStatus"))
            {
                while (dr.Read())
                {
                    statuses.Add(new ComboItem<int>(dr.Column("Name"), dr.ColumnInt("IDOrderStatus")));
                }
            }

            return statuses;
        }

        public virtual void RecalculateCurrencyPriceForElements(int orderID, int rateID)
        {
            // Uses the foreign-to-base direction by default.
            RecalculateCurrencyPriceForElements(orderID, rateID, false);
        }

        internal void RecalculateCurrencyPriceForElements(int orderID, int rateID, bool baseToForeign)
        {
            decimal rate = 0;

            // The rate details and the order's currency are read first. A zero rate is refused
            // before any division can happen.
            CurrencyRate dbRate = CurrencyDAO.Instance.GetRateDetailed(rateID);

            int currency = this.GetCurrencyID(orderID);

            if (dbRate.Rate == 0)
                throw new Exception(T.R("Zerowa wartość kursu."));

            // The factor is taken as stored when the rate runs from the default currency to the
            // order's currency, and inverted when it runs the other way. For example, a stored
            // Rate of 4 from the order's currency to the default gives 1/4 = 0.25. A rate that
            // links neither way throws.
            if (dbRate.DstCurrencyID == Ustawienia.DefaultCurrency.ID && 
                dbRate.SrcCurrencyID == currency)
            {
                rate = decimal.One / dbRate.Rate;
            }
            else if (dbRate.SrcCurrencyID == Ustawienia.DefaultCurrency.ID &&
                dbRate.DstCurrencyID == currency)
            {
                rate = dbRate.Rate;
            }
            else
                throw new Exception(T.R("Zaznaczony kurs nie obsługuje waluty podstawowej programu."));

            // baseToForeign selects which of two scripts applies the factor to the order's lines.
            // Both receive the same factor.
            if (baseToForeign)
            {
                if (!db.SqlNonQuery("Orders.RecalculateCurrencyPriceBaseToForeign.sql",
                    new SqlParameter("@DocID", orderID),
                    new SqlParameter("@rate", rate)))
                    throw new Exception(db.LastError);
            }
            else
            {
                if (!db.SqlNonQuery("Orders.RecalculateCurrencyPriceForeignToBase.sql",
                    new SqlParameter("@DocID", orderID),
                    new SqlParameter("@rate", rate)))
                    throw new Exception(db.LastError);
            }
        }
        
        public virtual int GetCurrencyID(int orderID)
        {
            // The currency and currency-rate IDs are read without error checks. Whatever SqlIntQ
            // returns, including for a missing order, is passed on.
            return db.SqlIntQ("SELECT IdCurrency FROM Orders WHERE IDOrder = @ID", new SqlParameter("@ID", orderID));
        }

        public virtual int GetCurrencyRateID(int orderID)
        {
            return db.SqlIntQ("SELECT IdCurrencyRate FROM Orders WHERE IDOrder = @ID", new SqlParameter("@ID", orderID));
        }

        internal bool ExistDocsWithForeignCurrency(int defauktCurrencyID)
        {
            // The script result is read as three cases: -1 throws with db.LastError, 1 means such
            // orders exist, and any other value means none do.
            int result = db.SqlInt("Orders.ExistsDocsWithForeignCurr.sql", new SqlParameter("@BaseCurrID", defauktCurrencyID));
            if (result == -1)
                throw new Exception(db.LastError);
            if (result == 1)
                return true;
            return false;
        }

        public virtual int FindDocumentByName(string docNr)
        {
            // Passes -1 as the excluded ID to the search script.
            return FindDocumentByNameExcludeID(docNr, -1);
        }

        public virtual int FindDocumentByNameExcludeID(string docNr, int excludeID)
        {
            return db.SqlInt("Orders.FindByNumber.sql", new SqlParameter("@DocNr", docNr), new SqlParameter("@ExcludeID", excludeID));
        }

        public virtual int GetElementsCount(int docID)
        {
            // A -1 result is reported as zero lines, so a failed count looks the same as an empty
            // order.
            int res = db.SqlInt("Orders.ElementsCount.sql", new SqlParameter("@IDOrder", docID));
            if (res == -1)
                return 0;
            return res;
        }

        public bool ContainsItem(int orderID, int itemID)
        {
            // The item counts as present when the script reports more than zero matching lines of
            // this order.
            if (db.SqlInt("Orders.ItemsCountInOrder.sql", new SqlParameter("@IDItem", itemID),
                new SqlParameter("@IDOrder", orderID)) > 0)
                return true;
            return false;
        }

        public void Copy(int srcDocID, int dstDocID, int userID)
        {
            // The copy is done by the Orders.Copy.sql script. A false result becomes an exception
            // carrying db.LastError.
            if (!db.SqlNonQuery("Orders.Copy.sql", new SqlParameter("@SrcDocID", srcDocID),
                new SqlParameter("@DstDocID", dstDocID), new SqlParameter("@UserID", userID)))
                throw new Exception(db.LastError);
        }

        public virtual void DeleteStatus(int id)
        {
            if (!db.SqlNonQuery("OrderStatus.DeleteStatus.sql",
                new SqlParameter("@ID", id)))
                throw new Exception(db.LastError);
        }

        internal void SetOrderStatus(int orderID, int statusID)
        {
            // Writes the given status ID directly. The overload below instead lets a script choose
            // the status that matches a set-up action.
            this.Update(orderID, "IDOrderStatus", statusID);
        }

        internal void SetOrderStatus(int orderID, OrderStatusSetUpActions action)
        {
            if (!db.SqlNonQuery("Orders.SetOrderStatusForAction.sql",
                new SqlParameter("@Action", (int)action),
                new SqlParameter("@IDOrder", orderID)))
                throw new Exception(db.LastError);
        }

        internal int GetOrderStatusIDForAction(OrderStatusSetUpActions action, RRM docType)
        {
            // The status is looked up by action and document type through the
            // OrderStatus.GetOrderStatusIDForAction.sql script, and whatever db.SqlInt returns is
            // passed on unchecked.
            return db.SqlInt("OrderStatus.GetOrderStatusIDForAction.sql",
                new SqlParameter("@Action", (int)action),
                new SqlParameter("@DocType", docType));
        }

        /// <summary>
        /// Oznacza data dokument jako ustawiający statusy wszystkich powiązanych dokumentów ZD i ZO na podstawie ich relacji.
        /// </summary>
        /// <param name="doc"></param>
        public void UpdateRelatedOrdersStatuses(DocumentID doc, UpdateOrderStatusFlags flags)
        {
            // When the Orders module is inactive, no related order is looked up or touched.
            if (!ModuleManager.IsActive(ModuleCodes.Orders))
                return;

            // Every related ZamowienieDoDostawcy or ZamowienieOdOdbiorcy document is sent to
            // UpdateOrderStatus, so each one refreshes on its own background task.
            var related = FindRelatedDocuments(doc, RRM.ZamowienieDoDostawcy, RRM.ZamowienieOdOdbiorcy);
            foreach (DocumentID ordDoc in related)
            {
                UpdateOrderStatus(ordDoc, flags);
            }
        }

        /// <summary>
        /// Uaktualnia wszystkie statusy zamówienia zgodnie z powiązanymi dokumentami.
        /// </summary>
        /// <param name="doc"></param>
        public void UpdateOrderStatus(DocumentID doc, UpdateOrderStatusFlags flags)
        {
            // Starts UpdateOrderStatusInternal on a new Task and returns at once. The status is
            // written later, and nothing here waits on the task or observes its exceptions.
            new Task(() => UpdateOrderStatusInternal(doc, flags)).Start();
        }

        public void UpdateOrderStatusInternal(DocumentID doc, UpdateOrderStatusFlags flags)
        {
            System.Diagnostics.Trace.TraceInformation("Aktualizacja statusu zamówienia ID " + doc.ID);

            // The flag values are bits tested with &. Passing 3 runs both the realization step and
            // the generation step, in that order.
            if ((flags & UpdateOrderStatusFlags.UpdateRealizations) != 0)
            {//1. na podstawie stopnia realizacji zamówienia
                decimal real = db.SqlDec("Orders.OrderRealization.sql", new SqlParameter("@IDOrder", doc.ID));
                // A realization of -1 is read as a failed query. It ends the update early,
                // skipping the generation step and the FireOrderStatusChanged call.
                if (real == -1)
                {
                    System.Diagnostics.Trace.TraceWarning("Błędny stopień realizacji zamówienia: " + real);
                    return;
                }
                // Realization is compared as a percentage: 100 or more gives the fully-realized
                // action, 37.5 gives the partial action, and exactly 0 gives the not-realized
                // action. Any other negative value sets no status.
                if (real >= 100)
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfFullyRealized);
                }
                else if (real > 0)
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfPartialyRealized);
                }
                else if (real == 0)
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfNotRealized);
                }
            }

            if ((flags & UpdateOrderStatusFlags.UpdateGenerations) != 0)
            {//2. na podstawie wygenerowanych dokumentów

                // Collects the distinct types of documents recorded in DocsRels as generated from
                // this order, that is, rows where this order is ID1 with its own type.
                List<int> generatedDocTypes = db.SelectIntList("select distinct IDType2 from dbo.DocsRels where ID1 = @ID and IDType1 = @Type", "IDType2",
                    db.Pars("@Type", doc.Type, "@ID", doc.ID));
                // Only the first matching type sets a status, checked in this order: PW, RW, FV, a
                // ZO generated from this document, then a ZD generated from a ZO.
                if (generatedDocTypes.Contains((int)RRM.PrzychodWewnetrzny))
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfPWGenerated);
                }
                else if (generatedDocTypes.Contains((int)RRM.RozchodWewnetrzny))
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfRWGenerated);
                }
                else if (generatedDocTypes.Contains((int)RRM.Faktura))
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfFVGenerated);
                }
                else if (generatedDocTypes.Contains((int)RRM.ZamowienieOdOdbiorcy))
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfOrderGeneratedFromOffer);
                }
                else if (doc.Type == RRM.ZamowienieOdOdbiorcy && generatedDocTypes.Contains((int)RRM.ZamowienieDoDostawcy))
                {
                    SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfZDGeneratedFromZO);
                }

                // This check runs separately from the chain above. When the order has an advance
                // invoice whose last advance invoice is the final one, the FV-generated action
                // fires as well, even if an earlier branch already set a status.
                if (generatedDocTypes.Contains((int)RRM.FakturaZaliczkowa))
                {
                    int fvz = FindRelatedDocument(doc.ID, doc.Type, RRM.FakturaZaliczkowa);
                    if (fvz != -1)
                    {
                        InvoiceDAO idao = new InvoiceDAO();
                        int last = idao.GetLastAdvanceInvoice(fvz);
                        if (idao.GetDocumentType(last) == RRM.FakturaZaliczkowaKoncowa)
                        {
                            SetOrderStatus(doc.ID, OrderStatusSetUpActions.FireIfFVGenerated);
                        }
                    }
                }
            }

           // Raised once both steps have run, even when neither step changed anything.
           DocumentEventManager.Instance.FireOrderStatusChanged(this, doc);
        }

        internal Price GetDocumentValue(int docID)
        {
			// Net and gross values come from the OrderValue and OrderGrossValue SQL functions with
			// 1 as the second argument. A NULL becomes 0, and each result goes through db.ThrowIf
			// before the Price is built.
			var valueQueryResult = db.ThrowIf(db.SqlDecQ("SELECT isnull([dbo].[OrderValue](@ID, 1), 0)", db.Par("@ID", docID)));
            var valueGrossQueryResult = db.ThrowIf(db.SqlDecQ("SELECT isnull([dbo].[OrderGrossValue](@ID, 1), 0)", db.Par("@ID", docID)));

            return new Price(valueQueryResult, valueGrossQueryResult);
        }

        internal decimal GetQtyToBeRealized(int orderLineID)
        {
            // A -1 result is reported through ThrowLMExceptionSoft. Any other value is returned as
            // the quantity still to be realized.
            decimal realized = db.SqlDec("Orders.GetQtyToBeRealized.sql", db.Par("@OrderLineID", orderLineID));
            if (realized == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return realized;
        }

        public void FireOrderSetUpAction(DocumentID doc, OrderStatusSetUpActions action)
        {
            // Unlike UpdateOrderStatus, this sets the status and raises the change event
            // synchronously on the calling thread.
            this.SetOrderStatus(doc.ID, action);
            DocumentEventManager.Instance.FireOrderStatusChanged(this, doc);
        }

        public virtual int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
        {
            // Defaults to current sell prices. The order-to-order branch of
            // GenerateDocumentFromOrder uses offer prices instead.
            return CreateDocumentCopy(srcDocID, warehouseID, userID, GenerateOrderFromOrderFlags.UseCurrentSellPrice);
        }

        public int CreateDocumentCopy(int srcDocID, int warehouseID, int userID, GenerateOrderFromOrderFlags flags)
        {
            // The source must exist and must be an order type, checked in that order, before any
            // number is drawn.
            if (!Exists(srcDocID))
                throw new Exception(T.R("Dokument o podanym ID nie istnieje"));
            RRM type = this.GetDocumentType(srcDocID);
            //kopiowane mogą być tylko ZD, ZO
            if (!DocHlpr.IsOrderType(type))
                throw new Exception(T.R("Nieobsługiwany rodzaj dokumentu"));

            Trace.TraceInformation("Tworzę kopię dokumentu " + type + " o ID: " + srcDocID);

            int newID = -1;
            // The ID parameter starts at -1 and is InputOutput. The procedure writes the copy's ID
            // into it.
            var docNr = new SqlParameter("@DocumentID", newID) { Direction = ParameterDirection.InputOutput };
            string newDocNr = DocumentNumberManager.Instance.GenerateNumber(type, GetCompanyID(srcDocID));
            if (!db.SqlNonQueryQ("EXEC dbo.GenerateOrderFromOrder @OrderID, @DocumentNumber, @UserID, @OrderType, @Flags, @DocumentID output",
                new SqlParameter("@OrderID", srcDocID),
                new SqlParameter("@DocumentNumber", newDocNr),
                docNr,
                new SqlParameter("@UserID", userID),
                db.Par("@Flags", flags),
                new SqlParameter("@OrderType", (int)type)))
                throw new Exception(db.LastError);

            // Only a non-int output is rejected here. No sign check follows before the ID is used.
            if (!(docNr.Value is int))
                throw new Exception(T.R("Niepoprawne ID wygenerowanego dokumentu"));
            newID = (int)docNr.Value;
            // The procedure copies the source order's warehouse; the copy belongs to the one given.
            Update(newID, "IDWarehouse", warehouseID);
            // DropRelations runs for the new ID and type before DocumentSaved is raised for the
            // copy.
            DropRelations(newID, type);
            DocumentEventManager.Instance.DocumentSaved(newID, type);
            return newID;
        }
        
        public virtual int GetCompanyID(int docID)
        {
            // Reads IDCompany from Orders by order ID. The generation methods use it to choose the
            // company whose numbering applies.
            return SelectInt(Orders, "IDCompany", IDOrder, docID);
        }

        internal int FindGroupableElementID(int orderID, int itemID, decimal discount, decimal priceNet, decimal priceGross, int vatID, bool isForeignCurrencyOrder)
        {
            // Looks for a line of the order matching item, both prices, VAT, discount and the
            // foreign-currency flag. UpdateGroupableElement then adds quantity to a line found
            // this way.
            return db.SqlInt("Orders.GroupableElementID.sql", 
                new SqlParameter("@ItemID", itemID), 
                new SqlParameter("@OrderID", orderID),
                new SqlParameter("@PriceNet", priceNet),
                new SqlParameter("@PriceGross", priceGross),
                new SqlParameter("@VatID", vatID),
                new SqlParameter("@Discount", discount),
                new SqlParameter("@ForeignCurrency", isForeignCurrencyOrder));
        }

        internal void UpdateGroupableElement(int elementID, decimal amount)
        {
            // The amount is added to the stored Quantity rather than replacing it. For example, a
            // line of 3 updated with 2 becomes 5, and a negative amount reduces it.
            if (!db.SqlNonQueryQ("UPDATE OrderLines SET Quantity = Quantity + @Amount WHERE IDOrderLine = @ElementID",
                new SqlParameter("@Amount", amount),
                new SqlParameter("@ElementID", elementID)))
                throw new Exception(db.LastError);
        }

        public virtual void SetDocumentNumber(int docID, string number)
        {
            // The number is written as given, with no duplicate check. VerifyDocumentNumber is the
            // separate check for that.
            if (!db.SqlNonQueryQ("UPDATE dbo.Orders SET Number = @Nr WHERE IDOrder = @ID",
                new SqlParameter("@Nr", number),
                new SqlParameter("@ID", docID)))
                throw new Exception(db.LastError);
        }

        public virtual void SetDocumentAccount(int docID, int accountID)
        {
            // The account goes through Nullable() before being written to IDAccount.
            if (!db.SqlNonQueryQ("UPDATE dbo.Orders SET IDAccount = @AccountID WHERE IDOrder = @ID",
                new SqlParameter("@AccountID", accountID.Nullable()),
                new SqlParameter("@ID", docID)))
                throw new Exception(db.LastError);
        }

        public virtual void SetDocumentRemarks(int docID, string remarks)
        {
            Update(docID, "Remarks", remarks);
        }

        /// <summary>
        /// Sprawdza, czy podany dokument używa waluty walutą obcą, czyli taką, inną niż ustawiona jako główna.
        /// </summary>
        /// <param name="docID"></param>
        /// <returns></returns>
        public bool IsForeignCurrencyDocument(int docID, RRM docType)
        {
            // The script compares the order's currency with the default currency from settings. 1
            // means foreign, -1 throws, and any other value means not foreign.
            int result = db.SqlInt("Orders.IsForeignCurrency.sql", new SqlParameter("@OrderID", docID), new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));
            if (result == -1)
                throw new Exception(db.LastError);
            return result == 1;
        }

        public virtual void ApplyDiscountForDocument(int docID, RRM docType, int discountID)
        {
            // Only order types are accepted. The full header is then loaded, because the currency
            // and rate IDs decide how prices are converted.
            if (!DocHlpr.IsOrderType(docType))
                throw new ArgumentException("document is not an order");
            Order theOrder = (Order)this.GetDocument(new DocumentID(docID, docType));
            bool isOrderInForeignCurr = false;
            // A CurrencyID of -1, or one equal to the default currency, counts as base currency,
            // and the factor stays 1.
            if (theOrder.CurrencyID != -1 && Ustawienia.DefaultCurrency.ID != theOrder.CurrencyID)
            {
                isOrderInForeignCurr = true;
            }
            decimal rate = 1;
            if (isOrderInForeignCurr)
            {
                // For a foreign order, the stored rate is used as is when its destination is the
                // default currency, and inverted otherwise. For example, a Rate of 4 gives 4 in
                // the first case and 0.25 in the second. A missing rate throws.
                CurrencyRate cr = CurrencyDAO.Instance.GetRateDetailed(theOrder.CurrencyRateID);
                if (cr == null)
                    throw new Exception(T.R("Brak kursu waluty dla dokumentu."));
                if (cr.DstCurrencyID == Ustawienia.DefaultCurrency.ID)
                {
                    rate = cr.Rate;
                }
                else
                {
                    rate = decimal.One / cr.Rate;
                }
            }
            // The procedure receives the order ID, the discount, whether the order is in a foreign
            // currency, and the factor worked out above.
            if (!db.SqlNonQueryQ("EXEC dbo.ApplyDiscountToOrder @OrderID, @DiscountID, @IsForeignCurr, @CurrRate",
                new SqlParameter("@OrderID", theOrder.ID),
                new SqlParameter("@DiscountID", discountID),
                new SqlParameter("@IsForeignCurr", isOrderInForeignCurr),
                new SqlParameter("@CurrRate", rate)))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// Sprawdza, czy istnieje dokument o nr = docNr oraz ID != docID .
        /// Funkcja używana do walidacji nowego numeru dokumentu.
        /// </summary>
        /// <param name="docNr"></param>
        /// <param name="docID"></param>
        /// <returns></returns>
        public virtual bool VerifyDocumentNumber(string docNr, int docID)
        {
            // The script result is read as three cases: 1 means another order already uses the
            // number, -1 throws with db.LastError, and any other value means the number is free.
            int result = db.SqlInt("Orders.VerifyNumberDuplicate.sql",
                new SqlParameter("@DocID", docID), new SqlParameter("@Number", docNr));
            if (result == -1)
                throw new Exception(db.LastError);
            return result == 1;
        }

        internal decimal GetOrderedItemQuantity(int id, int excludeOrderLineID, RRM orderType)
        {
            // Sums the ordered quantity of an item across orders of the given type, leaving out
            // one line. A -1 result goes to ThrowLMExceptionSoft.
            decimal result = db.SqlDec("Orders.OrderedItemQuantity.sql",
                new SqlParameter("@ItemID", id), new SqlParameter("@ExcludeOrderLineID", excludeOrderLineID), db.Par("@OrderType", orderType));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result;
        }

        internal decimal GetOrderedToSupplierItemQuantity(int id, int excludeOrderLineID)
        {
            // The two short overloads fix the order type: ZamowienieDoDostawcy for the supplier
            // variant and ZamowienieOdOdbiorcy for the other.
            return GetOrderedItemQuantity(id, excludeOrderLineID, RRM.ZamowienieDoDostawcy);
        }

        internal decimal GetOrderedItemQuantity(int id, int excludeOrderLineID)
        {
            return GetOrderedItemQuantity(id, excludeOrderLineID, RRM.ZamowienieOdOdbiorcy);
        }

        internal void GenerateMMfromZO(int m_docID, RRM m_docType, int p)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal virtual decimal GetElementPrice(int elementID)
        {
            // Uses the price mode from settings.
            return GetElementPrice(elementID, Ustawienia.PricesMode);
        }

        internal decimal GetElementPrice(int elementID, PricesModes mode)
        {
            // The placeholder is swapped for a column name, not bound as a parameter. Netto reads
            // PriceNet, and every other mode reads PriceGross.
            string qry = "SELECT @Price FROM OrderLines WHERE IDOrderLine = @ID";
            if (mode == PricesModes.Netto)
                qry = qry.Replace("@Price", "PriceNet");
            else
                qry = qry.Replace("@Price", "PriceGross");
            return db.SqlDecQ(qry, new SqlParameter("@ID", elementID));
        }

        public virtual int GetDocumentIDForElementID(int elementID)
        {
            // A -1 result means no line has this ID and throws. GetDocumentTypeForElementID
            // depends on this to avoid looking up order -1.
            int docID = db.SqlIntQ("SELECT IDOrder FROM OrderLines WHERE IDOrderLine = @ID", new SqlParameter("@ID", elementID));
            if (docID == -1)
                throw new Exception("Document does not exists.");
            return docID;
        }

        public RRM GetDocumentTypeForElementID(int elementID)
        {
            return this.GetDocumentType(this.GetDocumentIDForElementID(elementID));
        }

        internal virtual decimal GetElementAmount(int elementID)
        {
            // Returns the raw Quantity. GetAmountForElementID below maps a NULL quantity to 0
            // instead.
            return db.SqlDecQ("SELECT Quantity FROM [OrderLines] WHERE IDOrderLine = @ID", new SqlParameter("@ID", elementID));
        }

        internal void CopyElementWithAmount(int elementID, decimal amount)
        {
            // The Orders.CopyElementWithAmount.sql script copies the line and sets the given
            // amount on the copy. Failures go to ThrowLMExceptionSoft.
            if (!db.SqlNonQuery("Orders.CopyElementWithAmount.sql",
                new SqlParameter("@SrcElementID", elementID),
                new SqlParameter("@Amount", amount)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal virtual void UpdateElementAmount(int elementID, decimal amount)
        {
            // Sets Quantity to the amount outright, unlike UpdateGroupableElement, which adds to
            // it.
            if (!db.SqlNonQueryQ("UPDATE OrderLines SET Quantity = @Amount WHERE IDOrderLine = @IDElementu",
                new SqlParameter("@IDElementu", elementID),
                new SqlParameter("@Amount", amount)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal void IncrementDisplyIndex(int id)
        {
            // The index is raised or lowered by the two scripts, one per direction. A failure in
            // either goes to ThrowLMExceptionSoft.
            if (!db.SqlNonQuery("Orders.IncrementDisplyIndex.sql",
                new SqlParameter("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal void DecrementDisplayIndex(int id)
        {
            if (!db.SqlNonQuery("Orders.DecrementDisplayIndex.sql",
                new SqlParameter("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal void UpdateDisplayIndex(int orderID, int elementID, int displayIndex)
        {
            this.UpdateDisplayIndex(orderID, elementID, displayIndex, false);
        }

        internal void UpdateDisplayIndex(int orderID, int elementID, int displayIndex, bool moveItemsBelow)
        {
            // With moveItemsBelow, every line of the order at or after the target index moves down
            // one place first. Inserting at 3 turns 3, 4, 5 into 4, 5, 6, and the element then
            // gets 3. When the flag is false, no shift query runs.
            if (moveItemsBelow && 
                !db.SqlNonQueryQ("UPDATE [dbo].[OrderLines] SET [DisplayIndex] = [DisplayIndex] + 1 WHERE [IDOrder] = @ID AND [DisplayIndex] >= @DispInx",
                    new SqlParameter("@ID", orderID), new SqlParameter("@DispInx", displayIndex)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            this.UpdateElement(elementID, "DisplayIndex", displayIndex);
        }

        internal virtual decimal GetAmountForElementID(int elementID)
        {
            return db.SqlDecQ("SELECT ISNULL(quantity, 0) FROM OrderLines WHERE IDOrderLine = @ID", new SqlParameter("@ID", elementID));
        }

        public virtual int GetElementArticleID(int elementID)
        {
            // Reads IDItem of the line through SelectInt with the OrderLines table constant.
            return SelectInt(OrderLines, "IDItem", "IDOrderLine", elementID);
        }

        #region OrderDAO : IDescriptionRowsDAO Members

        public void InsertDescriptionRow(string text, int upperElementID)
        {
            // The row is inserted by a script keyed on the element it belongs under. Failures go
            // to ThrowLMExceptionSoft.
            if (!db.SqlNonQuery("Orders.InsertDescriptionRow.sql",
                new SqlParameter("@UpperElementID", upperElementID),
                new SqlParameter("@Text", text)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal bool ExistRelatedWarehouseTransferLine(int ordLnID, out string docNr)
        {
            // docNr receives whatever the script returns for this order line, and the return value
            // reports whether a linked warehouse-transfer line was found.
            docNr = db.SqlString("Orders.ExistRelatedWarehouseTransferLine.sql", db.Par("@ID", ordLnID));
            return docNr != "";
        }

        internal void ClearWarehouseTransferLineRelations(int ordLnID)
        {
            // Detaches warehouse movement elements from this order line by setting their
            // IDOrderLine to NULL. The movement elements themselves stay in place.
            db.SqlNonQueryQ("UPDATE ElementRuchuMagazynowego SET IDOrderLine = NULL WHERE IDOrderLine = @ID",
                db.Par("@ID", ordLnID));
        }

        /// <summary>
        /// Dodaje wiersz opisowy.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="docID"></param>
        public void AddDescriptionRow(string text, int docID)
        {
            // A description row is an OrderLines row holding only the order ID and the text in
            // Remarks.
            if (!db.SqlNonQueryQ("INSERT INTO OrderLines ([IDOrder], [Remarks]) VALUES (@OrderID, @Text)",
                new SqlParameter("@OrderID", docID),
                new SqlParameter("@Text", text)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Usuwa wiersz opisowy.
        /// </summary>
        /// <param name="id"></param>
        public void RemoveDescriptionRow(int id)
        {
            // IDs that are not description rows are ignored, so this method cannot delete an item
            // line.
            if (!this.IsDescriptionRow(id))
                return;

            if (!db.SqlNonQueryQ("DELETE FROM OrderLines WHERE IDOrderLine = @ID",
                new SqlParameter("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Aktualizuje wiersz opisowy.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="text"></param>
        public void UpdateDescriptionRow(int id, string text)
        {
            // Item lines are likewise left alone here. Only a confirmed description row has its
            // Remarks replaced.
            if (!this.IsDescriptionRow(id))
                return;

            this.UpdateElement(id, "Remarks", text);
        }

        /// <summary>
        /// Sprawdza, czy wiersz o podanym ID jest wierszem opisowym.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsDescriptionRow(int id)
        {
            // The script result is read as three cases: 1 means a description row, -1 is reported
            // through ThrowLMExceptionSoft, and any other value means an item line.
            int result = db.SqlInt("Orders.IsDescriptionRow.sql",
                new SqlParameter("@ID", id));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result == 1;
        }

        /// <summary>
        /// Sprawdza, czy wydruk zawiera wiersze o specjalnych funkcjach.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainsDescriptionRows(int id)
        {
            // Uses the same three-way reading of the result, applied to the whole order rather
            // than one line.
            int result = db.SqlInt("Orders.ContainsDescriptionRows.sql",
                new SqlParameter("@ID", id));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result == 1;
        }

        #endregion

        #region IDocumentDAO Members

        /// <summary>
        /// Zwiększa ilości elementów dokumentu o (docID, docType) o indeksach istniejących w podanym słowniku.
        /// Te elementy zamienia na elementy kompletacji (jeżeli są). 
        /// Jeżeli więcej niż jeden element dokumentu należy do elementu kompletacji, to
        /// w takim przypadku, jeżeli z kompletatora korzysta przynajmniej jeden z PKWiU to
        /// wiersze WZ-tki nie są dzielone, w przeciwnym wypadku są dzielone.
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="docType"></param>
        /// <param name="config"></param>
        public void ReplaceDocumentElementsWithComposedItems(int docID, RRM docType, Dictionary<int, decimal> config)
        {
            string guid = null;

            try
            {
                // The dictionary is copied to the parameter table under a GUID for the procedure.
                // The finally block clears the table whether the procedure succeeds or throws.
                guid = CopyParametersToDB(config);

                if (!db.SqlNonQueryQ("EXEC [dbo].[ReplaceOrderElementsWithComposedItems] @DocID, @GuidParam, @UserID",
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@DocID", docID),
                    new SqlParameter("@GuidParam", guid)))
                {
                    throw new Exception(db.LastError);
                }
            }
            finally
            {
                if (guid != null)
                {
                    ClearParametersTable(guid);
                }
            }
        }
        #endregion

        internal decimal GetLastPrice(int itemID, Order order, PricesModes mode)
        {
            // Looks for the last price used for this account first. A result of 0, which also
            // covers no row found, falls back to the general last-price query.
            decimal price = GetLastPrice("Orders.LastPriceAccount.sql", itemID, order, mode);
            if (price == 0)
                price = GetLastPrice("Orders.LastPrice.sql", itemID, order, mode);
            return price;
        }

        private decimal GetLastPrice(string query, int itemID, Order order, PricesModes mode)
        {
            // Both scripts receive the order's type, date, contractor and the item. Brutto mode
            // reads PriceGross from the first row, and any other mode reads PriceNet.
            using (dbReader dr = new dbReader(query,
                new SqlParameter("@Type", order.Type), new SqlParameter("@Date", order.Date.Nullable()),
                new SqlParameter("@ItemID", itemID), new SqlParameter("@AccountID", order.ContractorID)))
            {
                if (dr.Read())
                {
                    if (mode == PricesModes.Brutto)
                        return dr.ColumnDec("PriceGross");
                    else
                        return dr.ColumnDec("PriceNet");
                }
            }
            return 0;
        }

        #region BaseDao<Order> Members
        
        // The order's queries are built as TemplatesHelper.PrepareTemplate builds them; a print of the
        // editor hands on no parameter, so the query gets the copy mark that PrepareTemplate gives an order.
        public virtual string GetTemplateQuery(int docID, RRM docType, int templateID)
        {
            // The template query is built with a fresh sub-query list, which is then dropped.
            return PrepareTemplate(docID, docType, templateID, new List<SubQuery>()).Replace("@OriginalCopy", T.R("Kopia").ToSQLString());
        }

        public virtual SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
        {
            List<SubQuery> subQueries = new List<SubQuery>();
            // Only the sub-queries are wanted here. With -1 no template is loaded, and the
            // returned query text is discarded.
            PrepareTemplate(docID, docType, -1, subQueries);
            return subQueries.ToArray();
        }

        private static string PrepareTemplate(int docID, RRM docType, int templateID, List<SubQuery> subQueries)
        {
            MIRALIOParameter miralioParam = null;
            MIRALIO.UI.Dialogs.TemplateType templateType = MIRALIO.UI.Dialogs.TemplateType.Zamowienia;
            // Loads the template XML only for a real template ID. The settings use the current
            // language, and the order template type is passed by ref, as PrepareTemplate expects.
            string xmlTemplate = templateID == -1 ? "" : MIRALIO.TemplatesHelper.GetTemplate(templateID);
            MIRALIO.Model.TemplateSettings templateSettings = new MIRALIO.Model.TemplateSettings(T.Language, true);
            return MIRALIO.TemplatesHelper.PrepareTemplate(docID, docType, ref subQueries, ref miralioParam, ref templateType, ref xmlTemplate, ref templateSettings);
        }

        internal OrderStatusSetUpActions GetStatusAction(int statusID)
        {
            // A status of -1 gives None without a query. A stored action number that the enum does
            // not define also falls back to None.
            if (statusID == -1)
                return OrderStatusSetUpActions.None;
            int act = db.SqlIntQ("SELECT [SetUpAction] FROM [dbo].[OrderStatus] WHERE [IDOrderStatus] = @ID",
                new SqlParameter("@ID", statusID));
            if (Enum.IsDefined(typeof(OrderStatusSetUpActions), act))
                return (OrderStatusSetUpActions)act;
            return OrderStatusSetUpActions.None;
        }

        /// <summary>
        /// Sprawdza, czy z dokumentu został wygenerowany dokument podanego typu.
        /// Pod uwagę brane są tylko realizacje a nie inne rodzaje dokumentów.
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="relatedDocType"></param>
        internal bool IsOrderRealizedForDocType(int docID, RRM relatedDocType)
        {
            // The script result is read as three cases: 1 means realized for that type, -1 goes to
            // ThrowLMExceptionSoft, and any other value means not realized.
            int result = db.SqlInt("Orders.IsOrderRealizedForDocType.sql",
                new SqlParameter("@RealizationDocType", relatedDocType),
                new SqlParameter("@OrderID", docID));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result == 1;
        }

        internal bool IsOrderRealized(int docID)
        {
            // Only a script result of exactly 1 counts as realized. No error value is checked
            // here.
            return db.SqlInt("Orders.IsOrderRealized.sql", new SqlParameter("@OrderID", docID)) == 1;
        }

        #endregion

        internal int GetElementDisplayIndex(int elementID)
        {
            // Reads DisplayIndex through the base overrides, so it follows any change to the line
            // table or key names.
            return SelectInt(this.GetElementsTableName(), "DisplayIndex", this.GetElementsIDColumnName(), elementID);
        }

        public bool IsDocumentAccepted(int docID, RRM docType)
        {
            return false;
        }

        internal decimal GetOrderLineRealization(int orderLineID)
        {
            // The OrderLineRealization function gives the line's realization. -1 is reported
            // through ThrowLMExceptionSoft.
            decimal result = db.SqlDecQ("Select [dbo].[OrderLineRealization] (@ID)", new SqlParameter("@ID", orderLineID));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result;
        }

        public int GetDocumentUserID(int docID, RRM docType)
        {
            // Reads IDUser from the order header using the table and key overrides.
            return SelectInt(this.GetTableName(), "IDUser", this.GetIDColumnName(), docID);
        }

        public void SetCurrencyID(int docID, int currID)
        {
            // The currency and rate IDs are written separately.
            // RecalculateCurrencyPriceForElements and ApplyDiscountForDocument read them back when
            // converting prices.
            this.Update(docID, "IDCurrency", currID);
        }

        public void SetCurrencyRateID(int docID, int rateID)
        {
            this.Update(docID, "IDCurrencyRate", rateID);
        }

        internal void UpdateElementPrices(int id, decimal priceNet, decimal priceGross, decimal fcPriceNet, decimal fcPriceGross)
        {
            // Writes both base and foreign-currency prices of one line in one script call. A false
            // result throws with db.LastError.
            if (!db.SqlNonQuery("Orders.UpdateElementPrices.sql",
                new SqlParameter("@PriceNet", priceNet),
                new SqlParameter("@PriceGross", priceGross),
                new SqlParameter("@ForeignCurrencyPriceNet", fcPriceNet),
                new SqlParameter("@ForeignCurrencyPriceGross", fcPriceGross),
                new SqlParameter("@ID", id)))
                throw new Exception(db.LastError);
        }

        internal void UpdateElementPriceGrossAndDiscount(int id, decimal priceGross, decimal fcPriceGross, decimal discount)
        {
            // Updates only the gross prices and the discount. Net prices are left as they are.
            if (!db.SqlNonQuery("Orders.UpdateElementPriceGrossAndDiscount.sql",
                new SqlParameter("@PriceGross", priceGross),
                new SqlParameter("@ForeignCurrencyPriceGross", fcPriceGross),
                new SqlParameter("@ID", id), db.Par("@Discount", discount)))
                throw new Exception(db.LastError);
        }

        public override int FindDocumentByColumnValue(RRM docType, string customColumnIdent, string custColValue)
        {
            // Searches custom columns with IDWarehouse supplied as the extra column for orders.
            return this.FindDocumentByColumnValue(docType, customColumnIdent, custColValue, "IDWarehouse");
        }

        internal bool IsStatusBlocking(int orderStatus)
        {
            // A status counts as blocking whenever its stored flags include BlockOrder, whatever
            // other flags accompany it.
            OrderStatusFlags flag = this.GetFlag(orderStatus);
            return flag.HasFlag(OrderStatusFlags.BlockOrder);
        }

        private OrderStatusFlags GetFlag(int orderStatus)
        {
            // Reads the Flags column of the OrderStatus row with the given ID.
            int flgs = SelectInt("[dbo].[OrderStatus]", "[Flags]", "[IDOrderStatus]", orderStatus);
            // A NULL or missing value reads as -1 and gives None; a stored value keeps each of its
            // flags, so BlockOrder together with Paid is still blocking.
            if (flgs >= 0)
                return (OrderStatusFlags)flgs;
            return OrderStatusFlags.None;
        }

        public void SetTransportNr(int id, string transportNr)
        {
            // Each of these setters writes one Orders column through the base Update for the given
            // order ID.
            this.Update(id, "TransportNumber", transportNr);
        }

        public void SetTransportType(int id, int transportType)
        {
            this.Update(id, "IDTransport", transportType);
        }

        public void SetPaymentType(int id, int paymentType)
        {
            this.Update(id, "IDPaymentType", paymentType);
        }

        public void SetGroupOfCosts(int id, int groupOfCostsID)
        {
            this.Update(id, "IDCostType", groupOfCostsID);
        }

        public void SetCompanyID(int id, int companyID)
        {
            this.Update(id, "IDCompany", companyID);
        }

        internal int GetNotRealisedLinesCount(int docID)
        {
            // Both counts come from scripts whose results pass through db.ThrowIf before being
            // returned.
            return db.ThrowIf(db.SqlInt("Orders.GetNotRealisedLinesCount.sql", db.Par("@ID", docID)));
        }

        internal int GetNotReservedLinesCount(int docID)
        {
            return db.ThrowIf(db.SqlInt("Orders.GetNotReservedLinesCount.sql", db.Par("@ID", docID)));
        }

        /// <summary>
        /// Order lines are the lines orders are realized against, so an order line cannot point
        /// at another order line.
        /// </summary>
        public void UpdateOrderLineID(int elementID, int orderLineID)
        {
            throw new NotSupportedException(T.R("Pozycje zamówień nie są powiązywane z pozycjami innych zamówień"));
        }

        /// <summary>
        /// The status comes as its name (as the other documents take it); the order gets the
        /// status of that name from OrderStatus.
        /// </summary>
        public void UpdateDocumentStatus(int docID, string status)
        {
            // TOP 1 picks a single status when several share the name. ISNULL turns no match into
            // -1, which throws an LMException naming the status that was asked for.
            int statusID = db.SqlIntQ("SELECT ISNULL((SELECT TOP 1 IDOrderStatus FROM OrderStatus WHERE Name = @Name), -1)",
                new SqlParameter("@Name", status));
            if (statusID == -1)
                throw new LMException(Str.Fmt(T.R("Nie znaleziono statusu zamówienia: @1"), status));
            SetOrderStatus(docID, statusID);
        }

        public decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID)
        {
            // All five values reach the script through db.Pars, and the result passes through
            // db.ThrowIf.
            return db.ThrowIf(db.SqlDec("Orders.ItemQtyFromRelatedDocuments.sql",
                db.Pars("@DocID", docID, "@DocType", docType, "@RelatedDocType", relatedType,
                "@ItemID", articleID, "@ExclDocID", excludeDocID)));
        }

        internal decimal GetElementDiscount(int elementID)
        {
            // A NULL discount is returned as 0.
            return db.SqlDecQ("select isnull(discount, 0) from orderlines where IDOrderLine = @ID", db.Par("@ID", elementID));
        }

        /// <summary>
        /// These values are cast to int and sent to the generation procedures, so the numbers must
        /// match what the procedures expect.
        /// </summary>
        public enum GenerateDocumentAmountOpts
        {
            Full = 0,
            Empty = 1,
            Available = 2,
        }

        /// <summary>
        /// Passed to GenerateOrderFromOrder. 0 is also the literal that the order-to-order branch
        /// of GenerateDocumentFromOrder passes.
        /// </summary>
        public enum GenerateOrderFromOrderFlags
        {
            UseOfferPrices = 0,
            UseCurrentSellPrice = 1,
        }

        internal enum GenerateWZfromOrdersFlags
        {
            CopyAllQtys = 0,
            CopyOnlyQtysToRealize = 1,
        }

        /// <summary>
        /// Bit values tested with &amp; in UpdateOrderStatusInternal. They can be combined, as 3,
        /// to run both update steps.
        /// </summary>
        public enum UpdateOrderStatusFlags
        {
            UpdateRealizations = 1,
            UpdateGenerations = 2,
        }
    }

}
