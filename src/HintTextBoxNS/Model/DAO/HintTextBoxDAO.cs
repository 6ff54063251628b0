/*
 * Runs hint searches against the configured SqlQuery on background threads and reports only the
 * newest one. m_searchNumber acts as a generation counter. Find, ResetDAO and Dispose bump it
 * under m_lock and cancel the registered command, and every worker checks it again before each
 * step, before registering its command, before raising the event, and on error. A stale search
 * exits silently. Each search builds its WHERE steps from SearchAlgorithm, runs them in order, and
 * raises TextFoundEventHandler with the first non-empty result or the last one.
 * FetchColumnNameValue is a separate synchronous lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using magazyn.Commons.Utils;
using magazyn.DalnoZa.DAO;
using magazyn.DynamicGrid.Model.Filters;

namespace magazyn.HintTextBoxNS.Model.DAO
{
    /// <summary>
    /// Wyszukiwanie frazy w wynikach zapytania dla pola z podpowiedziami. Wyszukiwanie biegnie
    /// w osobnym wątku; wynik (pierwsze wiersze i łączna liczba) przychodzi w TextFoundEventHandler,
    /// błąd w DAOExceptionRaisedEventHandler. Wynik wcześniejszego wyszukiwania, po którym
    /// zaczęto nowe, jest pomijany.
    ///
    /// Kroki algorytmów (kolejny krok tylko gdy poprzedni nic nie znalazł):
    ///  All: nazwa równa frazie, nazwa zaczyna się od frazy, każde słowo frazy w którejś kolumnie;
    ///  Fast: nazwa zaczyna się od frazy, nazwa zawiera frazę;
    ///  OnlyLike: każde słowo frazy w którejś kolumnie;
    ///  FullTextOnly: wyszukiwanie pełnotekstowe (CONTAINS) po przedrostkach słów.
    /// Warunek WHERE zawiera frazę jako literał: siatka dokleja go do zapytania przy doczytywaniu stron.
    /// </summary>
    public class HintTextBoxDAO : LORMENEXBaseDAO, IDisposable
    {
        /// <summary>Bez ograniczenia liczby pobieranych wierszy.</summary>
        public const int NO_PAGING = 1 << 0;
        /// <summary>Wszystkie wiersze, bez zawężania frazą (rozwinięcie listy).</summary>
        public const int POP_ALL_DATA = 1 << 1;

        /// <summary>
        /// Raised on the worker thread started by Find, not on the thread that called Find.
        /// </summary>
        public event EventHandler<TextFoundEventArgs> TextFoundEventHandler;

        /// <summary>
        /// Guards m_searchNumber and m_runningCommand. Every read and write of either is done under
        /// this lock.
        /// </summary>
        private readonly object m_lock = new object();
        private int m_searchNumber;
        /// <summary>
        /// The command currently executing for the newest search, kept so a later Find can cancel
        /// it. It is null between queries.
        /// </summary>
        private SqlCommand m_runningCommand;

        public string IdColumn { get; set; }
        public string NameColumn { get; set; }
        public LORMENEXSearchAlgorithms SearchAlgorithm { get; set; }

        /// <summary>
        /// Kolumny widoczne w siatce: tylko w nich szukana jest fraza (null - we wszystkich).
        /// </summary>
        public List<string> VisibleColumns { get; set; }

        /// <summary>
        /// Kolumny z dużymi danymi, w których fraza nie jest szukana.
        /// </summary>
        public List<string> HeavyColumns { get; set; }

        /// <summary>
        /// Nazwa (NameColumn) wiersza o podanym identyfikatorze; "" gdy go nie ma.
        /// </summary>
        public string FetchColumnNameValue(object id)
        {
            // Wraps SqlQuery as a derived table and takes the first matching row. The id goes in
            // as a parameter, and a null id becomes DBNull.
            string query = "SELECT TOP 1 [" + NameColumn + "] FROM (" + SqlQuery + ") AS Q WHERE [" + IdColumn + "] = @HintTextBoxID";
            m_lastSqlQuery = query;
            using (SqlConnection connection = new SqlConnection(SqlConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    // The base query's own parameters are added first, because SqlQuery may refer
                    // to them.
                    SqlUtils.SetCommandSqlParameters(command, SqlParameters);
                    command.Parameters.AddWithValue("@HintTextBoxID", id ?? DBNull.Value);
                    object result = command.ExecuteScalar();
                    // Detaches the shared SqlParameter objects so the next command can add them.
                    // ADO.NET rejects a parameter that still belongs to another command's
                    // collection.
                    command.Parameters.Clear();
                    // Both a missing row (null) and a NULL name (DBNull) come back as "".
                    return result == null || result == DBNull.Value ? "" : result.ToString();
                }
            }
        }

        /// <summary>
        /// Zaczyna wyszukiwanie frazy; rows to liczba wierszy, które siatka pokaże na pierwszej stronie.
        /// </summary>
        public void Find(string text, int rows, string sortedColumn, bool sortAscending, Filter filter, int flags)
        {
            int searchNumber;
            lock (m_lock)
            {
                // Pre-incrementing makes every earlier search stale at once. Cancelling inside the
                // same lock means no older thread can register a command between the two steps,
                // because RunQuery checks the number under this lock.
                searchNumber = ++m_searchNumber;
                CancelRunningCommand();
            }

            // The search number is captured by value, so the thread can later tell whether it is
            // still current. A null text becomes "".
            Thread thread = new Thread(() => FindThread(searchNumber, text ?? "", rows, sortedColumn, sortAscending, filter, flags));
            // As a background thread it does not keep the process alive while a query is still
            // running.
            thread.IsBackground = true;
            thread.Start();
        }

        private void FindThread(int searchNumber, string text, int rows, string sortedColumn, bool sortAscending, Filter filter, int flags)
        {
            try
            {
                // Columns are fetched lazily on the first search. SearchableColumns needs them to
                // build the word conditions.
                if (Columns == null)
                    FetchColumns();

                // With no filter, an empty clause with no parameters stands in, so RunQuery can
                // treat both cases alike.
                KeyValuePair<string, SqlParameter[]> filterClause = filter != null
                    ? filter.ToParametrizedSqlString()
                    : new KeyValuePair<string, SqlParameter[]>("", new SqlParameter[0]);

                // With POP_ALL_DATA the phrase is ignored and a single unconditioned step lists
                // everything. Otherwise the trimmed phrase yields one or more steps. For example,
                // Fast with a NameColumn yields a prefix LIKE followed by a contains LIKE.
                List<string> steps = (flags & POP_ALL_DATA) != 0 ? new List<string> { "" } : BuildSearchSteps(text.Trim());
                for (int i = 0; i < steps.Count; i++)
                {
                    // Skipping remaining steps of a superseded search avoids queries whose results
                    // would be thrown away.
                    if (!IsCurrent(searchNumber)) return;

                    string where = steps[i];
                    DataTable table;
                    int total;
                    // False means a newer search took over, either before the command was
                    // registered or by cancelling it.
                    if (!RunQuery(searchNumber, where, filterClause, rows, sortedColumn, sortAscending, flags, out table, out total))
                        return;

                    // Pusty wynik przechodzi do kolejnego kroku; ostatni krok zwraca wynik, nawet pusty.
                    if (table.Rows.Count > 0 || i == steps.Count - 1)
                    {
                        // The query may have finished after a newer Find started, so the number is
                        // checked again right before reporting.
                        if (!IsCurrent(searchNumber)) return;
                        // Copied to a local so an unsubscribe on another thread between the null
                        // check and the call cannot cause a NullReferenceException.
                        EventHandler<TextFoundEventArgs> handler = TextFoundEventHandler;
                        if (handler != null)
                            handler(this, new TextFoundEventArgs(table, text, total, where));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from a superseded search, including the ones its cancellation provokes,
                // are dropped. Only the current search logs the last query text and forwards the
                // error.
                if (!IsCurrent(searchNumber)) return;
                Trace.TraceWarning("HintTextBoxDAO.Find: " + ex.Message + " Zapytanie: " + m_lastSqlQuery);
                OnDAOExceptionRaised(new DAOExceptionEventArgs(ex));
            }
        }

        private bool IsCurrent(int searchNumber)
        {
            lock (m_lock)
            {
                return searchNumber == m_searchNumber;
            }
        }

        /// <summary>
        /// Sends one batch with two result sets: the first `rows` matching rows in order, and
        /// COUNT(*) over the same filtered query. This way total counts all matches even when TOP
        /// cuts the page. Returns false when the search went stale.
        /// </summary>
        private bool RunQuery(int searchNumber, string where, KeyValuePair<string, SqlParameter[]> filterClause, int rows,
            string sortedColumn, bool sortAscending, int flags, out DataTable table, out int total)
        {
            table = new DataTable();
            total = 0;

            string whereSql = "";
            // Both parts are parenthesised so that the ORs inside a step or filter cannot bind
            // across the AND.
            if (!Str.IsEmpty(where) && !Str.IsEmpty(filterClause.Key))
                whereSql = " WHERE (" + where + ") AND (" + filterClause.Key + ") ";
            else if (!Str.IsEmpty(where))
                whereSql = " WHERE " + where;
            else if (!Str.IsEmpty(filterClause.Key))
                whereSql = " WHERE " + filterClause.Key;

            // An explicit sort column wins; its brackets are stripped and re-added, so "Col" and
            // "[Col]" give the same SQL. Otherwise rows are sorted by NameColumn, and when that is
            // empty by IdColumn, both ascending.
            string orderBy = !Str.IsEmpty(sortedColumn)
                ? " ORDER BY [" + sortedColumn.Trim('[', ']') + "] " + (sortAscending ? "ASC" : "DESC")
                : (!Str.IsEmpty(NameColumn) ? " ORDER BY [" + NameColumn + "] ASC" : " ORDER BY [" + IdColumn + "] ASC");
            // For example, rows = 20 gives " TOP (20)". NO_PAGING, or zero or negative rows,
            // returns every match.
            string top = (flags & NO_PAGING) != 0 || rows <= 0 ? "" : " TOP (" + rows + ")";

            string baseQuery = "SELECT * FROM (" + SqlQuery + ") AS SubQuery " + whereSql;
            string query = "SELECT" + top + " * FROM (" + baseQuery + ") AS SqlQuery " + orderBy
                + "; SELECT COUNT(*) FROM (" + baseQuery + ") AS SqlQueryCount";
            m_lastSqlQuery = query;

            using (SqlConnection connection = new SqlConnection(SqlConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    SqlUtils.SetCommandSqlParameters(command, SqlParameters);
                    // The filter's parameters are added next to the base ones, in the same
                    // command.
                    SqlUtils.SetCommandSqlParameters(command, filterClause.Value);
                    lock (m_lock)
                    {
                        // A Find that ran after this command was built would not see it to cancel
                        // it. Checking here stops the command from ever executing.
                        if (searchNumber != m_searchNumber) return false;
                        m_runningCommand = command;
                    }
                    try
                    {
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // Load reads the first result set and leaves the reader on the next
                            // one, the count.
                            table.Load(reader);
                            // DataTable.Load przechodzi do następnego wyniku: liczby wierszy.
                            if (!reader.IsClosed && reader.Read())
                                total = Convert.ToInt32(reader[0]);
                            else
                                total = table.Rows.Count;
                        }
                    }
                    catch (SqlException)
                    {
                        // Zapytanie przerwane przez nowsze wyszukiwanie nie jest błędem.
                        if (!IsCurrent(searchNumber)) return false;
                        // The SqlException is rethrown only for the current search; FindThread's
                        // catch then reports it.
                        throw;
                    }
                    finally
                    {
                        lock (m_lock)
                        {
                            // Cleared only if the field still holds this command, so a command
                            // registered by a newer search is never dropped.
                            if (m_runningCommand == command) m_runningCommand = null;
                        }
                        command.Parameters.Clear();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Warunki kolejnych kroków wyszukiwania; pusta fraza - jeden krok bez warunku.
        /// </summary>
        private List<string> BuildSearchSteps(string text)
        {
            // The steps are returned in the order they are tried. An empty phrase gives one empty
            // condition, so RunQuery adds no phrase WHERE.
            List<string> steps = new List<string>();
            if (text.Length == 0)
            {
                steps.Add("");
                return steps;
            }

            string literal = SqlUtils.SecureString(text);
            // The CAST makes the comparison run on text whatever the name column's type is.
            // Without a NameColumn, only word conditions are built.
            string name = Str.IsEmpty(NameColumn) ? null : "CAST([" + NameColumn + "] AS NVARCHAR(MAX))";
            switch (SearchAlgorithm)
            {
                // Without a NameColumn, Fast falls back to one all-words step.
                case LORMENEXSearchAlgorithms.Fast:
                    if (name != null)
                    {
                        steps.Add(name + " LIKE N'" + literal + "%'");
                        steps.Add(name + " LIKE N'%" + literal + "%'");
                    }
                    else
                        steps.Add(AllWordsCondition(text));
                    break;
                case LORMENEXSearchAlgorithms.OnlyLike:
                    steps.Add(AllWordsCondition(text));
                    break;
                case LORMENEXSearchAlgorithms.FullTextOnly:
                    steps.Add(FullTextCondition(text));
                    break;
                // Covers All and any other value. With a NameColumn the steps are: equal to the
                // phrase, starts with the phrase, then all words. Without one, only the all-words
                // step remains.
                default:
                    if (name != null)
                    {
                        steps.Add(name + " = N'" + literal + "'");
                        steps.Add(name + " LIKE N'" + literal + "%'");
                    }
                    steps.Add(AllWordsCondition(text));
                    break;
            }
            return steps;
        }

        /// <summary>
        /// Leaves out the id column, types listed in TYPES_IGNORED or TYPES_NOT_FILTERED (matched
        /// lower-cased, with a missing type read as ""), heavy columns, and columns not visible
        /// when the visible list is non-empty. When nothing remains, it falls back to NameColumn.
        /// </summary>
        private List<string> SearchableColumns()
        {
            List<string> columns = new List<string>();
            if (Columns == null) return columns;
            for (int i = 0; i < Columns.Length; i++)
            {
                string column = Columns[i];
                string type = ColumnsTypes != null && i < ColumnsTypes.Length ? (ColumnsTypes[i] ?? "").ToLower() : "";
                if (column == IdColumn) continue;
                if (TYPES_IGNORED.Contains(type) || TYPES_NOT_FILTERED.Contains(type)) continue;
                if (HeavyColumns != null && HeavyColumns.Contains(column)) continue;
                if (VisibleColumns != null && VisibleColumns.Count > 0 && !VisibleColumns.Contains(column)) continue;
                columns.Add(column);
            }
            if (columns.Count == 0 && !Str.IsEmpty(NameColumn))
                columns.Add(NameColumn);
            return columns;
        }

        /// <summary>
        /// Każde słowo frazy występuje w którejś z przeszukiwanych kolumn.
        /// </summary>
        private string AllWordsCondition(string text)
        {
            List<string> columns = SearchableColumns();
            StringBuilder sb = new StringBuilder();
            // Each space-separated word becomes one parenthesised OR over all searchable columns,
            // and the words are joined with AND. For example, "ab cd" over A and B gives (A LIKE
            // '%ab%' OR B LIKE '%ab%') AND (A LIKE '%cd%' OR B LIKE '%cd%').
            foreach (string word in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string literal = SqlUtils.SecureString(word);
                if (sb.Length > 0) sb.Append(" AND ");
                sb.Append("(");
                sb.Append(string.Join(" OR ", columns.Select(c => "CAST([" + c + "] AS NVARCHAR(MAX)) LIKE N'%" + literal + "%'")));
                sb.Append(")");
            }
            return sb.ToString();
        }

        private string FullTextCondition(string text)
        {
            List<string> columns = SearchableColumns();
            // Double quotes are removed from each word before it is wrapped as a prefix term. For
            // example, "ab cd" gives "ab*" AND "cd*", and over A and B the result is
            // CONTAINS(([A], [B]), N'"ab*" AND "cd*"').
            string search = string.Join(" AND ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => "\"" + SqlUtils.SecureString(w.Replace("\"", "")) + "*\""));
            return "CONTAINS((" + string.Join(", ", columns.Select(c => "[" + c + "]")) + "), N'" + search + "')";
        }

        /// <summary>
        /// Callers hold m_lock. The field is cleared before Cancel, and a failing Cancel is only
        /// logged, so the caller's reset still completes.
        /// </summary>
        private void CancelRunningCommand()
        {
            SqlCommand command = m_runningCommand;
            m_runningCommand = null;
            if (command == null) return;
            try
            {
                command.Cancel();
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("HintTextBoxDAO: nie udało się przerwać zapytania: " + ex.Message);
            }
        }

        public override void ResetDAO()
        {
            lock (m_lock)
            {
                // Makes any in-flight search stale before the base state is reset, so its result
                // is never raised against the reset DAO.
                m_searchNumber++;
                CancelRunningCommand();
            }
            base.ResetDAO();
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                // No connection is held between calls, since each query opens and disposes its
                // own. Making searches stale and cancelling the running command is all that is
                // left to release.
                m_searchNumber++;
                CancelRunningCommand();
            }
        }
    }
}
