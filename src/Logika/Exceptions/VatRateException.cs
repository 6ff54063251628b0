/*
 * Internal plain exception that carries only a caller-supplied message.
 */
using System;

namespace magazyn.Logika.Exceptions
{
  internal class VatRateException:Exception
  {
    public VatRateException(string msg):base(msg)
    {}
  }//end of class
}
