/*
 * Sends "nfbill" with the "bn" parameter fixed to "1". The indexer sets the key on the fresh
 * dictionary from the base class.
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdLatestBillCopy : PosBaseCommand
    {
        public PosCmdLatestBillCopy(IFPConnection conn) : base(conn, "nfbill")
        {
        }

        protected override System.Collections.Generic.Dictionary<string, string> PrepareRequestParameters()
        {
            Dictionary<string, string> par = base.PrepareRequestParameters();
            par["bn"] = "1";
            return par;
        }
    }
}
