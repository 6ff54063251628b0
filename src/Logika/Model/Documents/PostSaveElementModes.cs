namespace magazyn.Logika.Model.Documents
{
    /// <summary>
    /// What happened to a document element before PostSaveElement runs.
    /// </summary>
    public enum PostSaveElementModes
    {
        New,
        Edit,
        Delete
    }
}
