namespace magazyn.Logika.Model.DedicatedColumns
{
    /// <summary>
    /// Flagi dodatkowe kolumn dedykowanych
    /// </summary>
    public enum DedicatedColumnFlags
    {
        /// <summary>
        /// Powers of two let both flags combine, so 0x3 means clear after WZ and searchable.
        /// </summary>
        ClearAfterWzIsSaved = 0x1,
        SearchVisibility = 0x2
    }
}
