namespace magazyn.MIRALIO.Model.DAO
{
    /// <summary>
    /// Typ danych kolumny zapytania szablonu.
    /// </summary>
    public enum ColumnType
    {
        String,
        Integer,
        Float,
        Date,
        Image
    }
}
