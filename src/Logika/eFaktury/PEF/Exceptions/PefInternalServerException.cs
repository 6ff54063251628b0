namespace magazyn.Logika.eFaktury.PEF.Exceptions
{
    /// <summary>
    /// The platform answered with an internal server error (HTTP 500); the message is the
    /// description it sent.
    /// </summary>
    public class PefInternalServerException : PefException
    {
        public PefInternalServerException(string msg) : base(msg, 500)
        {
        }
    }
}
