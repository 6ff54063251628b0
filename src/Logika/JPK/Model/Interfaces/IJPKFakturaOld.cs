namespace magazyn.Logika.JPK.Model.Interfaces
{
    /// <summary>
    /// Invoice fields of the schema versions 1 and 2 only (advance payment amount).
    /// </summary>
    public interface IJPKFakturaOld
    {
        decimal ZALZaplata { get; set; }
    }
}
