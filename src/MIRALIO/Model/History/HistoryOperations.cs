namespace magazyn.MIRALIO.Model.History
{
    /// <summary>
    /// Rodzaj operacji zapisanej w historii zmian szablonu.
    /// </summary>
    public enum HistoryOperations
    {
        None,
        Created,
        Deleted,
        Changed,
        Deserialized,
        BringToTop,
        BringToBack,
        ConcatCreated,
        ConcatDeleted
    }
}
