/*
 * Holds the main query's SQL text and its cached results. Columns, ColumnsTypes and each row array
 * are parallel by position, and DataManager fills all three on the first result set of a load.
 */
using System.Collections.Generic;

namespace magazyn.MIRALIO.Model.DAO
{
    public class QueryData
    {
        private string m_query;
        private ColumnType[] m_columnsTypes;
        private string[] m_columns;
        private List<object[]> m_rows;

        #region Properties

        public string Query
        {
            get { return m_query; }
            set { m_query = value; }
        }
        public ColumnType[] ColumnsTypes
        {
            get { return m_columnsTypes; }
            set { m_columnsTypes = value; }
        }
        public string[] Columns
        {
            get { return m_columns; }
            set { m_columns = value; }
        }
        public List<object[]> Rows
        {
            get { return m_rows; }
            set { m_rows = value; }
        }
        public int Count
        {
            // Returns 0 instead of throwing while Rows is null, which is the case before the first
            // load and at the start of every load.
            get { return m_rows != null ? m_rows.Count : 0; }
        }
        #endregion Properties

        public QueryData(string sql)
        {
            m_query = sql;
        }
    }
}
