using System;

namespace magazyn.Logika.FiscalPrinters.Commons.Exceptions
{
  /// <summary>
  /// base exception for all exceptions connected to Printers exception sigatures should be the same as Exception class
  /// </summary>
  public class FPException : Exception
  {
    public FPException(string msg) : base(msg)
    {
    }

    public FPException(string msg, Exception inner) : base(msg, inner)
    {
    }

    /// <summary>
    /// Keeps the raw printer bytes that led to the error for diagnostics; ErrorCode stays 0.
    /// </summary>
    public FPException(string msg, byte[] bytes) : base(msg)
    {
      m_bytes = bytes;
    }


    /// <summary>
    /// ErrorCode is the printer's numeric error; it is 0 when no code was given.
    /// </summary>
    public FPException(string msg, byte[] bytes, int errorCode) : base(msg)
    {
      m_bytes = bytes;
      m_errorCode = errorCode;
    }

    public byte[] Bytes
    {
      get { return m_bytes; }
      set { m_bytes = value; }
    }

    public int ErrorCode
    {
      get { return m_errorCode; }
      set { m_errorCode = value; }
    }

    /// <summary>
    /// False by default, so a stack trace is shown only when a thrower sets it.
    /// </summary>
    public bool NeedToShowStacktrace
    {
      get { return m_needToShowStacktrace; }
      set { m_needToShowStacktrace = value; }
    }

    private byte[] m_bytes;
    private int m_errorCode;
    private bool m_needToShowStacktrace = false;
  } //end of exception

}
