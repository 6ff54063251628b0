/*
 * FPException subtype that offers only the message and message-plus-inner constructors.
 */
using System;

namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  public class FPOfflineException : FPException
  {
    public FPOfflineException(string msg) : base(msg)
    { }

    public FPOfflineException(string msg, Exception innerExc) : base(msg, innerExc)
    { }
  }
}
