using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception showing that a string has been truncated
  /// </summary>
  public class LMDataTruncatedException : LMException
  {
    /// <summary>
    /// Both overloads leave CloseAppIfNotServed false, the default.
    /// </summary>
    public LMDataTruncatedException()
            : base()
    {
    }

    public LMDataTruncatedException(string msg)
      : base(msg)
    {
    }

  }
}
