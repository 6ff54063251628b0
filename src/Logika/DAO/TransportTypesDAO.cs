/*
 * Looks up transport type names through the RodzajTransportu.Nazwa script. It either opens a new
 * connection that is disposed after the read or uses a connection the caller passes in, so several
 * reads can share it. It does not derive from BaseDAO.
 */
using System.Data.SqlClient;
using magazyn.Commons;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.DAO
{
    public class TransportTypesDAO
    {
        private static TransportTypesDAO m_instance;

        public static TransportTypesDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new TransportTypesDAO();
                return m_instance;
            }
        }

        private TransportTypesDAO() { }

        public string GetName(int id)
        {
            using (SqlConnection conn = db.GetConnection())
                return GetName(conn, id);
        }

        public string GetName(SqlConnection conn, int id)
        {
            return db.SqlStringC(conn, "RodzajTransportu.Nazwa.sql",
                new SqlParameter("@IDRodzajuTransportu", id));
        }

    }
}
