namespace magazyn.Logika.eFaktury.PEF.Model.EventArgs
{
    /// <summary>
    /// The platform rejected a sent document: the error text and the PEF id of the document.
    /// </summary>
    public class PefSentDocumentErrorEventArgs : System.EventArgs
    {
        public string ErrorMessage { get; }
        public string PefDocumentId { get; }

        public PefSentDocumentErrorEventArgs(string errorMessage, string pefDocumentId)
        {
            ErrorMessage = errorMessage;
            PefDocumentId = pefDocumentId;
        }
    }
}
