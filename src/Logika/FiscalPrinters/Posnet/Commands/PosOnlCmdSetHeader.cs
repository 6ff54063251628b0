/*
 * Builds a formatted header from the company name, postal code, city and street, and checks the
 * postal code. It then sends the header through the inherited "hdrset" command, with the text
 * capped at 600 characters and "pr" set to "1".
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Posnet.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Commons.Utils;


namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosOnlCmdSetHeader : PosCmdSetHeader
    {
        public PosOnlCmdSetHeader(IFPConnection conn, string firmName, string city, string streetAddr, string postCode, string postCity) : base(conn, "")
        {           
            // The base constructor receives an empty header, which is replaced here before any
            // parameters are built.
            this.Header = PrepareHeader(firmName, city, streetAddr, postCode, postCode);
        }
       
        private string PrepareHeader(string firmName, string city, string streetAddr, string postCode, string postCity)
        {
            string header = "&c&1" + Str.TrimLength(firmName, 256) + "&1" + PosCommons.LF;
            // If ContractorsHelper rejects the postal code, ThrowLMExceptionSoft is called with a
            // message asking for a valid code in the company settings.
            if (!magazyn.Logika.Helpers.ContractorsHelper.Instance.VerifyPostalCode(postCode))
                magazyn.Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft("Niepoprawny kod pocztowy firmy. Proszę ustawić poprawną wartość w ustawieniach programu - 'Dane firmy'");
            header += "&c&2" + postCode + "&2" + " " + "&3" + Str.TrimLength(city, 70) + "&3" + PosCommons.LF + "&c&5" + Str.TrimLength(streetAddr, 70) + "&5";

            return header;
        }
        protected override Dictionary<string, string> PrepareRequestParameters()
        {
            // The base adds the untrimmed header under "tx" with Add, and the indexer then
            // replaces it with the version cut to 600 characters.
            Dictionary<string, string> par = base.PrepareRequestParameters();
            par["tx"] = Str.TrimLength(this.Header, 600);
            par["pr"] = "1"; // wydruk naglowka na paragonie niefiskalnym
            return par;
        }
    }
}
