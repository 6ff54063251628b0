/*
 * Runtime results of one SubQuery for a whole load. One column list and one type list are shared
 * by every table, and Tables gets one TableData per executed main row, in main-row order.
 */
using System.Collections.Generic;

namespace magazyn.MIRALIO.Model.DAO
{
    public class SubQueryData
    {
        private SubQuery m_subQuery;
        private ColumnType[] m_columnsTypes;
        private string[] m_columns;
        private List<TableData> m_tables;

        #region Properties
        public SubQuery SubQuery
        {
            get { return m_subQuery; }
            set { m_subQuery = value; }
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
        public List<TableData> Tables
        {
            get { return m_tables; }
            set { m_tables = value; }
        }
        #endregion Properties

        public SubQueryData(SubQuery sq)
        {
            m_subQuery = sq;
        }
    }
}
