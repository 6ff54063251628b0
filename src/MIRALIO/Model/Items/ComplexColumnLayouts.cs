namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Układ kolumny złożonej.
    /// </summary>
    public enum ComplexColumnLayouts
    {
        /// <summary>
        /// Treść kolumny wypisywana jako zwykły tekst.
        /// </summary>
        PlainText,
        /// <summary>
        /// Linie treści jako wiersze dwukolumnowej tabelki (podział na tabulatorze, TabStop).
        /// </summary>
        Table
    }
}
