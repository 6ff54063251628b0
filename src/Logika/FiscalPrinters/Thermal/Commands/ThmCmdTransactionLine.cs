/*
 * Adds one receipt line with the "$l" command. The header carries the line number and, when there
 * is a discount, the discount flags. The body carries the item name, quantity with unit, VAT
 * letter, unit gross price, line total and optional discount. The item name has non-printable
 * characters removed in the constructor and is trimmed again when the body is built.
 */
using System;
using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands {
	/// <summary>
	/// Add new transaction line
	/// </summary>
	public class ThmCmdTransactionLine : ThmBaseCommand {
		#region Fields
		private int m_lineNo;
		private string m_itemName;
		private char m_ptu;
		private decimal m_priceGross;
		private decimal m_amount;
		private decimal m_discount;
		private string m_discountName;
		private string m_unit;
		#endregion

		#region Constructor
		public ThmCmdTransactionLine(IFPConnection conn, int lineNo, string itemName,
			char ptu, decimal priceGross, decimal amount,
			string unit,
			decimal discount, string discountName)
			: base(conn, "$l", true) {
			WaitForAnswer = WaitForAnswerModes.DontWaitButCheckStatus;
			m_lineNo = lineNo;
			m_itemName = ThmUtils.CutNotPrintableChars(itemName);
			m_ptu = ptu;
			m_priceGross = priceGross;
			m_amount = amount;
			m_discount = discount;
			m_discountName = discountName;
			m_unit = unit;
		}
		#endregion

		#region Protected methods
		protected override string PrepareRequestHeader() {
			if (m_discount > 0m) {
				string textModifierMode = "0";

				if (!String.IsNullOrEmpty(m_discountName)) {
					textModifierMode = "16";
				}

				return m_lineNo + ";" + "1" + ";" + textModifierMode;
			}

			return m_lineNo + "";
		}

		protected override string PrepareRequestBody() {
			string data = "";

			//trim fiscal item name
			int maxChars = 40;
			if (Ustawienia.FiscalItemLengthLimit > 0) {
				maxChars = Math.Min(40, Ustawienia.FiscalItemLengthLimit);
			}
			data += ThmUtils.TrimLength(m_itemName, maxChars, new char[]{(char)ThmCommons.CR}) + "\r";

			//add amounts field with unit
			string amount = ThmUtils.DecToStr(m_amount, 2); //add amounts field

			// A unit is appended only when it is set and has no digits, so "kg" is kept and "m2"
			// is dropped. Quantity and unit together are cut to 16 characters.
			if (!Str.IsEmpty(m_unit) && !Str.ContainsNumbers(m_unit)) {
				//if there is unit, the unit should be added to amount on 16 chars
				amount += " " + ThmUtils.SecureString(m_unit, new char[]{(char)ThmCommons.CR}); //add unit
				amount = Str.TrimLength(amount, 16);
			}

			data += amount + "\r";
			data += m_ptu + "/"; //add vat
			data += ThmUtils.DecToStr(m_priceGross, 2) + "/"; //add end price
			// Both factors are rounded to two decimals first, because those are the precisions
			// written to the quantity and price fields. For example, 1.005 becomes 1.01 and 3.333
			// becomes 3.33, so the total is 3.3633, which rounds to 3.36.
			decimal total = Math.Round(m_amount, 2, MidpointRounding.AwayFromZero) *
			                Math.Round(m_priceGross, 2, MidpointRounding.AwayFromZero);
			total = Math.Round(total, 2, MidpointRounding.AwayFromZero);
			data += ThmUtils.DecToStr(total, 2) + "/"; //add final price

			// The discount field appears only when the header announced a discount, so the body
			// and header stay consistent.
			if (m_discount > 0m) {
				data += ThmUtils.DecToStr(m_discount, 2) + "/"; //add discount
			}

			return data;
		}
		#endregion
	}
}
