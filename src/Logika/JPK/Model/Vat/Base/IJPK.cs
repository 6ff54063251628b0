namespace magazyn.Logika.JPK.Model.Vat.Base
{
    /// <summary>
    /// Root of a JPK_V7M file of any schema variant; the variant builders cast it back to their
    /// own JPK class.
    /// </summary>
    public interface IJPK
    {
    }
}
