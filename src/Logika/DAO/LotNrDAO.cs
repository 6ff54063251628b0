/*
 * Reads the lot-number values from dbo.LotNrValues as strings through one lazily created instance.
 */
using System.Data.SqlClient;
using System.Linq;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;

namespace magazyn.Logika.DAO
{
    public class LotNrDAO : BaseDAO
    {
        private static LotNrDAO m_instance;
        public static LotNrDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new LotNrDAO();
                return m_instance;
            }
        }

        private LotNrDAO() { }

        internal string[] GetValues()
        {
            // SELECT * fetches every column, but only LotNrValue is collected; ToArray copies the
            // list into an array for callers.
            var items = db.SelectStringListQ("SELECT * FROM dbo.LotNrValues", "LotNrValue");
            return items.ToArray();
        }
    }
}
