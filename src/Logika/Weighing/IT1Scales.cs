/*
 * Talks to a networked scale over TCP in two ways. Single commands such as <RM1> and <SZ1> each
 * open a connection to the command port, send the text, read one reply and parse its fixed layout;
 * ReadWeight then divides the parsed weight by the configured factor. A live mode opens a second
 * connection to the live port on a background thread and raises LiveWeightRead with the newest
 * frame found in the stream, until Dispose sets m_breakLiveThread. The flags m_breakLiveThread and
 * m_liveThreadRunning are shared between callers and that thread.
 */
using magazyn.Logika.Weighing.Exceptions;

using System;
using System.Net.Sockets;
using System.Diagnostics;
using System.Text.RegularExpressions;
using magazyn.Logika.Exceptions;
using magazyn.Commons.Utils;
using System.Text;
using System.Threading;
using magazyn.Logika;
using System.Globalization;

namespace magazyn.Logika.Weighing
{
    class IT1Scales : IScales, IDisposable
    {
        private string m_host;
        private int m_port;
        private int m_livePort;
        private bool m_breakLiveThread;
        private bool m_liveThreadRunning;
        /// <summary>
        /// Divisor for every weight read through ReadWeight; for example, a raw 1234.5 with factor
        /// 1000 gives 1.2345.
        /// </summary>
        private decimal m_factor = decimal.One;

        public event Action<string> LiveWeightRead;
        public event Action<Exception> LiveWeightReadingError;

        public IT1Scales(string host, int port, int livePort, decimal factor) 
        { 
            m_host = host; 
            m_port = port;
            m_factor = factor;
            m_livePort = livePort;

            // Zero is rejected here because ReadWeight divides by it.
            if (m_factor == decimal.Zero)
            {
                ExceptionHelper.ThrowLMExceptionSoft("Factor cannot be 0!");
            }
        }

        public void Dispose()
        {
            // Only signals the live thread, which notices within about a second because of its
            // polling timeout.
            m_breakLiveThread = true;
        }

        public void AddLiveWeighingListener(Action<string> listener, Action<Exception> errorListener)
        {
            // A live port of zero or below turns off live reading, and the listeners are not
            // registered.
            if (m_livePort <= 0)
                return;

            LiveWeightRead += listener;
            LiveWeightReadingError += errorListener;

            // The lock keeps two callers from starting two reader threads; the thread clears the
            // flag on exit, so a later call can start a new one.
            lock (this)
            {
                if (!m_liveThreadRunning)
                {
                    m_liveThreadRunning = true;
                    m_breakLiveThread = false;
                    new Thread(LiveWeightReadThread).Start();
                }
            }
        }

        private void LiveWeightReadThread()
        {
            Trace.TraceInformation("Rozpoczynam wątek czytający wagę w trybie CONT.OUT");
            try
            {
                using (TcpClient client = new TcpClient(m_host, m_livePort))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buffor = new byte[1024];
                    String pending = "";

                    while (!m_breakLiveThread)
                    {
                        // Polls for one second at a time, so the stop flag is rechecked even when
                        // the scale sends nothing.
                        if (!client.Client.Poll(1*1000*1000, SelectMode.SelectRead))
                            continue;
                        int l = stream.Read(buffor, 0, 1024);
                        // Zero bytes means the scale closed the connection, which ends the thread.
                        if (l == 0) 
                            break;
                        String responseData = pending + Encoding.ASCII.GetString(buffor, 0, l);
                        string weight;
                        try
                        {
                            weight = ParseLiveWeighingResponse(responseData);
                        }
                        catch (WeighingSyntaxException)
                        {
                            // No complete frame yet; keep the tail and wait for more data.
                            pending = responseData.Length > 1024 ? responseData.Substring(responseData.Length - 1024) : responseData;
                            continue;
                        }
                        // After a match, any incomplete tail in the buffer is dropped as well,
                        // since only the last whole frame was used.
                        pending = "";
                        LiveWeightRead(weight);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("Błąd w wątku czytającym wagę: " + e);
                // Errors after Dispose are only traced, not passed to listeners.
                if (!m_breakLiveThread)
                    LiveWeightReadingError(e);
            }

            Trace.TraceInformation("Kończę wątek czytający wagę w trybie CONT.OUT");
            m_liveThreadRunning = false;
        }

        private string ParseLiveWeighingResponse(string response)
        {
            // Matches S, a space or D, ten digits, minus signs or spaces, a space, two arbitrary
            // characters and CRLF, searching from the right so the newest complete frame wins; for
            // example S, a space, six spaces, 1234, " ab" and CRLF give "1234 ab" after the first
            // two characters are dropped and the rest trimmed.
            Regex regexp = new Regex(@"S(\s|D)[\-\s0-9]{10}\s..\r\n", RegexOptions.RightToLeft);
            Match match = regexp.Match(response);
            if (match == Match.Empty)
                throw new WeighingSyntaxException("Wrong live weighing response syntax: " + response);

            return match.Value.Substring(2).Trim();
        }

        private string PostOnlineCommand(string cmd)
        {
            try
            {
                Trace.TraceInformation("Tworzę sesję TCP z wagą: " + m_host + ":" + m_port);
                using (TcpClient client = new TcpClient(m_host, m_port))
                {
                    NetworkStream stream = client.GetStream();
                    // Longer than the scale's own 10-second settle limit, so a silent scale cannot block forever.
                    stream.ReadTimeout = 30 * 1000;

                    // Translate the passed message into ASCII and store it as a Byte array.
                    Byte[] data = System.Text.Encoding.ASCII.GetBytes(cmd);

                    stream.Write(data, 0, data.Length);
                    Trace.TraceInformation("Wysyłam polecenie do wagi: " + cmd);

                    // Read the first batch of the TcpServer response bytes.
                    data = new Byte[1024];
                    // The reply is whatever the first Read returns, at most 1024 bytes.
                    Int32 bytes = stream.Read(data, 0, 1024);
                    String responseData = Encoding.ASCII.GetString(data, 0, bytes);
                    Trace.TraceInformation("Otrzymałem odpowiedź: " + responseData);

                    return responseData;
                }
            }
            catch(Exception e)
            {
                Trace.TraceError("Wyjątek podczas komunikacji z wagą: " + e);
                // Traces and rethrows, so callers of ReadWeight and SetScaleToZero see the
                // communication error.
                throw e;
            }
        }

        #region Commands
        public decimal ReadWeight()
        {
            string resp = PostOnlineCommand("<RM1>");
            return ParseRm1Response(resp) / m_factor;
        }

        private decimal ParseRm1Response(string response)
        {
            // The reply must start with '<' and have a two-digit status at positions 1 and 2; "00"
            // means success, and each other number maps to one WeighingLogicException message.
            if (response.Length < 31)
                throw new WeighingSyntaxException("Response to short, length: " + response.Length);

            if (response[0] != '<')
                throw new WeighingSyntaxException("No starting bracket");

            string strCode = response.Substring(1, 2);
            if (strCode != "00")
            {
                int code = 0;
                if (!int.TryParse(strCode, out code))
                    throw new WeighingSyntaxException("Wrong error code: " + strCode);

                switch(code)
                {
                    case 11: throw new WeighingLogicException("General scale error (e.g. no connection to loadcell)");
                    case 12: throw new WeighingLogicException("Scale overload (maximum weighing range exceeded)");
                    case 13: throw new WeighingLogicException("Scale in motion (not settled after 10 seconds)");
                    case 15: throw new WeighingLogicException("Error taring or zero setting (e.g. wrong tare format)");
                    case 31: throw new WeighingLogicException("Transmission error (e.g. data string too long or timeout)");
                    case 32: throw new WeighingLogicException("Invalid command");
                    case 33: throw new WeighingLogicException("Invalid parameter");
                    default: throw new WeighingLogicException("Unknown scaling error: " + code);
                }
            }

            const int weightShift = 23;
            // Reads the eight characters from index 23 as the gross weight, with '.' as decimal
            // separator and no group separator, so " 1234.56" becomes 1234.56 whatever the
            // machine's culture.
            string strWeight = response.Substring(weightShift, 8);
            
            decimal weight = 0;
            NumberFormatInfo weighNFI = new NumberFormatInfo();
            weighNFI.NumberGroupSeparator = "";
            weighNFI.NumberDecimalSeparator = ".";
            if (!decimal.TryParse(strWeight, NumberStyles.Number, weighNFI, out weight))
                throw new WeighingSyntaxException("Wrong gross weight field: " + strWeight);

            return weight;
        }

        public void SetScaleToZero()
        {
            string resp = PostOnlineCommand("<SZ1>");

            // The zeroing reply must be exactly four characters with '<' first and the code at
            // positions 1 and 2; any nonzero code becomes a WeighingLogicException carrying that
            // code.
            if (resp.Length != 4)
                throw new WeighingSyntaxException("Response to short, length: " + resp.Length);

            if (resp[0] != '<')
                throw new WeighingSyntaxException("No starting bracket");

            string strCode = resp.Substring(1, 2);

            int respCode = 0;
            if (!int.TryParse(strCode, out respCode))
                throw new WeighingSyntaxException("Wrong return code: " + strCode);

            if(respCode != 0)
                throw new WeighingLogicException(Str.FormatMessage(T.R("Błąd zerowania wagi: @1"), respCode));
        }
        #endregion 
    }
}
