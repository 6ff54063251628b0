/*
 * Reads and changes warehouse articles stored in dbo.Towar, and their per-currency prices in
 * dbo.ItemPrices, through one lazily created instance. Most methods run a named SQL script or an
 * inline parameterized statement through the shared db helper. Many of them treat a -1 or false
 * result as failure and take the message from db.LastError. Methods that change an article create
 * an LMSynchronizedItem before the write and call its Synchronize method only after the write
 * succeeds, so a failed write is not passed on. Many operations also depend on the current
 * warehouse (Magazyny.AktualnyMagazyn) and on flags in Ustawienia.
 */
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Synchronization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlClient;


namespace magazyn.Logika.DAO
{
    public class ArticlesDAO: BaseDAO
    {
        /// <summary>
        /// Table name returned by GetTableName. The base class helpers such as SelectBool and
        /// Update(itemID, column, value) use it to address rows.
        /// </summary>
        private const string Towar = "dbo.Towar";
        /// <summary>
        /// Key column returned by GetIDColumnName. Delete also passes it to DedicatedColumnHelper
        /// to find the article's attachments.
        /// </summary>
        private const string IDTowaru = "IDTowaru";        

        /// <summary>
        /// Backing field for Instance. It is created on the first read of Instance and reused after
        /// that.
        /// </summary>
        static ArticlesDAO m_instance = null; 
        public static ArticlesDAO Instance 
        { 
            get 
            { 
                if ( m_instance == null)              
                    m_instance = new ArticlesDAO();
     
                return m_instance;
            } 
        }

        protected override string GetTableName()
        {
            return Towar;
        }

        protected override string GetIDColumnName()
        {
            return IDTowaru;
        }

        /// <summary>
        /// Zwraca nazwę przekazanego towaru
        /// </summary>
        public string GetArticleNameC(SqlConnection conn, int articleID)
        {
            // The conn argument is not passed on here. db.SqlString runs the script with only the
            // article ID as a parameter.
            return db.SqlString("Towar.Nazwa.sql", new SqlParameter("@IDTowaru", articleID));
        }

        /// <summary>
        /// Zwraca nazwę przekazanego towaru
        /// </summary>
        public string GetArticleName(int articleID)
        {
            // Opens a connection for the duration of the call and disposes it when GetArticleNameC
            // returns.
            using (var conn = db.GetConnection())
                return GetArticleNameC(conn, articleID);
        }

        /// <summary>
        /// Zwraca jednostkę miary przekazanego towaru
        /// </summary>
        public string GetArticleUnit(int articleID)
        {
            return db.SqlString("Towar.Jednostka.sql", new SqlParameter("@IDTowaru", articleID));
        }

        /// <summary>
        /// Returns Unit of Measure ID for provided item
        /// </summary>
        /// <param name="articleID"></param>
        /// <returns></returns>
        public int GetArticleUnitID(int articleID)
        {
            // Returns the raw IDJednostkiMiary column. GetArticleUnit instead returns the unit
            // text from a script.
            return db.SqlIntQ("SELECT [IDJednostkiMiary] FROM [dbo].[Towar] WHERE [IDTowaru] = @ID", 
                new SqlParameter("@ID", articleID));
        }

        /// <summary>
        /// Usuwa towar
        /// </summary>
        public bool Delete(int articleID)
        {
            // Uses the strict mode, so a failed delete throws instead of returning false. The
            // article's material library is also deleted.
            return Delete(articleID, false, true);
        }

        /// <summary>
        /// Usuwa towar
        /// </summary>
        public bool Delete( int articleID, bool safe, bool deleteMaterialLib )
        {
            // The sync item is created before the row is deleted. SynchronizeDelete is only called
            // further down, once the delete has succeeded.
            var lm = new LMSynchronizedItem(articleID);

            // The attachment list is collected before the delete runs, while the article row still
            // exists. It is only cleaned up later if the delete succeeds.
            var importedFiles = DedicatedColumnHelper.GetAttachmentsForTable("Towar", IDTowaru, articleID);

            bool bOK = db.SqlNonQuery("Towar.Delete.sql", new SqlParameter("@IDTowaru", articleID),
                db.Par("@DeleteMaterialLibrary", deleteMaterialLib));
            
            // With safe = true a failure returns false to the caller. With safe = false it throws,
            // and the message includes db.LastError.
            if (!bOK && !safe)
                throw new Exception(T.R("Wystąpił problem podczas usuwania towaru. Komunikat z bazy danych") + ": [" + db.LastError + "]");

            // Unused attachments are removed only after a successful delete. A failed delete
            // leaves the files in place.
            if (bOK && importedFiles.Count > 0)
                DedicatedColumnHelper.DeleteUnusedAttachments(importedFiles);

            if (bOK)
                lm.SynchronizeDelete();

            return bOK;
        }

        /// <summary>
        /// Sprawdza czy towar składa się z innych towarów
        /// </summary>
        public bool IsProduct(int articleID)
        {
            return db.SqlBool("Towar.IsProduct.sql", new SqlParameter("@ArticleID", articleID)); 
        }

        /// <summary>
        /// Sprawdza czy towar jest usługą
        /// </summary>
        /// <returns>true jeśli towar jest usługą, false gdy jest towarem</returns>
        public bool IsService( int articleID )
        {
            return db.SqlBool("Towar.Usluga.sql", new SqlParameter("@IDTowaru", articleID));
        }

        public void SetService(int articleID, bool isService)
        {
            // Created before any change. SynchronizeEdit at the end runs only if every step below
            // succeeded without throwing.
            var lm = new LMSynchronizedItem(articleID);

            if( isService )
            {
                // An article with serial numbers cannot become a service. The check runs before
                // any dependency data is touched.
                if (SerialNumbersDAO.Instance.RequireSerials(articleID))
                {
                    var error = string.Format(T.R("Towaru {0} nie można zmienić na usługę gdyż towar ten ma przypisane numery seryjne."),
                        GetArticleName(articleID));

                    throw new LMLogicException(error);
                }

                // Turning the article into a service first clears its repair dependencies. The
                // Usluga flag is written only after this succeeds.
                if (!db.SqlNonQuery("Naprawa.ClearDependiencies.sql", new SqlParameter("@ItemID", articleID)))
                    throw new LMLogicException(db.LastError);
            }
            else // Zmiana usługi na towar
            {
                // The repairability script's result counts as a refusal only when it comes back as
                // a string. Any other result, including null or a number, lets the conversion
                // continue.
                if (db.SqlObject("Naprawa.IsArticleRepairable.sql", 
                    new SqlParameter("@ArticleID", articleID)) is string)
                {
                    var error = string.Format(T.R("Usługi {0} nie można zmienić na towar - ilość wydań przekracza ilość dostarczaną."),
                    GetArticleName(articleID));

                    throw new LMLogicException(error);
                }

                // When turning a service back into an article, dependencies are rebuilt before the
                // flag changes. RebuildDependiencies sets db.LastError even in its own refusal
                // case, so the message thrown here always comes from db.LastError.
                if (!RebuildDependiencies(articleID))
                    throw new LMLogicException(db.LastError);
            }

            // The flag write comes last. If an earlier check throws, Usluga keeps its old value.
            if( !db.SqlNonQueryQ("UPDATE dbo.Towar SET Usluga = @Service WHERE IDTowaru = @ID",
                new SqlParameter("@ID", articleID), new SqlParameter("@Service", isService)) )
                throw new LMLogicException(db.LastError);
            
            lm.SynchronizeEdit("syncItem");
        }

        public bool RebuildDependiencies(int itemID)
        {
            // Items that require serial numbers are refused. The method writes its own message
            // into db.LastError and returns false instead of throwing, so callers can report every
            // failure of this method the same way.
            if(SerialNumbersDAO.Instance.RequireSerials(itemID))
            {
                db.LastError = T.R("Nie można przebudowywać zależności dla towarów które obsługują numery seryjne");
                return false;
            }

            return db.SqlNonQuery("Naprawa.RebuildDependiencies.sql", new SqlParameter("@IDTowaru", itemID));
        }

        /// <summary>
        /// Zwraca Barcode. Jeżeli towar nie ma kodu kreskowego zwraca null.
        /// </summary>
        public string GetBarcode(int articleID)
        {
            // An article with a NULL barcode yields a non-string value from the query, which the
            // check below turns into null.
            object result = db.SqlObjectQ("SELECT KodKreskowy FROM Towar WHERE IDTowaru = @ArticleID",
                new SqlParameter("@ArticleID", articleID));

            if (result is string)
                return (string) result;
            else
                return null;

        }

        /// <summary>
        /// Wyszukuje towar po kodzie
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public int FindByBarcode(string barcode)
        {
            // Surrounding spaces are removed before searching. A string of only spaces becomes
            // empty and returns -1 without a query.
            barcode = barcode.Trim();
            if (string.IsNullOrEmpty(barcode))
                return -1;

            // The search is limited to the current warehouse, so an article in another warehouse
            // with the same code is not found.
            return db.SqlInt("Towar.ZnajdzPoKodzie.sql", new SqlParameter("@Kod", barcode),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
        }

        public string GetMeasure(int id)
        {
            // Runs the same script as GetArticleUnit and returns the same unit text.
            return db.SqlString("Towar.Jednostka.sql", new SqlParameter("@IDTowaru", id)); 
        }

        public Article GetArticle(int id)
        {
            using (var conn = db.GetConnection())
                return GetArticleC(conn, id);
        }

        public Article GetArticleC(SqlConnection conn, int id)
        {
            Article item = null;

            // Reads the main article row on the supplied connection. If no row is found, item
            // stays null and the method returns null without loading prices.
            using (var dbR = new dbReader(conn, dbReaderTypes.FileWithQuery, "Towar.Select.sql",
                new SqlParameter("@IDTowaru", id)))
            {
                if (dbR.Read())
                {
                    item = new Article();
                    item.ID = id;
                    item.Name = dbR.Column("Nazwa");
                    item.Barcode = dbR.Column("KodKreskowy");
                    item.UnitID = dbR.ColumnInt("IDJednostkiMiary");
                    item.InitialPrice = dbR.ColumnDec("CenaPoczatkowa");
                    item.DefaultSellPrice = dbR.ColumnDec("CenaSprzedazy");
                    item.PurchasePrice = dbR.ColumnDec("CenaZakupu");
                    item.DefaultVatRate = dbR.ColumnInt("IDVatRate");
                    item.Margin = dbR.ColumnDec("DomyslnaMarza");
                    item.WarehouseID = dbR.ColumnInt("IDMagazynu");
                    item.InitialAmount = dbR.ColumnDec("StanPoczatkowy");
                    item.IsService = dbR.ColumnBool("Usluga");
                    item.IsArchive = dbR.ColumnBool("Archiwalny");
                    item.IsProduct = dbR.ColumnBool("Produkt");

                    // In this row, -1 stands for "no initial amount" and is shown as 0. For
                    // example, a stored -1 gives InitialAmount 0, while a stored 5 stays 5.
                    if (item.InitialAmount == -1)
                        item.InitialAmount = 0;

                    item.MinSellPrice = dbR.ColumnDec("MinimalnaCenaSprzedazy");
                    // MinimalnaCenaSprzedazy follows the same rule: -1 becomes 0 and any other
                    // value is kept.
                    if (item.MinSellPrice == -1)
                        item.MinSellPrice = 0;

                    item.MinStock = dbR.ColumnDec("StanMinimalny", 0);
                    item.MaxStock = dbR.ColumnDec("StanMaksymalny", 0);
                    item.GroupID = dbR.ColumnInt("IDGrupyTowarow");
                    item.ContainerID = dbR.ColumnInt("IDOpakowania");
                    item.SupplierID = dbR.ColumnInt("IDDostawcy");

                    // The rental, blocking and serial-number columns are read only when the
                    // script's result set contains them. If they are absent, those properties keep
                    // the defaults set by Article.
                    if (dbR.ContainsColumn("RentPriceNet"))
                    {
                        item.RentPriceNet = dbR.ColumnDec("RentPriceNet", 0);
                        item.RentPriceGross = dbR.ColumnDec("RentPriceGross", 0);
                        item.RentUnitID = dbR.ColumnInt("RentUnitID");

                        item.RentDepositNet = dbR.ColumnDec("RentDepositNet", 0);
                        item.RentDepositGross = dbR.ColumnDec("RentDepositGross", 0);
                    }

                    if (dbR.ContainsColumn("AllowItemBlocking"))
                    {
                        item.AllowBlocking = dbR.ColumnBool("AllowItemBlocking");
                    }

                    if (dbR.ContainsColumn("UseSerialNumbers"))
                        item.UseSerialNumbers = dbR.ColumnBool("UseSerialNumbers");
                }
            }

            if (item != null)
            {
                // load item prices:
                using (var dbR = new dbReader(dbReaderTypes.Query, "SELECT * FROM dbo.ItemPrices WHERE IDItem = @ID", 
                    db.Par("@ID", id)))
                {
                    while (dbR.Read())
                    {
                        int currID = dbR.ColumnInt("IDCurrency");

                        // If the table held two rows with the same IDCurrency, the later row would
                        // win, because the indexer assigns rather than adds.
                        item.CurrencyToPurchasePrice[currID] = dbR.ColumnDec("PurchasePrice", 0);
                        item.CurrencyToSellPrice[currID] = dbR.ColumnDec("SellPrice", 0);
                    }
                }
            }

            return item;
        }

        public int GetArticleWarehouseID( int itemID )
        {
            int warehouseID = db.SqlInt("Towar.IDMagazynu.sql", new SqlParameter("@IDTowaru", itemID));
            // A -1 from the script means the warehouse could not be read. It is raised as an
            // exception carrying db.LastError, so callers such as OnStock never get -1.
            if (warehouseID == -1)
                throw new Exception(db.LastError);

            return warehouseID;
        }

        public decimal OnStock( int id, DateTime date )
        {
            int wrhID = GetArticleWarehouseID( id );

            // Gets the quantity on stock up to the given date in the article's own warehouse, not
            // in the current warehouse.
            decimal onStock = db.SqlDec("Towar.IloscTowaru.sql",
                new SqlParameter("@IDTowaru", id),
                new SqlParameter("@IDMagazynu", wrhID),
                new SqlParameter("@DataMax", date));

            return onStock;
        }

        public int GetDefaultExpireDays( int id )
        {
            return db.SqlIntQ("SELECT OkresPrzydatnosci FROM Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", id));
        }

        /// <summary>
        /// Zwraca ID utowrzonego dokumentu
        /// </summary>
        internal int IterateInitialStock(int itemID, DateTime expireDate, string lotNr)
        {
            // Creates the initial-stock document for the current user and the current warehouse.
            // db.ThrowIf wraps the script's result, and the new document's ID is returned.
            return db.ThrowIf(db.SqlInt("Towar.IterateStanPoczatkowy.sql", 
                db.Par("@ItemID", itemID), 
                db.Par("@UserID", Ustawienia.IdUzytkownika),
                db.Par("@LotNr", lotNr.Nullable()),
                db.Par("@ValidityDate", expireDate.Nullable()),
                db.Par("@WrhID", Magazyny.AktualnyMagazyn.Id)));
        }

        internal int CreateCopy(int srcID, bool copyMaterialLib )
        {
            string newBarcode = "";
            // A new barcode is generated only when the source's barcode is something other than
            // the empty string. It uses the source's product flag and group, so the copy does not
            // reuse the source's code.
            if (GetBarcode(srcID) != "")
            {
                newBarcode = GenerateBarcode(IsProduct(srcID) ? Trilean.True : Trilean.False, 
                    GetArticleGroupID(srcID));
            }

            // The copy is created in the current warehouse. A -1 result raises db.LastError before
            // the barcode is written.
            int itemID = CreateCopyInWarehouse(srcID, Magazyny.AktualnyMagazyn.Id);
            if (itemID == -1)
                throw new Exception(db.LastError);                

            var item = new LMSynchronizedItem(itemID);
            

            // This overwrites the barcode that the copy script gave the new row. When no barcode
            // was generated, the empty string is stored.
            Update("KodKreskowy", itemID, newBarcode);

            var syncItem = item;
            syncItem.SynchronizeEdit("KodKreskowy");

            // kopiujemy bibliotekę materiałów:
            if(copyMaterialLib)
            {
                // CreateCopyInWarehouse has already linked a library to the copy. This block
                // replaces that link with a further copy of the source library when
                // copyMaterialLib is set.
                int materialLibID = ArticlesDAO.Instance.GetMaterialLibID(srcID);
                if( LibraryDAO.Instance.Exists(materialLibID) )
                {
                    string newName = LibraryDAO.Instance.GetName(materialLibID); // nowa nazwa biblioteki, dopasowujemy ją do ew. tego czy towar jest inny
                    // When the source article is in the current warehouse, the copied library gets
                    // "_" plus four random characters added to its name. For example, a library
                    // named Steel becomes "Steel_" followed by four characters.
                    if (ArticlesDAO.Instance.GetArticleWarehouseID(srcID) == Magazyny.AktualnyMagazyn.Id)
                        newName = newName + "_" + Str.RandStr(4);

                    materialLibID = LibraryDAO.Instance.CreateCopy(materialLibID, newName, Magazyny.AktualnyMagazyn.Id, false);
                    // The copy now points to the newly copied library and no longer to the one
                    // linked by CreateCopyInWarehouse.
                    ArticlesDAO.Instance.SetMaterialLibID(itemID, materialLibID);
                }
            }

            return itemID;
        }

        internal int CreateCopyInWarehouse(int srcItemID, int warehouseID)
        {
            int itemID = db.SqlInt("Towar.KopiujTowar.sql", new SqlParameter("@IDStaregoTowaru", srcItemID),
                new SqlParameter("@IDMagazynuDocelowego", warehouseID));

            // SynchronizeAdd is called only when the copy script returned a real ID and not -1.
            if (itemID != -1)
            {
                var item = new LMSynchronizedItem();
                item.SynchronizeAdd(itemID);
            }

            int materialLibID = ArticlesDAO.Instance.GetMaterialLibID(srcItemID);
            // When the source is linked to an existing library, the copy is linked as well. The
            // library is shared if the copy stays in the source's warehouse, and copied under the
            // same name into the target warehouse if it does not.
            if( LibraryDAO.Instance.Exists(materialLibID) )
            {
                // w przypadku gdy dowiązywane do towaru biblioteki materiały są z innego magazynu niż towar (np. to inny magazyn)
                if (ArticlesDAO.Instance.GetArticleWarehouseID(srcItemID) != warehouseID)
                    materialLibID = LibraryDAO.Instance.CreateCopy(materialLibID, LibraryDAO.Instance.GetName(materialLibID), warehouseID,
                        false);

                ArticlesDAO.Instance.SetMaterialLibID(itemID, materialLibID);
            }

            return itemID;
        }

        internal void CopyItemFields(int srcItemID, int dstItemID, int warehouseID)
        {
            // Copies field values from one existing article to another, with the target warehouse
            // passed to the script. On failure, db.LastError goes to ThrowLMExceptionSoft.
            if(!db.SqlNonQuery("Towar.CopyFields.sql",
                new SqlParameter("@SrcItemID", srcItemID),
                new SqlParameter("@DstItemID", dstItemID),
                new SqlParameter("@DstMagID", warehouseID)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        public List<string> GetDocumentNamesForArticle(int articleID)
        {
            List<string> docs = new List<string>();

            // Collects the Number column of each document that the script returns for this
            // article, in the order the script returns them.
            using( var dbR = new dbReader("Towar.DocsWithItem.sql", new SqlParameter("@ItemID", articleID)))
            {
                while(dbR.Read())
                {
                    docs.Add( dbR.Column("Number") );
                }
            }

            return docs;
        }

        internal bool ExistsWithName(string itemName, int warehouseID)
        {
            // Trilean.Unset passes the service flag without a filter value, so names are matched
            // whether the article is a service or not.
            return ExistsWithName(itemName, warehouseID, Trilean.Unset);
        }

        internal bool ExistsWithName(string itemName, int warehouseID, Trilean isService)
        {
            // Returns true only when the script returns exactly 1. Any other value, including -1,
            // gives false.
            return db.SqlInt("Towar.ExistsWithName.sql", new SqlParameter("@IdMagazynu", warehouseID),
                new SqlParameter("@Nazwa", itemName),
                new SqlParameter("@IsService", isService.Nullable())) == 1;
        }

        internal bool ExistsProductsForItem(int itemID)
        {
            int val = db.SqlInt("ElementuRuchuMagazynowego.ExistProductsForItemID.sql",
                new SqlParameter("@ItemID", itemID));

            // -1 is raised as an exception. Only 1 means products exist, and any other value gives
            // false.
            if( val == -1)
                throw new Exception(db.LastError);

            return (val == 1);
        }

        internal int GetItemIdInWarehouse(int itemID, int magID)
        {
            return GetItemIdInWarehouse(itemID, magID, false);
        }

        internal int GetItemIdInWarehouse(int itemID, int magID, bool includeArchive)
        {
            string pth;
            // The choice of script decides whether archived articles can be matched in the target
            // warehouse. The overload without that flag passes false.
            if( includeArchive )
                pth = "Towar.SprawdzCzyIstniejeIncArchive.sql";
            else
                pth = "Towar.SprawdzCzyIstnieje.sql";

            return db.SqlInt(pth, new SqlParameter("@IDStaregoTowaru", itemID),
                new SqlParameter("@IDMagazynuDocelowego", magID));
        }

        internal bool CanJoinItems(List<int> items, out string columnName, out List<string> monitColumnsDiff)
        {
            columnName = "";
            monitColumnsDiff = new List<string>();

            // An empty list passes the check without any query.
            if (items.Count == 0)
                return true;

            // lista kolumn, do których towary muszą mieć taką samą wartość
            Tuple<string, string, bool>[] cols = new Tuple<string, string, bool>[]{
                new Tuple<string, string, bool>( "Produkt", T.R("Produkt"), true ),
                    new Tuple<string, string, bool>( "Usluga", T.R("Usługa"), true ),
                    new Tuple<string, string, bool>( "Archiwalny", T.R("Archiwalny"), true ),
                    new Tuple<string, string, bool>( "IDJednostkiMiary", T.R("Jednostka miary"), true ),
                    new Tuple<string, string, bool>( "IDMagazynu", T.R("Magazyn"), true ),
                    new Tuple<string, string, bool>( "IDVatRate", T.R("Stawka VAT"), false ),
            new Tuple<string, string, bool>( "RentUnitID", T.R("Jednostka wypożyczenia"), false ),
            };

            // @Items is replaced by the comma-joined IDs before the loop. For example, [5, 8]
            // becomes "5,8". In each pass, @Column is then replaced by one column name.
            string query = db.R("Towar.VerifyJoinItems.sql").Replace("@Items", ListHelper.ToString(items, ","));

            foreach (var e in cols)
            {
                int val = db.SqlIntQ(query.Replace("@Column", e.Item1));
                if (val == -1)
                    throw new Exception(db.LastError);

                // A result above 1 means the items differ in that column. For a blocking column,
                // its label goes to columnName and the method returns false at once. For a
                // warning-only column, the label is added to monitColumnsDiff and the loop goes
                // on. For example, if only IDVatRate differs, the method returns true and the list
                // holds the "Stawka VAT" label.
                if (val > 1)
                {
                    if (e.Item3)
                    {
                        columnName = e.Item2;
                        return false;
                    }
                    else
                        monitColumnsDiff.Add(e.Item2);
                }
            }

            return true;
        }

        /// <summary>
        /// Zwraca ID towaru o podanej wartości w podanej kolumnie w podanym magazynie
        /// </summary>
        /// <returns></returns>
        internal int CustomItemIdentification(string column, string identVal, int warehouseID)
        {
            // column is placed into the statement text as given, while the value and the warehouse
            // are passed as parameters. TOP 1 returns only one ID even if several articles match.
            return db.SqlIntQ("SELECT TOP 1 IDTowaru FROM Towar WHERE " + column + " = @Val AND IDMagazynu = @MagID", 
                db.Par("@Val", identVal), db.Par("@MagID", warehouseID));
        }

        internal void JoinItems(int srcItemID, int dstItemID)
        {            
            if(!db.SqlNonQueryQ("EXECUTE dbo.JoinItems @SrcItemID, @DstItemID",
                new SqlParameter( "@SrcItemID", srcItemID ),
                new SqlParameter("@DstItemID", dstItemID )))
            {
                // Error codes 10 and 11 from the JoinItems procedure are turned into translated
                // messages about composite articles. Any other failure is raised with
                // db.LastError.
                if (db.LastErrorCode == 10)
                    throw new Exception(T.R("Nie można łączyć towarów należących do tego samego towaru złożonego."));
                else if (db.LastErrorCode == 11)
                    throw new Exception(T.R("Nie można łączyć towarów z których jeden jest towarem złożonym, a drugi jego składową."));
                else
                    throw new Exception(db.LastError);                
            }

            // The join itself is not passed to LMSynchronizedItem. Instead, the synchronization
            // helper is told that an operation ran outside synchronization.
            SynchronizationHelper.Instance.NotifyNotSynchronizedOperation();
        }

        internal void SetArticleName(int itemID, string name)
        {
            // Created before the rename. SynchronizeEdit for Nazwa runs only if the update did not
            // throw.
            LMSynchronizedItem lm = new LMSynchronizedItem(itemID);

            if( !db.SqlNonQueryQ("UPDATE Towar SET Nazwa = @Name WHERE IDTowaru = @ID",
                new SqlParameter( "@Name", name ),
                new SqlParameter( "@ID", itemID ) ))
            {
                throw new Exception(db.LastError);
            }

            lm.SynchronizeEdit("Nazwa");
        }

        internal bool IsArchive(int id)
        {
            return db.SqlBoolQ("SELECT Archiwalny FROM Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", id));
        }

        internal bool BlockProductPriceCalculation(int id)
        {
            // Reads the flag through the base helper, using this class's table and key column.
            return SelectBool(GetTableName(), "BlockProductPriceCalculation", GetIDColumnName(), id);
        }

        internal int AddArticle(string name, string barcode, bool isService)
        {
            // This overload always uses the default unit of measure and the current warehouse. A
            // -1 from the insert script is raised as an exception.
            int defUnit = UnitOfMeasureDAO.Instance.GetDefaultUnitID();

            int id = db.SqlInt("Towar.Insert.sql", new SqlParameter("@Nazwa", name), 
                new SqlParameter("@KodKreskowy", barcode), 
                new SqlParameter("@IDJednostkiMiary", defUnit),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@Usluga", isService));

            if (id == -1)
                throw new Exception(db.LastError);

            var item = new LMSynchronizedItem();
            // The parameterless sync item is used for new rows, because the ID is only known after
            // the insert and is passed to SynchronizeAdd.
            item.SynchronizeAdd(id);

            return id;
        }

        internal int AddArticle(string name, string barcode, int unitID, int groupID)
        {
            // The chain of overloads ends in the six-argument version. It fills in the current
            // warehouse and then isProduct = false.
            return AddArticle(name, barcode, unitID, groupID, Magazyny.AktualnyMagazyn.Id);
        }

        internal int AddArticle(string name, string barcode, int unitID, int groupID, int warehouseID)
        {
            return AddArticle(name, barcode, unitID, groupID, false, warehouseID);
        }

        internal int AddArticle(string name, string barcode, int unitID, int groupID, bool isProduct, int warehouseID)
        {
            // Name, barcode and group pass through Nullable before they are sent. Unit and
            // warehouse are sent as given.
            int id = db.SqlInt("Towar.Insert2.sql",
                new SqlParameter("@Nazwa", name.Nullable()),
                new SqlParameter("@KodKreskowy", barcode.Nullable()),
                new SqlParameter("@IDJednostkiMiary", unitID),
                new SqlParameter("@IDMagazynu", warehouseID),
                new SqlParameter("@GroupID", groupID.Nullable()),
                db.Par("@IsProduct", isProduct)
                );

            if (id == -1)
                throw new Exception(db.LastError);

            var item = new LMSynchronizedItem();
            item.SynchronizeAdd(id);

            return id;
        }

        internal string GenerateBarcode()
        {
            return GenerateBarcode(Trilean.Unset);
        }

        internal string GenerateBarcode(Trilean isProduct)
        {
            return GenerateBarcode(isProduct, -1);
        }

        internal string GenerateBarcode(Trilean isProduct, int groupID)
        {
            SqlParameter prod;
            // Unset always sends NULL. True or False is sent as its integer value only when
            // GenerateSeparateBarcodesForProducts is enabled; otherwise it is sent as NULL as
            // well.
            if( isProduct == Trilean.Unset )
                prod = new SqlParameter("@IsProduct", System.DBNull.Value);
            else
                prod = db.Par("@IsProduct", Ustawienia.GenerateSeparateBarcodesForProducts ? (object)(int)isProduct : System.DBNull.Value);

            string globalPattern = null;
            // A configured length of -1 means no global pattern. Any other length n builds a
            // pattern of n underscores; for example, 8 gives "________".
            if (Ustawienia.ItemBarcodeGeneratedLength != -1)
                globalPattern = new string('_', Ustawienia.ItemBarcodeGeneratedLength);

            // Both branches run the same script and differ only in the @GlobalPattern value: NULL,
            // or the underscore pattern.
            if (globalPattern == null)
                return db.SqlString("Towar.GenerujKodKreskowy.sql",
                    prod,
                    new SqlParameter("@GroupID", groupID),
                    db.Par("@GlobalPattern", System.DBNull.Value));
            else
                return db.SqlString("Towar.GenerujKodKreskowy.sql",
                    prod,
                    new SqlParameter("@GroupID", groupID),
                    new SqlParameter("@GlobalPattern", globalPattern.Nullable()));
            
        }

        internal int FindItem(string name, string barcode, int unitID, int warehouseID)
        {
            // Needs an exact match on name, barcode, unit and warehouse. It has no TOP 1, unlike
            // the three-argument FindItem.
            return db.SqlIntQ("SELECT IDTowaru FROM Towar WHERE Nazwa = @Name AND KodKreskowy = @Barcode AND IDJednostkiMiary = @UnitID AND IDMagazynu = @MagID",
                new SqlParameter("@Name", name), new SqlParameter("@Barcode", barcode), 
                new SqlParameter("@UnitID", unitID), new SqlParameter("@MagID", warehouseID));
        }

        internal int FindItem(string name, int unitID, int warehouseID)
        {
            return db.SqlIntQ("SELECT IDTowaru FROM Towar WHERE Nazwa = @Name AND IDJednostkiMiary = @UnitID AND IDMagazynu = @MagID",
                new SqlParameter("@Name", name), new SqlParameter("@UnitID", unitID), new SqlParameter("@MagID", warehouseID));
        }

        internal int FindItem(string name, string barcode, int warehouseID)
        {
            int id = -1;
            // The combined name-and-barcode search runs only when both are non-empty.
            if ( !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(barcode))
            {
                id = db.SqlIntQ("SELECT TOP 1 IDTowaru FROM Towar WHERE Nazwa = @Name AND KodKreskowy = @Barcode AND IDMagazynu = @MagID",
                    new SqlParameter("@Name", name), new SqlParameter("@Barcode", barcode), new SqlParameter("@MagID", warehouseID));
            }

            // szukanie po samej nazwie
            if(id == -1 && string.IsNullOrEmpty(barcode) )
            {
                id = db.SqlIntQ("SELECT TOP 1 IDTowaru FROM Towar WHERE Nazwa = @Name AND IDMagazynu = @MagID",
                    new SqlParameter("@Name", name), new SqlParameter("@MagID", warehouseID));
            }
            // szukanie po samym kodzie
            if(id == -1 && string.IsNullOrEmpty(name) )
            {
                id = db.SqlIntQ("SELECT TOP 1 IDTowaru FROM Towar WHERE KodKreskowy = @Barcode AND IDMagazynu = @MagID",
                    new SqlParameter("@Barcode", barcode), new SqlParameter("@MagID", warehouseID));
            }

            return id;
        }

        internal int FindItem(string name, string barcode, int unitID, int warehouseID, int groupID)
        {
            // A groupID of -1 means the group is ignored. Otherwise ISNULL maps a missing group to
            // 0, so a groupID of 0 finds articles that have no group.
            if (groupID == -1)
                return FindItem(name, barcode, unitID, warehouseID);
            else
                return db.SqlIntQ("SELECT IDTowaru FROM Towar WHERE Nazwa = @Name AND KodKreskowy = @Barcode AND IDJednostkiMiary = @UnitID AND ISNULL(IDGrupyTowarow, 0) = @GroupID AND IDMagazynu = @MagID",
                    new SqlParameter("@Name", name), new SqlParameter("@Barcode", barcode), 
                    new SqlParameter("@UnitID", unitID), new SqlParameter("@GroupID", groupID), new SqlParameter("@MagID", warehouseID));                    
        }

        internal int FindItemEx(string name, Trilean isService, int warehouseID)
        {
            // Only the name, the service flag and the warehouse are used. Barcode and unit are
            // passed as null and the product flag as Unset.
            return FindItemEx(name, null, null, Trilean.Unset, isService, warehouseID);
        }

        internal int FindItemEx(string name, string barcode, string unit, Trilean isProduct, Trilean isService, int warehouseID)
        {
            // Every optional criterion passes through Nullable before it reaches
            // Towar.FindItemEx.sql.
            return db.SqlInt("Towar.FindItemEx.sql",
                db.Par("@Name", name.Nullable()),
                db.Par("@Barcode", barcode.Nullable()),
                db.Par("@Unit", unit.Nullable()),
                db.Par("@IsProduct", isProduct.Nullable()),
                db.Par("@IsService", isService.Nullable()),
                db.Par("@WarehouseID", warehouseID));
        }

        public override object GetColumnValue(int id, string column)
        {
            // Both the column name and the ID are placed straight into the statement text. The raw
            // object is returned without conversion.
            return db.SqlObjectQ("SELECT " + column + " FROM Towar WHERE IDTowaru = " + id);
        }

        /// <summary>
        /// Zwraca wartość dla podanej kolumny z tabeli towarów. Dla kolumn innych niż stringi oraz gdy nie uda się odczytać wartości zwraca pusty ciąg
        /// </summary>
        internal string GetColumnValueAsString(int id, string column)
        {
            // Any non-string result, such as a number, a date or DBNull, becomes the empty string.
            // For example, asking for an integer column returns "".
            var v = GetColumnValue( id, column );
            if (v is string)
                return (string)v;

            return "";
        }

        internal int GetVateRateID(int itemID)
        {
            // Forwards to VatHelper and does not read IDVatRate directly, unlike SetVateRateID,
            // which writes that column.
            return VatHelper.Instance.GetItemDefaultVatRateID(itemID);
        }

        internal void SetVateRateID(int itemID, int rateID)
        {
            LMSynchronizedItem lm = new LMSynchronizedItem(itemID);

            if( !db.SqlNonQueryQ("UPDATE Towar SET IDVatRate = @RateID WHERE IDTowaru = @ItemID",
                new SqlParameter( "@RateID", rateID ),
                new SqlParameter( "@ItemID", itemID ) ))
            {
                throw new Exception(db.LastError);
            }

            lm.SynchronizeEdit("IDVatRate");
        }

        internal bool VerifyBarcodeUniqueness(string barcode, int warehouseID, int excludeItemID)
        {
            // Writes the article, the barcode and the warehouse to the trace output before the
            // check.
            Trace.TraceInformation("Weryfikacja unikalności kodu kreskowego. Towar: " + excludeItemID + ", kod: " + barcode + " magazyn " + warehouseID);

            // excludeItemID is sent as @ID, so the script can leave out the article being edited.
            // Only 1 means the barcode is unique, and -1 is reported through ThrowLMExceptionSoft.
            int v = db.SqlInt("Towar.VerifyBarcodeUniqueness.sql",
                new SqlParameter("@ID", excludeItemID),
                new SqlParameter("@Barcode", barcode),
                new SqlParameter("@MagID", warehouseID));

            if (v == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return v == 1;
        }

        internal bool Exists(int idTowaru)
        {
            using (var conn = db.GetConnection())
                return ExistsC(conn, idTowaru);
        }

        internal bool ExistsC(SqlConnection conn, int idTowaru)
        {
            // Runs the Exists script on the caller's connection. -1 is reported as an error, and
            // only 1 counts as existing.
            int res = db.SqlIntQC(conn, db.R("Towar.Exists.sql"), 
                new SqlParameter("@ID", idTowaru) );

            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return res == 1;
        }

        internal decimal GetMinStockThreshold( int itemID )
        {
            return db.SqlDec("Towar.StanMinimalny.sql", new SqlParameter("@IDTowaru", itemID));
        }

        /// <summary>
        /// Ustawia czy dany towar należy traktować jako produkt
        /// </summary>
        internal void SetProduct(int itemID, bool val)
        {
            // Uses the base Update(itemID, column, value). Its argument order differs from this
            // class's Update(column, id, value).
            Update( itemID, "Produkt", val );
        }

        internal void SetArchive(int itemID, bool isArchive)
        {
            if( !db.SqlNonQueryQ("UPDATE Towar SET Archiwalny = @Archive WHERE IDTowaru = @ID", new SqlParameter( "@ID", itemID),
                new SqlParameter( "@Archive", isArchive) ))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal int FindByNameInArchive(string itemName, int warehouseID)
        {
            // Matches only archived articles, and returns the first one found with this name in
            // the given warehouse.
            return db.SqlIntQ("SELECT TOP 1 IDTowaru FROM Towar WHERE Nazwa = @Name AND IDMagazynu = @MagID AND [Archiwalny] = 1", 
                new SqlParameter("@Name", itemName), new SqlParameter("@MagID", warehouseID));
        }

        internal void Update(string col, int id, object val)
        {
            // The column name is put into the statement inside square brackets, and the value is
            // passed as a parameter. No LMSynchronizedItem is involved, so callers such as
            // CreateCopy synchronize the change themselves.
            if( !db.SqlNonQueryQ("UPDATE Towar SET [" + col + "] = @Val WHERE IDTowaru = @ID", 
                new SqlParameter("@ID",id), new SqlParameter("@Val", val )))
            {
                ExceptionHelper.ThrowLMExceptionSoft( db.LastError );
            }
        }

        internal int GetArticleGroupID(int idTowaru)
        {
            // A missing group can come back as -1. GetArticleGroupName passes this ID on to
            // ItemGroupsDAO unchanged.
            return db.SqlIntQ("SELECT [IDGrupyTowarow] FROM Towar WHERE IDTowaru = @ID",
                new SqlParameter("@ID", idTowaru));
        }

        /// <summary>
        /// Zwraca nazwę grupy towaru or an empty string if no group assigned
        /// </summary>
        /// <param name="idTowaru"></param>
        /// <returns></returns>
        internal string GetArticleGroupName(int idTowaru)
        {
            return ItemGroupsDAO.Instance.GetGroupName(GetArticleGroupID(idTowaru));
        }

        internal int GetLocationTopStockOrRecent( int itemID, RRM docType )
        {
            // db.Pars takes parameter names and values as alternating arguments: @ID with itemID,
            // then @DocType with docType.
            return db.SqlInt("Towar.GetLocationTopStockOrRecent.sql", db.Pars("@ID", itemID, "@DocType", docType));
        }

        internal int GetDefaultRentalServiceName(int warehouseID)
        {
            // The rental service is looked up by this translated name in the given warehouse, and
            // its ID is returned. -1 is reported through ThrowLMExceptionSoft.
            string name = T.R("Opłata za wypożyczenie");

            int rentalServiceID = db.SqlInt("Towar.GetRentalService.sql", 
                new SqlParameter("@WarehouseID", warehouseID),
                new SqlParameter("@ItemName", name));

            if (rentalServiceID == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return rentalServiceID;
        }

        internal int GetMaterialLibID(int itemID)
        {
            return base.SelectInt("dbo.Towar", "IDMaterialLibrary", "IDTowaru", itemID);
        }

        internal void SetMaterialLibID(int itemID, int libID)
        {
            // The ID passes through Nullable before Update stores it in IDMaterialLibrary.
            Update( "IDMaterialLibrary", itemID, libID.Nullable() );
        }

        internal decimal GetMargin(int itemID)
        {
            return base.SelectDec("dbo.Towar", "DomyslnaMarza", "IDTowaru", itemID);
        }

        internal void AddPackaging(int elementID, int parentID)
        {
            // When the ObslugaOpakowan setting is off, the call does nothing and no query runs.
            if (!Ustawienia.ObslugaOpakowan)
                return;

            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.DodajOpakowanie.sql",
                new SqlParameter("@IDElementuRuchuMagazynowego", elementID),
                new SqlParameter("@IDRodzic", parentID.Nullable())))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal bool UseSerialNumbers(int itemID)
        {
            // When the global NumerySeryjne setting is off, every article reports false, whatever
            // its own column holds.
            if (!Ustawienia.NumerySeryjne)
                return false;

            return base.SelectBool("dbo.Towar", "UseSerialNumbers", "IDTowaru", itemID);
        }

        internal bool UseSerialNumbersC(SqlConnection conn, int itemID)
        {
            // Unlike UseSerialNumbers, this ignores the global setting. A NULL or any other
            // non-bool value gives false.
            object v = db.SqlObjectQC(conn, "SELECT UseSerialNumbers FROM Towar WHERE IDTowaru = @ID", db.Par("@ID", itemID));
            return v is bool && (bool)v;
        }

        internal void UpdateUseSerialNumbers(int itemID, bool useSN)
        {
            base.Update(itemID, "UseSerialNumbers", useSN);
        }

        internal void SaveItemPrices(int itemID, int currencyID, decimal purchasePrice, decimal sellPrice)
        {
            // Stores one currency's purchase and sell prices. GetArticleC reads these back into
            // CurrencyToPurchasePrice and CurrencyToSellPrice, keyed by currency ID.
            db.ThrowIf(db.SqlNonQuery("Towar.SaveItemPrices.sql",
                db.Pars("@ItemID", itemID,
                "@CurrID", currencyID,
                "@SellPrice", sellPrice.Nullable(),
                "@PurchasePrice", purchasePrice.Nullable())));
        }

        internal void ClearItemPrices(int itemID, Currency currency)
        {
            // Removes only the row for this item and this currency. Prices in other currencies
            // stay.
            db.ThrowIf(db.SqlNonQueryQ("DELETE FROM dbo.ItemPrices WHERE IDItem = @ID AND IDCurrency = @CurrID",
                db.Pars("@ID", itemID, "@CurrID", currency.ID)));
        }

        internal bool UpdateItemsOnPricesModeChanged(bool fromNetToGross)
        {
            // Runs the script with the direction of the change and returns its success flag
            // without throwing.
            return db.SqlNonQuery("Towar.UpdateItemsOnPricesModeChanged.sql", new SqlParameter("@FromNetToGross", fromNetToGross));
        }
    }
}
