namespace magazyn.Logika.Model.Documents
{
    /// <summary>
    /// Możliwe tryby wyświetlania formatki DokumentWazenia
    /// </summary>
    internal enum WeightDocumentModes
    {
        /// <summary>
        /// Przyjęcie towaru
        /// </summary>
        Receive,

        /// <summary>
        /// Wydanie towaru
        /// </summary>
        Issue
    }
}
