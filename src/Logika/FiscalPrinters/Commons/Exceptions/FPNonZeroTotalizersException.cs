/*
 * FPException subtype; its three-argument form stores the raw bytes and the error code on the base
 * class.
 */
namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  public class FPNonZeroTotalizersException : FPException
  {
    public FPNonZeroTotalizersException(string msg) : base(msg)
    { }

    public FPNonZeroTotalizersException(string msg, byte[] bytes, int errorCode) : base(msg, bytes, errorCode)
    {
    }

  } //end of exception
}
