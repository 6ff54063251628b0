namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Not supported document type
  /// </summary>
  internal class DocumentTypeNotSupportedException : LMException
  {
    /// <summary>
    /// Soft error; the message ends with the unsupported type ID.
    /// </summary>
    public DocumentTypeNotSupportedException(int id)
      : base(T.R("Nieobsługiwany typ dokumentu") + ": " + id)
    {
      CloseAppIfNotServed = false;
    }
  } //end of class
}
