/*
 * Provides helpers for formatting and parsing Posnet values. These cover readable traces of
 * frames, text to bytes, numbers and amounts to device strings, and parsing of decimals that tries
 * a comma-decimal Polish culture first.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using magazyn.Commons.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Utils {
	/// <summary>
	/// Define some utilities function
	/// </summary>
	internal class PosUtils {
		#region Static constructor
		/// <summary>
		/// The culture uses a comma as the decimal separator and no group separator, so ToDec reads
		/// "12,50" as 12.50.
		/// </summary>
		static PosUtils() {
			//We have to prepare new number format for polish culture
			m_polishCulture = CultureInfo.CreateSpecificCulture("pl-PL");
			m_polishCulture.NumberFormat.NumberDecimalSeparator = ",";
			m_polishCulture.NumberFormat.NumberGroupSeparator = "";
		}
		#endregion
		
		#region Fields
		private static CultureInfo m_polishCulture;
		#endregion

		#region Public methods
		/// <summary>
		/// STX, ETX and TAB are spelled out, bytes above 31 are shown as characters, and others are
		/// shown as hex, for example 0x0a. Null gives an empty string.
		/// </summary>
		public static string PosMessageToReadableString(byte[] bytes) {
			if(bytes == null){
				return "";
			}
			
			string result = "";
			foreach (byte b in bytes) {
				if (b == PosCommons.ETX) {
					result += " ETX";
				} else if (b == PosCommons.STX) {
					result += "STX ";
				} else if (b == PosCommons.TAB) {
					result += " TAB ";
				} else if (b > 31) {
					result += ((char)b).ToString();
				} else {
					result += String.Format("0x{0:x2}", b);
				}
			}

			return result;
		}
		
		public static byte[] StringToBytes(string str, System.Text.Encoding en) {
			return en.GetBytes(str);
		}

		public static string ToNum(decimal val) {
			return ToNum(val, 0);
		}

		/// <summary>
		/// The amount is sent in hundredths, so 12.34 becomes "1234".
		/// </summary>
		public static string ToKwota(decimal val) {
			val *= 100;
			return ToNum(val, 0);
		}

		/// <summary>
		/// No culture is passed, so the decimal separator for prec above 0 follows the current
		/// thread culture.
		/// </summary>
		internal static string ToNum(decimal val, int prec) {
			return val.ToString("F"+prec);
		}
		
		public static string ToString(string str) {
			if (string.IsNullOrEmpty(str)) {
				return str;
			}
			return ToString(str, str.Length);
		}
		
		public static string ToString(string str, int maxLength) {
			if (string.IsNullOrEmpty(str)) {
				return str;
			}
			return Str.TrimLength(str, maxLength);
		}
		
		public static string ToDateString(DateTime date) {
			return date.ToString("yyyy-MM-dd");
		}
		
		/// <summary>
		/// When the Polish parse fails, parsing falls back to Converter.ToDec, and its result and
		/// out value are returned.
		/// </summary>
		public static bool ToDec(string strDec, out decimal val) {
			Trace.TraceInformation("Próba parsowania polską notacją tekstu: " + strDec);
			if (decimal.TryParse(strDec, NumberStyles.Number, m_polishCulture, out val)) {
				Trace.TraceInformation("OK: " + val);
				return true;
			} else {
				//try parse with universal parser
				Trace.TraceInformation("Próba parsowania inteligentnego za pomocą konwertera: " + strDec);
				if (Converter.ToDec(strDec, out val)) {
					Trace.TraceInformation("OK: " + val);
					return true;
				}
			}

			return false;
		}
		#endregion
	}
}
