using System;
using System.Collections.Generic;
using magazyn.DynamicGrid.Model.Filters;

namespace magazyn.DynamicGrid.Model.DAO
{
    /// <summary>
    /// An object which holds information needed to start the thread which calculates
    /// columns sum.
    /// </summary>
    public class CalculateThreadParams
    {
        /// <summary>
        /// Columns to sum.
        /// </summary>
        private List<ColumnSumarizeItem> m_sumarizedColumns;
        /// <summary>
        /// Gets or sets the sumarized columns.
        /// </summary>
        public List<ColumnSumarizeItem> SumarizedColumns
        {
            get { return this.m_sumarizedColumns; }
            set { this.m_sumarizedColumns = value; }
        }
        /// <summary>
        /// The filter
        /// </summary>
        private Filter m_filter;
        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        public Filter Filter
        {
            get { return this.m_filter; }
            set { this.m_filter = value; }
        }
        /// <summary>
        /// Columns not visible.
        /// </summary>
        public List<String> NotVisibleColumns = new List<String>();
        /// <summary>
        /// The m_thread key
        /// </summary>
        private ThreadKey m_threadKey;
        /// <summary>
        /// Gets or sets the thread key.
        /// </summary>
        public ThreadKey ThreadKey
        {
            // This key should match the key of the fetch whose filter is being summed. That lets
            // the result be matched to the current grid state.
            get { return this.m_threadKey; }
            set { this.m_threadKey = value; }
        }
        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        /// <param name="items">Kolumny do zsumowania.</param>
        /// <param name="filter">Filtr dla których mają być one zsumowane.</param>
        /// <param name="notVisibleCols">Kolumny nie widoczne.</param>
        /// <param name="key">Klucz unikalny</param>
        public CalculateThreadParams(List<ColumnSumarizeItem> items, Filter filter, List<String> notVisibleCols, ThreadKey key)
        {
            // The lists are stored by reference. Changes the caller makes to them after
            // construction are visible to the calculation thread.
            this.m_sumarizedColumns = items;
            this.m_filter = filter;
            this.m_threadKey = key;
            // This replaces the empty list from the field initializer. If a caller passes null,
            // NotVisibleColumns becomes null.
            this.NotVisibleColumns = notVisibleCols;
        }
    }
}
