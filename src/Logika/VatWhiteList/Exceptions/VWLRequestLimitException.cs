/*
 * Raised by VatWhiteListStub when the proxy output contains error code 429.
 */
namespace magazyn.Logika.VatWhiteList.Exceptions
{
    using magazyn.Logika.Exceptions;

    public class VWLRequestLimitException : VWLException
    {
        public VWLRequestLimitException()
        {
        }
    }
}
