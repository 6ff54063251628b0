using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Exception for insufficient permissions
  /// </summary>
  public class LMPermissionsException : LMException
  {
    /// <summary>
    /// Takes caller text as given; it is not translated here.
    /// </summary>
    public LMPermissionsException(string msg) : base(msg)
    {
    }
  }//end of exception
}
