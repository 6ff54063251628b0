/*
 * Closes a receipt with the "$e" command and sends the gross total. An optional buyer NIP changes
 * the header and adds a printed line, so BuyerNIP must be set before the request is prepared.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	public class ThmCmdTransactionEnd : ThmBaseCommand {
		private decimal m_gross;
		private string m_buyerNIP;
		
		public string BuyerNIP {
			get { return m_buyerNIP; }
			set { m_buyerNIP = value; }
		}
		
		
		public ThmCmdTransactionEnd(IFPConnection conn, decimal gross)
			: base(conn, "$e", true) {
			WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;
			m_gross = gross;
		}
		
		protected override string PrepareRequestHeader() {
			// Without a NIP the header is "1;0", and with one it is "1;0;1;0".
			string header = "1;0";
			if (!Str.IsEmpty(m_buyerNIP)) {
				header += ";1;0";
			}
			
			return header;
		}

		protected override string PrepareRequestBody() {
			string data = "";
			data += "\r";
			
			if (!Str.IsEmpty(m_buyerNIP)) {
				// Carriage returns are stripped from the NIP and it is cut to 20 characters so it
				// stays a single line.
				data += "NIP nabywcy: " + Str.TrimLength(m_buyerNIP.Replace("\r", ""), 20) + "\r";
			}
			data += "0/"; // discount
			data += ThmUtils.DecToStr(m_gross, 2) + "/";
			
			return data;
		}
	}
}
