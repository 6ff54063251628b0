namespace magazyn.Logika.eFaktury.PEF.Exceptions
{
    /// <summary>
    /// An invoice cannot be turned into a UBL document, or a received UBL document cannot be
    /// imported, because its data is incomplete or not supported.
    /// </summary>
    public class PefDataValidationException : PefException
    {
        public PefDataValidationException(string msg) : base(msg)
        {
        }
    }
}
