/*
 * Manages item groups in GrupyTowarow, named groups per warehouse with parent links in IDRodzic.
 * It supplies BaseDAO with the table and key names its generic Update and SelectString need.
 * Inserts and existence checks are scoped to the warehouse in Magazyny.AktualnyMagazyn, whereas
 * GetOrCreate, GetGroupID, StockForGroup and ClearParentID take the warehouse as an argument.
 * Scripts that report failure through -1 or false raise a soft exception with db.LastError, and
 * parent IDs pass through SqlUtils.Nullable before binding.
 */
using System;
using System.Data.SqlClient;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;

namespace magazyn.Logika.DAO
{
    public class ItemGroupsDAO : BaseDAO
    {
        private static ItemGroupsDAO m_instance;

        public static ItemGroupsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ItemGroupsDAO();
                return m_instance;
            }
        }

        private ItemGroupsDAO() { }

        protected override string GetIDColumnName()
        {
            return "IDGrupyTowarow";
        }

        protected override string GetTableName()
        {
            return "GrupyTowarow";
        }

        /// <summary>
        /// A result of -1 raises a soft exception with db.LastError; any other value, including
        /// zero, is returned as the stock.
        /// </summary>
        public decimal StockForGroup(string groupName, int warehouseID)
        {
            decimal res = db.SqlDec("GrupyTowarow.StockForGroup.sql",
                db.Par("@WarehouseID", warehouseID),
                db.Par("@GroupName", groupName));
            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return res;
        }

        /// <summary>
        /// The new group goes into the current warehouse, and the parent ID passes through
        /// SqlUtils.Nullable. The script's integer result is returned, with -1 treated as failure.
        /// </summary>
        internal int Add(string name, int parentID)
        {
            int res = db.SqlInt("GrupyTowarow.Insert2.sql",
                new SqlParameter("@Nazwa", name),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@ParentID", SqlUtils.Nullable(parentID)));
            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return res;
        }

        /// <summary>
        /// Any positive result from the script means a group with this name exists in the current
        /// warehouse; zero or less means it does not.
        /// </summary>
        internal bool Exists(string name)
        {
            int res = db.SqlInt("GrupyTowarow.Exists.sql",
                new SqlParameter("@Nazwa", name),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            return res > 0;
        }

        /// <summary>
        /// Adds exceptID to the script parameters; the result is read the same way, with a positive
        /// value meaning a match.
        /// </summary>
        internal bool Exists(string name, int exceptID)
        {
            int res = db.SqlInt("GrupyTowarow.Exists2.sql",
                new SqlParameter("@Nazwa", name),
                db.Par("@ExceptID", exceptID),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            return res > 0;
        }

        internal string GetGroupName(int itemGroupID)
        {
            return db.SqlString("GrupyTowarow.Name.sql", new SqlParameter("@ID", itemGroupID));
        }

        /// <summary>
        /// Takes the warehouse as an argument rather than using the current one, and returns the
        /// script's integer unchanged.
        /// </summary>
        internal int GetOrCreate(string groupName, int magID)
        {
            return db.SqlInt("GrupyTowarow.IfNotExists.sql",
                db.Par("@Value", groupName),
                db.Par("@IDMagazynu", magID));
        }

        internal int GetGroupID(string groupName, int magID)
        {
            // Matches the name exactly within the given warehouse.
            return db.SqlIntQ("SELECT [IDGrupyTowarow] FROM [dbo].[GrupyTowarow] WHERE [Nazwa] = @Name AND [IDMagazynu] = @MagID",
                new SqlParameter("@Name", groupName),
                new SqlParameter("@MagID", magID));
        }

        internal void Delete(int id)
        {
            bool res = db.SqlNonQuery("GrupyTowarow.Delete.sql",
                db.Par("@IDGrupyTowarow", id));
            if (res == false)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Uses the base Update with the column name Nazwa; UpdatePattern and UpdateParentID take
        /// the same route for WzorzecKodu and IDRodzic.
        /// </summary>
        internal void Update(int id, string name)
        {
            Update(id, "Nazwa", name);
        }

        internal object GetNumberPattern(int id)
        {
            return SelectString("GrupyTowarow", "WzorzecKodu", "IDGrupyTowarow", id);
        }

        internal void UpdatePattern(int id, string pattern)
        {
            Update(id, "WzorzecKodu", pattern);
        }

        internal void UpdateParentID(int id, int parentID)
        {
            Update(id, "IDRodzic", SqlUtils.Nullable(parentID));
        }

        /// <summary>
        /// Sets IDRodzic to NULL for every group of the warehouse, removing all parent links there
        /// in one statement; a false result raises a soft exception.
        /// </summary>
        internal void ClearParentID(int warehouseID)
        {
            bool res = db.SqlNonQueryQ("UPDATE [dbo].[GrupyTowarow] SET [IDRodzic] = NULL WHERE [IDMagazynu] = @WarehouseID",
                db.Par("@WarehouseID", warehouseID));
            if (res == false)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }
    }
}
