/*
 * Sends the parameterless "trftrend" command through the PosBaseCommand send-and-check path.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdPostTransactionLineEnd : PosBaseCommand
    {
        public PosCmdPostTransactionLineEnd(IFPConnection conn) : base(conn, "trftrend")
        {
        }
    }
}
