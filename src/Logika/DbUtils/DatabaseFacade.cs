using System.Data.SqlClient;

namespace magazyn.Logika.DbUtils
{
    /// <summary>
    /// SQL Facade that lets code run sql directly with minimal impact for application code.
    /// To use such facade the caller supplies a function that returns the SqlConnection.
    /// Parameters are passed using SqlParameter.
    /// </summary>
    public class DatabaseFacade
    {
        /// <summary>
        /// Supplies the connection for each call. Every call disposes the connection it gets, so
        /// the delegate has to return one that can be disposed after use.
        /// </summary>
        private db.GetSqlConnectionDelegate m_getSqlConnection;
        /// <summary>
        /// Copied from db.LastError only when a call fails, and never cleared on success.
        /// </summary>
        public string LastError = "";

        /// <summary>
        /// Code that create connection can return existing, open connection.
        /// </summary>
        public db.GetSqlConnectionDelegate GetSqlConnection { get { return m_getSqlConnection; } }

        /// <summary>
        ///  Constructor that require to specify anonymous function that return SqlConnection.
        /// </summary>
        /// <param name="_getSqlConnection"></param>
        public DatabaseFacade(db.GetSqlConnectionDelegate _getSqlConnection)
        {
            m_getSqlConnection = _getSqlConnection;
        }

        /// <summary>
        /// Execute a SQL query that not return any result, but uses parameters
        /// </summary>
        public bool SqlNonQuery(string FileWithQuery, params SqlParameter[] list)
        {
            // The SQL text is resolved through db.R from the given name before it runs.
            return SqlNonQueryQ(db.R(FileWithQuery), list);
        }

        /// <summary>
        /// Execute a SQL query that gives as return result an integer number using parameters
        /// </summary>
        public int SqlInt(string FileWithQuery, params SqlParameter[] list)
        {
            return SqlIntQ(db.R(FileWithQuery), list);
        }

        /// <summary>
        /// Execute a SQL query that not return any result, but uses parameters
        /// </summary>
        internal bool SqlNonQueryQ(string sql, params SqlParameter[] sqlParameters)
        {
            // The connection is disposed when the call finishes, even if the delegate returned a
            // shared one.
            using (SqlConnection conn = GetSqlConnection())
            {
                // The command timeout is 120 seconds.
                if (!db.SqlNonQueryQC(conn, sql, db.SQL_TIMEOUT, sqlParameters))
                {
                    LastError = db.LastError;
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Execute a SQL query that gives as return result an integer number using parameters
        /// </summary>
        internal int SqlIntQ(string sql, SqlParameter[] sqlParameter)
        {
            using (SqlConnection conn = GetSqlConnection())
            {
                int result = db.SqlIntQC(conn, sql, sqlParameter);
                // -1 means failure, so a query that really returns -1 cannot be told apart from an
                // error.
                if (result == -1)
                {
                    LastError = db.LastError;
                }
                return result;
            }
        }

    }
}
