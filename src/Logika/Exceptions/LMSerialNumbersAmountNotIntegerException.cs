/*
 * LMException with a fixed T.R message; its constructor clears CloseAppIfNotServed.
 */
namespace magazyn.Logika.Exceptions
{
  internal class LMSerialNumbersAmountNotIntegerException : LMException
  {
    public LMSerialNumbersAmountNotIntegerException() : base(T.R("Ze wzglęu na obsługę numerów seryjnych, ilość musi być liczbą całkowitą."))
    {
      CloseAppIfNotServed = false;
    }
  }//end of class
}
