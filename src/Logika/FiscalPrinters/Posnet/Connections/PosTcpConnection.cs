/*
 * Connects to a Posnet printer over TCP. The constructor validates the host and port and creates
 * an unconnected IPv4 socket, and Open connects it. SendAndReceive writes a request and reads
 * STX-to-ETX frames until one matches the request's command ID and token. Reset swaps in a fresh
 * socket and reconnects, and Dispose shuts the socket down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Exceptions;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using System.Diagnostics;

namespace magazyn.Logika.FiscalPrinters.Posnet.Connections
{
    public class PosTcpConnection : FPConnection
    {
        private string m_host;
        private int m_port;
        private Socket m_socket;

        /// <summary>
        /// Maps to Socket.ReceiveTimeout in milliseconds, so it limits how long each single-byte
        /// Receive in Read may block.
        /// </summary>
        public override int ReadTimeout
        {
            get
            {
                return m_socket.ReceiveTimeout;
            }
            set
            {
                m_socket.ReceiveTimeout = value;
            }
        }
        public PosTcpConnection(String host, int port)
        {
            if (string.IsNullOrEmpty(host)) throw new ArgumentNullException("host");
            // Ports outside 1024 to 65535 are rejected; for example, 80 throws ArgumentException.
            if (port < 1024 || port > 65535) throw new ArgumentException("port");

            m_host = host;
            m_port = port;
            this.Protocol = FiscalPrinterProtocols.Posnet;
            // The socket is created here but is only connected by Open.
            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        public override FPResponse SendAndReceive(FPRequest request)
        {
            PosResponse response;
            Trace.TraceInformation("Sending data: " + PosUtils.PosMessageToReadableString(request.RawBytes));
            try
            {
                m_socket.Send(request.RawBytes);
                // Frames whose command ID or token differ from the request are parsed and dropped.
                // The loop ends only on a match or when a read throws, for example on a receive
                // timeout.
                do
                {
                    Byte[] dataReceived = Read();
                    response = new PosResponse(dataReceived);
                    // The response takes the request's encoding, so its parameters are decoded
                    // with the same encoding that was used to build the request.
                    response.Encoding = request.Encoding;
                    response.Parse();
                    if (response.CommandID == request.CommandID && response.Token == request.Token)
                        break;
                }
                while (true);

                return response;
            }
            catch (PosUnknownCommandException ex)
            {
                // Adds the sent command ID to the exception before rethrowing it to the caller.
                ex.Command = request.CommandID;
                throw ex;
            }
        }

        /// <summary>
        /// Reads one byte at a time. Bytes before STX are ignored, and the frame from STX through
        /// ETX inclusive is returned. Returns null if the socket delivers no byte before an STX
        /// arrives.
        /// </summary>
        private byte[] Read()
        {
            try
            {
                bool isStop = false;
                bool startStore = false;
                List<Byte> lst = new List<byte>();
                while (!isStop)
                {
                    byte[] buf = new byte[1];
                    int cur = -1;
                    // Receive returning zero means the peer has closed the connection, which also
                    // stops the loop.
                    if (m_socket.Receive(buf) == 1)
                        cur = buf[0];
                    else
                        isStop = true;
                    if (cur == PosCommons.STX)
                        startStore = true;
                    else if (cur == PosCommons.ETX)
                        isStop = true;
                    if (startStore)
                        lst.Add((Byte)cur);
                    if (startStore && isStop)
                    {
                        startStore = false;
                        isStop = false;
                        byte[] ret = lst.ToArray();
                        Trace.TraceInformation("Received data: " + PosUtils.PosMessageToReadableString(ret));
                        return ret;
                    }
                }
                return null;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        public override void Open()
        {
            m_socket.Connect(m_host, m_port);
        }

        public override void Reset()
        {
            if (m_socket != null)
            {
                // A Socket cannot be reconnected after Close, so a new one is created before Open
                // is called.
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
                m_socket = null;
            }
            m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Open();
        }

        public override bool IsOpened
        {
            get
            {
                // Returns false after Dispose; otherwise it reports Socket.Connected, which
                // reflects the state as of the last socket operation.
                if (m_socket == null)
                    return false;
                return m_socket.Connected;
            }
        }

        public override void Dispose()
        {
            if (m_socket != null)
            {
                // Shutdown is called only when the socket is connected, because Shutdown on an
                // unconnected socket throws SocketException.
                if (m_socket.Connected)
                    m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
                m_socket = null;
            }
        }

        public override void ThrowException(FPResponse response, int errorCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
