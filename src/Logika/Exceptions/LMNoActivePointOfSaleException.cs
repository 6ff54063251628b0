/*
 * LMException whose parameterless constructor supplies a fixed T.R message, while the other
 * constructor accepts any message.
 */
namespace magazyn.Logika.Exceptions
{
  public class LMNoActivePointOfSaleException : LMException
  {
    public LMNoActivePointOfSaleException() : base(T.R("Brak aktywnego punktu kasowego."))
    { }

    public LMNoActivePointOfSaleException(string msg) : base(msg)
    {
    }
  }//end of class
}
