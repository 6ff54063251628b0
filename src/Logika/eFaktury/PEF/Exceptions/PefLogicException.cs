namespace magazyn.Logika.eFaktury.PEF.Exceptions
{
    /// <summary>
    /// The platform or the program refused an operation for a business reason (document already
    /// sent, unknown document, unsupported invoice type); the message is meant for the user.
    /// </summary>
    public class PefLogicException : PefException
    {
        public PefLogicException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// code: the HTTP status the platform answered with.
        /// </summary>
        public PefLogicException(string msg, int code) : base(msg, code)
        {
        }
    }
}
