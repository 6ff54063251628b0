namespace magazyn.Logika.Relations
{
    /// <summary>
    /// Określa kierunek relacji dla danego dokumentu
    /// </summary>
    public enum DRDirection
    {
        /// <summary>
        /// Kierunek do przodu
        /// </summary>
        Forward = 0,
        /// <summary>
        /// Kierunek do tyłu
        /// </summary>
        Backward = 1
    }
}
