namespace magazyn.Logika.eFaktury.PEF.Exceptions
{
    /// <summary>
    /// The platform's answer does not follow the implemented specification (missing header, no
    /// data, wrong value type).
    /// </summary>
    public class PefSyntaxException : PefException
    {
        public PefSyntaxException(string msg) : base(msg)
        {
        }
    }
}
