/*
 * Carries a toolbar click's selection: the list of selected row IDs and the first ID stored as a
 * long. An int view of that ID is also offered, which refuses values above Int32.MaxValue.
 */
using System;
using System.Collections.Generic;

namespace magazyn.GridToolbar.UI
{
    public class GridToolbarEventArgs : EventArgs
    {
        /// <summary>
        /// -1 means no single row is selected.
        /// </summary>
        private long m_selectedRowID = -1;

        private List<object> m_selectedRowsIDs = null;
        public List<object> SelectedRowsIDs
        {
            get { return m_selectedRowsIDs; }
        }

        public int SelectedRowID
        {
            get
            {
                // For example, 3000000000 throws here, while -1 passes through unchanged.
                if (m_selectedRowID > (long)Int32.MaxValue)
                {
                    throw new Exception("Error while converting long to int in SelectedRowID property. Use SelectedRowIDLong instead");
                }
                return (int)m_selectedRowID;
            }
            set
            {
                m_selectedRowID = value;
            }
        }

        public long SelectedRowIDLong
        {
            get
            {
                return m_selectedRowID;
            }
        }
        

        /// <summary>
        /// True only when the ID does not fit in an int; SelectedRowIDLong must then be used
        /// instead of SelectedRowID.
        /// </summary>
        public bool IsBigInt
        {
            get
            {
                return m_selectedRowID > Int32.MaxValue;
            }
        }

        /// <summary>
        /// The list reference is stored as given and may be empty.
        /// </summary>
        public GridToolbarEventArgs(long id, List<object> selectedRowsIDs)
            : base()
        {
            m_selectedRowID = id;
            m_selectedRowsIDs = selectedRowsIDs;
        }
    }
}
