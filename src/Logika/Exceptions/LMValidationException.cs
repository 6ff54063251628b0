/*
 * LMLogicException subtype that passes its message straight through.
 */
namespace magazyn.Logika.Exceptions
{
  internal class LMValidationException :LMLogicException
  {
    public LMValidationException(string msg):base(msg)
    { }
  }//end of class
}
