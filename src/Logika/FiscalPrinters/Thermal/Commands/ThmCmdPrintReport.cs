/*
 * Prints a report over a range with the "#o" command. The header is "17" and the body carries the
 * start and end numbers.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	public class ThmCmdPrintReport : ThmBaseCommand {
		private int m_startNr;
		private int m_endNr;

		public ThmCmdPrintReport(IFPConnection conn, int startNr, int endNr)
			: base(conn, "#o", true) {
			m_startNr = startNr;
			m_endNr = endNr;
		}

		protected override string PrepareRequestHeader() {
			return "17";
		}
		
		protected override string PrepareRequestBody() {
			// The body is "start/end/", then ThmCommons.CR rendered by ToString, then a carriage
			// return.
			return m_startNr + "/" + m_endNr + "/" + ThmCommons.CR.ToString() + "\r";
		}
	}
}
