/*
 * Starts a transaction by sending the parameterless "trinit" command.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdTransactionInit : PosBaseCommand
    {
        public PosCmdTransactionInit(IFPConnection conn) : base(conn, "trinit")
        {
        }
    }
}
