using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Commons.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdTransactionNipSet : PosBaseCommand
    {
        private string m_nip;

        /// <summary>
        /// Sets the buyer tax number for the transaction.
        /// </summary>
        public PosCmdTransactionNipSet(IFPConnection conn, string nip)
            : base(conn, "trnipset")
        {
            m_nip = nip;
        }

        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();
            // The number is cut to 20 characters; no format or checksum check happens here.
            par["ni"] = Str.TrimLength(m_nip, 20);
            par["dw"] = "1"; //drukowanie NIP nabywcy na dokumencie fiskalnym : 0 - tylko na kopii uproszczonej faktury sprzedaży, 1 - na paragonie fiskalnym i kopii faktury sprzedaży, 2 - na paragonie fiskalnym i kopii uproszczonej faktury sprzedaży, 3 - na paragonie fiskalnym, kopii faktury sprzedaży i kopii uproszczonej faktury sprzedaży
            return par;
        }
        
    }
}
