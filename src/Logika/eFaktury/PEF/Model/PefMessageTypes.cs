namespace magazyn.Logika.eFaktury.PEF.Model
{
    /// <summary>
    /// Kind of a PEF message; the number is what the PefMessages table stores.
    /// </summary>
    public enum PefMessageTypes
    {
        /// <summary>
        /// A new document waits to be downloaded.
        /// </summary>
        DocumentReceived = 1,
        /// <summary>
        /// A sent or received document changed its status.
        /// </summary>
        DocumentStatusChanged = 2,
        /// <summary>
        /// The platform could not deliver a sent document.
        /// </summary>
        ErrorSendingDocument = 3
    }
}
