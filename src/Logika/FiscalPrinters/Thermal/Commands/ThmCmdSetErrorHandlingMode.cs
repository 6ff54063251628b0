/*
 * Sends "#e" with the numeric value of the chosen error handling mode as the header.
 */
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Set error handling mode
	/// </summary>
	public class ThmCmdSetErrorHandlingMode : ThmBaseCommand{
		/// <summary>
		/// The constructor always overwrites this default with the mode it is given.
		/// </summary>
		private ErrorHandlingModes m_mode = ErrorHandlingModes.PrintErrorAndReturnStatus;
		
		public ThmCmdSetErrorHandlingMode(IFPConnection conn, ErrorHandlingModes mode)
			: base(conn, "#e", true) {
			WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;
			m_mode = mode;
		}

		protected override string PrepareRequestHeader() {
			return ((int)m_mode) + "";
		}
	}
}
