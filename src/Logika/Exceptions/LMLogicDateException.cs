namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception for help desk path
  /// </summary>
  internal class LMLogicDateException : LMLogicException
  {
    /// <summary>
    /// A logic error; it adds nothing beyond LMLogicException.
    /// </summary>
    public LMLogicDateException(string msg)
      : base(msg)
    {}
  }//end of exception
}
