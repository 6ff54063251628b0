using System;
using System.Collections.Generic;

namespace magazyn.DynamicGrid.Model.DAO
{
    /// <summary>
    /// Parameters passed when the calculation of the columns sum.
    /// </summary>
    public class CalculationPerformedEventArgs : EventArgs
    {
        /// <summary>
        /// The m_sumarized items
        /// </summary>
        private List<ColumnSumarizeItem> m_sumarizedItems;

        /// <summary>
        /// Gets or sets the sumarized columns.
        /// </summary>
        public List<ColumnSumarizeItem> SumarizedColumns
        {
            get { return this.m_sumarizedItems; }
            set { this.m_sumarizedItems = value; }
        }
        /// <summary>
        /// The m_thread key
        /// </summary>
        private ThreadKey m_threadKey;
        /// <summary>
        /// Gets or sets the thread key.
        /// </summary>
        public ThreadKey ThreadKey
        {
            // Handlers can compare this key with the latest request's key to ignore totals from a
            // superseded calculation.
            get { return this.m_threadKey; }
            set { this.m_threadKey = value; }
        }
        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        /// <param name="items">Kolumny zsumowane.</param>
        /// <param name="key">Klucz unikalny.</param>
        public CalculationPerformedEventArgs(List<ColumnSumarizeItem> items, ThreadKey key)
        {
            // Neither argument is checked. A null list or a null key reaches event handlers
            // unchanged.
            this.m_sumarizedItems = items;
            this.m_threadKey = key;
        }
    }
}
