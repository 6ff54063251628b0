using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Referenced image is corrupted
  /// </summary>
  internal class LMImageCurruptedException : LMException
  {
    /// <summary>
    /// Three overloads match the standard Exception constructors.
    /// </summary>
    public LMImageCurruptedException() : base()
    { }

    public LMImageCurruptedException(string msg)
      : base(msg)
    { }
    
    public LMImageCurruptedException(string msg, Exception innerExc)
      : base(msg, innerExc)
    { }
  }//end of exception
}
