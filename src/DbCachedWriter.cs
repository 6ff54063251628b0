/*
 * Collects SQL statements with their parameters and runs them all as one batch between the
 * TransactionHeader.sql and TransactionFooter.sql texts. AddStatement renames each statement's
 * parameters to batch-wide names @cw0, @cw1 and so on, so separate statements may reuse the same
 * names. ExecuteStatements joins the statements, binds every collected parameter on one command
 * and executes it once, rethrowing any failure with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using magazyn.Commons.Utils;
using System.Data.SqlClient;

namespace magazyn
{
    namespace Logika.DbUtils
    {
        /// <summary>
        /// Klasa sluzaca do cachowania kilku komend i wykonania ich zbiorczo jako transakcji w bazie danych.
        /// </summary>
        public class DbCachedWriter
        {
            /// <summary>
            /// Statements are kept in the order added. Neither list is cleared by
            /// ExecuteStatements, so a second call runs every statement again.
            /// </summary>
            List<string> m_queries = new List<string>();
            List<SqlParameter> m_params = new List<SqlParameter>();

            public DbCachedWriter()
            {
                 
            }
            /// <summary>
            /// Dodaje zapytanie do cache'a. Nadaje parametrom sql nazwy unikalne w obrebie zapytania zbiorczego.
            /// </summary>
            /// <param name="query"></param>
            /// <param name="sqlParams"></param>
            public void AddStatement(string query, params SqlParameter[] sqlParams)
            {
                Dictionary<string, string> names = new Dictionary<string, string>();
                foreach (SqlParameter p in sqlParams)
                {
                    object value = p.Value;
                    // Unsupported value types throw; null and DBNull pass and are stored as
                    // DBNull.Value.
                    if (!((value is string) || (value is decimal) || (value is int) || (value is bool) || (value is DateTime)
                        || (value == null) || (value == DBNull.Value)))
                    {
                        throw new Exception("Usupported type in cached writer: " + value.GetType());
                    }
                    // Parameters without a name are dropped, and a name repeated within one
                    // statement keeps its first value.
                    if (string.IsNullOrEmpty(p.ParameterName) || names.ContainsKey(p.ParameterName))
                    {
                        continue;
                    }
                    // Numbering counts across all statements: if two parameters were added
                    // earlier, @id and @name here become @cw2 and @cw3.
                    string name = "@cw" + m_params.Count;
                    m_params.Add(new SqlParameter(name, value ?? DBNull.Value));
                    names.Add(p.ParameterName, name);
                }
                if (names.Count > 0)
                {
                    // Longer names are tried first, so with @id and @idx the text "@idx" is
                    // replaced as a whole rather than becoming "@cw0x".
                    string pattern = string.Join("|", names.Keys.OrderByDescending(k => k.Length).Select(k => Regex.Escape(k)));
                    query = Regex.Replace(query, pattern, m => names[m.Value]);
                }
                m_queries.Add(query);

            }


            /// <summary>
            /// Wykonuje instrukcje
            /// </summary>
            public void ExecuteStatements()
            {
                // Statements are joined with ";" and a newline; with none added only the header
                // and footer are sent.
                string query = "";
                foreach (string statement in m_queries)
                {
                    query += statement + ";" + Environment.NewLine;
                }
                //wykonuj w formie transakcji ze wzgledu na mozliwosc wyrzacenia wyjatku na serwerze przy wykonywaniu kilku statementow
                //jezeli bez transakcji to wykonane zostana tylko po kolei podane statementy
                query = db.R("TransactionHeader.sql") + Environment.NewLine + query + Environment.NewLine + db.R("TransactionFooter.sql");

                try
                {
                    using (SqlConnection conn = db.GetConnection())
                    {
                        using (SqlCommand command = new SqlCommand(query, conn))
                        {
                            foreach (SqlParameter p in m_params)
                            {
                                // A value of type RRM is sent as its TypeID.
                                command.Parameters.AddWithValue(p.ParameterName, p.Value is RRM ? ((RRM)p.Value).TypeID : p.Value);
                            }
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, whether in connecting or on the server, is rethrown with the
                    // original exception kept as inner exception.
                    throw new Exception(string.Format(T.R("Błąd podczas wykonywania zapytania zbiorczego: {0}"), ex.Message), ex);
                }
            }
        }
    }
}
