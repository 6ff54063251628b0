using magazyn.Commons.Utils;
namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Too big decimal value
  /// </summary>
  internal class LMFieldMaxDecimalExceededException : LMException
  {
    /// <summary>
    /// The limit is fixed at 99999999999 (11 nines) and shown beside the field name.
    /// </summary>
    public LMFieldMaxDecimalExceededException(string field)
      : base(Str.FormatMessage(T.R("Wartość '@1' nie może być większa niż: @2"), field, 99999999999m))
    {
      CloseAppIfNotServed = false;
    }
  }//end of class
}
