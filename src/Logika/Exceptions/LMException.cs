using System;

namespace magazyn.Logika.Exceptions
{
  /// <summary>
  /// Base exception for all errors in magazyn.Logika NAMespace
  /// </summary>
  public class LMException : Exception
  {
    public int ErrorCode
    {
      get { return m_errorCode; }
      set { m_errorCode = value; }
    }

    /// <summary>
    /// Defaults to false; when true and the error is not handled, the application closes so no open
    /// database transaction is left behind.
    /// </summary>
    public bool CloseAppIfNotServed
    {
      get { return m_closeAppIfNotServed; }
      set { m_closeAppIfNotServed = value; }
    }

    public LMException() : base()
    {}

    public LMException(string msg) : base(msg)
    { }

    public LMException(string msg, int code) : base(msg)
    {
      m_errorCode = code;
    }

    public LMException(string msg, Exception ex) : base(msg, ex)
    {}

    /// <summary>
    /// -1 means no code was given.
    /// </summary>
    private int  m_errorCode = -1;
    /// <summary>
    /// Umieszczenie tutaj danego flagi pozwala na zamknięcie całej aplikacji w przypadku, gdy na wyjątek nie 
    /// zareagowano w odpowiednim trybie aktualnego naciśnięcia (daje to gwarancje, że w wyniku wyjątku nie pozostaną otwarte
    /// nie zatwierdzone transakcje na PSQL)
    /// </summary>
    private bool m_closeAppIfNotServed;
  }//end of class
}
