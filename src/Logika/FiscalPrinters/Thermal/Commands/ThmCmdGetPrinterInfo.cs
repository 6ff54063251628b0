/*
 * Sends the "#v" query and reads the printer name from the reply. A reply code other than "#R", or
 * a reply with no fields, throws.
 */
using magazyn.Logika.FiscalPrinters.Thermal.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Get information about printer
	/// </summary>
	public class ThmCmdGetPrinterInfo : ThmBaseCommand {

		#region Properties
		/// <summary>
		/// This stays empty until a reply has been parsed.
		/// </summary>
		private string m_printerName = "";
		public string PrinterName {
			get { return m_printerName; }
			set { m_printerName = value; }
		}
		#endregion

		#region Constructors
		public ThmCmdGetPrinterInfo(IFPConnection conn)
			: base(conn, "#v", true) {
		}
		#endregion

		#region Protected methods
		protected override void ParseThermalResponse(ThmResponse response) {
			if (response.AnswerCode != "#R") {
				throw new ThmWrongAnswerException(response.AnswerCode);
			}

			if (response.GetFieldsCount() < 1) {
				throw new ThmAnswerFieldsException();
			}

			// Only the first field is kept, and any further fields are ignored.
			m_printerName = response.GetFieldAsString(0);
		}
		#endregion
	}
}
