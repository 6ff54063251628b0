/*
 * Cancels the current transaction by sending command "$e" with header "0", with CC calculated
 * locally, and sets the wait mode to DontWaitAndDontReadAnything before the command runs.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// Polecenie anulujące bieżącą transakcję
    /// </summary>
    public class ThmCmdCancelTransaction : ThmBaseCommand
    {
        public ThmCmdCancelTransaction(IFPConnection conn)
            : base(conn, "$e",true)
        {
            WaitForAnswer = WaitForAnswerModes.DontWaitAndDontReadAnything;
        }

        protected override string PrepareRequestHeader()
        {
            return "0";
        }
    }
}
