/*
 * LMException whose message places the item text at @1 and the quantity at @2 through
 * Str.FormatMessage; the constructor clears CloseAppIfNotServed.
 */
using magazyn.Commons.Utils;

namespace magazyn.Logika.Exceptions.SerialNumbers
{
  public class SNItemAmountNotIntegerException : LMException
  {
    public SNItemAmountNotIntegerException(string item, decimal qty)
      : base(Str.FormatMessage(T.R("Niecałkowita ilość numerów seryjnych dla towaru @1: @2"),
        item, qty)) 
    {
      CloseAppIfNotServed = false;
    }
  }//end of exception
}
