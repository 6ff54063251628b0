/*
 * Reads and writes libraries (Biblioteka rows) and their elements (ElementBiblioteki rows) through
 * one shared instance. It runs named SQL scripts or inline queries through the db helper inherited
 * from BaseDAO. Elements load one at a time: GetLibraryElements reads only element IDs and calls
 * GetLibraryElement for each, which also pulls replacement article IDs for non-service articles.
 * The serial-number checks and the stock totals build on those element lists. Several calls treat
 * a -1 result as failure and raise db.LastError, either as a plain Exception or through
 * ExceptionHelper.ThrowLMExceptionSoft.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Libraries;
using static magazyn.Ustawienia;

namespace magazyn.Logika.DAO
{
    public class LibraryDAO : BaseDAO
    {
        #region Constructors
        /// <summary>
        /// Shared instance, created on the first read of Instance and reused after that.
        /// </summary>
        static LibraryDAO m_instance;
        #endregion

        #region Utilities
        /// <summary>
        /// These two overrides tell BaseDAO which table and key column this DAO works on, as used
        /// by inherited helpers such as Update in SetLibraryArchived.
        /// </summary>
        protected override string GetIDColumnName()
        {
            return "IDBiblioteki";
        }

        protected override string GetTableName()
        {
            return "Biblioteka";
        }

        public static LibraryDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new LibraryDAO();
                return m_instance;
            }
        }

        #endregion

        public List<LibraryElement> GetLibraryElements(int libraryID)
        {
            List<LibraryElement> result = new List<LibraryElement>();
            // The script only supplies element IDs. Each row then costs a second query in
            // GetLibraryElement, plus a replacements query for non-service articles, so a library
            // with n elements needs about 2n+1 round trips.
            using (dbReader reader = new dbReader("ElementBiblioteki.Elements.sql", new SqlParameter("@IDBiblioteki", libraryID)))
            {
                while (reader.Read())
                {
                    int elementID = reader.ColumnInt("IDElementuBiblioteki");
                    LibraryElement element = GetLibraryElement(elementID);
                    // An ID that the element list returned but Select1 cannot load is reported
                    // through the soft exception helper with that ID in the message.
                    if (element == null)
                        ExceptionHelper.ThrowLMExceptionSoft("No library element for ID: " + elementID);
                    result.Add(element);
                }
            }
            return result;
        }

        public String GetBarcode(int libraryID)
        {
            return db.SqlString("Biblioteka.Barcode.sql", new SqlParameter("@LibraryID", libraryID));
        }

        public int GetAvailableAmountInLocation(int libraryID, DateTime date, int locationID)
        {
            // Shares its script with GetAvailableAmount; only the location passed differs.
            return db.SqlInt("Biblioteka.AvailableAmount.sql", new SqlParameter("@LibraryID", libraryID), new SqlParameter("@Date", date), new SqlParameter("@LocationID", locationID));
        }

        public decimal GetAvailableAmountInWarehouse(int libraryID, DateTime date, int warehouseID)
        {
            decimal res = db.SqlDec("Biblioteka.AmountInWarehouse.sql", new SqlParameter("@LibID", libraryID), new SqlParameter("@Date", date), new SqlParameter("@MagID", warehouseID));
            // -1 is the failure marker from SqlDec; the message comes from db.LastError rather
            // than from this method.
            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return res;
        }

        public int GetAvailableAmount(int libraryID, DateTime date)
        {
            // Sends location 0 to the same script that GetAvailableAmountInLocation uses with a
            // real location ID.
            int locationID = 0;
            return db.SqlInt("Biblioteka.AvailableAmount.sql", new SqlParameter("@LibraryID", libraryID), new SqlParameter("@Date", date), new SqlParameter("@LocationID", locationID));
        }
        
        public int GetReservedAmount(int libraryID, DateTime date)
        {
            // Passes DateTime.MaxValue as the end date, which the three-argument overload turns
            // into a NULL end.
            return GetReservedAmount(libraryID, date, DateTime.MaxValue);
        }

        public int GetReservedAmount(int libraryID, DateTime date, DateTime endDate)
        {
            int locationID = 0;
            // An end date of DateTime.MaxValue is sent as DBNull, so the script receives NULL
            // instead of a concrete end; any other end date is passed through as given.
            return db.SqlInt("Biblioteka.ReservedAmount.sql", new SqlParameter("@LibraryID", libraryID), new SqlParameter("@Date", date), new SqlParameter("@EndDate", endDate == DateTime.MaxValue ? (object)DBNull.Value : endDate), new SqlParameter("@LocationID", locationID));
        }

        public decimal GetValue(int libraryID, decimal amount)
        {
            decimal price = db.SqlDec("Biblioteka.Price.sql", new SqlParameter("@LibID", libraryID));
            // The value is the unit price from Biblioteka.Price.sql times the amount given, for
            // example a price of 12.50 and an amount of 4 give 50.00.
            return price * amount;
        }
        
        public int FindByBarcode(string barcode)
        {
            return db.SqlInt("Biblioteka.FindByBarcode.sql", new SqlParameter("@Barcode", barcode));
        }

        public LibraryElement GetLibraryElement(int elementID)
        {
            using (dbReader reader = new dbReader("ElementBiblioteki.Select1.sql", new SqlParameter("@ElementID", elementID)))
            {
                // Only the first row is read; when no row comes back the method falls through and
                // returns null.
                if (reader.Read())
                {
                    LibraryElement element = new LibraryElement();
                    element.Amount = reader.ColumnDec("Ilosc");
                    element.ArticleID = reader.ColumnInt("IDTowaru");
                    element.ID = reader.ColumnInt("IDElementuBiblioteki");
                    element.LibraryID = reader.ColumnInt("IDBiblioteki");
                    element.Price = reader.ColumnDec("Cena", 0);
                    element.PurchasePrice = reader.ColumnDec("CenaZakupu");
                    // Replacements are loaded only for articles that art.IsService reports as not
                    // a service; for services the property keeps whatever LibraryElement sets by
                    // default.
                    if (!art.IsService(element.ArticleID))
                    {
                        element.Replacements = LibReplacementsDAO.Instance.GetReplacements(elementID);
                    }
                    return element;
                }
            }
            return null;
        }

        public void SaveLibraryElement(LibraryElement element)
        {
            int elementID = -1;
            // Service elements get a purchase price only when the IsGalbera setting is on;
            // otherwise PurchasePrice is not sent at all.
            if (Ustawienia.IsGalbera && ArticlesDAO.Instance.IsService(element.ArticleID))
            {
                elementID = db.SqlInt("ElementBiblioteki.SaveGalbera.sql",
                    new SqlParameter("@ElementID", element.ID),
                    new SqlParameter("@LibID", element.LibraryID),
                    new SqlParameter("@ArticleID", element.ArticleID),
                    new SqlParameter("@Amount", element.Amount),
                    new SqlParameter("@Price", element.Price),
                    new SqlParameter("@PurchasePrice", element.PurchasePrice)
                );
            }
            else
            {
                elementID = db.SqlInt("ElementBiblioteki.Save.sql", new SqlParameter("@ElementID", element.ID), new SqlParameter("@LibID", element.LibraryID), new SqlParameter("@ArticleID", element.ArticleID), new SqlParameter("@Amount", element.Amount), new SqlParameter("@Price", element.Price));
            }
            // -1 from either save script means failure. Any other value is the element's ID and is
            // written back into the object, so a newly inserted element carries its database ID
            // afterwards.
            if (elementID == -1)
                throw new Exception(db.LastError);
            element.ID = elementID;
        }

        public Library GetLibrary(int id)
        {
            // Loads only the header fields; prices are skipped and the date is the current time.
            return GetLibrary(id, false, DateTime.Now);
        }

        public Library GetLibrary(int id, bool loadPrices, DateTime date)
        {
            Library library = null;
            // The first reader fills the header fields. The library stays null when no row
            // matches, and the price query below is then skipped as well.
            using (dbReader reader = new dbReader("Biblioteka.Select1.sql", new SqlParameter("@LibID", id)))
            {
                if (reader.Read())
                {
                    library = new Library();
                    library.ID = reader.ColumnInt("IDBiblioteki");
                    library.Name = reader.Column("NazwaBiblioteki");
                    library.Code = reader.Column("KodBiblioteki"); // może być null
                    library.WarehouseID = reader.ColumnInt("IDMagazynu");
                    library.LocationID = reader.ColumnInt("IDWarehouseLocation");
                }
            }

            if (library != null && loadPrices)
            {
                // The default rate is always sent as 0.
                decimal defRate = 0m;
                // Sell prices are asked to be calculated only when CenaBranaZKartoteki is off, and
                // @MagIsNetto is true only when PricesMode is Netto.
                using (dbReader reader = new dbReader("Biblioteka.Prices.sql",
                    new SqlParameter("@LibID", id),
                    new SqlParameter("@Date", date),
                    new SqlParameter("@CalculateSellPrice", !Ustawienia.CenaBranaZKartoteki),
                    new SqlParameter("@MagIsNetto", Ustawienia.PricesMode == PricesModes.Netto),
                    new SqlParameter("@DefaultRate", defRate)))
                {
                    // If the price script returns no row, the four price properties keep their
                    // default values.
                    if ( reader.Read() ) {
                        library.PurchaceGrossPrice = reader.ColumnDec( "CenaZakupuBrutto" );
                        library.PurchaceNetPrice = reader.ColumnDec( "CenaZakupuNetto" );
						library.SellNetPrice = reader.ColumnDec( "CenaSprzedazyNetto" );
                        library.SellGrossPrice = reader.ColumnDec( "CenaSprzedazyBrutto" );
                    }
                }
            }
            return library;
        }

        internal void SetLibraryArchived(int id, bool isSet)
        {
            // Archiving is a single column update through the inherited Update helper, keyed by
            // this DAO's ID column.
            Update(id, "Archiwum", isSet);
        }

        public int SaveLibrary(Library lib)
        {
            // lib.ID is sent with the other fields. Unlike SaveLibraryElement, the resulting ID is
            // only returned and is not written back into lib.
            int id = db.SqlInt("Biblioteka.Save.sql",
                new SqlParameter("@Name", lib.Name),
                new SqlParameter("@Code", lib.Code),
                new SqlParameter("@MagID", lib.WarehouseID),
                new SqlParameter("@LibID", lib.ID),
                new SqlParameter("@LocationID", lib.LocationID.Nullable()));
            if (id == -1)
                throw new Exception(db.LastError);
            return id;
        }

        public void DeleteLibrary(int id)
        {
            if (!db.SqlNonQuery("Biblioteka.Delete.sql", new SqlParameter("@IDBiblioteki", id)))
                throw new Exception(db.LastError);
        }

        public bool IsDuplicate(LibraryElement element)
        {
            // Only a result of exactly 1 counts as a duplicate; 0, -1 or any other value give
            // false.
            if (db.SqlInt("ElementBiblioteki.IsDuplicate.sql", new SqlParameter("@ArticleID", element.ArticleID), new SqlParameter("@LibID", element.LibraryID), new SqlParameter("@ElementID", element.ID)) == 1)
                return true;
            else
                return false;
        }

        internal decimal GetLibraryValue(int libraryID)
        {
            return db.SqlDec("ElementBiblioteki.LibraryValue.sql", new SqlParameter("@ID", libraryID));
        }

        public int CreateCopy(int srcLibID, String newName, int dstWarehouseID, bool overwrite)
        {
            int result = 0;
            // The output parameter is seeded with 0 and marked InputOutput so the script can write
            // the new library's ID back into it.
            var p = new SqlParameter("@NewLibID", result);
            p.Direction = System.Data.ParameterDirection.InputOutput;
            if (!db.SqlNonQuery("Biblioteka.CreateCopy.sql",
                new SqlParameter("@SrcLibID", srcLibID),
                new SqlParameter("@Name", newName),
                new SqlParameter("@DstWarehouseID", dstWarehouseID),
                new SqlParameter("@Overwrite", overwrite),
                p
                ))
            {
                throw new Exception(db.LastError);
            }
            // After the script runs, the new ID is read from p.Value. Anything that is not an int,
            // such as DBNull, is treated as failure and reported with db.LastError.
            if (p.Value is int)
                return (int)p.Value;
            throw new Exception(db.LastError);
        }

        internal bool ExistsWithName(int libID, string name, int magID)
        {
            var r = db.SqlInt("Biblioteka.ExistsWithName.sql",
                new SqlParameter("@Name", name),
                new SqlParameter("@ID", libID),
                new SqlParameter("@MagID", magID));
            // The three Exists checks share one rule: -1 throws with db.LastError, 1 means true,
            // and any other value means false.
            if (r == -1)
                throw new Exception(db.LastError);
            return r == 1;
        }

        internal bool ExistsWithCode(int libID, string code, int magID)
        {
            var r = db.SqlInt("Biblioteka.ExistsWithCode.sql",
                new SqlParameter("@Code", code),
                new SqlParameter("@ID", libID),
                new SqlParameter("@MagID", magID));
            if (r == -1)
                throw new Exception(db.LastError);
            return r == 1;
        }

        internal bool Exists(int libID)
        {
            var r = db.SqlInt("Biblioteka.Exists.sql",
                new SqlParameter("@LibID", libID));
            if (r == -1)
                throw new Exception(db.LastError);
            return r == 1;
        }

        internal int GetLibraryLocation(int libID)
        {
            return db.SqlIntQ(
@"SELECT IDWarehouseLocation FROM dbo.Biblioteka WHERE IDBiblioteki = @ID", 
                new SqlParameter("@ID", libID));
        }
        
        internal bool ContainsItemsThatRequireSN(int libID)
        {
            // Loads every element, with its per-element queries, and stops at the first article
            // that needs serial numbers; a library with no elements gives false.
            foreach (var el in LibraryDAO.Instance.GetLibraryElements(libID))
            {
                if (SerialNumbersDAO.Instance.RequireSerials(el.ArticleID))
                    return true;
            }
            return false;
        }

        internal bool ContainsItemsThatAllowSN(int libID)
        {
            // Same walk as ContainsItemsThatRequireSN, but it stops at the first article that
            // merely allows serial numbers.
            foreach (var el in LibraryDAO.Instance.GetLibraryElements(libID))
            {
                if (SerialNumbersDAO.Instance.AllowSerials(el.ArticleID))
                    return true;
            }
            return false;
        }

        internal void ModifyPriceForItem(int itemID, decimal newPrice)
        {
            // The WHERE clause filters only on IDTowaru, so the new price is written to every
            // library element holding that article, in all libraries.
            if (!db.SqlNonQueryQ("UPDATE [dbo].[ElementBiblioteki] SET [Cena] = @Price WHERE IDTowaru = @ItemID",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@Price", newPrice)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal string GetName(int libID)
        {
            return db.SqlStringQ("SELECT [NazwaBiblioteki] FROM [dbo].[Biblioteka] WHERE [IDBiblioteki] = @ID",
                new SqlParameter("@ID", libID));
        }

        public void SubstituteItem(int libID, int srcItemID, int dstItemID)
        {
            if (!db.SqlNonQuery("ElementBiblioteki.SubstituteItem.sql",
                new SqlParameter("@SrcItemID", srcItemID),
                new SqlParameter("@DstItemID", dstItemID),
                new SqlParameter("@LibID", libID)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal List<Library> GetLibraries(int warehouseID)
        {
            List<Library> result = new List<Library>();
            // Reads only the IDs from this query. Each library is then reloaded through
            // GetLibrary, so prices are not filled in and each row costs one more query.
            using (dbReader r = new dbReader(dbReaderTypes.Query,
@"SELECT * FROM Biblioteka WHERE IDMagazynu = @MagID",
                new SqlParameter("@MagID", warehouseID)))
            {
                while (r.Read())
                {
                    result.Add(GetLibrary(r.ColumnInt("IDBiblioteki")));
                }
            }
            return result;
        }

        internal void DeleteElement(int elementID)
        {
            if (!db.SqlNonQuery("ElementBiblioteki.Delete.sql",
                new SqlParameter("@IDElementuBiblioteki", elementID))) {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal int GetElementsCount(int libID)
        {
            return db.SqlIntQ("SELECT COUNT(*) FROM [dbo].[ElementBiblioteki] WHERE [IDBiblioteki] = @ID",
                new SqlParameter("@ID", libID));
        }

        internal bool IsMaterialLibrary(int libID, int excludeItemID)
        {
            // The item ID to exclude is passed as @ItemID.
            var r = db.SqlInt("Biblioteka.IsMaterialLibrary.sql", new SqlParameter("@ItemID", excludeItemID), new SqlParameter("@LibID", libID));
            if (r == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return r == 1;
        }

        internal int GetLibraryProductID(int libID)
        {
            return db.SqlIntQ("SELECT IDTowaru FROM Towar WHERE [IDMaterialLibrary] = @LibID",
                new SqlParameter("@LibID", libID));
        }

        internal void SetLibraryProductID(int libID, int productID)
        {
            // The product link is stored on the article side (Towar.IDMaterialLibrary), and -1
            // stands for no linked article throughout this method.
            var oldProd = this.GetLibraryProductID(libID);
            // Re-linking the same article does nothing. Otherwise the old article is unlinked
            // first and the new one linked after, for example old 7 and new 9: article 7 gets -1
            // and article 9 gets libID. Passing productID -1 only unlinks.
            if (oldProd == productID)
                return;
            if (oldProd != -1)
                ArticlesDAO.Instance.SetMaterialLibID(oldProd, -1);
            if (productID != -1)
                ArticlesDAO.Instance.SetMaterialLibID(productID, libID);
        }

        internal bool ExistForItem(int itemID)
        {
            var r = db.SqlInt("ElementBiblioteki.ExistForItem.sql", new SqlParameter("@ItemID", itemID));
            if (r == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return r == 1;
        }

        internal int CreateMaterialLibrary(int itemID)
        {
            var artName = ArticlesDAO.Instance.GetArticleName(itemID);
            // The library name is the article name, a dash and the translated word for "surowce",
            // for example "Chair - " followed by that translation.
            artName += " - " + T.R("surowce");
            // The new library takes the article's barcode as its code and belongs to the warehouse
            // currently selected in Magazyny.AktualnyMagazyn.
            return db.SqlInt("Biblioteka.CreateMaterialLibrary.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@LibName", artName),
                new SqlParameter("@LibCode", ArticlesDAO.Instance.GetBarcode(itemID)),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
        }

        internal decimal OnStockWithReplacements(LibraryElement el, DateTime date)
        {
            // Sums the stock of the element's own article and of each replacement on the given
            // date, for example 5 + 2 + 3 gives 10.
            var stock = art.Stock(el.ArticleID, date);
            foreach (var repl in el.Replacements)
            {
                stock += art.Stock(repl, date);
            }
            return stock;
        }

        internal Dictionary<int,decimal> GetReplacementsMap(LibraryElement el, DateTime date, out decimal totalStock)
        {
            var map = new Dictionary<int, decimal>();
            // The map is keyed by article ID, so a replacement equal to the main article or listed
            // twice overwrites one entry. totalStock then counts that article once, while
            // OnStockWithReplacements adds it once per occurrence.
            map[el.ArticleID] = art.Stock(el.ArticleID, date);
            foreach (var repl in el.Replacements)
            {
                map[repl] = art.Stock(repl, date);
            }
            totalStock = map.Sum(x => x.Value);
            return map;
        }
    }
}
