/*
 * Base for the VatWhiteList errors; both constructors set CloseAppIfNotServed to false on the
 * LMException base.
 */
namespace magazyn.Logika.VatWhiteList.Exceptions
{
    using magazyn.Logika.Exceptions;

    public class VWLException : LMException
    {
        public VWLException()
        {
            CloseAppIfNotServed = false;
        }

        public VWLException(string msg) : base(msg)
        {
            CloseAppIfNotServed = false;
        }
    }
}
