/*
 * Reads the printer's VAT rates with the "#s" command and header "22". ParseThermalResponse
 * requires a "#X" reply and rejects one with fewer than 15 fields. It then maps fields 9 through
 * 15 to the keys va through vg.
 */
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using System.Collections.Generic;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Get vat rates
	/// </summary>
	public class ThmCmdGetVatRates : ThmBaseCommand {
		#region Properties
		private Dictionary<string, decimal> m_vatRatesMap;
		/// <summary>
		/// This is null until a reply is parsed and is replaced on every parse. Its keys match
		/// those ThmCmdSetVatRates reads from VatMap.
		/// </summary>
		public Dictionary<string, decimal> VatRatesMap {
			get { return m_vatRatesMap; }
			set { m_vatRatesMap = value; }
		}
		#endregion
		
		#region Constructor
		public ThmCmdGetVatRates(IFPConnection conn)
			: base(conn, "#s") {
		}
		#endregion
		
		#region Protected methods
		protected override string PrepareRequestHeader() {
			return "22";
		}

		protected override void ParseThermalResponse(ThmResponse response) {
			if (response.AnswerCode != "#X") {
				throw new ThmWrongAnswerException(response.AnswerCode);
			}
			
			if (response.GetFieldsCount() < 15) {
				throw new ThmAnswerFieldsException();
			}

			m_vatRatesMap = new Dictionary<string, decimal>();

			m_vatRatesMap.Add("va", response.GetFieldAsDec(9));
			m_vatRatesMap.Add("vb", response.GetFieldAsDec(10));
			m_vatRatesMap.Add("vc", response.GetFieldAsDec(11));
			m_vatRatesMap.Add("vd", response.GetFieldAsDec(12));
			m_vatRatesMap.Add("ve", response.GetFieldAsDec(13));
			m_vatRatesMap.Add("vf", response.GetFieldAsDec(14));
			m_vatRatesMap.Add("vg", response.GetFieldAsDec(15));
		}

		#endregion
	}
}
