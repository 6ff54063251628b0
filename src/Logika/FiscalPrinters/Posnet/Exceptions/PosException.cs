using System;
using magazyn.Logika.FiscalPrinters.Commons.Exceptions;
using magazyn.Commons.Utils;

namespace magazyn.Logika.FiscalPrinters.Posnet.Exceptions {
	class PosCrcException : PosException {
		public PosCrcException(string msg)
			: base(msg) {
		}
		
		public PosCrcException(string msg, byte[] bytes)
			: base(msg, bytes) {
		}
	}

	/// <summary>
	/// Define fiscal printer exception
	/// </summary>
	public class PosException : FPException {
		#region Constructors
		public PosException(string msg)
			: base(msg) {
		}
		
		public PosException(string msg, byte[] bytes)
			: base(msg, bytes) {
		}
		
		public PosException(string msg, byte[] bytes, int errorCode)
			: base(msg, bytes, errorCode) {
		}
		#endregion


		/// <summary>
		/// Known codes get translated user messages. Any other code shows the base message followed
		/// by its number.
		/// </summary>
		public override string Message {
			get {
				if (ErrorCode == PosErrors.ItemBlocked) {
					//Towar został zablokowany na drukarce fiskalnej, gdyż nastąpiła próba wydrukowania towaru w stawce VAT
					//wyższej niż stawka w której został on ostatnio wydrukowany.
					return T.R("Towar został zablokowany na drukarce fiskalnej, gdyż nastąpiła próba wydrukowania towaru w stawce VAT wyższej niż stawka w której został on ostatnio wydrukowany.");
				} else if (ErrorCode == PosErrors.FiscalValueError) {
					//Niepoprawna wartość fiskalna.
					return T.R("Niepoprawna wartość fiskalna.");
				} else if (ErrorCode == PosErrors.TransactionMode) {
					//Urządzenie w trybie transakcji.
					return T.R("Urządzenie w trybie transakcji.");
				} else if (ErrorCode == PosErrors.TotalizersNotZero) {
					//Totalizery nie są zerowe.
					return T.R("Niezerowe totalizery.");
				} else if (ErrorCode == PosErrors.PriceError) {
					//Błędna wartość ceny.
					return T.R("Błędna wartość ceny.");
				} else if (ErrorCode == PosErrors.QuantityError) {
					//Błędna wartość ilości.
					return T.R("Błędna wartość ilości.");
				} else if (ErrorCode == PosErrors.ECDataPending) {
					//Pamięć podręczna jest pełna
					return T.R("Pamięć podręczna jest pełna.");
				} else if (ErrorCode == PosErrors.AllVatNotActive) {
					//Próba zdefiniowania stawek VAT wszystkich nieaktywnych
					return T.R("Próba zdefiniowania stawek VAT wszystkich nieaktywnych.");
				} else if (ErrorCode == PosErrors.ErrorFieldTotal) {
					//Niepoprawna wartość transkacji. Wartość musi być liczbą w przedziale od 0 do 99 999 999,99
					return T.R("Niepoprawna wartość transakcji. Wartość musi być liczbą w przedziale od 0 do 99 999 999,99.");
				} else if (ErrorCode == PosErrors.ErrorNameMisingOrWrong) {
					//Brak lub błędna nazwa firmy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu. 
					return T.R("Brak lub błędna nazwa firmy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.");
				} else if (ErrorCode == PosErrors.ErrorPostalCodeMisingOrWrong) {
					//Brak lub błędny kod pocztowy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.
					return T.R("Brak lub błędny kod pocztowy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.");
				} else if (ErrorCode == PosErrors.ErrorCityMisingOrWrong) {
					//Brak lub błędna nazwa miasta w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu. 
					return T.R("Brak lub błędna nazwa miasta w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.");
				} else if (ErrorCode == PosErrors.ErrorPostOfficeMisingOrWrong) {
					//Brak lub błędna nazwa miasta w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu. 
					return T.R("Brak lub błędna nazwa miasta w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.");
				} else if (ErrorCode == PosErrors.ErrorStreetMisingOrWrong) {
					//Brak lub błędny adres firmy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.
					return T.R("Brak lub błędny adres firmy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.");
				} else if (ErrorCode == PosErrors.ErrorPostalCode) {
					//Brak lub błędny kod pocztowy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.
					return T.R("Brak lub błędny kod pocztowy w danych podatnika. Proszę wprowadzić poprawne dane w zakładce 'Dane firmy' w ustawieniach programu.");
				}

				return String.Format("{0} Error code: {1}", base.Message, ErrorCode);
			}
		}
	}

	public class PosUnknownCommandException : PosException {
		public string Command {
			get { return m_command; }
			set { m_command = value; }
		}
		private string m_command;

		/// <summary>
		/// Command is empty here. SendAndReceive fills it in before rethrowing.
		/// </summary>
		public PosUnknownCommandException() : base("Unknown command") {
		}
	}
}
