/*
 * Loads and saves assembly documents, their product lines and their elements through SQL scripts
 * and stored procedures. Loading builds on the base document fill and then reads the assembly's
 * own row for times, state and step flags. An assembly that is two-step and not yet finished keeps
 * its products in dbo.AssemblyLines. Otherwise products are movement elements with bit 1 of Flags
 * set, and materials have it clear. That choice drives the product count and price recalculation.
 * Delivery and serial-number lists go to the procedures through a parameter table keyed by a GUID,
 * which is cleared in a finally block once the call ends.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Exceptions.SerialNumbers;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;




using magazyn.Logika.Model.Elements;
using System.Collections.Generic;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DAO.Documents
{
    /// <summary>
    /// Overrides the table and ID column names so that the generic operations in DocumentDAO run
    /// against dbo.Assembly and its IDAssembly key.
    /// </summary>
    public class AssemblyDAO : DocumentDAO
    {
        protected override string GetTableName()
        {
            return "dbo.Assembly";
        }

        protected override string GetIDColumnName()
        {
            return "IDAssembly";
        }

        public override DocumentElement CreateDocumentElement()
        {
            return new AssemblyElement();
        }

        /// <summary>
        /// Sets only the ID and type, then relies on FillDocument for everything else, including
        /// the base document fields.
        /// </summary>
        public override Document GetDocument(DocumentID id)
        {
            Assembly a = new Assembly();
            a.ID = id.ID;
            a.Type = id.Type;

            FillDocument(a);
            return a;
        }

        public override void FillElement(DocumentElement element)
        {
            base.FillElement(element);

            // Whatever sign the base fill reads, the element exposes a non-negative amount. For
            // example, -5 becomes 5, and a later save writes 5.
            element.Amount = Math.Abs(element.Amount);
        }

        public override DocumentElement GetElement(int id)
        {
            AssemblyElement e = new AssemblyElement();
            e.ID = id;
            FillElement(e);
            return e;
        }

        /// <summary>
        /// Reads from AssemblyLines, not from the movement elements. If no row matches element.ID,
        /// the element is left as it was.
        /// </summary>
        internal void FillAssemblyLineElement(AssemblyElement element)
        {
            using (dbReader queryReader = new dbReader(dbReaderTypes.Query,
                "SELECT * FROM [dbo].[AssemblyLines] WHERE [IDAssemblyLine] = @ID",
                new SqlParameter("@ID", element.ID)))
            {
                if (queryReader.Read() == true)
                {
                    element.Amount = queryReader.ColumnDec("Quantity");
                    element.ArticleID = queryReader.ColumnInt("IDItem");
                    element.Comment = queryReader.Column("Remarks");
                    element.Created = queryReader.ColumnDate("Created");
                    element.ID = queryReader.ColumnInt("IDAssemblyLine");
                    element.Location = queryReader.ColumnInt("IDWarehouseLocation");
                    element.Modified = queryReader.ColumnDate("Modified");
                    element.Price = queryReader.ColumnDec("Price");
                    element.Series = queryReader.Column("Series");
                    element.UserID = queryReader.ColumnInt("IDUser");
                    element.ValidityDate = queryReader.ColumnDate("ExpiryDate");
                }
            }
        }

        public override void FillDocument(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("document");

            // The type is checked before any query runs, so a wrong document type fails without
            // touching the database.
            if (!(doc is Assembly))
                throw new ArgumentException("Document powinien być typu Assembly");

            base.FillDocument(doc);

            Assembly a = (Assembly)doc;
            using (dbReader queryReader = new dbReader(dbReaderTypes.Query,
                PrepareQueryQ(db.R("RuchMagazynowy.Assembly.sql")),
                new SqlParameter("@DocumentID", doc.ID)))
            {
                // A missing assembly row is only logged. The caller still gets the base-filled
                // document, with the assembly fields at their defaults.
                if (queryReader.Read() == false)
                {
                    Trace.TraceWarning("Brak dokumentu kompletacji dla ID = " + doc.ID.ToString());
                    return;
                }

                a.StartTime = queryReader.ColumnDate("StartTime");
                a.EndTime = queryReader.ColumnDate("EndTime");
                a.State = queryReader.ColumnInt("StateID");
                a.AssemblyID = queryReader.ColumnInt("IDAssembly");
                // These columns are optional in the script's result. When a column is absent, the
                // property keeps the value it already had.
                if (queryReader.ContainsColumn("IsTwoStepAssembly"))
                    a.IsTwoStepAssembly = queryReader.ColumnBool("IsTwoStepAssembly");
                if (queryReader.ContainsColumn("IsFinished"))
                    a.IsFinished = queryReader.ColumnBool("IsFinished");
            }
        }

        public override void SaveDocument(Document doc)
        {
            // The type is checked before the base save, so nothing is written for a wrong document
            // type.
            if (!(doc is Assembly))
                throw new ArgumentException("dokument nie jest typu 'Assembly'");

            Assembly a = (Assembly)doc;

            base.SaveDocument(doc);

            // Runs after the base save. If it fails, the exception carries db.LastError, and the
            // base save is not undone here.
            if (!db.SqlNonQuery("RuchMagazynowy.SaveAssembly.sql",
                new SqlParameter("@DocumentID", a.ID),
                new SqlParameter("@StartTime", a.StartTime),
                new SqlParameter("@EndTime", a.EndTime),
                new SqlParameter("@StateID", a.State),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika)))
                throw new Exception(db.LastError);
        }

        public override bool DeleteDocument(int docID)
        {
            // A document whose date falls under the time blockade for the Kompletacja type is
            // refused. The method returns false and sets db.LastError instead of throwing.
            if (IsTimeBlockadeForDocument(RRM.Kompletacja, GetDocumentDate(docID)))
            {
                db.LastError = T.R("Nie można usuwać zablokowanych dokumentów.");
                return false;
            }

            return base.DeleteDocument(docID);
        }

        public enum SaveAssemblyElementFlags
        {
            None = 0x00,
            SaveLackingLibs = 1 << 0,
        }

        public int SaveElement(DocumentElement element, Dictionary<int, decimal> deliveries, bool isProduct)
        {
            // Saves with no serial numbers and no flags.
            return SaveElement(element, deliveries, isProduct, null, SaveAssemblyElementFlags.None);
        }

        public int SaveElement(DocumentElement element, Dictionary<int, decimal> deliveries, bool isProduct, List<string> serials, SaveAssemblyElementFlags flags)
        {
            string parametersGuid = null;
            string parametersGuidSN = null;

            try
            {
                // The delivery map is staged in a parameter table, and the procedure reads it back
                // through the returned GUID. Serials are staged the same way, only when given.
                parametersGuid = CopyParametersToDB(deliveries);
                if (serials != null)
                    parametersGuidSN = SqlUtils.CopyParametersToDB(serials);

                SqlParameter pElementID = new SqlParameter("@ElementID", element.ID);
                // InputOutput lets an existing element ID go in for an update. The procedure
                // writes back the ID of the saved row.
                pElementID.Direction = ParameterDirection.InputOutput;

                if (!db.SqlNonQueryQ("EXEC [dbo].[SaveAssemblyElement] " +
                    "@DocumentID, @ElementID OUTPUT, @ArticleID, @Amount, @Price, @Series, @ExpiryDate, @LocationID, @Comment, @IsProduct, @UserID, @Flags, @GUID, @SNGuid",
                    new SqlParameter("@DocumentID", element.DocumentID),
                    pElementID,
                    new SqlParameter("@ArticleID", element.ArticleID),
                    new SqlParameter("@Amount", element.Amount),
                    new SqlParameter("@Price", element.Price),
                    new SqlParameter("@Comment", element.Comment),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                    new SqlParameter("@IsProduct", isProduct),
                    new SqlParameter("@Series", element.Series.Nullable()),
                    new SqlParameter("@ExpiryDate", element.ValidityDate.Nullable()),
                    new SqlParameter("@LocationID", element.Location.Nullable()),
                    new SqlParameter("@GUID", parametersGuid.Nullable()),
                    new SqlParameter("@SNGuid", parametersGuidSN.Nullable()),
                    new SqlParameter("@Flags", flags)))
                    throw new Exception(db.LastError);

                // Any result of zero or less counts as failure, even when the procedure itself
                // reported success.
                if ((int)pElementID.Value <= 0)
                    throw new Exception(T.R("Nie udało się dodać elementu. Procedura [dbo].[SaveAssemblyElement] zwróciła wartość") + " " + pElementID.Value);

                element.ID = (int)pElementID.Value;
                return (int)pElementID.Value;
            }
            catch (Exception e)
            {
                // Every failure in the try block is rethrown with a fixed prefix, with the
                // database message appended when one exists. This includes the exceptions thrown
                // just above, and the original is kept as the inner exception.
                string exMessage = T.R("Wyjątek podczas zapisywania elementu kompletacji") + ": " + e.Message;
                if (!string.IsNullOrEmpty(db.LastError))
                    exMessage += ". " + T.R("Komunikat z bazy danych") + ": " + db.LastError;

                throw new Exception(exMessage, e);
            }
            finally
            {
                // Staged rows are removed whether the save succeeded or failed. Each table is
                // cleared only when its input list was supplied.
                if (deliveries != null)
                    ClearParametersTable(parametersGuid);
                if (serials != null)
                    ClearParametersTable(parametersGuidSN);
            }
        }

        internal int GetDefaultStateID()
        {
            // The default state ID is whatever the script returns.
            return db.SqlInt("AssemblyState.Default.sql");
        }

        /// <summary>
        /// Jeśli jest to dwustopniowa kompletacja w aktualnym stanie, to zwraca ilość podzespołów znajdujących się w tabeli [dbo].[AssemblyLines], w przeciwnym przypadku liczy elementy z ruchu (z flagą Products ustawioną w 1)
        /// </summary>
        public int GetProductsCount(Assembly assembly)
        {
            // Chooses the source by the same rule as price recalculation. A two-step, unfinished
            // assembly counts its AssemblyLines rows by AssemblyID. Any other counts movement
            // elements with Flags bit 1 set, treating a NULL Flags as 0.
            int productsCount = -1;
            if (assembly.IsTwoStepAssembly == true && assembly.IsFinished == false)
                productsCount = db.SqlIntQ("SELECT count(*) FROM [dbo].[AssemblyLines] where IDAssembly = @ID", new SqlParameter("@ID", assembly.AssemblyID));
            else
                productsCount = db.SqlIntQ("SELECT Count(*) FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @IDRuchuMagazynowego AND ISNULL(Flags, 0) & 1 <> 0", new SqlParameter("@IDRuchuMagazynowego", assembly.DocumentID.ID));

            // A -1 from the query helper is reported as 0 products rather than passed on.
            if (productsCount == -1)
                return 0;
            else
                return productsCount;
        }

        /// <summary>
        /// Liczy elementy z ruchu (nie Products)
        /// </summary>
        public int GetMaterialCount(int docID)
        {
            // Materials are movement elements with Flags bit 1 clear, and a NULL Flags counts as
            // 0. As with products, -1 becomes 0.
            int materialsCount = db.SqlIntQ("SELECT Count(*) FROM ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @IDRuchuMagazynowego AND ISNULL(Flags, 0) & 1 = 0", new SqlParameter("@IDRuchuMagazynowego", docID));
            if (materialsCount == -1)
                return 0;
            else
                return materialsCount;
        }

        internal void RecalculateProductsPrices(Assembly assembly, bool updatePricesForIssues)
        {
            // @UseAssemblyLinesTable repeats the two-step, unfinished test from GetProductsCount,
            // so prices are recalculated against the same table the products are counted from.
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.RecalculateProductsPrices.sql",
                    db.Par("@DocID", assembly.ID),
                    db.Par("@UpdateIssues", updatePricesForIssues),
                    db.Par("@AssemblyID", assembly.AssemblyID),
                    db.Par("@UseAssemblyLinesTable", (assembly.IsTwoStepAssembly == true && assembly.IsFinished == false))
                ))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <returns>ID elementu</returns>
        internal int SaveAssemblyLineProduct(AssemblyElement element)
        {
            // Writes one product line into AssemblyLines. A -1 result is treated as an error, and
            // any other value becomes the element's ID.
            int elementID = db.SqlInt("AssemblyLines.SaveAssemblyLineProduct.sql",
                new SqlParameter("@ElementID", element.ID),
                new SqlParameter("@AssemblyID", element.AssemblyID),
                new SqlParameter("@ItemID", element.ArticleID),
                new SqlParameter("@Price", element.Price),
                new SqlParameter("@Quantity", element.Amount),
                new SqlParameter("@Remarks", element.Comment.Nullable()),
                new SqlParameter("@Series", element.Series.Nullable()),
                new SqlParameter("@ExpiryDate", element.ValidityDate.Nullable()),
                new SqlParameter("@LocationID", element.Location.Nullable()),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika));

            if (elementID == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            element.ID = elementID;
            return elementID;
        }

        // Czy istnieje przynajmniej 1 stan zakończony w konfiguracji magazynu
        internal bool ExistFinishState()
        {
            // -1 means the script failed. 1 means a finish state exists, and any other value means
            // none does.
            int result = db.SqlInt("AssemblyState.ExistFinishState.sql");
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return result == 1;
        }

        internal bool IsFinishState(int statusID)
        {
            // Reads the IsFinishState column of the given state row.
            return db.SqlBoolQ("SELECT [IsFinishState] FROM [dbo].[AssemblyState] WHERE [IDAssemblyState] = @ID", new SqlParameter("@ID", statusID));
        }

        internal bool IsBlockingState(int statusID)
        {
            // Reads the IsBlocking column of the given state row.
            return db.SqlBoolQ("SELECT [IsBlocking] FROM [dbo].[AssemblyState] WHERE [IDAssemblyState] = @ID", new SqlParameter("@ID", statusID));
        }

        internal void FinishAssembly(Assembly assembly, int finishStatusID, Dictionary<int, List<string>> serials)
        {
            string parGuid = null;
            try
            {
                // Serial numbers per item ID are staged only when given. Otherwise @SN_GUID gets
                // whatever SqlUtils.Nullable makes of null.
                if (serials != null)
                    parGuid = SqlUtils.CopyParametersToDB(serials);

                if (!db.SqlNonQueryQ("EXEC [dbo].[FinishAssembly] @AssemblyID, @StatusID, @UserID, @SN_GUID",
                    new SqlParameter("@AssemblyID", assembly.AssemblyID),
                    new SqlParameter("@StatusID", SqlUtils.Nullable(finishStatusID)),
                    new SqlParameter("@SN_GUID", SqlUtils.Nullable(parGuid)),
                    new SqlParameter("@UserID", Ustawienia.IdUzytkownika)
                ))
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            finally
            {
                // Cleanup runs even after a failed finish, and even when nothing was staged.
                SqlUtils.ClearParametersTable(parGuid);
            }
        }

        /// <summary>
        /// Sums line quantities per item ID. For example, two rows for item 7 with 2 and 3 give 7 →
        /// 5.
        /// </summary>
        internal Dictionary<int, decimal> GetAssemblyLinesProductsToAmountMap(int assemblyID, bool requireSerials)
        {
            Dictionary<int, decimal> response = new Dictionary<int,decimal>();
            using (dbReader reader = new dbReader(dbReaderTypes.Query,
                 "SELECT * FROM AssemblyLines WHERE IDAssembly = @ID",
                 new SqlParameter("@ID", assemblyID)))
            {
                while (reader.Read() == true)
                {
                    int itemID = reader.ColumnInt("IDItem");
                    decimal amount = reader.ColumnDec("Quantity");
                    // With requireSerials, items that need no serial numbers are skipped. A
                    // fractional amount for a serialised item throws. For example, 2.5 floors to
                    // 2, which differs from 2.5.
                    if (requireSerials == true)
                    {
                        if (SerialNumbersDAO.Instance.RequireSerials(itemID) == false) continue;

                        if (amount != Math.Floor(amount))
                            throw new SNItemAmountNotIntegerException(ArticlesDAO.Instance.GetArticleName(itemID), amount);
                    }

                    if (!response.ContainsKey(itemID))
                        response[itemID] = amount;
                    else 
                        response[itemID] += amount;
                }
            }

            return response;
        }

        internal int FindGroupableElement(int documentID, int articleID)
        {
            // Returns the element ID found by the script for this document and item.
            return db.SqlInt("ElementuRuchuMagazynowego.FindGroupableElementKM.sql", db.Par("@DocID", documentID), db.Par("@ItemID", articleID));
        }

        public override int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
        {
            RRM docType = GetDocumentType(srcDocID);
            // The copy gets a new number of the source document's type in the target warehouse.
            string docNumber = DocumentNumberManager.Instance.GenerateNumberMCA(docType, warehouseID);

            DocumentDAO.GenerateWTFromWTDocumentFlags flags = DocumentDAO.GenerateWTFromWTDocumentFlags.OmitCopingDocumentDedicatedFields;

            // OmitCopingDocumentDedicatedFields tells the copy script to leave out fields
            // dedicated to the source document. A -1 result signals failure.
            int newDocID = db.SqlInt("Assembly.Copy.sql",
                new SqlParameter("@SrcDocID", srcDocID),
                new SqlParameter("@DocumentNumber", docNumber),
                new SqlParameter("@UserID", userID),
                new SqlParameter("@DocumentType", docType),
                db.Par("@Flags", flags));

            if (newDocID == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            // Relations are dropped on the new document, and the saved event is raised with the
            // source document's type.
            DropRelations(newDocID, GetDocumentType(newDocID));
            DocumentEventManager.Instance.DocumentSaved(newDocID, docType);
            return newDocID;
        }

        internal override void SetDocumentElementsLocation(DocumentID docID, int locID)
        {
            // Only product elements get the new location. Rows with a NULL Flags are not updated,
            // because NULL & 1 <> 0 is not true in SQL.
            if (!db.SqlNonQueryQ("UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDWarehouseLocation] = @LocID WHERE [IDRuchuMagazynowego] = @DocID AND Flags & 1 <> 0",
                new SqlParameter("@LocID", locID), new SqlParameter("@DocID", docID.ID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal decimal GetMaterialPrice(int assemblyID, int itemID)
        {
            // Matches only elements whose Flags is NULL or exactly 0. This is narrower than the
            // bit-1-clear rule used for counting materials.
            return db.SqlDecQ("select CenaJednostkowa from ElementRuchuMagazynowego where IDRuchuMagazynowego = @DocID and IDTowaru = @ItemID and isnull(Flags, 0) = 0",
                db.Par("@ItemID", itemID),
                db.Par("@DocID", assemblyID));
        }
    }
}
