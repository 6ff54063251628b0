/*
 * Loads a main SQL query and its dependent subqueries into memory for MIRALIO printing, through
 * one lazily created shared instance. Initialize stores the connection, query text and subqueries.
 * LoadRows then runs the main query once per MIRALIO parameter value, and after that runs each
 * subquery once per main row, binding values from that row. InitializeDataFromDB wraps the load in
 * a progress dialog, which calls LoadAllData, CancelLoading and the two counters. It can also trim
 * subquery column lists down to the columns the report uses. Readers such as DataCursor, GetValue,
 * GetSQValue and the summing helpers then work on the cached QueryData and SubQueryData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace magazyn.MIRALIO.Model.DAO
{
    public class DataManager
    {
        #region Fields

        /// <summary>
        /// Fixed SQL parameter name that replaces the MIRALIO parameter's own name in the main
        /// query text before execution.
        /// </summary>
        private const string MIRALIO_PARAM_SQL_NAME = "@miralioParamValue";

        private QueryData m_queryData;
        private SubQueryData[] m_subQueriesData;

        /// <summary>
        /// Checked inside every read loop; CancelLoading sets it and LoadAllData or Initialize
        /// clears it. It starts as true until a load begins.
        /// </summary>
        private bool m_cancelLoading = true;
        private SqlCommand m_command;
        private MIRALIOParameter m_miralioParameter;
        private bool m_allDataLoaded;

        /// <summary>
        /// Progress counters read by the progress dialog: m_rowsToLoad counts main rows read, and
        /// m_rowsLoaded counts subquery result sets completed.
        /// </summary>
        private int m_rowsToLoad;
        private int m_rowsLoaded;

        /// <summary>
        /// Set only by InitializeDataFromDB. When true, subqueries may be rewritten to select just
        /// the columns listed in m_subQueryActiveColumns, which is keyed by subquery name.
        /// </summary>
        private bool m_limitFetchedColumns;
        private Dictionary<string, List<string>> m_subQueryActiveColumns = new Dictionary<string, List<string>>();
        /// <summary>
        /// Parameter values bound for the current main row. FetchSubQueryColumns reuses them so
        /// that its schema probe binds the same variables.
        /// </summary>
        private Dictionary<string, object> m_subQueryRowValues = new Dictionary<string, object>();

        #endregion Fields

        #region constructor

        /// <summary>
        /// Tworzy nową instancję obiektu DataManager
        /// </summary>
        private DataManager()
        {
            m_subQueriesData = new SubQueryData[0];
        }
        #endregion constructor

        #region Properties
        public QueryData QueryData
        {
            get { return m_queryData; }
            set { m_queryData = value; }
        }
        public SubQueryData[] SubQueriesData
        {
            get { return m_subQueriesData; }
            set { m_subQueriesData = value; }
        }
        public bool IsSubQuery
        {
            // True when at least one subquery is configured, which means LoadRows also fills
            // per-row subquery tables.
            get { return m_subQueriesData != null && m_subQueriesData.Length > 0; }
        }

        public bool AllDataLoaded
        {
            get { return m_allDataLoaded; }
        }

        public int GetRowsToLoad()
        {
            return m_rowsToLoad;
        }

        public int GetRowsLoaded()
        {
            return m_rowsLoaded;
        }

        #endregion Properties

        #region Singleton

        /// <summary>
        /// Obiekt DataManager
        /// </summary>
        private static DataManager m_instance = null;

        /// <summary>
        /// Dostęp do jedynej instancji obiektu DataManager
        /// </summary>
        public static DataManager Instance
        {
            get
            {
                // Created on first access; every caller after that shares the same loaded data.
                if (m_instance == null)
                {
                    m_instance = new DataManager();
                }
                return m_instance;
            }
        }
        #endregion Singleton

        /// <summary>
        /// Exact, case-sensitive comparison against the main query's column names. It needs
        /// QueryData.Columns to have been filled by a load.
        /// </summary>
        public bool ContainsColumn(string column)
        {
            for (int i = 0; i < m_queryData.Columns.Length; i++)
                if (column == m_queryData.Columns[i])
                    return true;

            return false;
        }

        /// <summary>
        /// Throws MIRALIONoItemException when the column is missing. An out-of-range row throws from
        /// the list indexer instead.
        /// </summary>
        public object GetValue(string column, int row)
        {
            for (int i = 0; i < m_queryData.Columns.Length; i++)
                if (column == m_queryData.Columns[i])
                    return m_queryData.Rows[row][i];

            throw new Exceptions.MIRALIONoItemException(T.R("Brak wartości dla kolumny") + " " + column + " " + T.R("w wierszu") + " " + row,column);
        }

        /// <summary>
        /// tableIndex picks the table produced for one main row, and row and column then address a
        /// cell inside it. Column lookup is exact and case-sensitive.
        /// </summary>
        public object GetSQValue(string subQueryName, int tableIndex, int row, string column)
        {
            SubQueryData sqData = GetSubQueryData(subQueryName);
            for (int i = 0; i < sqData.Columns.Length; i++)
                if (column == sqData.Columns[i])
                    return sqData.Tables[tableIndex].Rows[row][i];

            throw new Exception(T.R("Brak wartości dla kolumny") + " " + column + " " + T.R("w wierszu") + " " + row + " " + T.R("tabela") + ": " + tableIndex + " subquery: " + subQueryName);
        }

        /// <summary>
        /// Zwraca przykładowa wartość z danej kolumny QuerData.
        /// </summary>
        /// <param name="column">Nazwa kolumny.</param>
        /// <returns>Wartość z pierwszego wiersza lub null.</returns>
        public object GetSampleValue(string column)
        {
            // An empty result gives null rather than throwing, so callers can show a placeholder.
            if (m_queryData.Rows.Count > 0)
            {
                return GetValue(column, 0);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inicjalizuje parametry połączenia SQL
        /// </summary>
        /// <param name="connection">Zainicjalizowany obiekt połączenia z bazą danych SQL.</param>
        /// <param name="loadFirstRow">Czy pierwszy wiersz danych ma zostać od razu pobrany?</param>
        /// <param name="sql">Zapytanie SQL do bazy</param>
        public void Initialize(SqlConnection connection, bool loadFirstRow, string sql)
        {
            m_allDataLoaded = false;
            // Passing null as the parameter makes LoadRows fall back to a single run without
            // parameter substitution.
            Initialize(connection, loadFirstRow, sql, null);
        }

        public void Initialize(SqlConnection connection, bool loadFirstRow, string sql, SubQuery[] subQueries)
        {
            Initialize(connection, loadFirstRow, sql, subQueries, null);
        }
        public void Initialize(SqlConnection connection, bool loadFirstRow, string sql, SubQuery[] subQueries, MIRALIOParameter miralioParam)
        {
            // Replaces any earlier parameter, so each Initialize starts a fresh parameter set.
            m_miralioParameter = miralioParam;

            m_allDataLoaded = false;
            m_cancelLoading = false;
            m_limitFetchedColumns = false;

            // Discards previous results. Columns and Rows stay null until LoadRows reads the first
            // result set.
            m_queryData = new QueryData(sql);
            m_subQueriesData = new SubQueryData[0];

            if (subQueries != null && subQueries.Length > 0)
            {
                m_subQueriesData = new SubQueryData[subQueries.Length];
                int i = 0;
                foreach (SubQuery sq in subQueries)
                {
                    m_subQueriesData[i++] = new SubQueryData(sq);
                }
            }


            m_command = new SqlCommand(sql, connection);
            // Subquery commands copy this timeout in LoadRows, so every query in one load uses the
            // connection's timeout.
            m_command.CommandTimeout = connection.ConnectionTimeout;

            // With loadFirstRow, only a single-row read is done now, for example for a preview.
            // AllDataLoaded stays false, so InitializeDataFromDB will still perform the full load.
            if (loadFirstRow)
            {
                LoadRows(true);
            }
        }

        /// <summary>
        /// Sprząta
        /// </summary>
        public void FinalizeInstance()
        {
            // Closes the shared connection as well as the command. Any load after this needs
            // Initialize again.
            if (m_command != null)
            {
                if (m_command.Connection != null)
                    m_command.Connection.Close();

                m_command.Dispose();
                m_command = null;
            }
        }

        public void CancelLoading()
        {
            // Only sets the flag; the current read loop stops at its next Read check, and the rows
            // read so far are kept.
            m_cancelLoading = true;
        }

        //Wykonanie zapytania SQL i utworzenie zestawu danych
        public void LoadAllData()
        {
            // Clears any earlier cancel before loading. A cancel that arrives during LoadRows
            // leaves AllDataLoaded false.
            m_cancelLoading = false;
            try
            {
                LoadRows(false);
            }
            catch (Exception e)
            {
                // Errors are logged and shown but not rethrown. Partially loaded rows stay in
                // QueryData, but AllDataLoaded stays false so the data is loaded again next time.
                System.Diagnostics.Trace.TraceError("Wyjątek podczas pobierania danych z bazy: " + e);
                MsgBox.ShowError(e, "Wystąpił problem podczas pobierania danych z bazy: @1", e.Message);
                return;
            }
            if (!m_cancelLoading)
            {
                m_allDataLoaded = true;
            }
        }
        /// <summary>
        /// Runs the main query once per MIRALIO parameter value and appends every result into one row
        /// list. It then runs every subquery once per main row. The order matters because subquery
        /// parameters come from main-row values.
        /// </summary>
        private void LoadRows(bool singleRow)
        {
            System.Diagnostics.Trace.Assert(m_command != null, "Niezainicjalizowany obiekt Command");

            m_rowsToLoad = 0;
            m_rowsLoaded = 0;

            // Setting Rows to null marks that column metadata must be taken from the first result
            // set. Later parameter values append rows under those same columns.
            m_queryData.Rows = null;

            if (m_miralioParameter == null)
            {
                m_miralioParameter = new MIRALIOParameter("", new object[] { "" });
            }

            foreach (object val in m_miralioParameter.Values)
            {
                bool hasMiralioParam = !String.IsNullOrEmpty(m_miralioParameter.Name);
                if (hasMiralioParam)
                {
                    // A named parameter that does not appear in the query text is rejected, not
                    // ignored.
                    if (!m_queryData.Query.Contains(m_miralioParameter.Name))
                    {
                        throw new Exception("No parameter " + m_miralioParameter.Name + " in SQL query");
                    }
                    // The rewrite always starts from the original query text, so repeating it for
                    // each value gives the same command text.
                    m_command.CommandText = m_queryData.Query.Replace(m_miralioParameter.Name, MIRALIO_PARAM_SQL_NAME);
                }

                // Each value runs on a clone, so the bound parameter does not build up on the
                // shared m_command. The value is bound as a string via ToString.
                using (SqlCommand cmd = m_command.Clone())
                {
                    if (hasMiralioParam)
                    {
                        cmd.Parameters.AddWithValue(MIRALIO_PARAM_SQL_NAME, val.ToString());
                    }
                    db.AddGlobalParameters(cmd);
                    try
                    {
                        // In single-row mode both the main query and each subquery return at most
                        // one row.
                        using (SqlDataReader dbReader = cmd.ExecuteReader(singleRow ? System.Data.CommandBehavior.SingleRow : System.Data.CommandBehavior.Default))
                        {
                            if (dbReader.FieldCount < 1)
                            {
                                throw new Exception("Query returned no fields: " + m_queryData.Query);
                            }
                            // Only the first execution sets up Columns and ColumnsTypes. Later
                            // result sets are assumed to have the same column layout, because
                            // their values are appended by position.
                            if (m_queryData.Rows == null)
                            {
                                m_queryData.Columns = new string[dbReader.FieldCount];
                                m_queryData.ColumnsTypes = new ColumnType[dbReader.FieldCount];
                                m_queryData.Rows = new List<object[]>();
                                for (int i = 0; i < dbReader.FieldCount; i++)
                                {
                                    m_queryData.Columns[i] = dbReader.GetName(i);
                                    m_queryData.ColumnsTypes[i] = DataTypeNameToColumnType(dbReader.GetDataTypeName(i));
                                }
                            }

                            int cols = dbReader.FieldCount;

                            System.Diagnostics.Trace.TraceInformation("MIRALIOLogic.LoadRows: Pobieram dane z DB...");

                            // Cancelling stops reading but keeps the rows already read.
                            while (dbReader.Read() && (!m_cancelLoading))
                            {
                                object[] row = new object[cols];
                                for (int i = 0; i < cols; i++)
                                {
                                    row[i] = dbReader.GetValue(i);
                                }
                                m_queryData.Rows.Add(row);
                                m_rowsToLoad++;
                            }
                            System.Diagnostics.Trace.TraceInformation("pobrano wierszy: " + m_rowsToLoad);
                        }
                    }
                    catch (Exception)
                    {
                        System.Diagnostics.Trace.TraceError("Exception while processing query:" + Environment.NewLine + cmd.CommandText);
                        throw;
                    }
                }
            }

            if (IsSubQuery)
            {
                foreach (SubQueryData sq in m_subQueriesData)
                {
                    System.Diagnostics.Trace.TraceInformation("Procesuję subquery [" + sq.SubQuery.Name + "]...");

                    // Empty column arrays make the first subquery reader that runs define the
                    // column list, through the Length check further down.
                    sq.Columns = new string[0];
                    sq.ColumnsTypes= new ColumnType[0];
                    sq.Tables = new List<TableData>();

                    System.Diagnostics.Trace.TraceInformation("Extract variables...");

                    // Collects every @name in the subquery text. A main-query column whose name
                    // matches one of these becomes a parameter for that row.
                    List<string> variables = ExtractVariables(m_queryData.Query, sq.SubQuery.Query);

                    foreach (object[] row in m_queryData.Rows)
                    {
                        if (m_cancelLoading)
                            break;

                        //W tekscie podrzędnego zapytania mogą wystapić zmienne z nazwami kolumn w macierzystym zapytaniu:
                        //musimy przekazać ich wartości jako parametry
 
                        System.Diagnostics.Trace.TraceInformation("Replacing subquery cols...");

                        Dictionary<string, object> rowValues = new Dictionary<string, object>();
                        string sql = sq.SubQuery.Query;
                        // For example, the text "... WHERE Id = '@Id'" with row value 5 becomes
                        // "WHERE Id = @Id" with the string "5" bound. An unquoted @Id keeps the
                        // row value's own type.
                        if (sq.SubQuery.ReplaceSubqueryColumns)
                        {
                            for (int colIx = 0; colIx < m_queryData.Columns.Length; colIx++)
                            {
                                if (variables.IndexOf(m_queryData.Columns[colIx]) != -1)
                                {
                                    string paramName = "@" + m_queryData.Columns[colIx];
                                    string quotedParam = "'" + paramName + "'";
                                    object value = row[colIx];
                                    if (sql.Contains(quotedParam))
                                    {
                                        sql = sql.Replace(quotedParam, paramName);
                                        value = value.ToString();
                                    }
                                    rowValues[paramName] = value;
                                }
                            }
                        }
                        // Saved so that LimitFetchedColumn's schema probe can bind the same
                        // variables as this row's query.
                        m_subQueryRowValues = rowValues;

                        // A subquery that uses @ but gets no explicit SqlParams and no values from
                        // the main row cannot be bound. It is rejected unless IgnoreIDParam is
                        // set.
                        if (sq.SubQuery.SqlParams.Count == 0 && rowValues.Count == 0 && sq.SubQuery.Query.IndexOf('@') != -1 && !sq.SubQuery.IgnoreIDParam)
                        {
                            throw new Exception("Wrong subquery format [" + sq.SubQuery.Name + "] - no var in main query");
                        }

                        // Only the first row whose rewrite succeeds uses the trimmed query,
                        // because success sets IsOptimized on the SubQuery object and that flag
                        // stays set. Later rows run the full query text and read only the columns
                        // already fixed in sq.Columns, by name.
                        if (m_limitFetchedColumns && sq.SubQuery.Optimizable && !sq.SubQuery.IsOptimized)
                        {
                            sql = LimitFetchedColumn(sql, sq);
                            // No active columns means the report uses nothing from this subquery.
                            // The row is skipped without adding a table, so table indexes no
                            // longer line up with main-row indexes.
                            if (sql == null) continue;
                        }

                        using (SqlCommand sqlCommand = new SqlCommand(sql, m_command.Connection))
                        {
                            sqlCommand.CommandTimeout = m_command.Connection.ConnectionTimeout; //ustawiam timeout zgodny z połączeniem macierzystego zapytania
                            Commons.Utils.SqlUtils.SetCommandSqlParameters(sqlCommand, sq.SubQuery.SqlParams);
                            AddRowParameters(sqlCommand, rowValues);

                            System.Diagnostics.Trace.TraceInformation("Execute reader...");

                            try
                            {
                                using (SqlDataReader dbReader = sqlCommand.ExecuteReader(singleRow ? System.Data.CommandBehavior.SingleRow : System.Data.CommandBehavior.Default))
                                {
                                    System.Diagnostics.Trace.TraceInformation("Init column list...");

                                    // Column names and types come from the first reader only,
                                    // minus hidden columns. Every later row reads those same
                                    // names.
                                    if (sq.Columns == null || sq.Columns.Length == 0)
                                    {
                                        //Info o kolumnach zapytania podrzędnego
                                        List<string> colNames = new List<string>();
                                        List<ColumnType> colTypes = new List<ColumnType>();
                                        for (int i = 0; i < dbReader.FieldCount; i++)
                                        {
                                            string colName = dbReader.GetName(i);
                                            if (!sq.SubQuery.IsHidden(colName))  //ukryj niektóre kolumny
                                            {
                                                colNames.Add(colName);
                                                colTypes.Add(DataTypeNameToColumnType(dbReader.GetDataTypeName(i)));
                                            }
                                        }
                                        sq.Columns = colNames.ToArray();
                                        sq.ColumnsTypes = colTypes.ToArray();
                                    }
                                    
                                    System.Diagnostics.Trace.TraceInformation("Reading data...");

                                    //Czytanie wyników zapytania podrzędnego
                                    TableData table = new TableData();
                                    int columnsCnt = sq.Columns.Length;
                                    while (dbReader.Read() && (!m_cancelLoading))
                                    {
                                        object[] rowSq = new object[columnsCnt];
                                        for (int i = 0; i < columnsCnt; i++)
                                        {
                                            string colName = sq.Columns[i];
                                            // Values are read by column name rather than position.
                                            // This lets later rows, which run the untrimmed query
                                            // with extra columns, still fill the same layout.
                                            rowSq[i] = dbReader[colName];
                                        }
                                        table.Rows.Add(rowSq);
                                    }
                                    System.Diagnostics.Trace.TraceInformation("Reading done.");

                                    // One table is added for each executed main row, in main-row
                                    // order. Without skipped rows or a cancel, tableIndex n
                                    // matches main row n.
                                    sq.Tables.Add(table);

                                    dbReader.Close();
                                    // Counts finished subquery executions for the progress dialog;
                                    // skipped rows do not count.
                                    m_rowsLoaded++;
                                }
                            }
                            catch(Exception)
                            {
                                System.Diagnostics.Trace.TraceError("Exception while processing subquery:" + Environment.NewLine + sql);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the value of a parameter that already exists and adds the others, so a row
        /// value with the same name as a configured SqlParam replaces it.
        /// </summary>
        private static void AddRowParameters(SqlCommand command, Dictionary<string, object> rowValues)
        {
            foreach (KeyValuePair<string, object> rowValue in rowValues)
            {
                if (command.Parameters.Contains(rowValue.Key))
                    command.Parameters[rowValue.Key].Value = rowValue.Value;
                else
                    command.Parameters.AddWithValue(rowValue.Key, rowValue.Value);
            }
        }

        private List<string> FetchSubQueryColumns(SubQueryData subQueryData, string query)
        {
            // The ORDER BY is removed because SQL Server rejects ORDER BY inside a derived table
            // without TOP.
            string orderBy = Commons.Utils.SqlUtils.GetOrderByPhrase(query);
            if (orderBy != null)
                query = query.Replace(orderBy, "");

            // TOP 0 returns the result schema without any rows, which is enough to list the column
            // names.
            query = "SELECT TOP 0 * FROM (" + query + ") Q";

            using (SqlCommand selectCommand = new SqlCommand(query, m_command.Connection))
            {
                Commons.Utils.SqlUtils.SetCommandSqlParameters(selectCommand, subQueryData.SubQuery.SqlParams);
                AddRowParameters(selectCommand, m_subQueryRowValues);
                using (SqlDataReader dataReader = selectCommand.ExecuteReader())
                {
                    List<string> dbFields = new List<string>();

                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        string colName = dataReader.GetName(i);
                        if (!subQueryData.SubQuery.IsHidden(colName))  //ukryj niektóre kolumny
                        {
                            dbFields.Add(colName);
                        }
                    }
                    return dbFields;
                }
            }
        }

        /// <summary>
        /// Dokonuje optymalizacji zapytania SQL, dobierając listę popbieranych kolumn do aktywnych na raporcie.
        /// </summary>
        private string LimitFetchedColumn(string query, SubQueryData subQueryData)
        {
            // Rewrites the query only when the caller passed a report item list; otherwise the
            // query is returned unchanged.
            if (!m_limitFetchedColumns)
                return query;

            string original = query;
            try
            {
                string subQueryName = subQueryData.SubQuery.Name;

                List<string> fetchedColumns = new List<string>();

                // Keeps the database columns that the report marks as active for this subquery
                // name, in database column order.
                List<string> dbFields = FetchSubQueryColumns(subQueryData, query);
                foreach (string dbField in dbFields)
                {
                    if (m_subQueryActiveColumns.ContainsKey(subQueryName) &&  m_subQueryActiveColumns[subQueryName].Contains(dbField))
                    {
                        fetchedColumns.Add(dbField);
                    }
                }

                // Description-row columns are always kept, even when the report does not mark them
                // active.
                if (subQueryData.SubQuery.DescRowNrColumn != null && !fetchedColumns.Contains(subQueryData.SubQuery.DescRowNrColumn))
                {
                    fetchedColumns.Add(subQueryData.SubQuery.DescRowNrColumn);
                }
                
                if (subQueryData.SubQuery.DescRowsNullColumn != null && !fetchedColumns.Contains(subQueryData.SubQuery.DescRowsNullColumn))
                {
                    fetchedColumns.Add(subQueryData.SubQuery.DescRowsNullColumn);
                }

                if (subQueryData.SubQuery.DescRowTextColumn != null && !fetchedColumns.Contains(subQueryData.SubQuery.DescRowTextColumn))
                {
                    fetchedColumns.Add(subQueryData.SubQuery.DescRowTextColumn);
                }


                // For example, with the active columns Ilość and Cena and the query "SELECT ...
                // ORDER BY Nr", the result is "WITH SqlQuery AS ( SELECT ... ) SELECT
                // [Ilość],[Cena] FROM SqlQuery ORDER BY SqlQuery.Nr".
                if (fetchedColumns.Count > 0)
                {
                    string fieldsPhrase = "";
                    string orderByColumn = Commons.Utils.SqlUtils.GetOrderByColumn(query);
                    string orderByPhrase = Commons.Utils.SqlUtils.GetOrderByPhrase(query);
                    if (orderByPhrase != null)
                    {
                        query = query.Replace(orderByPhrase, "");
                        // The ORDER BY moves outside the CTE, and its column is qualified with the
                        // CTE name.
                        orderByPhrase = orderByPhrase.Replace(orderByColumn, "SqlQuery." + orderByColumn);
                    }

                    foreach (string col in fetchedColumns)
                    {
                        fieldsPhrase += "[" + col + "],";
                    }
                    fieldsPhrase = fieldsPhrase.Trim(',');

                    query = " WITH SqlQuery AS ( " + query + " ) " +
                            "SELECT " + fieldsPhrase + " FROM SqlQuery " + orderByPhrase;

                    subQueryData.SubQuery.IsOptimized = true;

                    System.Diagnostics.Trace.TraceInformation("Ograniczam listę kolumn w zapytaniu MIRALIO do: " + fieldsPhrase);
                }
                else
                {
                    // Null tells LoadRows to skip this row's subquery entirely.
                    return null; //nie wykonuj zapytania
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceWarning("Optymalizacja nie powiodała się: " + e);
                // Any failure, including the schema probe, falls back to the unmodified query, so
                // the optimisation can only reduce what is fetched and never blocks the load.
                return original;
            }

            return query;
        }

        /// <summary>
        /// Pobiera dane
        /// </summary>
        /// <returns>false, jeśli pobieranie danych zostało anulowane</returns>
        public bool InitializeDataFromDB()
        {
            return InitializeDataFromDB(null);
        }
        /// <summary>
        /// Rebuilds the active-column map from the report items before loading. Passing null
        /// disables column limiting. Returns false when the user cancels the dialog or the load
        /// does not complete.
        /// </summary>
        public bool InitializeDataFromDB(List<Model.Items.MIRALIOItemBase> list)
        {
            // The map is rebuilt on every call, so columns from an earlier report do not carry
            // over.
            m_subQueryActiveColumns = new Dictionary<string, List<string>>();
            m_limitFetchedColumns = (list != null);

            if (list != null)
            {
                foreach (Items.MIRALIOItemBase miralioItem in list)
                {
                    if (miralioItem is Model.Items.MIRALIOTableItem)
                    {
                        string tableName = (miralioItem as Model.Items.MIRALIOTableItem).TableName;
                        List<string> activeColNames = (miralioItem as Model.Items.MIRALIOTableItem).GetActiveColumns();
                        // Several table items may share one subquery name; their active column
                        // lists are merged without duplicates.
                        if (!m_subQueryActiveColumns.ContainsKey(tableName))
                        {
                            m_subQueryActiveColumns.Add(tableName, activeColNames);
                        }
                        else // musi sprawdzać, czy dana nazwa została już dodana do słownika -> jeżeli tak, to aktualizuje jego wpis
                        {
                            foreach (string colName in activeColNames)
                            {
                                if (!m_subQueryActiveColumns[tableName].Contains(colName))
                                {
                                    m_subQueryActiveColumns[tableName].Add(colName);
                                }
                            }
                        }
                    }
                }
            }

            // Data that is already fully loaded is reused; the new column list then takes effect
            // only on the next full load.
            if (!AllDataLoaded)
            {
                UI.Dialogs.ProgressDialog pd = new UI.Dialogs.ProgressDialog(LoadAllData, CancelLoading, GetRowsToLoad, GetRowsLoaded, T.R("Pobieranie danych z bazy. Proszę czekać..."));
                pd.Text = T.R("Pobieranie danych");
                if (pd.StartLoading() == System.Windows.Forms.DialogResult.Cancel)
                {
                    System.Diagnostics.Trace.TraceInformation("Pobieranie danych anulowane przez użytkownika");
                    return false;
                }
                // LoadAllData catches its own errors and only reports them, so a failed load shows
                // up here as AllDataLoaded still being false.
                if (!AllDataLoaded)
                {
                    return false;
                }
            }

            return true;
        }

        public DataCursor GenerateDataCursor(magazyn.MIRALIO.Model.Print.PrintingMode printingMode)
        {
            return new DataCursor(printingMode, this);
        }

        public SubQueryData GetSubQueryData(string subQueryName)
        {
            // Exact name match; the first subquery with that name wins, and an unknown name
            // throws.
            foreach (SubQueryData sqData in m_subQueriesData)
                if (sqData.SubQuery.Name == subQueryName)
                    return sqData;

            throw new Exception("No SubQuery: " + subQueryName);
        }

        /// <summary>
        /// SQL Server type names as returned by GetDataTypeName. Matching is exact and
        /// case-sensitive.
        /// </summary>
        private readonly string[] SQL_TYPES_DATE = new string[] { "datetime", "smalldatetime" };
        private readonly string[] SQL_TYPES_IMAGE = new string[] { "image"};
        private readonly string[] SQL_TYPES_FLOAT = new string[] { "float", "real", "decimal" };
        private readonly string[] SQL_TYPES_INT = new string[] { "int", "numeric" };

        public bool IsDataTypeNumber(string type)
        {
            if (Array.IndexOf(SQL_TYPES_FLOAT, type) >= 0) return true;
            if (Array.IndexOf(SQL_TYPES_INT, type) >= 0) return true;

            return false;
        }

        public bool IsDataTypeFloatingPoint(string type)
        {
            if (Array.IndexOf(SQL_TYPES_FLOAT, type) >= 0) return true;
            return false;
        }

        public ColumnType DataTypeNameToColumnType(string dataTypeName)
        {
            // Any name in none of the lists, such as varchar or bigint, maps to String.
            ColumnType type = ColumnType.String;

            if (Array.IndexOf(SQL_TYPES_DATE, dataTypeName) >= 0) type = ColumnType.Date;
            if (Array.IndexOf(SQL_TYPES_FLOAT, dataTypeName) >= 0) type = ColumnType.Float;
            if (Array.IndexOf(SQL_TYPES_IMAGE, dataTypeName) >= 0) type = ColumnType.Image;
            if (Array.IndexOf(SQL_TYPES_INT, dataTypeName) >= 0) type = ColumnType.Integer;

            return type;
        }

        private List<string> ExtractVariables(string sql, string subQuery)
        {
            int index=0;
            List<string> variables = new List<string>();
            // After each @, collects the run of characters that IsLiteral accepts. An @ that no
            // such character follows adds no name, and the scan goes on from the first character
            // not taken.
            while ((index = subQuery.IndexOf('@', index)) >= 0)
            {
                string varName = "";
                while ((++index < subQuery.Length) && Utils.TextUtils.IsLiteral(subQuery[index]))
                {
                    varName += subQuery[index];
                }
                if (varName.Length > 0)
                {
                    variables.Add(varName);
                }
            }
            return variables;
        }

        public List<string> GetNumericColumnsNames()
        {
            List<string> columnNames = new List<string>();
            for (int i = 0; i < m_queryData.Columns.Length; i++)
            {
                // Only columns whose SQL type mapped to Float or Integer count as numeric.
                if (m_queryData.ColumnsTypes[i] == ColumnType.Float ||
                    m_queryData.ColumnsTypes[i] == ColumnType.Integer)
                {
                    columnNames.Add(m_queryData.Columns[i]);
                }
            }
            return columnNames;
        }

        public object GetSQColumnSummedValue(string subQueryName, int tableIndex, string columnName, int precision)
        {
            SubQueryData sqData = GetSubQueryData(subQueryName);

            int colIx = 0;
            for (; colIx < sqData.Columns.Length; colIx++)
            {
                if (columnName == sqData.Columns[colIx])
                    break;
            }
            if (colIx == sqData.Columns.Length)
                throw new Exception("No column " + columnName + " in subquery: " + subQueryName);

            // The column type check uses the SQL type mapping; the loop below checks each cell's
            // runtime type as well.
            if (sqData.ColumnsTypes[colIx] != ColumnType.Integer && sqData.ColumnsTypes[colIx] != ColumnType.Float)
                throw new Exception("Cannot sum not numeric columns");

            decimal sum = 0;

            foreach (object[] row in sqData.Tables[tableIndex].Rows)
            {
                if (row[colIx] is double)
                {
                    // AccurateSummary adds exact values and rounds only the total. Otherwise each
                    // value is rounded first. For example, two decimal values of 1.005 at
                    // precision 2 sum to 2.01 when accurate and to 2.02 when not.
                    if (sqData.SubQuery.AccurateSummary)
                        sum += (decimal)(double)row[colIx];
                    else
                        sum += (decimal)Math.Round((double)row[colIx], precision, MidpointRounding.AwayFromZero);
                }
                else if (row[colIx] is float)
                {
                    if (sqData.SubQuery.AccurateSummary)
                        sum += (decimal)(float)row[colIx];
                    else
                        sum += (decimal)Math.Round((double)(float)row[colIx], precision, MidpointRounding.AwayFromZero);

                }
                else if (row[colIx] is int)
                {
                    // Integers are added exactly, whatever the precision.
                    sum += (int)row[colIx];
                }
                else if (row[colIx] is decimal)
                {
                    if (sqData.SubQuery.AccurateSummary)
                        sum += (decimal)row[colIx];
                    else
                        sum += Math.Round((decimal)row[colIx], precision, MidpointRounding.AwayFromZero);
                }
                else if (!(row[colIx] is DBNull))
                {
                    // DBNull cells are skipped; any other unexpected runtime type aborts the sum.
                    throw new Exception("Unsupported type of column to sum: " + row[colIx].GetType().ToString());
                }
               
            }
            // The total is always rounded to precision, even after rounding each value.
            sum = Math.Round(sum, precision, MidpointRounding.AwayFromZero);

            return sum;
        }

        public string GetUnitSumText(int tableIndex, int prec)
        {
            // Only the first configured subquery is used, and null means there is nothing to
            // summarise.
            if (m_subQueriesData.Length < 1)
                return null;

            SubQueryData sqData = m_subQueriesData[0];

            //nazwa kolumny jednostki bywa różna w zależności od bazy
            int unitCol = -1; 
            int quantityCol = -1;

            // If both unit column names are present, the later column wins.
            for (int i = 0; i < sqData.Columns.Length; i++)
            {
                if (sqData.Columns[i] == "Jednostka miary" || sqData.Columns[i] == "Jednostka")
                {
                    unitCol = i;
                }
                if (sqData.Columns[i] == "Ilość")
                {
                    quantityCol = i;
                }
            }
            if (unitCol == -1 || quantityCol == -1)
                return null;

            Dictionary<string, decimal> sums = new Dictionary<string, decimal>();
            foreach (object[] row in sqData.Tables[tableIndex].Rows)
            {
                // Every row must hold a string unit and a decimal quantity, because other runtime
                // types, including DBNull, make these casts throw.
                string unit = (string)row[unitCol];
                decimal value = (decimal)row[quantityCol];
                if (sums.ContainsKey(unit))
                    sums[unit] += value;
                else
                    sums[unit] = value;

                
            }

            string summary = "";
            foreach (string unit in sums.Keys)
            {
                // The sums for each unit are joined with ", ", for example "5.00 szt, 1.50 kg"
                // when prec is 2, using the current culture's number format.
                summary += sums[unit].ToString("N" + prec) + " " + unit + ", ";
            }
            summary = summary.TrimEnd(' ', ',');

            return summary;
        }
    }
}
