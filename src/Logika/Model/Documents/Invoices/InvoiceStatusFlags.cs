namespace magazyn.Logika.Model.Documents.Invoices
{
    /// <summary>
    /// Flagi dodatkowe dla faktury
    /// </summary>
    public enum InvoiceStatusFlags
    {
        /// <summary>
        /// Powers of two allow IsPaid|IgnoreBlockingItems, which equals 3.
        /// </summary>
        None = 0,
        IsPaid = 1,
        IgnoreBlockingItems = 2
    }
}
