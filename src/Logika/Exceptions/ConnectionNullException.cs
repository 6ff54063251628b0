namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// When ild1803 is used in serial mode and no printer is connected exception is throws
  /// </summary>
  public class ConnectionNullException : ConnectionException
  {
    /// <summary>
    /// For when no printer is attached in serial mode.
    /// </summary>
    public ConnectionNullException(string msg)
      : base(msg)
    {

    }

    public ConnectionNullException(string msg, System.Exception innerExc)
      : base(msg, innerExc)
    {

    }
  }//end of exception
}
