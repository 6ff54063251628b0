/*
 * Counter-status variant that reads the bill counter from the "bt" reply parameter instead of "bn"
 * and stores it through the BillCounter property.
 */
using System;
using magazyn.Logika.FiscalPrinters.Posnet.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    class PosOnlCmdCounterStatus : PosCmdCounterStatus
    {
        public PosOnlCmdCounterStatus(IFPConnection conn)
            :base(conn)
        {

        }
        protected override void  ParsePosResponse(Messages.PosResponse response)
        {
            string strVal = response.Parameters["bt"];
            this.BillCounter = Int32.Parse(strVal);
        }
    }
}
