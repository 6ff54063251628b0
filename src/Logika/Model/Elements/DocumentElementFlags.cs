namespace magazyn.Logika.Model.Elements
{
    /// <summary>
    /// Flagi dodatkowe dla wiersza dokumentu.
    /// </summary>
    public enum DocumentElementFlags
    {
        /// <summary>
        /// None is 0, so a row without flags stores 0 and IsProduct is bit 1.
        /// </summary>
        None = 0,
        IsProduct = 1
    }
}
