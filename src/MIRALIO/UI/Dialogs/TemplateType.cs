namespace magazyn.MIRALIO.UI.Dialogs
{
    /// <summary>
    /// Dostępne rodzaje: Towary, Klienci, Dokumenty itp.
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// Towary
        /// </summary>
        Towary = 1,
        /// <summary>
        /// Klienci
        /// </summary>
        Klienci,
        /// <summary>
        /// Dokumenty
        /// </summary>
        Dokumenty,
        /// <summary>
        /// Kompletacja
        /// </summary>
        Kompletacja,
        /// <summary>
        /// Zamówienia
        /// </summary>
        Zamowienia,
        /// <summary>
        /// Faktury
        /// </summary>
        Faktury,
        /// <summary>
        /// Korekty
        /// </summary>
        KorektyFaktur,
        /// <summary>
        /// Rachunki
        /// </summary>
        Rachunki
    };
}
