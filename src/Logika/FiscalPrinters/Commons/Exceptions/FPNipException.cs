/*
 * FPException subtype that exposes only the message constructors, so Bytes stays null and
 * ErrorCode stays zero unless set later.
 */
using System;

namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  public class FPNipException : FPException
  {
    public FPNipException(string msg) : base(msg)
    {}

    public FPNipException(string msg, Exception innerExc) : base(msg, innerExc)
    { }
  }

  //end of nip exception
}
