/*
 * Sends the parameterless "opendrwr" command; all send and check logic comes from PosBaseCommand.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;


namespace magazyn.Logika.FiscalPrinters.Posnet.Commands
{
    public class PosCmdOpenDrawer : PosBaseCommand
    {
        public PosCmdOpenDrawer(IFPConnection conn)
            : base(conn, "opendrwr")
        {
           
        }
    }
}
