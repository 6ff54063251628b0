using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Base exception for all connection issues
  /// </summary>
  public class ConnectionException : LMException
  {
    /// <summary>
    /// Base type, so a catch of ConnectionException also handles ConnectionNullException.
    /// </summary>
    public ConnectionException(string msg) : base(msg)
    { }
    public ConnectionException(string msg, Exception innerExc) : base(msg, innerExc)
    { }
  }//end of exception
}
