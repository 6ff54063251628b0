/*
 * Looks up and creates cost groups in the GrupyKosztow table, each tied to a warehouse, and
 * supplies the table and key names BaseDAO uses for its generic queries. The name lookup comes in
 * two forms: one opens its own connection and disposes it, and the other reuses a connection the
 * caller already holds. FindByName matches with LIKE inside one warehouse, while FindOrCreate
 * hands the work to a script and treats -1 as failure.
 */
using System.Data.SqlClient;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;

namespace magazyn.Logika.DAO
{
    public class GroupOfCostDAO : BaseDAO
    {
        private static GroupOfCostDAO m_instance;

        public static GroupOfCostDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new GroupOfCostDAO();
                return m_instance;
            }
        }

        private GroupOfCostDAO() { }

        protected override string GetTableName()
        {
            return "[dbo].[GrupyKosztow]";
        }

        protected override string GetIDColumnName()
        {
            return "[IDGrupyKosztow]";
        }

        /// <summary>
        /// The using block disposes the connection right after the single read.
        /// </summary>
        public string GetName(int id)
        {
            using (SqlConnection conn = db.GetConnection())
                return GetName(conn, id);
        }

        public string GetName(SqlConnection conn, int id)
        {
            return db.SqlStringC(conn, "GrupyKosztow.Nazwa.sql",
                new SqlParameter("@ID", id));
        }

        internal int FindByName(string costName, int warehouseID)
        {
            // Because of LIKE, any % or _ in costName acts as a wildcard, and TOP 1 returns only
            // one ID when several groups fit.
            return db.SqlIntQ("select top 1 IDGrupyKosztow from GrupyKosztow where Nazwa like @Name and IDMagazynu = @WarehouseID",
                db.Par("@Name", costName),
                db.Par("@WarehouseID", warehouseID));
        }

        /// <summary>
        /// The script's integer result is returned as the group ID; -1 raises a soft exception with
        /// db.LastError.
        /// </summary>
        internal int FindOrCreate(string costName, int warehouseID)
        {
            int res = db.SqlInt("GrupyKosztow.FindOrCreate.sql",
                db.Par("@Name", costName),
                db.Par("@WarehouseID", warehouseID));
            if( res == -1 )
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return res;
        }
    }
}
