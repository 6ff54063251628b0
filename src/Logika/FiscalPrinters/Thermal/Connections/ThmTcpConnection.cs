using System;
using System.Net.Sockets;
using System.Diagnostics;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Thermal.Connections
{
    #region ThmTcpConnection
    /// <summary>
    /// implementacja dla połączenia TCP
    /// </summary>
    public class ThmTcpConnection
        : ThmConnection
    {
        #region private
        // host z nr portu
        private string m_host;
        private int m_port;

        // gniazdo połączenia z drukarką
        private Socket m_socket;
        /// <summary>
        /// Counts failed Connect attempts so Open gives up when Connect still fails after the
        /// socket has been rebuilt twice.
        /// </summary>
        private int m_openRecursionCounter;
        #endregion private

        #region public
        /// <summary>
        /// timeout odczytu
        /// </summary>
        public override int ReadTimeout
        {
            get { return m_socket.ReceiveTimeout; }
            set { m_socket.ReceiveTimeout = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="protocol">protokół</param>
        /// <param name="host">nazwa host'a (adres lokalny lub z internetu)</param>
        /// <param name="port">numer portu</param>
        public ThmTcpConnection(FiscalPrinterProtocols protocol, string host, int port)
            :base(protocol)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new System.ArgumentNullException("host");
            }

            // Ports below 1024 are rejected, so the printer must listen on an unprivileged port.
            if (port < 1024 || port > 65535)
            {
                throw new ArgumentException("port");
            }

            m_host = host;
            m_port = port;

            CreateSocket();
        }

        private void CreateSocket()
        {
            if (m_socket != null)
            {
                // Shutdown before Close avoids the printer side being left in CLOSE_WAIT.
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
            }

            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Replies wait 10 s by default, and Execute and IsPrinterOnLine change this for a
            // while.
            m_socket.ReceiveTimeout = 10000;
        }

        /// <summary>
        /// czy połączenie jest otwarte
        /// </summary>
        public override bool IsOpened
        {
            get 
            {
                if (m_socket == null)
                {
                    return false;
                }

                return m_socket.Connected;
            }
        }

        /// <summary>
        /// otwórz połączenie
        /// </summary>
        public override void Open()
        {
            try
            {
                // Connect cannot be called again on a socket that was closed or used before, so
                // InvalidOperationException leads to a new socket.
                m_socket.Connect(m_host,m_port);

                // A successful connect resets the retry budget for the next time.
                m_openRecursionCounter = 0;
            }
            catch (InvalidOperationException ex)
            {
                Trace.TraceWarning("InvalidOperationException w trakcie socket.connect: " + ex.Message);

                if (m_openRecursionCounter > 1)
                {
                    throw;
                }

                m_openRecursionCounter++;

                Trace.TraceInformation("Zamykam bieżące gniazdo i tworzę nowe..");
                m_socket.Close();
                m_socket = null;

                CreateSocket();

                Open();
            }
            catch (Exception e)
            {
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
            return m_socket.Send(buffer, offset, count, SocketFlags.None);
        }

        /// <summary>
        /// czyta pojednyczy bajt z portu
        /// </summary>
        /// <returns>odczytany bajt</returns>
        protected override int ReadByte()
        {
            try
            {
                byte[] buf = new byte[1];
                buf[0] = 0;

                // Receive returning 0 means the peer closed the connection, and that is reported
                // as -1 like the end of a stream.
                if (m_socket.Receive(buf) > 0)
                {
                    return buf[0];
                }

                return -1;
            }
            catch (SocketException ex)
            {
                Trace.TraceWarning("Błąd poczas czytania danych z gniazda: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// szybkie sprawdzenie czy dane są dostepne w momencnie testu
        /// </summary>
        /// <returns>czy są kolejne dane do przeczytania</returns>
        protected override bool CanRead()
        {
            // Waits up to 1 ms (1000 microseconds) for data or a closed connection, so the reply
            // loop ends quickly once the link is quiet.
            return m_socket.Poll(1000, SelectMode.SelectRead);
        }

        /// <summary>
        /// Print all data in port and discard recived diat
        /// </summary>
        protected override void PrintAndDiscardInBuffer()
        {
        }

        /// <summary>
        /// czy drukarka jest w trybie ONLINE
        /// </summary>
        /// <returns>state byte</returns>
        public override bool IsPrinterOnLine()
        {
            int oldRT = m_socket.ReceiveTimeout;
            int oldWT = m_socket.SendTimeout;

            try
            {
                m_socket.SendTimeout = 3000;
                m_socket.ReceiveTimeout = 3000;
                return base.IsPrinterOnLine();
            }
            finally
            {
                m_socket.SendTimeout = oldWT;
                m_socket.ReceiveTimeout = oldRT;
            }
        }

        /// <summary>
        /// dealokacja
        /// </summary>
        public override void Dispose()
        {
            if (m_socket == null)
            {
                return;
            }

            if (m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Both);
            }
            m_socket.Close(); //Without Shutdown we will have CLOSE_WAIT problem on printer

            m_socket = null;
        }

        /// <summary>
        /// resetuj połączenie
        /// </summary>
        public override void Reset()
        {
            // Reset has to build a new socket because Open cannot connect a null socket.
            if (m_socket != null)
            {
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close(); //Without Shutdown we will have CLOSE_WAIT problem on printer

                m_socket = null;
            }

            CreateSocket();
            Open();
        }
        #endregion public
    }
    #endregion ThmTcpConnection
}
