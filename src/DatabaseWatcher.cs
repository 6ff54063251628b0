/*
 * Watches the result of one parameterised query for server-side changes through SqlDependency and
 * forwards each notification to a caller's delegate. The constructor stores the query, asks
 * DatabaseManager to make the current user the database owner and enable the broker if needed,
 * then calls SqlDependency.Start. StartWatching stores the callback and submits the query once;
 * SubmitQuery attaches a new SqlDependency to a fresh command and executes it. Because each
 * dependency notifies only once, the handler resubmits after every successful callback, and
 * Dispose unhooks the handler and stops SqlDependency.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using magazyn.Commons.Utils;

namespace magazyn
{
    namespace Logika.DbUtils
    {
        public class DatabaseWatcher : IDisposable
        {
            public delegate void DatabaseChangedDelegate(SqlNotificationEventArgs e);
            /// <summary>
            /// Re-applied to every new command in SubmitQuery, since each subscription needs its
            /// own execution of the query.
            /// </summary>
            private SqlParameter[] m_sqlParams;
            private string m_query;
            /// <summary>
            /// The subscription from the latest SubmitQuery; once set it also marks that
            /// StartWatching has run.
            /// </summary>
            private SqlDependency m_sqlDependency;
            //Zachowaj stan zeby disposowac
            private SqlCommand m_sqlCommand;
            private SqlConnection m_sqlConnection;
            /// <summary>
            /// Callback invoked from the notification handler; StartWatching sets it.
            /// </summary>
            public DatabaseChangedDelegate OnChange;


            /// <summary>
            /// The owner and broker steps only trace their outcome and never throw, so a watcher is
            /// built even when they fail; SqlDependency.Start runs here so it precedes any
            /// subscription made by SubmitQuery.
            /// </summary>
            public DatabaseWatcher(string query, params SqlParameter[] sqlParams)
            {
                m_query = query;
                m_sqlParams = sqlParams;

                //ustawianie ownera wymaga do wysylania zapytan po brokerze na nasluchiwanie zmian w DB
                if (!DatabaseManager.IsCurrentUserDbOwner())
                {
                    //wykonuj tylko wtedy gdy jeszcze nie wykonano
                    if (DatabaseManager.MakeCurrentUserDbOwner())
                    {
                        Trace.TraceInformation("Making current user own the DB success.");

                    }
                    else
                    {
                        Trace.TraceInformation("Making current user own the DB failed.");

                    }
                }
                //znowu to brokerowanie
                if (!DatabaseManager.IsBrokerEnabled())
                {
                    Trace.TraceInformation("Enabling broker in DB...");
                    DatabaseManager.EnableBroker();
                    if (DatabaseManager.IsBrokerEnabled())
                    {
                        Trace.TraceInformation("Broker enabled");
                    }
                    else
                    {
                        Trace.TraceInformation("Problem enabling broker. Broker is not enabled.");
                    }
                }
                Trace.TraceInformation("Starting SQL Dependency...");
                SqlDependency.Start(db.BuildConnectionString());

            }

            /// <summary>
            /// WEJDZIE NA NOWYM WATKU
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void SqlDependency_OnChange(object sender, SqlNotificationEventArgs e)
            {
                Trace.TraceInformation("Otrzymałem powiadomienie o modyfikacji danych w bazie.");
                // Invalid means the query cannot be watched. It is traced and watching ends,
                // since this runs on the notification thread.
                if (e.Info == SqlNotificationInfo.Invalid)
                {
                    Trace.TraceError("Invalid sql notify statement. Zapytanie bazowe: " + m_query);
                    return;
                }
                // If OnChange is null or throws, the exception is traced and SubmitQuery is
                // skipped, so no further notifications arrive.
                try
                {
                    OnChange.Invoke(e);
                    //I Wysub nasluch ponownie
                    SubmitQuery();
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Wyjątek podczas obsługiwania powiadomienia.\n" +
                        " Zapytanie bazowe: " + m_query + " \n Treść wyjątku: " + ex);
                }
            }

            /// <summary>
            /// A second call throws because the first SubmitQuery has already set m_sqlDependency.
            /// </summary>
            public void StartWatching(DatabaseChangedDelegate onChange)
            {
                Trace.TraceInformation("Starting DB watcher..");
                if (m_sqlDependency != null)
                {
                    throw new Exception("Already called StartWatching member!");
                }
                OnChange = onChange;
                SubmitQuery();

            }
            /// <summary>
            /// Builds a new command each time because a dependency fires only once; the dependency
            /// must be attached before ExecuteNonQuery, because the notification request is
            /// registered when the command executes.
            /// </summary>
            private void SubmitQuery()
            {
                Trace.TraceInformation("Submiting query...");
                using (SqlCommand cmd = new SqlCommand(m_query, db.GetConnection()))
                {

                    SqlUtils.SetCommandSqlParameters(cmd, m_sqlParams);

                    if (m_sqlDependency != null)
                    {
                        //To jest niepotrzebne, bo notyfikacje sa wysylane jednorazowo
                        m_sqlDependency.OnChange -= SqlDependency_OnChange;
                    }
                    m_sqlDependency = new SqlDependency(cmd);
                    m_sqlDependency.OnChange += new OnChangeEventHandler(SqlDependency_OnChange);
                    Trace.TraceInformation("Executing db watcher query...");
                    cmd.ExecuteNonQuery();
                }
            }

        

            /// <summary>
            /// Unhooks the handler and calls SqlDependency.Stop with the same connection string as
            /// Start only when a subscription exists, that is after StartWatching. A second Dispose
            /// finds the fields null and does nothing.
            /// </summary>
            public void Dispose()
            {
                if(m_sqlDependency != null)
                {
                    m_sqlDependency.OnChange -= SqlDependency_OnChange;
                    SqlDependency.Stop(db.BuildConnectionString());
                    m_sqlDependency = null;
                }
                if(m_sqlCommand != null)
                {
                    m_sqlCommand.Dispose();
                    m_sqlCommand = null;

                }
                if(m_sqlConnection != null)
                {
                    m_sqlConnection.Dispose();
                    m_sqlConnection = null;
                }
            }
        }
    }
}
