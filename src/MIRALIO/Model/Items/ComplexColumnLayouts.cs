namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Układ kolumny złożonej.
    /// </summary>
    public enum ComplexColumnLayouts
    {
        Table
    }
}
