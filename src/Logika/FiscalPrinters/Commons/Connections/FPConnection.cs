/*
 * Defines MessageEventArgs, which holds one FPResponse, and FPConnection, an abstract base for
 * printer connections. The base stores the printer encoding, id and protocol; opening, resetting,
 * sending, timeouts and disposal are left abstract for subclasses.
 */
using System.Text;

using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Commons.Messages;

namespace magazyn.Logika.FiscalPrinters.Commons.Connections
{
  public class MessageEventArgs
  {
    public MessageEventArgs(FPResponse msg)
    {
      Message = msg;
    }

    public FPResponse Message
    {
      get { return m_message; }
      set { m_message = value; }
    }

    private FPResponse m_message;
  }

  public abstract class FPConnection : IFPConnection
  {
    public Encoding PrinterEncoding
    {
      get { return m_printerEncoding; }
      set { m_printerEncoding = value; }
    }

    public int PrinterID
    {
      get { return m_printerID; }
      set { m_printerID = value; }
    }


    #region IFPConnection Members

    public abstract FPResponse SendAndReceive(FPRequest request);

    public abstract void Open();

    public abstract void Reset();

    public abstract bool IsOpened { get; }

    public abstract int ReadTimeout { get; set; }
    
    public abstract void Dispose();

    public abstract void ThrowException(FPResponse response, int errorCode);

    /// <summary>
    /// Virtual so subclasses can override it; the stored value starts at the enum's default until
    /// assigned.
    /// </summary>
    public virtual FiscalPrinterProtocols Protocol
    {
      get { return m_protocol; }
      set { m_protocol = value; }
    }

    #endregion

    /// <summary>
    /// Defaults to code page 1250 until a caller assigns another Encoding.
    /// </summary>
    private Encoding m_printerEncoding = Encoding.GetEncoding(1250);

    /// <summary>
    /// Stays -1 until a caller assigns an id.
    /// </summary>
    private int m_printerID = -1;

    private FiscalPrinterProtocols m_protocol;
  }
}
