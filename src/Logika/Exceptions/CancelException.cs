using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Carries no message; used only as a signal that an operation was cancelled.
  /// </summary>
  public class CancelException : Exception
  {
    public CancelException() {}
  }//end of CancelException
}
