/*
 * Loads a query result once into a DataTable at construction and answers key lookups from memory,
 * with no further database access. GetObject finds rows whose key column equals the given text and
 * returns the value column of the first match. The typed getters all build on it: strings,
 * "Tak"/"Nie" flags, integers parsed from text, and boxed ints, each falling back to an empty
 * string, false or a default when the value does not fit.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using magazyn.Commons.Utils;


namespace magazyn
{

    namespace Logika.DbUtils
    {
        /// <summary>
        /// Klasa opakowujace DataTable i daje dostep do jego kolumn za pomoca prostej metody
        /// key - value, gdzie values leza w tablicy w okreslonych kolumnach.
        /// </summary>
        public class DbCachedReader
        {
            private string m_keyColumn;
            private string m_valueColumn;
            /// <summary>
            /// Filled once by the constructor; every getter reads only this table.
            /// </summary>
            private DataTable m_dataTable = new DataTable();

            /// <summary>
            /// The query runs immediately and in full, so database errors surface here rather than
            /// in the getters.
            /// </summary>
            public DbCachedReader(string baseQuery, string keyColumn, string valueColumn, params SqlParameter[] sqlParams)
            {
                m_keyColumn = keyColumn;
                m_valueColumn = valueColumn;
                using (SqlConnection conn = db.GetConnection())
                {
                    using (SqlCommand command = new SqlCommand(baseQuery, conn))
                    {
                        SqlUtils.SetCommandSqlParameters(command, sqlParams);
                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            da.Fill(m_dataTable);
                        }
                    }
                }
            }

            public object GetObject(string keyValue)
            {
                // Builds a DataTable.Select filter, e.g. key column "Kod" and value "A1" give "Kod
                // = 'A1'"; the value passes through SqlUtils.SecureString before quoting.
                string condition = m_keyColumn + " = '" + SqlUtils.SecureString(keyValue) + "'";
                DataRow[] r = m_dataTable.Select(condition);
                if (r.Length == 0)
                {
                    Trace.TraceWarning("Brak wyników dla warunku: " + condition);
                    return null;
                }
                try
                {
                    // With several matching rows only the first is used; a missing value column
                    // makes the indexer throw, which is rewrapped below with the column name and
                    // the condition.
                    return r[0][m_valueColumn];
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format(T.R("Brak kolumny {0} w zapytaniu wynikowym '{1}'"), m_valueColumn, condition), e);
                }

            }

            /// <summary>
            /// Any value that is not a string, such as DBNull from a SQL NULL, a number or null for
            /// a missing key, yields "".
            /// </summary>
            public string GetString(string keyValue)
            {
                object dataValue = GetObject(keyValue);
                if (dataValue is string) return (string)dataValue;
                return "";
            }

            public string GetString(string keyValue, string defaultValue)
            {
                object dataValue = GetObject(keyValue);
                if (dataValue is string) return (string)dataValue;
                return defaultValue;
            }


            /// <summary>
            /// An empty result from a missing key is traced as unknown and read as false.
            /// </summary>
            public bool GetStrBool(string keyValue)
            {
                string dataValue = GetString(keyValue);
                if (dataValue == "Tak") return true;
                if (dataValue == "Nie") return false;
                Trace.TraceInformation("Unknown bool type: " + dataValue);
                return false;

            }

            public bool GetStrBool(string keyValue, bool defaultValue)
            {
                string dataValue = GetString(keyValue);
                if (dataValue == "Tak") return true;
                if (dataValue == "Nie") return false;
                return defaultValue;
            }

            /// <summary>
            /// Parsing comes first: "12" gives 12, the "Tak"/"Nie" flags give 1 and 0, and anything
            /// else, including "", gives defaultValue.
            /// </summary>
            public int GetStrInt(string keyValue, int defaultValue)
            {
                string str = GetString(keyValue);
                int val = -1;
                if (int.TryParse(str, out val)) return val;
                if (str == "Tak") return 1;
                if (str == "Nie") return 0;
                return defaultValue;
            }

            /// <summary>
            /// Only a boxed int matches, so a column read as long or decimal returns defaultValue.
            /// </summary>
            public int GetInt(string keyValue, int defaultValue)
            {
                object dataValue = GetObject(keyValue);
                if (dataValue is int) return (int)dataValue;
                return defaultValue;
            }
        }
    }
}
