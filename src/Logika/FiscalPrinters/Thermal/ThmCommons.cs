/*
 * Shared constants and helpers for the thermal fiscal printer protocol. ThmCommons holds the
 * framing bytes, status bit masks, command identifiers and payment-type names used when building
 * and reading frames. ThmUtils maps request IDs to their answer IDs, formats numbers and bytes for
 * the printer and for logs, and turns error codes into messages, which ThmErrors uses when
 * throwing exceptions.
 */
using System;
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Logika.Model;
using System.Data.SqlClient;
using magazyn.Logika.Managers;
using magazyn.Logika.Helpers;
using magazyn.Logika.Exceptions;
using magazyn.Commons;
using System.Globalization;

namespace magazyn.Logika.FiscalPrinters.Thermal
{
    internal class ThmCommons
    {
        public static readonly decimal VAT_EXEMPT = 100m;
        
        public const byte BEL = 0x07;
        public const byte CAN = 0x18;
        public const byte DLE = 0x10;
        public const byte DLECheck = 0x70;
        public const byte ENQ = 0x05;
        public const byte ENQCheck = 0x60;
        public const byte ESC = 0x1b;
        public const byte P = 0x50;
        public const byte SLASH = 0x2f;
        public const byte BACKSLASH = 0x5C;
        public const byte CR = 0x0d;

        /// <summary>
        /// These are masks for single bits of status bytes, tested with a bitwise AND;
        /// StatusByteToString shows such bytes bit by bit.
        /// </summary>
        public const byte ENQ_IS_FISCAL = 0x08;
        public const byte ENQ_CMD_SUCCESS = 0x04;
        public const byte ENQ_IS_TRANSACTION = 0x02;
        public const byte ENQ_TRANSACTION_SUCCESS = 0x01;
        public const byte DLE_ONLINE = 0x04;

        public const string StrSlash = "/";
        
        public const int StatusOK = 0;

        public const string CmdGetDate = "#c";
        public const string CmdGetDateAnswer = "#C";
        public const string CmdGetFiscalInfo = "#s";
        public const string CmdGetFiscalInfoAnswer = "#X";
        public const string CmdSetVatRates = "$p";
        /// <summary>
        /// CmdCancelTransaction and CmdTransactionEnd hold the same text, so a received ID cannot
        /// tell them apart; the same holds for CmdSetErrorHandlingModeAnswer and CmdAnswerStatus.
        /// </summary>
        public const string CmdBeginTransaction = "$h";
        public const string CmdCancelTransaction = "$e";
        public const string CmdTransactionLine = "$l";
        public const string CmdGetErrorCode = "#n";
        public const string CmdGetErrorCodeAnswer = "#E";
        public const string CmdPayment = "$b";
        public const string CmdTransactionEnd = "$e";
        public const string CmdTransactionEndPmnt = "$y";
        public const string CmdSetErrorHandlingMode = "#e";
        public const string CmdSetErrorHandlingModeAnswer = "#Z";
        public const string CmdAnswerStatus = "#Z";
        public const string CmdPrintReport = "#o";

        public const string CmdGetPrinterInfo = "#v";
        public const string CmdGetPrinterInfoAnswer = "#R";

        public const string CmdCheckPC2 = "?l";

        public const string Gotowka = "Gotówka";
        public const string Karta = "Karta";
        public const string Przelew = "Przelew";
    }

    public class ThmErrors
    {
        /// <summary>
        /// This code gets FPNonZeroTotalizersException instead of the plain FPException in
        /// ThrowException.
        /// </summary>
        public const int TotalizersNotZero = 8;

        /// <summary>
        /// Returns false for null and for any exception that is not an FPException; otherwise it
        /// compares the exception's ErrorCode with the given code.
        /// </summary>
        public static bool IsErrorCode(Exception ex, int errorCode)
        {
            if (ex == null)
            {
                return false;
            }

            if (ex is FPException)
            {
                if ((ex as FPException).ErrorCode == errorCode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Never returns normally: every path throws, so the declared FPException return value is
        /// never produced. Code 8 throws FPNonZeroTotalizersException without the stack-trace flag.
        /// Every other code throws FPException carrying the raw bytes plus the message and flag
        /// from GetErrorMessage.
        /// </summary>
        public static FPException ThrowException(byte[] bytes, int errorCode)
        {
            bool needToShowStacktrace = false;
            string errorMsg = ThmUtils.GetErrorMessage(errorCode, out needToShowStacktrace);
            if (errorCode == TotalizersNotZero) throw new FPNonZeroTotalizersException(errorMsg, bytes, errorCode);

            throw new FPException(errorMsg, bytes, errorCode)
                                { NeedToShowStacktrace = needToShowStacktrace };
        }
    }

    internal class ThmUtils
    {
        /// <summary>
        /// Str.TrimLength runs before the characters are removed, so the removals can shorten the
        /// result further.
        /// </summary>
        public static string TrimLength(string text, int maxLength, params char[] charsToCut)
        {
            return SecureString(Str.TrimLength(text, maxLength), charsToCut);
        }

        /// <summary>
        /// Keeps characters at or above space (0x20) and drops control characters such as CR and
        /// tab, so "A\rB" becomes "AB". Characters above 0x20, DEL included, stay.
        /// </summary>
        public static string CutNotPrintableChars(string text)
        {
            string ret = "";
            foreach (char c in text)
            {
                if (c >= ' ')
                {
                    ret += c;
                }
            }

            return ret;
        }

        /// <summary>
        /// Removes every occurrence of each listed character; when no characters are given, the
        /// string comes back unchanged.
        /// </summary>
        public static string SecureString(string str, params char[] charsToCut)
        {
            foreach (char charToCut in charsToCut)
            {
                str = str.Replace(charToCut.ToString(), "");
            }
            return str;
        }

        /// <summary>
        /// Renders raw frames for logs. ESC and CR become tags, and every other byte is cast
        /// straight to the char with the same code point instead of being decoded with the
        /// printer's encoding.
        /// </summary>
        public static string ThermalMessageToReadableString(byte[] bytes)
        {
            if (bytes == null) { return ""; }

            string ret = "";

            foreach (byte b in bytes)
            {
                if (b == ThmCommons.ESC) {
                    ret += "<ESC>";
                }
                else if (b == ThmCommons.CR)
                {
                    ret += "<CR>";
                } else
                {
                    ret += (char)b;
                }
            }

            return ret;
        }

        /// <summary>
        /// Produces fixed-point text with a dot separator and no grouping, independent of the
        /// current culture; for example, 1234.567m with prec 2 gives "1234.57".
        /// </summary>
        public static string DecToStr(decimal val, int prec)
        {
            NumberFormatInfo nfo = new NumberFormatInfo();
            nfo.NumberGroupSeparator = "";
            nfo.NumberDecimalSeparator = ".";
            return val.ToString("F" + prec.ToString(), nfo);
        }

        internal static string GetErrorMessage(int errorCode, out bool needToShowStacktrace)
        {
            // Stack-trace display defaults to on and is switched off only for the codes that clear
            // it below. Codes not listed keep it on and get a generic message that includes the
            // number.
            needToShowStacktrace = true;

            switch (errorCode)
            {
                case 1: //NieoczekiwaneDaneLubBrakUstawieniaDaty
                    needToShowStacktrace = false;
                    return "Niezainicjowany zegar drukarki.";

                case 2: //BajtKontrolnyBlad
                    return "Błąd bajtu kontrolnego.";

                case 4: //BladParametruZlaLiczbaPozycji
                    return "Błąd parametru (zła liczba pozycji).";

                case 5: //BladOdczytuZegaraDrukarki
                    return "Błąd odczytu zegara drukarki.";

                case 6: //BladOperacjiZPamiecia
                    return "Błąd operacji z pamięcią fiskalną.";

                case 8: //BladOperacjiNiezerowe totalizery
                    return "Błąd operacji – niezerowe totalizery";

                case 16: //BlednaNazwa
                    return "Błędna nazwa.";

                case 17: //BlednaIlosc
                    return "Błędne oznaczenie ilości.";

                case 18: //BlednaStawkaPTU
                    needToShowStacktrace = false;
                    return "Błędna stawka PTU.";

                case 19: //BlednaCena
                    return "Błędna cena.";

                case 20: //BladnaWartoscBruttoLubRabat
                    return "Błędna wartość Brutto lub Rabat.";

                case 21: //ProbaWydrukuParagonuPrzyWylaczonymTrPar
                    return "Próba wydruku paragonu przy wyłączonym trybie transakcji.";

                case 22: //BladOperacjiSTRONO
                    return "Błąd operacji STRONO.";

                case 23: //BlednaLiczbaRekordow
                    return "Błędna liczba rekordów.";

                case 24: //TerminalPrzepełnienieBuforaDrukarkiParag
                    needToShowStacktrace = false;
                    return "Przepełnienie bufora drukarki paragonowej.";

                case 25: //TerminalBladKoduTerminalaKasjeraTresciLinii
                    return "Błędny kod terminala/ kasjera (zła długość lub format), lub błędna treść dodatkowych linii.";

                case 26: //BladKwotyWplata
                    return "Błąd kwoty Wpłata.";

                case 27: //BlednaSumaCalkowitaRazemLubRabat
                    return "Błędna suma całkowita Razem lub błędna kwota Rabat.";

                case 28: //TerminalPrzepelnienieTotalizera
                    needToShowStacktrace = false;
                    return "Przepełnienie totalizera.";

                case 29: //ZadanieZakonczeniaPoczatkowaSekwencjaAnulo
                    return "Żądanie zakończenia (pozytywnego) trybu transakcji, w momencie kiedy nie został on jeszcze włączony.";

                case 40: //VatPodatNieustawionyWPamięciRoboczej
                    needToShowStacktrace = false;
                    return "Brak w pamięci RAM nagłówka.";

                case 90: //TylkoKaucje
                    return "Operacja tylko z kaucjami, nie można wysyłać towarów opisywaną sekwencją.";

                case 91: //ByłaFormaPlatnosci
                    return "Była wysłana forma płatności, nie można wysyłać towarów opisywaną sekwencją.";

                case 94: //ZdarzenieSerwisuTrybSerwisowy
                    needToShowStacktrace = false;
                    return "Blokada sprzedaży z powodu założenia zwory serwisowej.";

                case 255: //CmdNotImplementedError
                    return "Polecenie nieobsługiwane przez drukarkę fiskalną.";

                case 1024: //ZlyZakresRaportu
                    needToShowStacktrace = false;
                    return "Nieprawidłowy zakres raportu.";

                case 1029: //Przekroczony limit  ograniczeń pamięci fiskalnej
                    needToShowStacktrace = false;
                    return "Przekroczony limit ograniczeń pamięci fiskalnej.";

                case 1042: //Pamięć podręczna pełna – należy wykonać raport dobowy
                    needToShowStacktrace = false;
                    return "Pamięć podręczna pełna – należy wykonać raport dobowy.";

                case 1043: //Nie zapisano kopii elektronicznej - pamięć podręczna została wypełniona 2 raportami dobowymi i czeka na nośnik pamięci, aby wykonać zapis
                    needToShowStacktrace = false;
                    return "Nie zapisano kopii elektronicznej - pamięć podręczna została wypełniona 2 raportami dobowymi i czeka na nośnik pamięci, aby wykonać zapis.";

                case 1044: //Błąd wydruku z kopii
                    return "Błąd wydruku z kopii.";

                case 1045: //Brak karty
                    return "Brak karty.";

                case 1046: //Brak danych dla wybranego zakresu w pamięci drukarki
                    return "Brak danych dla wybranego zakresu w pamięci drukarki.";

                case 1054: //Brak praw dostępu do wykonywanego rozkazu
                    return "Brak praw dostępu do wykonywanego rozkazu.";

                case 1065: //Brak bieżącej karty pamięci
                    return "Brak bieżącej karty pamięci.";
                // -1 gets its own message instead of the generic one.
                case -1:
                    return "Nieznany błąd.";
            }

            return "Nieobsługiwany błąd z drukarki fiskalnej: " + errorCode;
        }

        /// <summary>
        /// Writes the eight bits, most significant first, with a space between the two halves; for
        /// example, 0x0C gives "0000 1100".
        /// </summary>
        internal static string StatusByteToString(byte b)
        {
            return "" + ((b & 0x80) != 0 ? "1" : "0") + ((b & 0x40) != 0 ? "1" : "0") + ((b & 0x20) != 0 ? "1" : "0") + ((b & 0x10) != 0 ? "1" : "0") + " " + ((b & 0x08) != 0 ? "1" : "0") + ((b & 0x04) != 0 ? "1" : "0") + ((b & 0x02) != 0 ? "1" : "0") + ((b & 0x01) != 0 ? "1" : "0");
        }
        /// <summary>
        /// Works like the byte overload but shows only the low eight bits of the int, so 0x10C also
        /// gives "0000 1100".
        /// </summary>
        internal static string StatusByteToString(int b)
        {
            return "" + ((b & 0x80) != 0 ? "1" : "0") + ((b & 0x40) != 0 ? "1" : "0") + ((b & 0x20) != 0 ? "1" : "0") + ((b & 0x10) != 0 ? "1" : "0") + " " + ((b & 0x08) != 0 ? "1" : "0") + ((b & 0x04) != 0 ? "1" : "0") + ((b & 0x02) != 0 ? "1" : "0") + ((b & 0x01) != 0 ? "1" : "0");
        }

        /// <summary>
        /// A request with no mapped answer maps to null, so it matches only a null response code;
        /// for example, "#c" matches "#C".
        /// </summary>
        internal static bool IsResponseMatch(string requestCode, string responseCode)
        {
            return responseCode == GetResponseCommandID(requestCode);
        }

        /// <summary>
        /// Only the five query commands listed have answer IDs; any other request ID, null
        /// included, gives null.
        /// </summary>
        internal static string GetResponseCommandID(string requestCommandID)
        {
            if (requestCommandID == null) return null;
            if (requestCommandID == ThmCommons.CmdGetDate) return ThmCommons.CmdGetDateAnswer;
            if (requestCommandID == ThmCommons.CmdGetFiscalInfo) return ThmCommons.CmdGetFiscalInfoAnswer;
            if (requestCommandID == ThmCommons.CmdGetErrorCode) return ThmCommons.CmdGetErrorCodeAnswer;
            if (requestCommandID == ThmCommons.CmdSetErrorHandlingMode) return ThmCommons.CmdSetErrorHandlingModeAnswer;
            if (requestCommandID == ThmCommons.CmdGetPrinterInfo) return ThmCommons.CmdGetPrinterInfoAnswer;

            return null;
        }

        /// <summary>
        /// Compares payment names without regard to case; two nulls count as equal.
        /// </summary>
        internal static bool ComparePaymentType(string payment1, string payment2)
        {
            if (string.Compare(payment1, payment2, true) == 0) return true;
            return false;
        }        
    }
}
