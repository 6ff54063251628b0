/*
 * Adds a payment to an open receipt with the "$b" command. The header picks a payment type from
 * the name. The body sends the amount and, for a custom type, the name.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Add payment to opened transaction
	/// </summary>
	public class ThmCmdPayment : ThmBaseCommand {
		private string m_paymentName;
		private decimal m_amount;
		/// <summary>
		/// The value 4 is kept when the name matches none of the known payment names, and the body
		/// then sends the name.
		/// </summary>
		private int m_type = 4;
		
		public ThmCmdPayment(IFPConnection conn, string paymentName, decimal amount)
			: base(conn, "$b", true) {
			WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;
			m_paymentName = paymentName;
			m_amount = amount;
		}

		/// <summary>
		/// For example, "Karta" gives "1;1". PrepareRequestBody reads m_type, which only this
		/// method updates, so it depends on the header having been built first.
		/// </summary>
		protected override string PrepareRequestHeader() {
			if (ThmUtils.ComparePaymentType(m_paymentName, "Gotówka")) {
				m_type = 0;
			} else if (ThmUtils.ComparePaymentType(m_paymentName, "Karta")) {
				m_type = 1;
			} else if (ThmUtils.ComparePaymentType(m_paymentName, "Przelew")) {
				m_type = 8;
			}

			return "1;" + m_type;
		}
		
		protected override string PrepareRequestBody() {
			string data = "";
			
			data += ThmUtils.DecToStr(m_amount, 2) + "/";
			
			if (m_type == 4) {
				// A custom name is cut to 16 characters, so "Bon" gives the amount, "/Bon" and a
				// carriage return.
				data += Str.TrimLength(m_paymentName, 16) + "\r";
			} else {
				data += "\r";
			}

			return data;
		}
	}
}
