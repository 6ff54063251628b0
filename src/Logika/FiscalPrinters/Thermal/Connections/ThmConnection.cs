using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using magazyn.Commons.Encodings;
using magazyn.Logika.Exceptions;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Thermal.Commands;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Connections
{
    #region ThmConnection
    /// <summary>
    /// wirtualna klasa dla połączeń z drukarkami termicznymi
    /// </summary>
    public class ThmConnection : FPConnection
    {
        #region public
        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="protocol">protokół</param>
        public ThmConnection(FiscalPrinterProtocols protocol)
        {
            // Base class for both transports. Subclasses must supply the I/O members, and the ones
            // left here throw ImplementInChildClassException.
            Protocol = protocol; //ustawienie protokołu dla połączenia loklalnego
        }

        #region virtual
        /// <summary>
        /// czy połączenie jest otwarte
        /// </summary>
        public override bool IsOpened
        {
            get { throw new ImplementInChildClassException(); }
        }

        /// <summary>
        /// otwórz połączenie
        /// </summary>
        public override void Open()
        {
            throw new ImplementInChildClassException();
        }

        /// <summary>
        /// resetuj konwekter (otwórz ponownie połączenie z drukarką)
        /// </summary>
        public override void Reset()
        {
            throw new ImplementInChildClassException();
        }

        /// <summary>
        /// zapisuje dane do obecnego połączenia
        /// </summary>
        /// <param name="buffer">bufor</param>
        /// <param name="offset">przesunięcie</param>
        /// <param name="count">ilość bajtów</param>
        /// <returns>zwraca ilość zapisanych bajtów</returns>
        protected virtual int Write(byte[] buffer, int offset, int count)
        {
            throw new ImplementInChildClassException();
        }

        /// <summary>
        /// odczytuje jeden bajt
        /// </summary>
        /// <returns>odczytany bajt</returns>
        protected virtual int ReadByte()
        {
            throw new ImplementInChildClassException();
        }
        #endregion virtual

        /// <summary>
        /// wyślij dane do drukarki i zwróc odpowiedź
        /// </summary>
        /// <param name="request">obiekt polecenia</param>
        /// <returns>odpowiedź (nie jest parsowana tylko wczytane surowe dane)</returns>
        public override FPResponse SendAndReceive(FPRequest request)
        {
            try
            {
                if (!IsOpened)
                {
                    Open();
                }

                // Old bytes are dropped before sending so a stale frame is not taken as the reply
                // to this request.
                PrintAndDiscardInBuffer();

                ThmRequest thmRequest = (ThmRequest)request;

                Trace.TraceInformation("Sending data: " + ThmUtils.ThermalMessageToReadableString(request.RawBytes));

                Write(request.RawBytes, 0, request.RawBytes.Length);

                List<ThmResponse> responses = new List<ThmResponse>();
                bool endTransmission = false;
                // A null ID means no closing reply is expected, so the loop reads a single frame
                // plus whatever is already waiting.
                string responseCommandID = ThmUtils.GetResponseCommandID(thmRequest.CommandID);

                if (responseCommandID == null)
                {
                    endTransmission = true;
                }

                // Reading goes on until the expected reply ID arrives and no more data is waiting.
                // Frames that arrive before it, such as #Z, are collected too.
                do
                {
                    ThmResponse rspns = new ThmResponse(Read());

                    // The request encoding replaces the Mazovia default set in the constructor so
                    // text fields decode the same way they were sent.
                    rspns.Encoding = request.Encoding;
                    rspns.Parse();

                    responses.Add(rspns);

                    if (!endTransmission)
                    {
                        if (rspns.CommandID == responseCommandID)
                        {
                            endTransmission = true;
                        }
                    }
                } while (!endTransmission || CanRead());

                ThmResponse rootResponse = null;

                foreach (ThmResponse itm in responses)
                {
                    // "#Z" carries the error code in header field 0. A value other than 0 clears
                    // the error on the printer and then throws.
                    if (itm.AnswerCode == "#Z")
                    {
                        rootResponse = itm;

                        int p = itm.GetHeaderFieldAsInt(0);

                        if (p != 0)
                        {
                            ThrowException(itm, p);
                        }

                        // The loop breaks right after Remove, which keeps the foreach from going
                        // on over a changed list.
                        responses.Remove(itm);

                        break;
                    }
                }

                if (responses.Count > 0)
                {
                    foreach (ThmResponse rspns in responses)
                    {
                        // A response matching the command is preferred. Otherwise the first
                        // remaining one is returned, and #Z is returned only when it was the only
                        // response.
                        if (ThmUtils.IsResponseMatch(request.CommandID, rspns.CommandID))
                        {
                            return rspns;
                        }
                    }

                    return responses[0];
                }
                else if (rootResponse != null)
                {
                    return rootResponse;
                }

                return ThmResponse.ResponseOK; //No responses, simulate OK (used for $e for example)
            }
            catch (TimeoutException ex)
            {
                // jeżeli jest TIMEOUT to zawsze sprawdz czy drukarka nie jest w trybie OFFLINE
                // jeżeli jest w trybie OFFLINE to rzuc inny wyjątek
                if (IsPrinterOnLineSafe() == 0)
                {
                    throw new FPOfflineException("Drukarka jest w trybie OFFLINE (np. w trakcie drukowania raportów).", ex);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// szybkie sprawdzenie czy dane są dostepne w momencnie testu
        /// </summary>
        /// <returns>czy są kolejne dane do przeczytania</returns>
        protected virtual bool CanRead()
        {
            throw new ImplementInChildClassException();
        }

        /// <summary>
        /// czytaj odpowiedź (odpowiedź jest odpowiednio formatowana)
        /// </summary>
        /// <returns>odpowiedź drukarki</returns>
        private byte[] Read()
        {
            bool answerStarted = false; //początek odpowiedzi
            bool answerEnded = false; //koniec odpowiedzi
            List<byte> answerBytes = new List<byte>();

            int last = -1;

            try
            {
                while (!answerEnded)
                {
                    // Two bytes are tracked so ESC P (27, 80) starts a frame and ESC backslash
                    // (27, 92) ends it. Bytes before the start are skipped.
                    int prev = last;

                    last = ReadByte();

                    if (prev == 27 && last == 80)
                    {
                        // The ESC is added here and P right after it, so the buffer starts with
                        // the same two bytes that Parse checks for.
                        answerBytes.Add((byte)prev);

                        answerStarted = true;
                    }

                    if (prev == 27 && last == 92)
                    {
                        answerEnded = true;
                    }

                    if (answerStarted)
                    {
                        // -1 from a closed socket is not checked here, so it is stored as byte
                        // 255.
                        answerBytes.Add((byte)last);
                    }

                    if (answerStarted && answerEnded)
                    {
                        byte[] resp = answerBytes.ToArray();

                        Trace.TraceInformation("Received data: " + ThmUtils.ThermalMessageToReadableString(resp));

                        return resp;
                    }
                    else if (!answerStarted && answerEnded)
                    {
                        // An end marker with no start marker means the frame began before this
                        // read, for example after a discarded buffer.
                        throw new ThmException("Received incomplete message from printer: " + ThmUtils.ThermalMessageToReadableString(answerBytes.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Wyjątek podczas czytania danych z kanału komunikacyjnego: " + ex);
                throw;
            }

            return null;
        }

        /// <summary>
        /// wyslij komendę sterującą (żądanie stutusu itp.)
        /// </summary>
        /// <param name="ctrl">bajt komendy sterującej</param>
        /// <returns>odpowiedź</returns>
        private byte SendControlByte(byte ctrl)
        {
            if (!IsOpened)
            {
                Open();
            }

            PrintAndDiscardInBuffer();

            // Control bytes are answered with one status byte, not with an ESC-framed reply.
            Write(new byte[] { ctrl }, 0, 1);

            byte answer = (byte)ReadByte();

            //jeżeli dostajemy zagubioną komendę, to odbieramy tyle bajtów ile możemy
            //żeby to skończyć i dalej wysłać nasze żądanie
            while (answer == 27)
            {
                Trace.TraceInformation("Odebrałem zagubioną odpowiedź...");
                try
                {
                    byte[] resp = Read();

                    Trace.TraceInformation("Ignoruję zabubioną odpowiedź: " + ThmUtils.ThermalMessageToReadableString(resp));
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Wyjątek podczas odbierania zagubionej odpowiedzi (ignoruję): " + ex.Message);
                }

                answer = (byte)ReadByte();
            }

            Trace.TraceInformation("Zapytanie o status: " + ctrl + ", odpowiedź: " + ThmUtils.StatusByteToString(answer));

            return answer;
        }

        /// <summary>
        /// Print all data in port and discard recived diat
        /// </summary>
        private void PrintAndDiscardInBufferSafe()
        {
            try
            {
                PrintAndDiscardInBuffer();
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Ignoring: " + ex.Message);
            }
        }

        /// <summary>
        /// Print all data in port and discard recived diat
        /// </summary>
        protected virtual void PrintAndDiscardInBuffer()
        {
        }

        /// <summary>
        /// sprawdź czy ostatnie polecenie zakończyło się powodzeniem
        /// </summary>
        /// <returns>stan logiczny</returns>
        public bool IsLastCommandSuccess()
        {
            byte status = SendControlByte(ThmCommons.ENQ);

            // A valid ENQ status has bit 32 or 64 set. Without them the byte is not a status, so
            // leftover input is cleared and an exception is thrown.
            if ((status & ThmCommons.ENQCheck) == 0)
            {
                PrintAndDiscardInBufferSafe(); //Odbierz zagrubioną odpowiedź jeżeli jest
                throw new ThmException("Wrong answer to ENQ: " + ThmUtils.StatusByteToString(status));
            }

            return (status & ThmCommons.ENQ_CMD_SUCCESS) != 0;
        }

        /// <summary>
        /// sprawdź czy otwarty jest paragon
        /// </summary>
        /// <returns>stan logiczny</returns>
        public bool IsTransaction()
        {
            byte status = SendControlByte(ThmCommons.ENQ);

            if ((status & ThmCommons.ENQCheck) == 0)
            {
                PrintAndDiscardInBufferSafe(); //Odbierz zagrubioną odpowiedź jeżeli jest
                throw new ThmException("Wrong answer to ENQ: " + ThmUtils.StatusByteToString(status));
            }

            return (status & ThmCommons.ENQ_IS_TRANSACTION) != 0;
        }

        /// <summary>
        /// sprawdź czy ostatni paragon zakończył się sukcesem
        /// </summary>
        /// <returns>stan logiczny</returns>
        public bool IsTransactionSuccess()
        {
            byte status = SendControlByte(ThmCommons.ENQ);

            if ((status & ThmCommons.ENQCheck) == 0)
            {
                PrintAndDiscardInBufferSafe(); //Odbierz zagrubioną odpowiedź jeżeli jest
                throw new ThmException("Wrong answer to ENQ: " + ThmUtils.StatusByteToString(status));
            }

            return (status & ThmCommons.ENQ_TRANSACTION_SUCCESS) != 0;
        }

        /// <summary>
        /// czy drukarka jest w trybie ONLINE
        /// </summary>
        /// <returns>state byte</returns>
        public virtual bool IsPrinterOnLine()
        {
            byte status = SendControlByte(ThmCommons.DLE);

            // A valid DLE status has at least one of the bits 16, 32 or 64 set. Bit 4 means
            // online.
            if ((status & ThmCommons.DLECheck) == 0)
            {
                PrintAndDiscardInBufferSafe(); //Odbierz zagrubioną odpowiedź jeżeli jest
                throw new ThmException("Wrong answer to DLE: " + ThmUtils.StatusByteToString(status));
            }

            return (status & ThmCommons.DLE_ONLINE) != 0;
        }

        /// <summary>
        /// bezpiecznie sprawdź czy drukarka jest w trybie ONLINE
        /// </summary>
        /// <returns>1: ONLINE, 0: OFFLINE, -1: NIEOKREŚLONE</returns>
        public int IsPrinterOnLineSafe()
        {
            // Never throws, so it can be used inside the timeout handler. -1 means the state could
            // not be read.
            try
            {
                return IsPrinterOnLine() ? 1 : 0;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning(ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// rzuca exceptiion po otrzymaniu błędu z drukarki
        /// </summary>
        /// <param name="response">odpowiedź</param>
        /// <param name="errorCode">kod błędu odpowiedzi</param>
        public override void ThrowException(FPResponse response, int errorCode)
        {
            try
            {
                Trace.TraceInformation("Otrzymano błąd o kodzie: " + errorCode);

                Trace.TraceInformation("Kasuję błąd na drukarce...");
                // #n reads and clears the error on the printer. Its failure is only logged so that
                // the original error is still the one thrown.
                ThmCmdGetErrorCode cmd = new ThmCmdGetErrorCode(this);

                if (cmd.ExecuteSafe())
                {
                    Trace.TraceInformation("Skasowano.");
                }
                else
                {
                    if (cmd.LastException != null)
                    {
                        Trace.TraceInformation("Błąd podczas kasowania błędu: " + cmd.LastException.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Błąd podczas kasowania błędu drukarki: " + ex);
            }

            Trace.TraceInformation("Rzucam wyjątek dalej...");
            // Always throws, even when clearing the error failed.
            ThmErrors.ThrowException(response.RawBytes, errorCode);
        }

        /// <summary>
        /// timeout odczytu
        /// </summary>
        public override int ReadTimeout
        {
            get { throw new ImplementInChildClassException(); }
            set { throw new ImplementInChildClassException(); }
        }

        /// <summary>
        /// dealokacja
        /// </summary>
        public override void Dispose()
        {
        }
        #endregion public
    }
    #endregion ThmConnection
}
