using System;
using System.Data;

namespace magazyn.HintTextBoxNS.Model.DAO
{
    /// <summary>
    /// Wynik wyszukiwania frazy: pierwsze wiersze wyniku, łączna liczba wierszy i warunek WHERE,
    /// którym je znaleziono (do doczytywania kolejnych stron w siatce).
    /// </summary>
    public class TextFoundEventArgs : EventArgs
    {
        public DataTable DataTable { get; private set; }
        public string Text { get; private set; }
        public int TotalRowsCount { get; private set; }
        public string WhereClause { get; private set; }

        public TextFoundEventArgs(DataTable dataTable, string text, int totalRowsCount, string whereClause)
        {
            DataTable = dataTable;
            Text = text;
            TotalRowsCount = totalRowsCount;
            WhereClause = whereClause;
        }
    }
}
