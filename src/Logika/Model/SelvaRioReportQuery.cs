/*
 * Holds the query part of a report definition: the SQL text, the sort column and direction, the ID
 * column, and the columns used to open a document or an item on click. It also holds a timeout and
 * whether OPTION(RECOMPILE) is added. As the Query property of SelvaRioReport it is written and
 * read by the XmlSerializer used there, so each public property maps to XML. A property absent
 * from the XML keeps its field default.
 */
namespace magazyn.Logika.Model
{
    /// <summary>
    /// Zapytanie do raportu
    /// </summary>
    public class SelvaRioReportQuery
    {
        string m_sortColumn;
        bool m_sortAsc;
        string m_lormenexColumn;
        string m_sql;
        string m_idColumn;
        string m_onClickOpenDocumentID;
        string m_onClickOpenItemID;
        /// <summary>
        /// Defaults to 30 when the report XML gives no Timeout.
        /// </summary>
        int m_timeout = 30;
        /// <summary>
        /// False unless the report XML sets SqlOptionRecompile.
        /// </summary>
        bool sqlOptionRecompile;

        public string SortColumn
        {
            get { return m_sortColumn; }
            set { m_sortColumn = value; }
        }
        
        /// <summary>
        /// Schemat sortowania.
        /// </summary>
        public bool SortAsc
        {
            get { return m_sortAsc; }
            set { m_sortAsc = value; }
        }
        
        public string LormenexColumn
        {
            get { return m_lormenexColumn; }
            set { m_lormenexColumn = value; }
        }

        public string Sql
        {
            get { return m_sql; }
            set { m_sql = value; }
        }

        public string IdColumn
        {
            get { return m_idColumn; }
            set { m_idColumn = value; }
        }

        public string OnClickOpenDocumentID
        {
            get { return m_onClickOpenDocumentID; }
            set { m_onClickOpenDocumentID = value; }
        }

        public string OnClickOpenItemID
        {
            get { return m_onClickOpenItemID; }
            set { m_onClickOpenItemID = value; }
        }

        public int Timeout
        {
            get { return m_timeout; }
            set { m_timeout = value; }
        }

        /// <summary>
        /// Czy wygenerowane zapytanie zawiera parametr SQL OPTION(RECOMPILE). Dodaje do zapytania opcję SQL OPTION(RECOMPILE).
        /// </summary>
        public bool SqlOptionRecompile
        {
            get { return sqlOptionRecompile; }
            set { sqlOptionRecompile = value; }
        }
    }
}
