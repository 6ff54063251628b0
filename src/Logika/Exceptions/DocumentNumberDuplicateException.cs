namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Wyjątek: duplikat numeru dokumentu
  /// </summary>
  internal class DocumentNumberDuplicateException : LMException
  {
    public DocumentNumberDuplicateException(string msg)
      : base(msg)
    {
      CloseAppIfNotServed = false;
    }
    /// <summary>
    /// Both overloads are soft, so the user can pick another number.
    /// </summary>
    public DocumentNumberDuplicateException() 
    {
      CloseAppIfNotServed = false;
    }
  }//end of exception
}
