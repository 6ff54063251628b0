/*
 * Handles warehouse-level data through one shared instance: Magazyn rows, user warehouse rights,
 * the stock valuation mode, menu shortcuts and the database version. BaseDAO is pointed at
 * dbo.Magazyn keyed by IDMagazynu, so inherited helpers such as SelectInt work on warehouse rows.
 * Calls go through named SQL scripts or inline queries on the db helper. Write calls that fail
 * mostly throw with db.LastError as the message. Many of the calls are thin wrappers that pass
 * their arguments straight to one script.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;

namespace magazyn.Logika.DAO
{
    public class SelvaRioDAO : BaseDAO
    {
        #region Constructors
        /// <summary>
        /// The constructor is private, so this lazily created field behind Instance is the only way
        /// to get the DAO.
        /// </summary>
        static SelvaRioDAO m_instance = null;
        public static SelvaRioDAO Instance
        {
            get
            {
                if (m_instance == null) m_instance = new SelvaRioDAO();
                return m_instance;
            }
        }

        private SelvaRioDAO()
        {
        }

        #endregion

        #region Utilities

        protected override string GetIDColumnName()
        {
            return "IDMagazynu";
        }

        protected override string GetTableName()
        {
            return "dbo.Magazyn";
        }

        #endregion

        public CalculatingMode GetCurrentCalculatingMode(   )
		{
			// The stored method name is matched case-insensitively, so "fifo" and "FIFO" both give
			// FIFO. Any other text, or no value, ends in an exception that quotes the value.
			string calc = db.SqlString( "Ustawienia.CalculateMethod.sql" );
			if ( String.Compare( calc, "FIFO", true ) == 0 ) {
				return CalculatingMode.FIFO;
			} else if ( String.Compare( calc, "LIFO", true ) == 0 ) {
				return CalculatingMode.LIFO;
			} else if ( String.Compare( calc, "LOCPRIO", true ) == 0 ) {
				return CalculatingMode.LOCPRIO;
			} else if (String.Compare(calc, "EXPIRE", true) == 0) {
				return CalculatingMode.EXPIRE;
			} else {
				throw new Exception( "Unsupported calculating mode: " + calc );
			}
		}

        internal int GetWarehouseCompany(int warehouseID)
        {
            // Reads the IDCompany column of the given warehouse row through the inherited
            // SelectInt helper.
            return SelectInt("IDCompany", warehouseID);
        }

        public string GetVersion()
        {
            return DatabaseManager.GetVersion();
        }

        public string GetWarehouseName(int id)
        {
            return db.SqlString("Magazyn.Nazwa.sql", new SqlParameter("@IDMagazynu", id));
        }

        public string GetWarehouseSymbol(int id)
        {
            return db.SqlString("Magazyn.Symbol.sql", new SqlParameter("@IDMagazynu", id));
        }

        public void UpdateWarehouse(int id, string name, string symbol)
        {
            if (
                !db.SqlNonQuery("Magazyn.Update.sql", new SqlParameter("@Name", name),
                    new SqlParameter("@Symbol", symbol), new SqlParameter("@MagID", id)))
                throw new Exception(db.LastError);
        }

        public int CreateWarehouse(string name, string symbol)
        {
            // After the insert, the new warehouse is granted to the current user
            // (Ustawienia.IdUzytkownika) through a second script, and the ID from the insert is
            // returned.
            int id = db.SqlInt("Magazyn.Insert.sql", new SqlParameter("@Name", name),
                new SqlParameter("@Symbol", symbol));
            db.SqlNonQuery("UprawnieniaDoMagazynow.NowyMagazyn.sql", new SqlParameter("@IdMagazynu", id),
                new SqlParameter("@IdUzytkownika", Ustawienia.IdUzytkownika));
            return id;
        }

        public int CreateWarehouse(string name)
        {
            var sym = name;
            // The symbol is the name cut to its first five characters, for example "Central"
            // becomes "Centr"; shorter names are used whole.
            if (sym.Length > 5)
            {
                sym = sym.Substring(0, 5);
            }
            return CreateWarehouse(name, sym);
        }
        
        public void CreateTemplateWarehouse()
        {
            db.SqlNonQuery("Init.CreateTemplate.sql", new SqlParameter("@Lang", T.Language));
        }

        public void ClearAllWarehouses()
        {
            // Rows are deleted in a fixed order: movement elements, then movements, then articles,
            // then article groups. Only after that is each warehouse removed one by one through
            // DeleteWarehouse, which throws on the first failure.
            db.SqlNonQueryQ("DELETE FROM dbo.ElementRuchuMagazynowego");
            db.SqlNonQueryQ("DELETE FROM dbo.RuchMagazynowy");

            db.SqlNonQueryQ("DELETE FROM dbo.Towar");
            db.SqlNonQueryQ("DELETE FROM dbo.GrupyTowarow");

            using (var reader = new dbReader("SELECT * FROM Magazyn"))
            {
                while (reader.Read())
                {
                    DeleteWarehouse(reader.ColumnInt("IDMagazynu"));
                }
            }
        }

        public void DeleteWarehouse(int id)
        {
            if (!db.SqlNonQuery("Magazyn.Delete.sql", new SqlParameter("@IdMagazynu", id)))
                throw new Exception(db.LastError);
        }

        public void RestoreWarehouse(int id)
        {
            SetWarehouseHiddenFlag(id, false);
        }

        public void HideWarehouse(int id)
        {
            SetWarehouseHiddenFlag(id, true);
        }

        private void SetWarehouseHiddenFlag(int id, bool hidden)
        {
            // LastError is cleared first so that a failure here reports only this call's message.
            db.LastError = "";
            if (!db.SqlNonQuery("Magazyn.Hide.sql", new SqlParameter("@Hidden", hidden), new SqlParameter("@MagID", id)))
                throw new Exception(db.LastError);
        }

        public List<int> GetWarehousesForUser(int userID)
        {
            List<int> result = new List<int>();
            using (dbReader reader = new dbReader("Magazyn.WarehousesForUser.sql", new SqlParameter("@IDUzytkownika", userID)))
            {
                while (reader.Read())
                {
                    result.Add(reader.ColumnInt("IDMagazynu"));
                }
            }
            return result;
        }

        public int FindWarehouseBySymbol(String symbol)
        {
            return db.SqlInt("Magazyn.FindBySymbol.sql", new SqlParameter("@Symbol", symbol));
        }

        public int FindWarehouseByName(String name)
        {
            return db.SqlInt("Magazyn.FindByName.sql", new SqlParameter("@Nazwa", name));
        }

        public bool IsNegativeStockSupportedForWarehouse(int warehouseID)
        {
            return db.SqlBoolQ("SELECT NegativeStock FROM [dbo].[Magazyn] WHERE [IDMagazynu] = @ID", new SqlParameter("@ID", warehouseID));
        }

        public List<int> GetAllWarehouses()
        {
            return db.SelectIntList(db.R("Magazyn.Select.sql"), "IDMagazynu");
        }

        public object SelectWarehouseColumn(int id, String col)
        {
            return Select("Magazyn", col, "IDMagazynu", id);
        }

        public void UpdateShortcut(MenuDataObject menu)
        {
            if (!db.SqlNonQuery("Menu.UpdateShortcut.sql", new SqlParameter("@Shortcut", menu.Key), new SqlParameter("@Name", menu.Name)))
                throw new Exception(db.LastError);
        }

        public Keys GetShortcutForEvent(String eventName)
        {
            if (String.IsNullOrEmpty(eventName))
                throw new ArgumentException(eventName);

            object o = db.SqlObject("Menu.SelectShortcut.sql", new SqlParameter("@Name", eventName));
            // NULL, DBNull or any non-int value all map to Keys.None; only an int is cast to Keys.
            if (o == null || o == DBNull.Value)
                return Keys.None;
            if (o is int)
                return (Keys)((int)o);
            return Keys.None;
        }

        public Keys GetShortcutForButton(String buttonName)
        {
            if (String.IsNullOrEmpty(buttonName))
                throw new ArgumentException(buttonName);

            // Button shortcuts are stored under the button name with ".Visible" appended, for
            // example "Save" is looked up as "Save.Visible".
            object o = db.SqlObject("Menu.SelectShortcut.sql", new SqlParameter("@Name", buttonName + ".Visible"));
            if (o == null || o == DBNull.Value)
                return Keys.None;
            if (o is int)
                return (Keys)((int)o);
            return Keys.None;
        }

        public String GetVariableNameForShortcut(Keys keys)
        {
            return db.SqlString("Menu.VariableForShortcut.sql", new SqlParameter("@Shortcut", keys));
        }

        /// <summary>
        /// Zwraca informację o magazynie z podanym ID
        /// </summary>
        /// <param name="id">
        /// ID magazynu
        /// </param>
        /// <returns>Instancja Magazyn zawierająca dane z bazy dla magazynu z podanym ID</returns>
        internal Magazyn GetWarehouse(int id) {
            // Only the first matching row is used. NegativeStock is filled by a second query
            // through IsNegativeStockSupportedForWarehouse, and a missing warehouse ends in an
            // LMException.
            using (dbReader r = new dbReader(dbReaderTypes.Query, "SELECT * FROM Magazyn WHERE IDMagazynu = @ID", db.Par("@ID", id))) {
                if (r.Read()) {
                    return new Magazyn(
                        id,
                        r.Column("Nazwa"),
                        r.Column("Symbol")
                    ) {
                        NegativeStock = SelvaRioDAO.Instance.IsNegativeStockSupportedForWarehouse(id)
                    };
                }
            }
            throw new LMException("No warehouse for ID: " + id.ToString());
        }

        internal void SetCalculatingMode(CalculatingMode mode)
        {
            // The setting receives the enum member's name, such as "FIFO" or "EXPIRE", along with
            // "MetodaLiczeniaWartosci". These are the names GetCurrentCalculatingMode recognises.
            Ustawienia.ZapiszUstawienie(Enum.GetName(typeof(CalculatingMode), mode), "MetodaLiczeniaWartosci");
        }

        internal void ClearCompanyInWarehouses(int id)
        {
            // Detaches every warehouse that points at the given company by setting its IDCompany
            // to NULL, and passes the query result to db.ThrowIf.
            db.ThrowIf(db.SqlNonQueryQ("update magazyn set IDCompany = NULL where IDCompany = @ID", db.Par("@ID", id)));
        }
    }
}
