using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception thrown when service is unavailable, temporarily or not.
  /// </summary>
  public class LMServiceUnavailableException : LMException
  {
    /// <summary>
    /// Covers both temporary and lasting outages; callers cannot tell which from the type.
    /// </summary>
    public LMServiceUnavailableException(string msg) : base(msg)
    {}

    public LMServiceUnavailableException(string msg, Exception ex) : base(msg, ex) {}
  }//end of class
}
