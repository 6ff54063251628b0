namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception reporting that serial numbers are not used
  /// </summary>
  internal class LMSerialNumbersUniquenessNotGlobalException : LMException
  {
    /// <summary>
    /// Soft: CloseAppIfNotServed is false, so an unhandled throw does not close the application.
    /// </summary>
    public LMSerialNumbersUniquenessNotGlobalException():base(T.R("Funkcjonalność dostępna tylko przy globalnej unikalności numerów seryjnych."))
    {
      CloseAppIfNotServed = false;
    }
  }
}
