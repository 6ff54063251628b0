/*
 * A list of row arrays for one subquery execution, created empty so rows can be added at once.
 */
using System.Collections.Generic;

namespace magazyn.MIRALIO.Model.DAO
{
    public class TableData
    {
        private List<object[]> m_rows;
        public List<object[]> Rows
        {
            get { return m_rows; }
            set { m_rows = value; }
        }

        public TableData()
        {
            m_rows = new List<object[]>();
        }
    }
}
