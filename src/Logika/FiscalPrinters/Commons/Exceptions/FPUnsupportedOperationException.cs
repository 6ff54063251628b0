/*
 * Internal FPException subtype; its single-exception constructor copies the inner exception's
 * message, so that argument must not be null.
 */
using System;

namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  class FPUnsupportedOperationException : FPException
  {
    public FPUnsupportedOperationException(string msg) : base(msg)
    {
    }

    public FPUnsupportedOperationException(string msg, Exception innerExc) : base(msg, innerExc)
    { }

    public FPUnsupportedOperationException(Exception innerExc)
      : base(innerExc.Message, innerExc)
    {
    }
  }
}
