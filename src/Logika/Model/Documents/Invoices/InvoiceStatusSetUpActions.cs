namespace magazyn.Logika.Model.Documents.Invoices
{
    /// <summary>
    /// Opcje uruchamiania statusów dokumentu powstałego na drodze przygotowania faktur sprzedaży.
    /// </summary>
    public enum InvoiceStatusSetUpActions
    {
        /// <summary>
        /// Values are powers of two so triggers combine; FireIfFullyPaid|FireIfOverPaid equals 12.
        /// </summary>
        None = 0,
        Default = 1,
        FireIfPartialyPaid = 2,
        FireIfFullyPaid = 4,
        FireIfOverPaid = 8,
        FireIfSellDocGenerated = 16
    }
}
