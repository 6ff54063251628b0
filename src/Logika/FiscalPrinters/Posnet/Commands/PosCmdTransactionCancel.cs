/*
 * Sends the parameterless "trcancel" command through PosBaseCommand.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdTransactionCancel : PosBaseCommand
    {
        public PosCmdTransactionCancel(IFPConnection conn)
            : base(conn, "trcancel")
        {
           
        }
    }
}
