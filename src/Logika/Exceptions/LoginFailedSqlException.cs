using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception thrown when login to sql database has failed (bad username or password).
  /// </summary>
  public class LoginFailedSqlException : Exception
  {
    /// <summary>
    /// Separate from other SQL errors so a bad user name or password can be handled on its own.
    /// </summary>
    public LoginFailedSqlException(String msg) : base(msg)
    {
    }

    public LoginFailedSqlException(String msg, Exception innerException) : base(msg, innerException)
    {
    }
  } //end of class
}
