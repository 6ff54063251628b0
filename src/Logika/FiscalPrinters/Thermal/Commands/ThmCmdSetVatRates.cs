/*
 * Writes seven VAT rates to the printer with the "$p" command and header "7". The body lists the
 * rates from VatMap in the fixed order va to vg, each with two decimals and followed by "/".
 */
using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Set the vat rates values
	/// </summary>
	public class ThmCmdSetVatRates : ThmBaseCommand {
		#region Properties
		/// <summary>
		/// This must hold all seven keys va through vg, or PrepareRequestBody throws
		/// KeyNotFoundException. It has the same shape as ThmCmdGetVatRates.VatRatesMap.
		/// </summary>
		public Dictionary<string, decimal> VatMap {
			get { return m_vatMap; }
			set { m_vatMap = value; }
		}
		private Dictionary<string, decimal> m_vatMap = new Dictionary<string, decimal>();
		#endregion

		#region Constructor
		public ThmCmdSetVatRates(IFPConnection conn)
			: base(conn, "$p", true) {
			WaitForAnswer = WaitForAnswerModes.DontWaitAndDontReadAnything;
		}
		#endregion
		
		#region Protected methods
		protected override string PrepareRequestBody() {
			string data = "";

			data += ThmUtils.DecToStr(m_vatMap["va"], 2) + "/";
			data += ThmUtils.DecToStr(m_vatMap["vb"], 2) + "/";
			data += ThmUtils.DecToStr(m_vatMap["vc"], 2) + "/";
			data += ThmUtils.DecToStr(m_vatMap["vd"], 2) + "/";
			data += ThmUtils.DecToStr(m_vatMap["ve"], 2) + "/";
			data += ThmUtils.DecToStr(m_vatMap["vf"], 2) + "/";
			data += ThmUtils.DecToStr(m_vatMap["vg"], 2) + "/";

			return data;
		}

		protected override string PrepareRequestHeader() {
			return "7";
		}
		#endregion
	}
}
