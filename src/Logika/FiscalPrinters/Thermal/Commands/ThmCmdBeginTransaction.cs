/*
 * Builds the "$h" command that opens a receipt. The constructor rejects a negative line count, and
 * PrepareRequestHeader sends the line count or "0" when it exceeds 80.
 */
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;
using System;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Start receipt transaction
	/// </summary>
	public class ThmCmdBeginTransaction : ThmBaseCommand {
		#region Fields
		private int m_nPos;
		#endregion
		
		#region Constructor
		public ThmCmdBeginTransaction(IFPConnection conn, int nPos)
			: base(conn, "$h", true) {
			if (nPos < 0) {
				throw new ArgumentException("receipt positions less then 0!");
			} else {
				WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;
				m_nPos = nPos;
			}
		}
		#endregion
		
		#region Protected methods
		protected override string PrepareRequestHeader() {
			// 0 - empty transaction; 1..80 - number of lines to print in transaction
			if (m_nPos > 80) {
				return "0";
			}

			return m_nPos + "";
		}
		#endregion
	}
}
