using System.Diagnostics;
using System.IO.Ports;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Thermal.Connections
{
    #region ThmComConnection
    /// <summary>
    /// implementacja connection dla com/usb
    /// </summary>
    public class ThmComConnection
        : ThmConnection
    {
        #region private
        // kontrolka obsługująca port com
        private SerialPort m_serialPort;
        #endregion private

        #region public
        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="protocol">protokół</param>
        /// <param name="port">np. COM1</param>
        /// <param name="baudRate">szybkość</param>
        /// <param name="parity">parzystość</param>
        /// <param name="dataBits">bity danych</param>
        /// <param name="stopBits">bity stopu</param>
        /// <param name="handshake">handshake</param>
        /// <param name="timeout">timeout portu</param>
        public ThmComConnection(FiscalPrinterProtocols protocol, string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, int timeout)
            :base(protocol)
        {
            //
            // setup serial port
            //
            m_serialPort = new SerialPort(port, baudRate, parity, dataBits, stopBits);
            // The same timeout applies to reads and writes. IsPrinterOnLine changes both for a
            // while and then puts them back.
            m_serialPort.Handshake = handshake;
            m_serialPort.ReadTimeout = timeout;
            m_serialPort.WriteTimeout = timeout;
        }

        /// <summary>
        /// czy port jest otwarty
        /// </summary>
        public override bool IsOpened
        {
            get { return m_serialPort.IsOpen; }
        }

        /// <summary>
        /// otwórz port
        /// </summary>
        public override void Open()
        {
            try
            {
                m_serialPort.Open();
            }
            catch (System.Exception e)
            {
                // Every open failure, such as a busy or missing port, is wrapped so callers only
                // need to catch FPConnectionException.
                throw new magazyn.Logika.FiscalPrinters.Commons.Exceptions.FPConnectionException(e);
            }
        }

        /// <summary>
        /// zapisz dane do portu
        /// </summary>
        /// <param name="buffer">bufor</param>
        /// <param name="offset">offset</param>
        /// <param name="count">ilość</param>
        /// <returns>ilość zapisanych bajtów</returns>
        protected override int Write(byte[] buffer, int offset, int count)
        {
            m_serialPort.Write(buffer, offset, count);

            // SerialPort.Write either writes everything or throws, so the requested count is
            // returned as the number written.
            return count;
        }

        /// <summary>
        /// czyta pojednyczy bajt z portu
        /// </summary>
        /// <returns>odczytany bajt</returns>
        protected override int ReadByte()
        {
            // Blocks until ReadTimeout and then throws TimeoutException. SendAndReceive uses that
            // exception to check whether the printer is offline.
            return m_serialPort.ReadByte();
        }

        /// <summary>
        /// szybkie sprawdzenie czy dane są dostepne w momencnie testu
        /// </summary>
        /// <returns>czy są kolejne dane do przeczytania</returns>
        protected override bool CanRead()
        {
            return (m_serialPort.BytesToRead > 0);
        }

        /// <summary>
        /// Print all data in port and discard recived diat
        /// </summary>
        protected override void PrintAndDiscardInBuffer()
        {
            // Leftover bytes, such as late replies to earlier commands, are logged before they are
            // dropped so the next reply is not mixed up with them.
            int bytesToRead = m_serialPort.BytesToRead;

            if (bytesToRead > 0)
            {
                byte[] data = new byte[bytesToRead];

                m_serialPort.Read(data, 0, bytesToRead);
                Trace.TraceWarning("Nieodebrane dane w porcie szeregowym: " + ThmUtils.ThermalMessageToReadableString(data));
            }

            m_serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// czy drukarka jest w trybie ONLINE
        /// </summary>
        /// <returns>state byte</returns>
        public override bool IsPrinterOnLine()
        {
            // Only the read timeout is saved, so after the check the write timeout is also set to
            // the old read timeout.
            int curReadTimeout = m_serialPort.ReadTimeout;

            try
            {
                // A short 500 ms limit keeps the status check quick, because it also runs after a
                // timeout has already happened.
                m_serialPort.WriteTimeout = 500;
                m_serialPort.ReadTimeout = 500;

                return base.IsPrinterOnLine();
            }
            finally
            {
                m_serialPort.WriteTimeout = curReadTimeout;
                m_serialPort.ReadTimeout = curReadTimeout;
            }
        }

        /// <summary>
        /// timeout odczytu
        /// </summary>
        public override int ReadTimeout
        {
            get { return m_serialPort.ReadTimeout; }
            set { m_serialPort.ReadTimeout = value; }
        }

        /// <summary>
        /// dealokacja
        /// </summary>
        public override void Dispose()
        {
            if (m_serialPort == null)
            {
                return;
            }

            // Setting the field to null makes a second Dispose do nothing.
            m_serialPort.Dispose();
            m_serialPort = null;
        }
        #endregion public
    }
    #endregion ThmComConnection
}
