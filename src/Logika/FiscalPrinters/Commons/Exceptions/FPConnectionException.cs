/*
 * FPException for connection failures; the single-argument form reuses the inner exception's
 * message, which is how FPComConnection.Open wraps port errors.
 */
using System;

namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  public class FPConnectionException : FPException
  {
    public FPConnectionException(string msg) : base(msg)
    { }

    public FPConnectionException(string msg, Exception innerExc) : base(msg, innerExc)
    { }

    public FPConnectionException(Exception innerExc) : base(innerExc.Message, innerExc)
    { }

  }//end of exception
}
