/*
 * Sends the buyer's tax number to a Novitus printer with the "$z" code through the shared thermal
 * command base. The request header names a fixed cashier and workstation, and the body carries the
 * number.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Commands;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Novitus.Commands
{
    public class NovCmdBuyerNIP : ThmBaseCommand
    {
        string m_nip;

        public NovCmdBuyerNIP(IFPConnection conn, string nip): base(conn, NovCommons.CmdBuyerNip, true)
        {
            // nie obsługuje protokołu online, więc nie oczekujemy powodzenia - eliminujemy odpowiedź
            this.WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;
            m_nip = nip;
        }

        protected override string PrepareRequestHeader()
        {
            string hdr = "";
            hdr += "100" + ";" +     // nr kasjera
                    "1";  // nr stanowiska pracy
            return hdr;
        }

        protected override string PrepareRequestBody()
        {
            // The body is the number cut to at most 13 characters by Str.TrimLength, followed by a
            // carriage return that ends the field.
            return Str.TrimLength(m_nip,13) + '\r';
        }
    }
}
