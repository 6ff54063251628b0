/*
 * Holds the Posnet device error codes that get special handling and provides helpers for them.
 * PosException.Message maps these codes to user-facing texts. PosResponse.Parse calls
 * ThrowPosException when a reply carries an error field.
 */
using System;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Posnet.Exceptions {
	public class PosErrors {
		#region Fields
		public const int ItemBlocked = 2106;
		public const int TransactionMode = 2038;
		public const int FiscalValueError = 2805;
		public const int TotalizersNotZero = 2035;
		public const int PriceError = 2006;
		public const int QuantityError = 2007;
		public const int ECDataPending = 2903;
		public const int AllVatNotActive = 2030;

		public const int ErrorFieldTotal = 2008;

		public const int ErrorNameMisingOrWrong = 4201;
		public const int ErrorPostalCodeMisingOrWrong = 4202;
		public const int ErrorCityMisingOrWrong = 4203;
		public const int ErrorPostOfficeMisingOrWrong = 4204;
		public const int ErrorStreetMisingOrWrong = 4205;
		public const int ErrorPostalCode = 4209;
		#endregion

		/// <summary>
		/// Returns true only for a PosException with exactly this code. Null and any other
		/// exception type give false.
		/// </summary>
		public static bool IsErrorCode(Exception ex, int errorCode) {
			if (ex == null) {
				return false;
			}
			
			if (ex is PosException && (ex as PosException).ErrorCode == errorCode) {
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// This method always throws and never returns. A TotalizersNotZero code becomes the more
		/// specific FPNonZeroTotalizersException, and every other code becomes a plain
		/// PosException.
		/// </summary>
		public static PosException ThrowPosException(string msg, byte[] bytes, int errorCode) {
			if (errorCode == TotalizersNotZero) {
				throw new FPNonZeroTotalizersException("Command error", bytes, errorCode);
			} else {
				throw new PosException("Command error", bytes, errorCode);
			}
		}
	}
}
