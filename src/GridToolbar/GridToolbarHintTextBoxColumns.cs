namespace magazyn.GridToolbar
{
    /// <summary>
    /// Szerokości pola wyszukiwania paska siatki (drugi argument ShowHintTextBox) dla rodzaju
    /// kolumny, którą pole przeszukuje.
    /// </summary>
    public static class GridToolbarHintTextBoxColumns
    {
        /// <summary>
        /// Numer dokumentu: tyle, ile pole numeru na listach dokumentów.
        /// </summary>
        public const int Number = 100;
    }
}
