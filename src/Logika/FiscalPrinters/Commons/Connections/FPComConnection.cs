/*
 * Serial-port transport for fiscal printers: the constructor configures a SerialPort, and Open,
 * Close, Reset and Dispose manage it, writing a trace line around each step. Send writes raw bytes
 * and opens the port on demand. A write failure goes to the OnError event when a handler is
 * attached; otherwise it is rethrown. Dispose nulls the port, after which Close and Dispose return
 * immediately.
 */
using System;
using System.IO;
using System.IO.Ports;

using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Commons.Messages;

namespace magazyn.Logika.FiscalPrinters.Commons.Connections
{
  public class FPComConnection : FPConnection
  {
    public FPComConnection(string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int timeout)
    {
      // Port name, baud rate, parity, data bits and stop bits are fixed here; the single timeout
      // value, in SerialPort milliseconds, applies to both reads and writes.
      SerialPort = new SerialPort(port, baudRate, parity, dataBits, stopBits);
      System.Diagnostics.Trace.TraceInformation("Creating serial port: " + port);
      System.Diagnostics.Trace.Flush();

      SerialPort.ReadTimeout = timeout;
      SerialPort.WriteTimeout = timeout;
      SerialPort.Handshake = handshake;
    }

    #region FPConnection Members

    public override bool IsOpened { get { return m_serialPort.IsOpen; } }

    public override int ReadTimeout
    {
      get { return SerialPort.ReadTimeout; }
      set { SerialPort.ReadTimeout = value; }
    }

    public SerialPort SerialPort
    {
      get { return m_serialPort; }
      set { m_serialPort = value; }
    }

    public override void Open()
    {
      try
      {
        System.Diagnostics.Trace.TraceInformation("Opening serial port...");
        System.Diagnostics.Trace.Flush();

        SerialPort.Open();

        System.Diagnostics.Trace.TraceInformation("...opened.");
        System.Diagnostics.Trace.Flush();
      }
      catch(Exception e)
      {
        // Every open failure is rewrapped as an FPConnectionException, with the original kept as
        // the inner exception.
        throw new FPConnectionException(e);
      }
    }

    public void Close()
    {
      if(SerialPort == null)
        return;

      System.Diagnostics.Trace.TraceInformation("Closing serial port...");
      System.Diagnostics.Trace.Flush();

      SerialPort.Close();

      System.Diagnostics.Trace.TraceInformation("...closed.");
      System.Diagnostics.Trace.Flush();
    }

    public override void Reset()
    {
      // Close comes before Open because opening an already-open SerialPort throws.
      Close();
      Open();
    }

    public override void Dispose()
    {
      if(SerialPort == null)
        return;

      System.Diagnostics.Trace.TraceInformation("Disposing serial port...");
      System.Diagnostics.Trace.Flush();

      SerialPort.Dispose();
      // Nulling the port makes later Close and Dispose calls return early instead of touching a
      // disposed port.
      SerialPort = null;

      System.Diagnostics.Trace.TraceInformation("... disposed");
      System.Diagnostics.Trace.Flush();
    }

    public void Send(byte[] data)
    {
      // Callers need not call Open first; an open failure here surfaces as an
      // FPConnectionException.
      if(!SerialPort.IsOpen)
        Open();

      try
      {
        SerialPort.Write(data, 0, data.Length);
      }
      catch(Exception ex)
      {
        // When a handler is attached, the error is only reported and Send returns normally, so the
        // caller cannot tell from the call itself that the write failed.
        if(OnError != null)
          OnError(this, new ErrorEventArgs(ex));
        else
          throw ex;
      }
    }

    public event ErrorHandler OnError;

    /// <summary>
    /// Returns true only when a handler received the error; false tells the caller to deal with the
    /// error itself.
    /// </summary>
    public bool RaiseOnError(Exception ex)
    {
      if(OnError != null)
      {
        OnError(this, new ErrorEventArgs(ex));
        return true;
      }

      return false;
    }

    public override FPResponse SendAndReceive(FPRequest request)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override void ThrowException(FPResponse response, int errorCode)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    #endregion

    SerialPort m_serialPort;
  }
}
