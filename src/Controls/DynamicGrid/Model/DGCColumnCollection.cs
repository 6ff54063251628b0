/*
 * Keeps a set of column names and answers, ignoring case, whether a name or any column of a
 * DataGridView is among them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Controls.DynamicGrid.Model
{
    public class DGCColumnCollection
    {
        private List<string> m_columns = new List<string>();

        public bool IsEmpty
        {
            get
            {
                return m_columns.Count == 0;
            }
        }

        public DGCColumnCollection(params string[] columns)
        {
            m_columns.AddRange(columns);
        }

        internal bool Contains(string str)
        {
            foreach (string item in m_columns)
            {
                // string.Compare with ignoreCase true makes "Ilosc" and "ILOSC" match, using the
                // current culture's rules.
                if (string.Compare(item, str,true) == 0)
                    return true;
            }
            return false;
        }

        internal bool ContainsAny(DataGridViewColumnCollection dataGridViewColumnCollection)
        {
            foreach (DataGridViewColumn item in dataGridViewColumnCollection)
            {
                // Matches on the grid column's Name, not its header text.
                if(Contains(item.Name))
                    return true;
            }
            return false;
        }
    }
}
