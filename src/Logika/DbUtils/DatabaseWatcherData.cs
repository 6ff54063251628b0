/*
 * Holds a SQL query text and a list of SqlParameter objects for it. The constructor adds the given
 * parameters to its own list, while the SqlParams setter replaces that list outright.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.DbUtils
{
    class DatabaseWatcherData
    {
        private string m_query;

        public string Query
        {
            get { return m_query; }
            set { m_query = value; }
        }

        private List<SqlParameter> m_sqlParams = new List<SqlParameter>();

        public DatabaseWatcherData(string query, params SqlParameter[] sqlParams)
        {
            m_query = query;
            m_sqlParams.AddRange(sqlParams);
        }

        public List<SqlParameter> SqlParams
        {
            get { return m_sqlParams; }
            set { m_sqlParams = value; }
        }
    }
}
