namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception for help desk path
  /// </summary>
  internal class LMLogicException : LMException
  {
    /// <summary>
    /// Parent of validation, date and missing-document errors.
    /// </summary>
    public LMLogicException(string msg)
      : base(msg)
    {}
  }//end of exception
}
