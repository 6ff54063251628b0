using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.DalnoZa.DAO;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.Exceptions;
using System.Data;


namespace magazyn.DynamicGrid.Model.DAO
{

    //==========================================================================================
    public class DynamicGridDAO : LORMENEXBaseDAO
    {
        /// <summary>
        /// Last thread started by StartFetchingThread, which is the only place it is assigned. A
        /// non-null value together with a non-null m_sqlCommand is what lets StartFetchingThread,
        /// ResetDAO, CancelCurrentSqlCommand and OnClosing issue a cancel.
        /// </summary>
        private System.Threading.Thread m_fetchingThread;
        /// <summary>
        /// Key of the newest fetch request. FetchingDataThread compares its own key with this at
        /// several points and quits silently on a mismatch, so replacing it with a new fetch's key,
        /// or setting it to ThreadKey.Empty in ResetDAO and CancelCurrentSqlCommand, discards a
        /// running thread's output.
        /// </summary>
        private ThreadKey m_currentThreadKey;
        /// <summary>
        /// Single table reused by every fetch and handed out in DataLoadedEventArgs; Dispose and
        /// the fetch thread lock on this object while clearing or filling it. It is replaced with a
        /// new instance only when BlockDataTableClearing is set, which leaves a table a receiver
        /// already holds untouched.
        /// </summary>
        private DataTable m_dataTable = new DataTable();
        /// <summary>
        /// Taken while enumerating Columns to build select lists in PreparePureSqlStatement,
        /// PrepareSqlStatement and PreparePureQuery, and while ResetDAO(string[], string[], string)
        /// swaps in new arrays; FetchAllRows and GetComparableColumns read Columns without it.
        /// </summary>
        private object m_columnsLock = new object();
        /// <summary>
        /// Fixed SQL condition supplied through ResetDAO(string[], string[], string) and ANDed with
        /// the user filter in BuildWhereSubExpression; ResetDAO() sets it back to null. It is
        /// copied into each FetchingThreadInfo, so a running fetch keeps the clause it started
        /// with.
        /// </summary>
        private string m_whereClause;
        /// <summary>
        /// Name of the key column: the default sort key, the COUNT target in the count query, the
        /// MAX-aggregated column under grouping and the lookup column in GetRowNumberForID. The
        /// fetch methods refuse to run when it is null or empty.
        /// </summary>
        private string m_idColumn;
        /// <summary>
        /// Default table names. The filter methods concatenate the filters table name straight into
        /// their SQL text, while for grid settings only an assertion checks that the name is not
        /// empty.
        /// </summary>
        private string m_gridSettingsTable = "GridSettings";
        private string m_filtersTable = "Filters";
        /// <summary>
        /// When true, PrepareSqlStatement appends OPTION(RECOMPILE) to the page query and, if one
        /// is built, to the count query.
        /// </summary>
        private bool m_sqlOptionRecompile = false;
        /// <summary>
        /// Grid whose DataGridSettings.Groupping, column properties, link columns and
        /// GetNotVisibleColumns steer column selection; IsColumnVisible and PreparePureQuery
        /// dereference it, so it must be assigned before any fetch.
        /// </summary>
        private DynamicGridCtrl m_dynamicGrid;
        /// <summary>
        /// Optional connection that SqlConn substitutes for the connection each method opens; none
        /// of the using blocks here wrap it, so it is not disposed with them.
        /// </summary>
        private SqlConnection m_externalSqlConn = null;
        /// <summary>
        /// -1 means not set; the Timeout getter then falls back to db.GetConnectionTimeout().
        /// </summary>
        private int m_timeout = -1;

        //Blokuje możliwość czyszczenia tabeli DataTable z danymi
        public bool BlockDataTableClearing { get; internal set; }


        // usuwanie zapisanego ustawienia dla użytkownika
        public static void DeleteGridSettingsForUser(int userID)
        {
            //usunięcie ustawień
            if (!db.SqlNonQuery("GridSettings.Delete.sql",
                              new SqlParameter[] { db.Par("@UserID", userID) }))
            {
                // Reached only when db.SqlNonQuery returns false; db.LastError is passed to
                // ExceptionHelper.ThrowLMExceptionSoft, the same pattern CopyGridSettingsFromUser
                // and ExistSettings use.
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        // kopiowanie ustawienia żądanego użytkownika do drugiego
        /* srcUserID - użytkownik od którego kopiowane ustawienie */
        /* dstUserID - użytkownik do którego kopiowane ustawienie */
        public static void CopyGridSettingsFromUser(int srcUserID, int dstUserID)
        {
            // The script name and both ids go to db.SqlNonQuery as @SrcUserID and @DstUserID;
            // passing the same id for both is not rejected here.
            if (!db.SqlNonQuery("GridSettings.CopyFromUser.sql",
                              new SqlParameter[] { db.Par("@SrcUserID", srcUserID),
                                                   db.Par("@DstUserID", dstUserID) }))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        //=========================================================================================
        public string IdColumn 
        { 
            // No check on assignment; FetchAllRows and PrepareSqlStatement throw
            // ArgumentNullException and StartFetchingThread throws ArgumentException when it is
            // still null or empty at use time.
            get { return m_idColumn; }
            set { m_idColumn = value; }
        }

        //=========================================================================================
        public string GridSettingsTable
        {
            // Read only by the assertion in SerializeGridSettings; the script calls in
            // SerializeGridSettings, DeserializeGridSettings and ExistSettings are not given this
            // value.
            get { return m_gridSettingsTable; }
            set { m_gridSettingsTable = value; }
        }

        //=========================================================================================
        public string FiltersTable
        {
            // Concatenated straight into the SQL of SerializeFilter, DeserializeFilter, GetFilters
            // and UpdateFiltersDisplayOrder; RemoveFilters asserts it but calls a script that does
            // not receive it.
            get { return m_filtersTable; }
            set { m_filtersTable = value; }
        }

        //=========================================================================================
        public bool SqlOptionRecompile
        {
            // Read only by PrepareSqlStatement, so it affects the background page and count
            // queries but not FetchAllRows, CalculateThread, PreparePureSqlStatement or
            // GetRowNumberForID.
            get { return m_sqlOptionRecompile; }
            set { m_sqlOptionRecompile = value; }
        }

        //=========================================================================================
        public int Timeout 
        {
            get 
            {
                // -1 is the unset marker. Any other stored value, including 0, is returned as is
                // and ends up in SqlCommand.CommandTimeout, where 0 means no time limit; assigning
                // -1 again restores the fallback.
                if (m_timeout == -1)
                {
                    return db.GetConnectionTimeout();
                }
                else
                {
                    return m_timeout;
                }
            }
            set
            {
                // No range check here; a negative value other than -1 is stored and only fails
                // later, when SqlCommand.CommandTimeout throws ArgumentException for it.
                m_timeout = value;
            }
        }

        //=========================================================================================
        public event EventHandler<DataLoadedEventArgs> DataLoadedEventHandler;
        //=========================================================================================
        public event EventHandler<CalculationPerformedEventArgs> CalculationPerformedEventHandler;
        //=========================================================================================
        public DynamicGridCtrl DynamicGrid 
        {
            // Plain accessor; a null grid makes IsColumnVisible and PreparePureQuery throw on
            // their first dereference.
            get { return m_dynamicGrid; }
            set { m_dynamicGrid = value; }
        }

        //=========================================================================================
        public SqlConnection ExternalSqlConn
        {
            get
            {
                // When non-null, every command built in FetchAllRows, FetchingDataThread,
                // CalculateThread, GetColumnValues and GetRowNumberForID runs on this connection
                // instead of the one the method opened, and FetchingDataThread also hands it to
                // FetchColumns.
                return m_externalSqlConn;
            }
            set
            {
                m_externalSqlConn = value;
            }
        }


        /// <summary>
        /// When true, each query method passes its newly opened connection to db.SetNoLock right
        /// after Open and before building the command; GetRowNumberForID and the filter methods do
        /// not consult it.
        /// </summary>
        public bool NoLock { get; set; }

        //=========================================================================================
        public DynamicGridDAO() : base() {}

        #region Store & Restore

        //=========================================================================================
        public void SerializeFilter(string filterName, string xml, Session session)
        {
            // Saves a named filter as an upsert keyed by session key, user and name: an id lookup,
            // then a count of the user's filters for this key, then UPDATE or INSERT, all on one
            // open connection with no transaction around them.
            Trace.Assert(!string.IsNullOrEmpty(m_filtersTable), "Nieustawiona wartość FiltersTable");

            using (SqlConnection conn = new SqlConnection(SqlConnectionString))
            {
                // -1 marks that no row exists yet and decides INSERT versus UPDATE below; it is
                // still bound as @id to the INSERT, which does not reference it.
                int filterId = -1;
                string sql = "";
                // Count of this user's filters for the key before the save, used as display_index.
                // Example: with filters at indexes 0, 1 and 2, a new one is inserted with 3 and
                // listed after them by GetFilters; an updated filter among those three also gets
                // 3, which moves it to the end.
                int maxIndex = 0;

                conn.Open();

                using (SqlCommand command = new SqlCommand("SELECT id FROM " + m_filtersTable + " " +
                                                           "WHERE [key] = @key AND [userID] = @user AND [name] = @name ", conn))
                {
                    // Key and name go through SqlUtils.SecureString here and in the write below,
                    // so this lookup matches the rows this method writes.
                    command.Parameters.AddWithValue("@key", SqlUtils.SecureString(session.Key));
                    command.Parameters.AddWithValue("@user", session.UserID);
                    command.Parameters.AddWithValue("@name", SqlUtils.SecureString(filterName));
                    object retObj= command.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches and DBNull for a NULL id; the
                    // cast assumes the id column is an int.
                    if (retObj != null && !(retObj is DBNull))
                    {
                        filterId = (int)retObj;
                    }
                }

                using (SqlCommand command = new SqlCommand("SELECT COUNT(id) FROM " + m_filtersTable + " " +
                                                            "WHERE [userID] = @user AND [key] = @key",conn))
                {
                    command.Parameters.AddWithValue("@key", SqlUtils.SecureString(session.Key));
                    command.Parameters.AddWithValue("@user", session.UserID);
                    object retObj = command.ExecuteScalar();
                    // COUNT returns an int in SQL Server; any other result leaves maxIndex at 0.
                    if (retObj != null && retObj is int)
                    {
                        maxIndex = (int)retObj;
                    }

                }

                if (filterId != -1)//trzeba zrobić UPDATE
                {
                    sql = "UPDATE " + m_filtersTable + " SET xml = @xml, [display_index] = @dspl WHERE [id] = @id";
                }
                else
                {
                    sql = "INSERT INTO " + m_filtersTable + " ([name], [key], [userID], [xml], [display_index]) " +
                             "VALUES (@name, @key, @user, @xml, @dspl)";
                }

                using (SqlCommand command = new SqlCommand(sql, conn))
                {
                    // Both statements receive all six parameters, and the ones a statement does
                    // not reference stay unused. A null xml is stored as SQL NULL through
                    // DBNull.Value.
                    command.Parameters.AddWithValue("@xml", xml ?? (object)DBNull.Value);
                    command.Parameters.AddWithValue("@dspl", maxIndex);
                    command.Parameters.AddWithValue("@id", filterId);
                    command.Parameters.AddWithValue("@name", SqlUtils.SecureString(filterName));
                    command.Parameters.AddWithValue("@key", SqlUtils.SecureString(session.Key));
                    command.Parameters.AddWithValue("@user", session.UserID);
                    int rowsAffected = command.ExecuteNonQuery();
                    Trace.TraceInformation("Zapisano informacje o filtrze. (Rows affected " + rowsAffected.ToString() + ")");
                }
            }
        }

        //=========================================================================================
        public string DeserializeFilter(string filterName, Session session)
        {
            // Returns the stored xml for the name, user and session key, or null when there is no
            // row or the xml is NULL.
            Trace.Assert(!string.IsNullOrEmpty(m_filtersTable), "Nieustawiona wartość FiltersTable");

            using (SqlConnection conn = new SqlConnection(SqlConnectionString))
            {

                string sql = "SELECT xml FROM " + m_filtersTable + " WHERE " +
                             " [name] = @name AND [userID] = @user AND [key] = @key";

                conn.Open();

                using (SqlCommand command = new SqlCommand(sql, conn))
                {
                    command.Parameters.AddWithValue("@name", filterName);
                    command.Parameters.AddWithValue("@user", session.UserID);
                    command.Parameters.AddWithValue("@key", SqlUtils.SecureString(session.Key));

                    object retObj = command.ExecuteScalar();
                    if (retObj != null && !(retObj is DBNull))
                    {
                        return retObj.ToString();
                    }
                }
            }
            // Shared exit for both the missing-row and the NULL-xml cases.
            return null;
        }

        //=========================================================================================
        public List<string> GetFilters(Session session)
        {
            // Returns names ordered by display_index, so the caller sees the order written by
            // UpdateFiltersDisplayOrder and SerializeFilter; NULL names are skipped and no matches
            // give an empty list.
            Trace.Assert(!string.IsNullOrEmpty(m_filtersTable), "Nieustawiona wartość FiltersTable");

            List<string> filtersNames = new List<string>();
            using (SqlConnection conn = new SqlConnection(SqlConnectionString))
            {
               
                string sql = "SELECT [name] FROM " + m_filtersTable + " WHERE [userID] = @user AND [key] = @key ORDER BY [display_index] ASC";
                conn.Open();
                using (SqlCommand command = new SqlCommand(sql, conn))
                {
                    command.Parameters.AddWithValue("@user", session.UserID);
                    command.Parameters.AddWithValue("@key", SqlUtils.SecureString(session.Key));
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            object val = reader.GetValue(0);
                            if (val != null && !(val is DBNull)) filtersNames.Add(val.ToString());
                        }

                        // Returning from inside the using blocks still disposes the reader, the
                        // command and the connection.
                        return filtersNames;
                    }
                }
            }
        }

        //=========================================================================================
        public void RemoveFilters(List<string> filters, Session session)
        {
            // Each name gets its own db.SqlNonQuery call with no transaction; a false result is
            // only logged, so the remaining names are still processed and the caller gets no
            // failure signal.
            Trace.Assert(!string.IsNullOrEmpty(m_filtersTable), "Nieustawiona wartość FiltersTable");

            // An empty list does nothing; a null list throws NullReferenceException when foreach
            // starts.
            foreach (string name in filters)
            {
                if (!db.SqlNonQuery("Filters.Delete.sql",
                                    new SqlParameter("@name", name), 
                                    new SqlParameter("@user", session.UserID),
                                    new SqlParameter("@key", SqlUtils.SecureString(session.Key))))
                {
                    Trace.TraceWarning("Nie udało się usunąć wiersza filtra " + name);
                }
            }
        }

        //=========================================================================================
        public void UpdateFiltersDisplayOrder(List<string> filters, Session session)
        {
            // Writes each name's list position as its display_index (0 for the first, 1 for the
            // next and so on), one UPDATE per name over a single connection, so GetFilters
            // afterwards returns the names in this list's order.
            Trace.Assert(!string.IsNullOrEmpty(m_filtersTable), "Nieustawiona wartość FiltersTable");

            using (SqlConnection conn = new SqlConnection(SqlConnectionString))
            {
                conn.Open();

                for (int index = 0; index < filters.Count; index++)
                {
                    using (SqlCommand command = new SqlCommand("UPDATE " + m_filtersTable + " SET [display_index] = @dspl " +
                                                               "WHERE [key] = @key AND [userID] = @user AND [name] = @name", conn))
                    {
                        command.Parameters.AddWithValue("@dspl", index);
                        command.Parameters.AddWithValue("@key", SqlUtils.SecureString(session.Key));
                        command.Parameters.AddWithValue("@name", SqlUtils.SecureString(filters[index]));
                        command.Parameters.AddWithValue("@user", session.UserID);
                        
                        int rowsAffected = command.ExecuteNonQuery();
                        // 0 means no filter with that name exists for the key and user, and more
                        // than 1 means duplicates; either case is only logged and the loop
                        // continues.
                        if (rowsAffected != 1)
                        {
                            Trace.TraceWarning("Zmiana indexu w DB nie powiodła się dla filtra {0}, rows affected {1}", filters[index], rowsAffected);
                        }
                    }
                }
            }
        }

        //=========================================================================================
        public void SerializeGridSettings(string xml, Session session, bool isWarehouseIndependent)
        {
            // With an empty connection string the method returns silently after the assertion, so
            // nothing is saved and no error is raised.
            Trace.Assert(!string.IsNullOrEmpty(m_gridSettingsTable), "Nieustawiona wartość GridSettingsTable");
            if (string.IsNullOrEmpty(SqlConnectionString)) return;

            Trace.TraceInformation("Zapisuje ustawienia DGC dla użytkownika: " + session.UserID.ToString() + " Sesja: " + SqlUtils.SecureString(session.Key));

            // Warehouse scoping: start from NULL, take the current warehouse id when one is
            // selected, then force NULL again when settings are not warehouse-dependent or the
            // caller asks for an independent save. Example: warehouse 5 selected, dependency on
            // and isWarehouseIndependent false give @WarehouseID = 5; flipping either flag gives
            // NULL.
            object currWarehouseID = DBNull.Value;
            if (Magazyny.AktualnyMagazyn != null) currWarehouseID = Magazyny.AktualnyMagazyn.Id;
            // The non-short-circuit | evaluates both operands, but with two bools the result is
            // the same as with ||.
            if (!Ustawienia.GridSettingsWarehouseDependent | isWarehouseIndependent) currWarehouseID = DBNull.Value;

            if (!db.SqlNonQuery("GridSettings.Save.sql",
                              new SqlParameter("@Key", session.Key),
                              new SqlParameter("@UserID", session.UserID),
                              new SqlParameter("@WarehouseID", currWarehouseID),
                              new SqlParameter("@Xml", SqlUtils.SecureString(xml))))
            {
                 // A failure surfaces as a plain Exception carrying db.LastError, not through
                 // ExceptionHelper as the static methods do.
                 throw new Exception(db.LastError);
            }
        }

        //=========================================================================================
        public string DeserializeGridSettings(Session session, bool isWarehouseIndependent)
        {
            // Reads the settings xml with the same warehouse scoping as SerializeGridSettings and
            // falls back to the row saved with a NULL warehouse. It returns null when neither
            // lookup finds anything.
            Trace.TraceInformation("Pobieram ustawienia DGC dla użytkownika: " + session.UserID.ToString() + " Sesja: " + SqlUtils.SecureString(session.Key));

            object currWarehouseID = DBNull.Value;
            if (Magazyny.AktualnyMagazyn != null) currWarehouseID = Magazyny.AktualnyMagazyn.Id;
            if (!Ustawienia.GridSettingsWarehouseDependent | isWarehouseIndependent) currWarehouseID = DBNull.Value;

            string xml = db.SqlString("GridSettings.SelectXml.sql",
                              new SqlParameter("@Key", SqlUtils.SecureString(session.Key)),
                              new SqlParameter("@UserID", session.UserID),
                              new SqlParameter("@WarehouseID", currWarehouseID));

            // Fallback to the warehouse-independent row. Example: warehouse 5 has no saved
            // settings, so the second call with NULL returns the row saved without a warehouse.
            // When the first call already used NULL because isWarehouseIndependent was true, this
            // repeats the same lookup.
            if (xml == "" && Ustawienia.GridSettingsWarehouseDependent)
                xml = db.SqlString("GridSettings.SelectXml.sql",
                              new SqlParameter("@Key", SqlUtils.SecureString(session.Key)),
                              new SqlParameter("@UserID", session.UserID),
                              new SqlParameter("@WarehouseID", DBNull.Value));

            // An empty string after both attempts becomes null for the caller; a null from
            // db.SqlString passes through the else branch unchanged.
            if (xml == "")
            {
                Trace.TraceInformation("Brak danych dla Grida (user=" + session.UserID.ToString() + ", key=" + session.Key + ")");
                return null;
            }
            else
            {
                return xml;
            }
        }
        #endregion

        #region Data Fetching
        //=========================================================================================
        public DGDataTable FetchAllRows(Filter filter, DGCSortingInformations sortingInfo, bool fetchOnlyVisibleCols)
        {
            // Synchronous load of every row matching the filter and sort, with no paging and no
            // TOP limit. It returns a new DGDataTable rather than the shared m_dataTable.
            if (String.IsNullOrEmpty(m_idColumn))
            {
                throw new ArgumentNullException("IdColumn");
            }

            /*Lista kolumn do SELECT'a*/
            string columnNamesList = "";

            /*CLAUSULA "ORDER BY"*/
            Trace.TraceInformation("Wstrzykuję sortowanie...");
            // A null result, from missing sort info or no sort columns, is replaced by ascending
            // order on the id column, so the output order is always defined.
            string OrderByClause = SortingInfoToOrderByClause(sortingInfo);

            if (String.IsNullOrEmpty(OrderByClause))
            {
                OrderByClause = " ORDER BY [" + m_idColumn + "] ASC ";
            }

            Trace.TraceInformation("Buduję listę kolumn...");
            
            // Visible-only mode relies on m_dynamicGrid.GetNotVisibleColumns() and a loaded
            // Columns array; the names are double-quoted identifiers joined by commas.
            if (fetchOnlyVisibleCols)
            {
                foreach (string name in this.Columns)
                {

                    if (IsColumnVisible(name, m_dynamicGrid.GetNotVisibleColumns()))
                    {
                        if (columnNamesList.Length > 0) columnNamesList += ", ";
                        columnNamesList += "\"" + name + "\"";
                    }
                }
            }
            else
            {
                // "*" returns every column of the CTE, including any the grid hides.
                columnNamesList = "*";
            }
               
            
            Trace.TraceInformation("Buduję sekcję WHERE...");
            // Returns the WHERE text and the filter's parameters together; both are needed because
            // the text refers to those parameter names.
            KeyValuePair<string, SqlParameter[]> whereClause = BuildWhereSubExpression(filter, m_whereClause);
            string whereSubExpression = whereClause.Key;
            
            // Resulting shape: WITH SqlQuery AS ( SELECT * FROM ( query, grouped when grouping is
            // on ) AS SubQuery WHERE ... ) SELECT "A", "B" FROM SqlQuery ORDER BY [Id] ASC.
            string mySqlQuery = " WITH SqlQuery AS ( SELECT * FROM ( " + PreparePureQuery(SqlQuery) + " ) AS SubQuery " +
                                    whereSubExpression +
                                " ) SELECT " + columnNamesList + " FROM SqlQuery " + OrderByClause; ;
            

            Trace.TraceInformation("Pobieram wszystkie wiersze z bazy...");
            
            try
            {
                using (SqlConnection conn = new SqlConnection(SqlConnectionString))
                {
                    conn.Open();
                    if (NoLock)
                    db.SetNoLock(conn);

                    // SqlConn swaps in ExternalSqlConn when one is set, so the connection opened
                    // above may stay unused by the command.
                    using (SqlCommand command = new SqlCommand(mySqlQuery, SqlConn(conn)))
                    {
                        command.CommandTimeout = Timeout;
                        // Filter parameters and the query's own SqlParameters are both attached,
                        // since the WHERE part and SqlQuery each reference their own names.
                        command.SetCommandSqlParameters(whereClause.Value);
                        command.SetCommandSqlParameters(SqlParameters);
      
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            /*tworzymy wirtualną tablicę rekordów*/
                            DGDataTable recordSet = new DGDataTable(reader);

                            while (reader.Read())
                            {
                                // One array slot per result column, with values copied as the
                                // reader returns them, DBNull included.
                                object[] newRow = new object[reader.FieldCount];
                                for (int k = 0; k < reader.FieldCount; k++)
                                {
                                    newRow[k] = reader[k];
                                }

                                recordSet.Rows.Add(newRow);
                            }

                            return recordSet;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the message with the full SQL text, then rethrows with a bare throw so the
                // caller sees the original exception and stack trace.
                Trace.TraceError("[FetchAllRows] wyjątek [" + e.Message + "] Sql [" + mySqlQuery + "]");
                throw;
            }
        }

        //=========================================================================================
        public ThreadKey StartFetchingThread(int topItemIndex, int itemsPerPage, Filter filter,
                                             DGCSortingInformations sortingInfo, List<ColumnSumarizeItem> columnsToSum,
                                             bool performCalculations, List<string> columnsNotVisible)
        {
            // Validates configuration on the caller's thread, so a grid that is not set up fails
            // immediately instead of inside the worker.
            if (String.IsNullOrEmpty(SqlConnectionString))
                throw new ArgumentException("niezainicjalizowana wartość DynamicGrid.ConnectionString");

            if (String.IsNullOrEmpty(SqlQuery))
                throw new ArgumentException("niezainicjalizowana wartość DynamicGrid.sqlQuery");

            if (String.IsNullOrEmpty(IdColumn))
                throw new ArgumentException("niezainicjalizowana wartość DynamicGrid.idColumn");

            // The new key is stored before the old command is cancelled, so by the time the old
            // thread sees the cancellation error or reaches its next key check, it already counts
            // as superseded.
            m_currentThreadKey = ThreadKey.Generate();

            // m_sqlCommand is whatever command a worker stored last; it may belong to a thread
            // that has already finished, and cancelling a command with nothing running has no
            // effect.
            if (m_fetchingThread != null && m_sqlCommand != null)
            {
                m_sqlCommand.Cancel();
            }

            // Snapshot of the request, so the worker does not read DAO properties that may change
            // meanwhile. Filter and sortingInfo are passed by reference, though, and the worker
            // prunes them in place through VerifyFilter and VerifySortingColumns.
            FetchingThreadInfo info = new FetchingThreadInfo();
            info.Key = m_currentThreadKey;
            info.Filter = filter;
            info.ItemsPerPage = itemsPerPage;
            info.Sql = SqlQuery;
            info.TopItemIndex = topItemIndex;
            info.SortingInfo = sortingInfo;
            info.IdColumn = m_idColumn;
            info.ColumnsNotVisible = columnsNotVisible;
            info.PerformCalculations = performCalculations;
            // Each sum item is copied with its copy constructor, so the worker writes results into
            // its own items rather than the caller's. When columnsToSum is null, the field is not
            // assigned here.
            if (columnsToSum != null)
            {
                info.ColumnsToSum = new List<ColumnSumarizeItem>();
                foreach (ColumnSumarizeItem item in columnsToSum)
                {
                    info.ColumnsToSum.Add(new ColumnSumarizeItem(item));
                }
            }
            info.WhereClause = m_whereClause;

            if (SqlParameters != null && SqlParameters.Length > 0)
            {
                // Array.Clone copies the array but not the SqlParameter objects, which stay shared
                // with SqlParameters; this is why the worker clears each command's Parameters when
                // done.
                info.SqlParameters = (SqlParameter[])SqlParameters.Clone();
            }

            // Every call starts a fresh thread; a previous one is not joined and ends on its own
            // through cancellation or the key checks.
            m_fetchingThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(FetchingDataThread));
            m_fetchingThread.Start(info);

            // Callers compare this key with the one in DataLoadedEventArgs to recognise the answer
            // to their latest request.
            return info.Key;
        }
        
        //=========================================================================================
        internal void Dispose()
        {
            // Empties the shared table under its lock, column schema included, and forces a
            // garbage collection; the DAO stays usable and the next fetch refills the table.
            lock (m_dataTable)
            {
                m_dataTable.Clear();
                m_dataTable.Columns.Clear();
                GC.Collect();
            }
        }
        
        //=========================================================================================
        public void FetchingDataThread(object objInfo)
        {
            // Worker body. It loads column metadata if missing, prunes sort and filter to existing
            // columns and builds the SQL. It then fills m_dataTable, optionally runs the
            // count-and-sum query, and raises DataLoadedEventHandler on this background thread.
            FetchingThreadInfo info = (FetchingThreadInfo)objInfo;

            string currSql = "";
            string currSumSql = "";
            try
            {
                if (Columns == null)
                {
                    // Columns are loaded from the snapshot query and parameters whenever a fetch
                    // finds them null; ExternalSqlConn, possibly null, is passed along.
                    FetchColumns(ExternalSqlConn, info.Sql, info.SqlParameters);

                }

                SqlParameter[] aditionalSqlParams = null;
                int rowsCount = -1;

                // Drops sort and filter entries naming columns that are not in Columns, so the
                // generated SQL only references columns the query returns; both objects belong to
                // the caller and are changed in place.
                VerifySortingColumns(info.SortingInfo);
                VerifyFilter(info.Filter);
               

                PrepareSqlStatement(info, out currSql, out currSumSql, out aditionalSqlParams);
                // Keeps the text of the latest page query in m_lastSqlQuery.
                m_lastSqlQuery = currSql;

                using (SqlConnection conn = new SqlConnection(SqlConnectionString))
                {
                    conn.Open();


                    if (NoLock)
                        db.SetNoLock(conn);

                    // Inside this block the local has the same name as the field and hides it; the
                    // next line stores it into this.m_sqlCommand so other threads can Cancel the
                    // running command.
                    using (SqlCommand m_sqlCommand = new SqlCommand(currSql, SqlConn(conn)))
                    {
                        m_sqlCommand.CommandTimeout = Timeout;
                        this.m_sqlCommand = m_sqlCommand;
                        m_sqlCommand.SetCommandSqlParameters(info.SqlParameters);
                        m_sqlCommand.SetCommandSqlParameters(aditionalSqlParams);

                        using (SqlDataAdapter adapter = new SqlDataAdapter(m_sqlCommand))
                        {
                            // Last check before the main query runs: a thread superseded while
                            // preparing returns here without touching m_dataTable.
                            if (m_currentThreadKey != info.Key)
                            {
                                return;
                            }

                            var time = DateTime.Now;

                            try
                            {
                                lock (m_dataTable)
                                {
                                    // One-shot flag: it is reset here, and a new DataTable
                                    // replaces the field so the previously handed-out table keeps
                                    // its rows. Otherwise the same table is emptied, schema
                                    // included, so Fill rebuilds the columns from this query's
                                    // result.
                                    if (BlockDataTableClearing)
                                    {
                                        BlockDataTableClearing = false;
                                        m_dataTable = new DataTable();
                                    }
                                    else
                                    {
                                        m_dataTable.Clear();
                                        m_dataTable.Columns.Clear();
                                        GC.Collect();
                                    }
                                    // Fill runs the page query inside the lock, which Dispose also
                                    // takes on the same object.
                                    adapter.Fill(m_dataTable);
                                }
                            }
                            catch
                            {
                                throw;
                            }

                            Trace.TraceInformation("Czas wykonania zapytania głównego [ms]: " + DateTime.Now.Subtract(time).TotalSeconds.ToString());
                        }
                        // An SqlParameter can belong to only one command's collection at a time;
                        // clearing releases the shared parameter objects for the count command
                        // below and for later fetches.
                        m_sqlCommand.Parameters.Clear();
                    }
                }
                

                // A second connection is opened for the count-and-sum query, even when the
                // condition below then skips that query.
                using (SqlConnection conn = new SqlConnection(SqlConnectionString))
                {
                    conn.Open();

                    if (NoLock)
                        db.SetNoLock(conn);

                    // Runs only when calculations are requested and PrepareSqlStatement produced a
                    // count query; in full-load mode without sums that query is null and this
                    // block is skipped.
                    if (info.PerformCalculations && !String.IsNullOrEmpty(currSumSql))
                    {
                        using (SqlCommand m_sqlCommand = new SqlCommand(currSumSql, SqlConn(conn)))
                        {
                            m_sqlCommand.CommandTimeout = Timeout;
                            this.m_sqlCommand = m_sqlCommand;
                            m_sqlCommand.SetCommandSqlParameters(info.SqlParameters);
                            m_sqlCommand.SetCommandSqlParameters(aditionalSqlParams);
                            var time = DateTime.Now;
                            using (SqlDataReader reader = m_sqlCommand.ExecuteReader(CommandBehavior.SingleRow))
                            {
                                // Checked after the query has run but before results are written
                                // into the sum items, so a superseded thread leaves them untouched
                                // and raises no event.
                                if (m_currentThreadKey != info.Key)
                                {
                                    return;
                                }

                                Trace.TraceInformation("Czas wykonania zapytania zliczającego [ms]: " + DateTime.Now.Subtract(time).TotalSeconds.ToString());

                                reader.Read();
                                // The first column is COUNT over the id column, i.e. the rows in
                                // the filtered set with a non-NULL id; the sums follow under their
                                // labels.
                                rowsCount = (int)reader[0];

                                // Sum values are read by their alias; a label missing from the
                                // result is logged and stored as null instead of failing the whole
                                // load.
                                foreach (ColumnSumarizeItem item in info.ColumnsToSum)
                                {
                                    try
                                    {
                                        item.Value = reader[item.Label];
                                    }
                                    catch (Exception)
                                    {
                                        Trace.TraceWarning("Problem podczas pobierania wyników zapytania sumującego." +
                                                            "\nBrak wyników dla etykiety: " + item.Label +
                                                            "\nZapytanie SQL: " + currSumSql);
                                        item.Value = null;
                                    }
                                }
                                m_sqlCommand.Parameters.Clear();
                            }
                        }
                    }
                }
                

                // In full-load mode the count is the number of rows loaded, replacing any COUNT
                // result. Example: a paged load of 50 rows out of 1200 matches passes rowsCount
                // 1200; if the count query did not run, the value stays -1.
                if (info.ItemsPerPage == -1)
                {
                    rowsCount = m_dataTable.Rows.Count;
                }

                // Raised on the worker thread with the shared m_dataTable; handlers that touch UI
                // controls must marshal to the UI thread themselves.
                if (DataLoadedEventHandler != null)
                {
                    DataLoadedEventHandler(this, new DataLoadedEventArgs(m_dataTable, info.Key, rowsCount, info.ColumnsToSum));
                }

                
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Rethrown so that the abort issued by OnClosing is not reported as a DAO error.
                throw;
            }
            catch (Exception e)
            {
                // Errors from a superseded or cancelled fetch are only traced, since nothing waits
                // for that request any more.
                if (m_currentThreadKey != info.Key)
                {
                    Trace.TraceInformation("Ignoring Exception in already canceled thread: " + e.Message);
                    return;
                }

                if (e is SqlException)
                {
                    SqlException sqle = (SqlException)e;
                    // Cancellation through SqlCommand.Cancel surfaces as a SqlException,
                    // recognised here by its message or by Class 11 with Number 0, and is ignored.
                    if (e.Message.Contains("Operation cancelled by user") ||
                        (sqle.Class == 11 && sqle.Number == 0)) // sqlException caused by SqlCommand.Cancel()
                    {
                        Trace.TraceInformation("Ignoring SqlException caused by SqlCommand cancelation");
                        return;
                    }
                }
                // Any other failure is logged with both SQL texts and the request snapshot, then
                // reported through OnDAOExceptionRaised; no DataLoaded event follows.
                Trace.TraceError("[FetchingDataThread] wyjątek [" + e.Message + "]\n\tSql [" + currSql + "]\n\tSumSql [" + currSumSql + "]\n\t" + info.ToString());
                OnDAOExceptionRaised(new DAOExceptionEventArgs(e));
            }
        }
        

        //=========================================================================================
        private void VerifySortingColumns(DGCSortingInformations sortingInfo)
        {
            // Entries are collected first and removed afterwards, because removing from a List
            // while foreach enumerates it throws InvalidOperationException. sortingInfo must not
            // be null here.
            if (sortingInfo.IsMultiSorting)
            {
                List<DataGridSettings.ColumnSorting> tmp = new List<DataGridSettings.ColumnSorting>();

                foreach (DataGridSettings.ColumnSorting cs in sortingInfo.MultiSortingColumns)
                {
                    if (!this.ContainsColumn(cs.Column))
                    {
                        tmp.Add(cs);
                    }
                }

                foreach (DataGridSettings.ColumnSorting cs in tmp)
                {
                    sortingInfo.MultiSortingColumns.Remove(cs);
                }
            }
            else
            {
                // A missing single sort column is cleared, which makes SortingInfoToOrderByClause
                // return null so the default id ordering applies.
                if (!this.ContainsColumn(sortingInfo.SingleSortColumn))
                {
                    sortingInfo.SingleSortColumn = null;
                }
            }
        }

        //=========================================================================================
        private void VerifyFilter(Filter filter)
        {
            // Same collect-then-remove approach as VerifySortingColumns; lock(this) serialises the
            // pruning with any other code that locks this DAO instance. filter must not be null.
            List<string> temp = new List<string>();

            lock (this)
            {

                for (int i = 0; i < filter.SubFilters.Count; i++)
                {
                    string filterColumn = filter.SubFilters[i].ColumnName;

                    if (!this.ContainsColumn(filterColumn))
                    {
                        temp.Add(filterColumn);
                    }
                }

                foreach (string filterColumn in temp)
                {
                    Trace.TraceInformation("Usuwam nieaktywny filtr dla kolumny: " + filterColumn);
                    // Removal goes through filter.RemoveSubFilter with the column name, once for
                    // each column found missing.
                    filter.RemoveSubFilter(filterColumn);
                }
            }
            
        }

        //=========================================================================================
        public string PreparePureSqlStatement(string sqlQuery, DGCSortingInformations sortingInfo,
                                                bool allowGrouping, Filter filter, List<string> columnsNotVisible,
                                                out SqlParameter[] sqlParams)
        {
            // Builds a complete, ordered statement without paging and returns it; sqlParams
            // carries only the filter parameters, so a caller executing it must attach
            // SqlParameters too.
            KeyValuePair<string, SqlParameter[]> whereClause = BuildWhereSubExpression(filter, m_whereClause);
            string whereSubExpression = whereClause.Key;
            
            sqlParams = whereClause.Value;
            
            string OrderByClause = SortingInfoToOrderByClause(sortingInfo);

            if (String.IsNullOrEmpty(OrderByClause))
            {
                OrderByClause = " ORDER BY [" + IdColumn + "] ASC ";
            }

            string rowNumberColumn = " ROW_NUMBER() OVER(" + OrderByClause + ") AS Row, ";

            string selectColumnList = "";

            lock (m_columnsLock)
            {
                foreach (string colName in this.Columns)
                {
                    // With allowGrouping false every column passes; with it true, columns in
                    // columnsNotVisible, those prefixed _HIDDEN_ and non-sortable ones are left
                    // out. The id column is skipped either way.
                    if (!allowGrouping || 
                        (((columnsNotVisible == null) || !columnsNotVisible.Contains(colName)) && (!colName.StartsWith("_HIDDEN_") && IsColumnSortable(colName)) ) )
                    {
                        if (colName == IdColumn) continue;

                        if (selectColumnList.Length > 0)
                        {
                            selectColumnList += ", ";
                        }

                        selectColumnList += "\"" + colName + "\"";
                    }
                }
            }
            
            // Example shape: WITH SqlQuery AS ( SELECT * FROM ( ... ) AS SubQuery WHERE ... )
            // SELECT "Name", "Qty", ROW_NUMBER() OVER ( ORDER BY [Id] ASC ) AS Lp FROM SqlQuery
            // ORDER BY [Id] ASC. Lp numbers the rows from 1 in output order, and only
            // allowGrouping routes the query through PreparePureQuery.
            string sqlString = " WITH SqlQuery AS ( SELECT * FROM ( " + (allowGrouping ? PreparePureQuery(sqlQuery) : sqlQuery) + " ) AS SubQuery " +
                                    whereSubExpression +
                                " ) SELECT " + selectColumnList + 
                                ", ROW_NUMBER() OVER (" + OrderByClause + ") AS Lp" +
                                " FROM SqlQuery " + OrderByClause;

            return sqlString;
        }

        //=========================================================================================
        private void PrepareSqlStatement(FetchingThreadInfo info, out string sql, out string rowCntSql,
                                         out SqlParameter[] sqlParams)
        {
            // Produces three outputs from one snapshot: the page or full query, the optional
            // count-and-sum query, and the filter parameters both of them share.
            if (String.IsNullOrEmpty(info.IdColumn))
            {
                throw new ArgumentNullException("IdColumn");
            }

            string OrderByClause = "";
            string selectColumnsList = "";

            //#########################################
            // Paczkowanie poszczególnych części SQL'a
            //#########################################

            //*CLAUSULA "ORDER BY"*/

            OrderByClause = SortingInfoToOrderByClause(info.SortingInfo);

            if (String.IsNullOrEmpty(OrderByClause))
            {
                OrderByClause = " ORDER BY [" + info.IdColumn + "] ASC ";
            }


            // A 1-based row number in sort order; the paged query selects its page by this column.
            string rowNumberColumn = " ROW_NUMBER() OVER(" + OrderByClause + ") AS Row, ";

            
            lock (m_columnsLock)
            {
                foreach (string colName in this.Columns)
                {
                    // Visibility is decided per column by IsColumnVisible, using the snapshot's
                    // hidden-column list.
                    if (IsColumnVisible(colName, info.ColumnsNotVisible))
                    {
                        if (selectColumnsList.Length > 0)
                        {
                            selectColumnsList += ", ";
                        }

                        selectColumnsList += "\"" + colName + "\"";
                    }
                }
            }
            Trace.TraceInformation("Lista pobieraych klumn:\n\t" + selectColumnsList);

            string colNameWrap = "*";
            if (!String.IsNullOrEmpty(info.IdColumn))
            {
                // COUNT over the id column counts the rows whose id is not NULL.
                colNameWrap = "[" + info.IdColumn + "]";
            }

            KeyValuePair<string, SqlParameter[]> whereClause = BuildWhereSubExpression(info.Filter, info.WhereClause);
            string whereSubExpression = whereClause.Key;
            sqlParams = whereClause.Value;


            // May throw if a requested sum column exists but is not summable; the exception
            // reaches the worker's catch and is reported as a DAO error.
            string sumPart = BuildSumSubExpression(info.ColumnsToSum, info.ColumnsNotVisible);

            string myTopClause = "";
            // Optional cap from Ustawienia: TOP n in the CTE limits both the page query and the
            // count query to at most n rows.
            if (Ustawienia.OptimizeSelvaRio && Ustawienia.Optimization_RowLimit != -1)
            {
                myTopClause = " TOP " + Ustawienia.Optimization_RowLimit;
            }

            /* LINEARIZED='ROWS'*/
            if (info.ItemsPerPage != -1)
            {
                // Paged query: rows are numbered inside the CTE, then a BETWEEN window picks the
                // page. Example: TopItemIndex 101 and ItemsPerPage 50 select Row 101 to 150, so
                // TopItemIndex is 1-based.
                sql = " WITH SqlQuery AS ( SELECT " + myTopClause  + rowNumberColumn + " * FROM ( " + PreparePureQuery(info.Sql) +
                        " ) AS SubQuery " + whereSubExpression + " ) SELECT " + selectColumnsList +
                        " FROM SqlQuery WHERE Row BETWEEN " + info.TopItemIndex + " AND " +
                        (info.TopItemIndex + info.ItemsPerPage - 1);

                // Count query over the same CTE and WHERE, with the sums appended. Example: SELECT
                // COUNT([Id]) , SUM(ROUND([Amount], 2)) AS 'Total' FROM SqlQuery.
                rowCntSql = " WITH SqlQuery AS ( SELECT " + myTopClause + " * FROM (" + PreparePureQuery(info.Sql) +
                        " ) AS SubQuery " + whereSubExpression + " ) SELECT COUNT(" + colNameWrap +") " + sumPart + " FROM SqlQuery";
            }
            /* LINEARIZED='COMPLETE'*/
            else
            {
                // Full load (ItemsPerPage -1): no ROW_NUMBER, just the ordered select.
                sql = " WITH SqlQuery AS ( SELECT " + myTopClause + " * FROM ( " + PreparePureQuery(info.Sql) + " ) AS SubQuery " +
                            whereSubExpression + " ) SELECT " + selectColumnsList + " FROM SqlQuery " + OrderByClause;

                // In full-load mode the row count comes from m_dataTable afterwards, so a count
                // query is built only when there are sums to compute.
                if (!String.IsNullOrEmpty(sumPart))
                {
                    rowCntSql = " WITH SqlQuery AS ( SELECT " + myTopClause + " * FROM (" + PreparePureQuery(info.Sql) +
                        " ) AS SubQuery " + whereSubExpression + " ) SELECT COUNT(" + colNameWrap +") " + sumPart + " FROM SqlQuery";
                }
                else
                {
                    rowCntSql = null;
                }
            }


            //Sprawdzam czy stosuję opcję "recompile", która zawsze generuje dla każdego krotnego wywołania danej 
            //instrukcji SQL nowy plan wykonania i nie bazuje na domyślnych
            if (SqlOptionRecompile)
            {
                // The hint goes at the very end of each statement, after any ORDER BY or BETWEEN
                // condition.
                sql += " OPTION(RECOMPILE)";
                if (!String.IsNullOrEmpty(rowCntSql))
                {
                    rowCntSql += " OPTION(RECOMPILE)";
                }
            }

        }

        //=========================================================================================
        private bool IsColumnVisible(string name, List<string> ColumnsNotVisible)
        {
            // The rules are checked in order and the first match wins. Under grouping, _HIDDEN_
            // and non-sortable columns are hidden. Names starting with ID in any case, the link
            // columns and the description columns are then always shown, even if listed as not
            // visible; after that comes the not-visible list, and everything else is shown.
            if (m_dynamicGrid.DataGridSettings.Groupping)
            {
                if (name.StartsWith("_HIDDEN_"))
                {
                    return false;
                }

                if (  !IsColumnSortable(name) )
                {
                    return false;
                }
            }

            // A prefix test after ToUpper, so Id, ID and id all match, and so does any longer name
            // starting with those letters.
            if (name.ToUpper().StartsWith("ID"))
            {
                return true;
            }

            // The link id columns must match exactly; the link name columns are tested through
            // their own Contains.
            if ((string.Compare(this.DynamicGrid.LinkAccountIDColumn, name) == 0) ||
                (this.DynamicGrid.LinkAccountNameColumn.Contains(name)) ||
                (string.Compare(this.DynamicGrid.LinkItemIdColumn, name) == 0) ||
                (this.DynamicGrid.LinkItemNameColumn.Contains(name)))
            {
                return true;
            }

            //kolumne kóre definiują ikony koloru, muszą być widoczne w dgc
            //--------------------------------------------------------------
            if (this.DynamicGrid.DescRowsNullColumn != null && 
                string.Compare(name, this.DynamicGrid.DescRowsNullColumn, true) == 0)
            {
                return true;
            }

            if (this.DynamicGrid.DescRowTextColumn != null &&
                string.Compare(name, this.DynamicGrid.DescRowTextColumn, true) == 0)
            {
                return true;
            }
            //--------------------------------------------------------------

            if (ColumnsNotVisible != null && ColumnsNotVisible.Contains(name))
            {
                return false;
            }
            
            return true;
        }

        //=========================================================================================
        private string BuildSumSubExpression(List<ColumnSumarizeItem> list, List<string> columnsNotVisible)
        {
            // Builds the sum fragment that follows COUNT in the count query. Items whose column is
            // absent are skipped silently, and present but non-summable ones throw. Example:
            // Column Amount, Precision 2 and Label Total give " , SUM(ROUND([Amount], 2)) AS
            // 'Total' ".
            string sumPart = "";

            foreach (ColumnSumarizeItem item in list)
            {
                /* Sprawdzam czy kolumna istnieje */
                if (ContainsColumn(item.Column))
                {
                    /* Sprawdzam czy kolumna jest sumowalna */
                    if (!IsColumnSummable(item.Column))
                    {
                        throw new Exception(T.R("Problem podczas pobierania danych - nie można sumować kolumny") + ": " + item.Column);
                    }

                    if (sumPart.Length > 0) sumPart += ",";
                    
                    sumPart += "SUM(ROUND([" + item.Column + "], " + item.Precision + ")) AS '" + item.Label + "'";
                }
            }
            Trace.TraceInformation("Wyrażenie sumujące: " + sumPart);
            // The leading comma lets the result be appended straight after COUNT(...); an empty
            // string means there are no sums.
            if (sumPart.Length > 0)
                return " , " + sumPart + " ";
            else
                return "";
        }

        //=========================================================================================
        private KeyValuePair<string, SqlParameter[]> BuildWhereSubExpression(Filter filter, string whereClause)
        {
            // Combines the fixed clause and the filter into one WHERE. Example: the fixed clause
            // Active = 1 and the filter [Qty] > @p0 give " WHERE (Active = 1) AND ([Qty] > @p0) ";
            // either one alone is used without parentheses, and neither gives an empty string.
            KeyValuePair<string, SqlParameter[]> filterClause = filter.ToParametrizedSqlString();

            string filterExpression = filterClause.Key;
            
            string whereSubExpression = "";

            if (!String.IsNullOrEmpty(whereClause) && !String.IsNullOrEmpty(filterExpression))
            {
                whereSubExpression = " WHERE (" + whereClause + ") AND (" + filterExpression + ") ";
            }
            else if (!String.IsNullOrEmpty(whereClause))
            {
                whereSubExpression = " WHERE " + whereClause;
            }
            else if (!String.IsNullOrEmpty(filterExpression))
            {
                whereSubExpression = " WHERE " + filterExpression;
            }
            else
            {
                whereSubExpression = "";
            }

            // The parameters always come from the filter, even when only the fixed clause is used.
            return new KeyValuePair<string, SqlParameter[]>(whereSubExpression, filterClause.Value);
        }

        //=========================================================================================
        public ThreadKey Calculate(List<ColumnSumarizeItem> m_sumarizedColumns, Filter filter, List<string> notVisibleCols)
        {
            // The new key is not stored in m_currentThreadKey, so a calculation is neither
            // superseded by fetches nor cancelled by CancelCurrentSqlCommand; callers match the
            // key in CalculationPerformedEventArgs.
            ThreadKey key = ThreadKey.Generate();
            
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(CalculateThread));
            t.Start(new CalculateThreadParams(m_sumarizedColumns, filter, notVisibleCols, key));

            return key;
        }


        //=========================================================================================
        public void CalculateThread(object obj)
        {
            CalculateThreadParams info = (CalculateThreadParams)obj;
            // The leading " , " is stripped because the sums are the first select items here.
            // Example: " , SUM(ROUND([Amount], 2)) AS 'Total' " becomes "SUM(ROUND([Amount], 2))
            // AS 'Total' ".
            string sumPart = BuildSumSubExpression(info.SumarizedColumns, info.NotVisibleColumns).TrimStart(new char[] { ' ', ',' });
            // With no usable sum columns the thread ends without querying and without raising an
            // event.
            if (magazyn.Commons.Utils.Str.IsEmpty(sumPart)) return;

            KeyValuePair<string, SqlParameter[]> whereClause = BuildWhereSubExpression(info.Filter, m_whereClause);
            string whereSubExpression = whereClause.Key;
            SqlParameter[] sqlParams = whereClause.Value;

            // Reads SqlQuery and m_whereClause at run time rather than from a snapshot, so a reset
            // in between changes what is summed.
            string sql = " WITH SqlQuery AS ( SELECT * FROM (" + PreparePureQuery(SqlQuery) + " ) AS SubQuery " +
                                whereSubExpression + " ) SELECT " + sumPart + " FROM SqlQuery";
            
            try
            {
                using (SqlConnection conn = new SqlConnection(SqlConnectionString))
                {
                    conn.Open();

                    if (NoLock)
                        db.SetNoLock(conn);

                    using (SqlCommand command = new SqlCommand(sql, SqlConn(conn)))
                    {
                        command.CommandTimeout = Timeout;
                        command.SetCommandSqlParameters(SqlParameters);
                        command.SetCommandSqlParameters(sqlParams);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // The single result row is read, and each item receives its labelled
                            // value, or null with a warning if the label is missing.
                            reader.Read();
                            foreach (ColumnSumarizeItem item in info.SumarizedColumns)
                            {
                                try
                                {
                                    item.Value = reader[item.Label];
                                }
                                catch (Exception)
                                {
                                    Trace.TraceWarning("Problem podczas pobierania wyników zapytania sumującego." +
                                                        "\nBrak wyników dla etykiety: " + item.Label +
                                                        "\nZapytanie SQL: " + sql);
                                    item.Value = null;
                                }
                            }
                        }

                        // Raised on this background thread after the reader is closed, carrying
                        // the same item objects the caller passed in.
                        if (CalculationPerformedEventHandler != null)
                        {
                            CalculationPerformedEventHandler(this, new CalculationPerformedEventArgs(info.SumarizedColumns, info.ThreadKey));
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                //do nothing
            }
            catch (Exception e)
            {
                // Other errors are logged with the SQL and reported through OnDAOExceptionRaised,
                // and no event follows.
                Trace.TraceError("[CalculateThread] wyjątek [" + e.Message + "]\n\tSql [" + sql + "]\n\t");
                OnDAOExceptionRaised(new DAOExceptionEventArgs(e));
            }
        }

        //=========================================================================================
        public object[] GetColumnValues(string column, int limit)
        {
            // Lists the distinct values of one column from the raw SqlQuery, ignoring the filter,
            // the fixed clause, grouping and sort. With a limit other than -1, a COUNT(DISTINCT)
            // runs first and null is returned for 0 or more than limit values. Example: limit 100
            // with 250 values gives null; with 40 values it gives the 40 sorted values.
            int numDistincts = 0;
            using (SqlConnection conn = new SqlConnection(SqlConnectionString))
            {
                conn.Open();

                if (NoLock)
                    db.SetNoLock(conn);

                if (limit != -1)
                {
                    using (SqlCommand command = new SqlCommand("WITH SqlQuery AS ( " + SqlQuery +
                                                                              " ) SELECT COUNT(DISTINCT [" + column +
                                                                              "]) FROM SqlQuery", SqlConn(conn)))
                    {
                        command.SetCommandSqlParameters(SqlParameters);

                        object retVal = command.ExecuteScalar();
                        if (retVal != null && retVal is int)
                        {
                            numDistincts = (int)retVal;
                        }
                        // Releases the shared SqlParameter objects so the next command can take
                        // them.
                        command.Parameters.Clear();
                    }

                    // COUNT(DISTINCT) ignores NULLs, so a column holding only NULLs returns null
                    // here, while the list below can contain a NULL entry in addition to the
                    // counted values.
                    if (numDistincts <= 0 || numDistincts > limit)
                    {
                        return null;
                    }
                }


                using (SqlCommand command = new SqlCommand("WITH SqlQuery AS ( " + SqlQuery + " ) SELECT DISTINCT [" + column + "] " +
                                                           " FROM SqlQuery ORDER BY \"" + column + "\"", SqlConn(conn)))
                {

                    command.SetCommandSqlParameters(SqlParameters);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        List<object> values = new List<object>();

                        while (reader.Read())
                        {
                            values.Add(reader.GetValue(0));
                        }
                        command.Parameters.Clear();
                        return values.ToArray();
                    }
                }
            }
        }

        //=========================================================================================
        public List<string> GetComparableColumns(string columnName)
        {
            // Same as onlyNumeric false: date columns match date columns and numeric columns match
            // numeric ones.
            return GetComparableColumns(columnName, false);
        }
        
        //=========================================================================================
        public List<string> GetComparableColumns(string columnName, bool onlyNumeric)
        {
            // kolejny numer kolumn o nazwie 'columnName'
            int index = -1; 

            //kolumna jest typu daty czy liczbowa
            bool isDate = false;
            bool isNumeric = false;

            // Finds the column by exact, case-sensitive name and classifies its type through
            // TYPES_DATE and TYPES_NUMBER. A column of any other type returns null at once, and an
            // unknown name throws below; Columns must already be loaded.
            for (int i = 0; i < Columns.Length; i++)
            {
                if (columnName == Columns[i])
                {
                    index = i;

                    if (TYPES_DATE.Contains(ColumnsTypes[i]))
                    {
                        isDate = true;
                        break;
                    }
                    else if (TYPES_NUMBER.Contains(ColumnsTypes[i]))
                    {
                        isNumeric = true;
                        break;
                    }

                    return null;
                }
            }
            if (index == -1)
            {
                throw new Exception(T.R("Brak kolumny o nazwie") + ": " + columnName);
            }

            List<string> list = new List<string>();

            // Collects every other column of the same kind, and onlyNumeric drops date matches.
            // Example: Price (numeric) among Qty (numeric) and Created (date) gives [Qty]; for a
            // date column with onlyNumeric true, the list is empty.
            for (int i = 0; i < Columns.Length; i++)
            {
                if (i != index)
                {
                    if (!onlyNumeric && isDate && TYPES_DATE.Contains(ColumnsTypes[i]))
                    {
                        list.Add(Columns[i]);
                    }

                    if (isNumeric && TYPES_NUMBER.Contains(ColumnsTypes[i]))
                    {
                        list.Add(Columns[i]);
                    }
                }
            }

            return list;
        }

        //=========================================================================================
        public override void ResetDAO()
        {
            // The columns are cleared under a fetch that may still be running: clearing the key makes it
            // treat itself as superseded, so its result and error are dropped; the next fetch takes a new key.
            m_currentThreadKey = ThreadKey.Empty;
            // Same cancel condition as in StartFetchingThread; it may reach a command that has
            // already finished.
            if (m_fetchingThread != null && m_sqlCommand != null)
            {
                m_sqlCommand.Cancel();
            }
            // The where clause is cleared after the base reset, so ResetDAO(string[], string[],
            // string) can set a new one right after this call.
            base.ResetDAO();
            m_whereClause = null;
        }

        //=========================================================================================
        public void ResetDAO(string[] columns, string[] columnsTypes, string whereClause)
        {
            // Full reset first, then the new fixed clause and column metadata; the order matters
            // because ResetDAO() clears m_whereClause.
            this.ResetDAO();
            m_whereClause = whereClause;
            lock (m_columnsLock)
            {
                // Both arrays are needed; if either is null, neither is assigned here, and a fetch
                // that finds Columns null loads them through FetchColumns.
                if (columns != null && columnsTypes != null)
                {
                    // Cloned so that later changes to the caller's arrays do not alter the DAO's
                    // column list.
                    this.Columns = (string[])columns.Clone();
                    this.ColumnsTypes = (string[])columnsTypes.Clone();
                }
            }
        }

        //=========================================================================================
        #endregion

        #region Row Searhing
        //=========================================================================================
        public long GetRowNumberForID(int id, Filter filter, DGCSortingInformations sortingInfo)
        {
            // Returns the 1-based position of a row id within the filtered, sorted result,
            // numbered the same way as the paged query, or -1 when the id is absent or the lookup
            // fails. Example: 137 with 50 rows per page means the row sits in the page that starts
            // at 101.
            List<SqlParameter> mySqlParameters = new List<SqlParameter>();

            //*CLAUSULA "ORDER BY"*/
            string OrderByClause = SortingInfoToOrderByClause(sortingInfo);

            if (String.IsNullOrEmpty(OrderByClause))
            {
                OrderByClause = " ORDER BY [" + m_idColumn + "] ASC ";
            }

            string rowNumberColumn = " ROW_NUMBER() OVER(" + OrderByClause + ") AS Row, ";

            /* Pobieram subwyrażenie sekcji Where */
            KeyValuePair<string, SqlParameter[]> whereClause = BuildWhereSubExpression(filter, m_whereClause);

            string whereSubExpression = whereClause.Key;
            mySqlParameters.AddRange(whereClause.Value);

            string sql = " WITH SqlQuery AS ( SELECT " + rowNumberColumn + " * FROM ( " + PreparePureQuery(this.SqlQuery) +
                            " ) AS SubQuery " + whereSubExpression + " ) SELECT Row " +
                            " FROM SqlQuery WHERE [" + m_idColumn + "] = @towar_id";

            // The id is always bound as a parameter; only the column name and clause texts are
            // concatenated.
            mySqlParameters.Add(new SqlParameter("@towar_id", id));
           
            try
            {
                // The connection comes from db.GetConnection() rather than SqlConnectionString,
                // and NoLock is not consulted here.
                using (SqlConnection conn = db.GetConnection())
                using (SqlCommand command = new SqlCommand(sql, SqlConn(conn)))
                {
                    command.CommandTimeout = Timeout;
                    command.SetCommandSqlParameters(mySqlParameters.ToArray());
                    command.SetCommandSqlParameters(this.SqlParameters);
                    var time = DateTime.Now;
                    var retObj = command.ExecuteScalar();
                    Trace.TraceInformation("Finding row query executed in [ms]: " + DateTime.Now.Subtract(time).TotalMilliseconds.ToString());
                    // ROW_NUMBER returns bigint, which arrives as Int64; when no row matches,
                    // retObj is null and the result is -1.
                    if (retObj != null && retObj is Int64)
                    {
                        return (Int64)retObj;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("Wyjątek podczas szukania wiersza o zadanym ID [" + id.ToString() + "]: " + e.Message + "\nZapytanie SQL: "
                    + sql + "\n Parametry: \n" + magazyn.Commons.Utils.TraceUtils.ToString(mySqlParameters) + "\n" + magazyn.Commons.Utils.TraceUtils.ToString(this.SqlParameters));
                // Errors are traced with the SQL and all parameters, reported through
                // OnDAOExceptionRaised, and then turned into -1.
                OnDAOExceptionRaised(new magazyn.DalnoZa.DAO.DAOExceptionEventArgs(e, "Problem podczas szukania towaru o ID = " + id.ToString()));
            }
            return -1;
        }
        #endregion

        //=========================================================================================
        public override void OnClosing()
        {
            // Cancels the current command, then aborts the fetch thread, whose worker rethrows the
            // resulting ThreadAbortException. Failures here are only logged, so base.OnClosing
            // still runs.
            Trace.TraceInformation("DGC DAO OnClosing");

            try
            {
                if (m_fetchingThread != null)
                {
                    if (m_sqlCommand != null)
                    {
                        m_sqlCommand.Cancel();
                    }
                    m_fetchingThread.Abort();

                    Trace.TraceInformation("Threads aborted for DGC");
                }
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Exception while clearing DGC DAO: " + e);
            }

            base.OnClosing();
        }

        //=========================================================================================
        public void CancelCurrentSqlCommand()
        {
            // Cancels and clears the current key together, so the cancelled thread neither
            // delivers data nor reports the cancellation error; with no thread or no command,
            // nothing changes, the key included.
            if (m_fetchingThread != null && m_sqlCommand != null)
            {
                m_sqlCommand.Cancel();
                m_currentThreadKey = ThreadKey.Empty;
            }
        }

        //=========================================================================================
        private string SortingInfoToOrderByClause(DGCSortingInformations sortingInfo)
        {
            // Builds the ORDER BY text, or null. Example: Name ascending then Date descending
            // gives ' ORDER BY "Name" ASC ,"Date" DESC ' once the trailing comma is trimmed. Null
            // sort info, an empty multi-sort list or an empty single column give null, and callers
            // then fall back to the id column.
            if (sortingInfo != null && sortingInfo.IsMultiSorting)
            {
                if (sortingInfo.MultiSortingColumns.Count == 0) return null;

                string OrderByClause = " ORDER BY ";
                foreach (DataGridSettings.ColumnSorting cs in sortingInfo.MultiSortingColumns)
                {
                    OrderByClause += "\"" + cs.Column + "\" " + (cs.Ascending ? "ASC " : "DESC ") + ",";
                }
                OrderByClause = OrderByClause.TrimEnd(new char[] { ',' });
                return OrderByClause;
            }
            else
            {
                if (sortingInfo == null || String.IsNullOrEmpty(sortingInfo.SingleSortColumn)) return null;

                return " ORDER BY \"" + sortingInfo.SingleSortColumn + "\" " +
                                    (sortingInfo.SingleSortAscending ? "ASC " : "DESC ");
            }
        }

        /// <summary>
        /// Checks for saved settings for the session key and Ustawienia.IdUzytkownika under the
        /// same warehouse scoping, without an independent override. A result of -1 from db.SqlInt
        /// passes db.LastError to the helper, and only 1 counts as true.
        /// </summary>
        internal bool ExistSettings(string sessionKey)
        {
            object currWarehouseID = DBNull.Value;
            if (Magazyny.AktualnyMagazyn != null) currWarehouseID = Magazyny.AktualnyMagazyn.Id;
            if (!Ustawienia.GridSettingsWarehouseDependent) currWarehouseID = DBNull.Value;

            int exist = db.SqlInt("GridSettings.Exists.sql",
                              new SqlParameter("@Key", sessionKey),
                              new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                              new SqlParameter("@WarehouseID", currWarehouseID));
            if (exist == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return exist == 1;
        }

        private SqlConnection SqlConn(SqlConnection conn)
        {
            // Single switch point between ExternalSqlConn and the method's own connection.
            return ExternalSqlConn != null ? ExternalSqlConn : conn;
        }

        string PreparePureQuery(string query)
        {
            // Without grouping the query passes through untouched. With grouping, each visible
            // column not prefixed _HIDDEN_ becomes MAX for the id, NULL when its properties mark
            // it Hidden, or its AggregateFunction when one is set; otherwise it stays a plain
            // column and also goes into GROUP BY.
            if (m_dynamicGrid.DataGridSettings.Groupping)
            {
                List<String> ColumnsNotVisible = m_dynamicGrid.GetNotVisibleColumns();
                var sbSelectColumns = new System.Text.StringBuilder();
                var sbGroupColumns = new System.Text.StringBuilder();
                lock (m_columnsLock)
                {
                    foreach (string colName in this.Columns)
                    {
                        if (IsColumnVisible(colName, ColumnsNotVisible) && !colName.StartsWith("_HIDDEN_"))
                        {
                            DGCColumnProperties colProp = m_dynamicGrid.DataGridSettings.GetColumnProperties(colName);
                            if (colName == m_idColumn)
                                sbSelectColumns.Append("").Append("MAX([").Append(colName).Append("]) AS [").Append(colName).Append("]" + ",");
                            else if (colProp != null && colProp.Hidden  )
                                sbSelectColumns.Append("").Append("NULL").Append(" AS [").Append(colName).Append("]" + ",");
                            else if (colProp != null && !Str.IsEmpty(colProp.AggregateFunction))
                                sbSelectColumns.Append("").Append(colProp.AggregateFunction).Append("([").Append(colName).Append("]) AS [").Append(colName).Append("]" + ",");
                            else
                            {
                                sbSelectColumns.Append("[").Append(colName).Append("]" + ",");
                                sbGroupColumns.Append("[").Append(colName).Append("]" + ",");
                            }
                        }
                    }
                }
                // Example: Id, Category, and Amount with AggregateFunction SUM give SELECT
                // MAX([Id]) AS [Id],[Category],SUM([Amount]) AS [Amount] FROM (query)
                // GrouppedQuery GROUP BY [Category].
                return "SELECT " + sbSelectColumns.ToString().TrimEnd(new char[] { ',' }) + " FROM (" + query + ") GrouppedQuery GROUP BY " + sbGroupColumns.ToString().TrimEnd(new char[] { ',' });
            }
            return query;
        }
    }

    //==========================================================================================

}
