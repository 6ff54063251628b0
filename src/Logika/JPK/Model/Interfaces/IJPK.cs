namespace magazyn.Logika.JPK.Model.Interfaces
{
    /// <summary>
    /// Root of a JPK_FA file of any schema version; the importer casts it back to the version's JPK
    /// class chosen by JPK_FA_Versions.
    /// </summary>
    public interface IJPK
    {
    }
}
