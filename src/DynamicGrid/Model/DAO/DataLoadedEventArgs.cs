using System;
using System.Collections.Generic;
using System.Data;

namespace magazyn.DynamicGrid.Model.DAO
{
    /// <summary>
    /// EventArgs używane podczas zdarzenia załadowanych danych.
    /// </summary>
    public class DataLoadedEventArgs : EventArgs
    {
        /// <summary>
        /// Tablica danych.
        /// </summary>
        private DataTable m_dataTable;
        /// <summary>
        /// Klucz wątku.
        /// </summary>
        private ThreadKey m_key;
        /// <summary>
        /// Całkowita liczba wierszy tabeli po zastosowaniu filtrów itp.
        /// </summary>
        private Int32 m_totalRowsCnt;
        /// <summary>
        /// Lista kolumn sumarycznych.
        /// </summary>
        private List<ColumnSumarizeItem> m_sumarizedColumns;

        /// <summary>
        /// Pobiera lub ustawia tabelę danych.
        /// </summary>
        public DataTable DataTable
        {
            get { return m_dataTable; }
            set { m_dataTable = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia klucz wątku.
        /// </summary>
        public ThreadKey Key
        {
            // The key identifies which fetch produced these rows. The grid can compare it with the
            // key of its latest request and drop results that arrive late.
            get { return m_key; }
            set { m_key = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia całkowitą liczbę wierszy.
        /// </summary>
        public Int32 TotalRowsCnt
        {
            // This is the row count after filtering, not the number of rows in DataTable. It can
            // be larger than DataTable.Rows.Count because only one page is loaded.
            get { return m_totalRowsCnt; }
            set { m_totalRowsCnt = value; }
        }
        /// <summary>
        /// Pobiera lub ustawia listę kolumn sumarycznych.
        /// </summary>
        public List<ColumnSumarizeItem> SumarizedColumns
        {
            // This list may be null. Nothing here replaces a null list with an empty one.
            get { return m_sumarizedColumns; }
            set { m_sumarizedColumns = value; }
        }
        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        /// <param name="dt">Tablica danych wynikowych.</param>
        /// <param name="key">Unikalny klucz tego wyniku.</param>
        /// <param name="totalCnt">Całkowita liczba wierszy zwrócona przez to wykonanie</param>
        /// <param name="cols">Lista kolumn sumarycznych.</param>
        public DataLoadedEventArgs(DataTable dt, ThreadKey key, Int32 totalCnt, List<ColumnSumarizeItem> cols)
        {
            // Each argument is stored as given, without a null check or a copy. The grid therefore
            // shares the same table and totals list that the loader handed over.
            m_dataTable = dt;
            m_key = key;
            m_totalRowsCnt = totalCnt;
            m_sumarizedColumns = cols;
        }
    }
}
