/*
 * Parses GS1 label strings into a map from application identifier (IZ) types to typed values, and
 * converts raw GS1 data into the bracketed readable form. Gs1Parser strips a reader prefix, then
 * reads an identifier followed by its fixed- or variable-length field, where the group separator
 * ends variable fields. It passes the filled map to a callback, whose Applied flag becomes the
 * parse result. Gs1Helper does the bracketing walk using the FNC1 char of the given barcode type,
 * and Gs1Commons holds the shared characters and date format.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;
using magazyn.MIRALIO.Utils;

namespace magazyn.Logika.GS1
{
	class Gs1Parser
	{
		/// <summary>
		/// Carries the parsed map to the callback, which sets Applied when it used the data. When
		/// their identifier is absent, the getters return an empty string, ERROR_DATE or -1.
		/// </summary>
		internal class Gs1ParserEventArgs : EventArgs
		{
			internal bool Applied { get; set; }
			internal Dictionary<Gs1IzTypes, object> Map { get; set; } = new Dictionary<Gs1IzTypes, object>();

			internal string GetCode(bool trimLeadingZeros)
			{
				string ret = "";

				// When a label has several codes, the logistic unit code wins over GTIN, which
				// wins over IZ 02.
				if (Map.ContainsKey(Gs1IzTypes.IZ_00))
					ret = (string)Map[Gs1IzTypes.IZ_00];
				else if (Map.ContainsKey(Gs1IzTypes.IZ_01))
					ret = (string)Map[Gs1IzTypes.IZ_01];
				else if (Map.ContainsKey(Gs1IzTypes.IZ_02))
					ret = (string)Map[Gs1IzTypes.IZ_02];

				if (trimLeadingZeros)
					ret = Gs1Parser.TrimLeadingZeros(ret);

				return ret;
			}

			internal string GetSeries()
			{
				if (Map.ContainsKey(Gs1IzTypes.IZ_10))
					return (string)Map[Gs1IzTypes.IZ_10];
				return "";
			}

			internal DateTime GetDate()
			{
				if (Map.ContainsKey(Gs1IzTypes.IZ_15))
					return (DateTime)Map[Gs1IzTypes.IZ_15];
				if (Map.ContainsKey(Gs1IzTypes.IZ_17))
					return (DateTime)Map[Gs1IzTypes.IZ_17];
				return db.ERROR_DATE;
			}

			internal Decimal GetWeight()
			{
				if (Map.ContainsKey(Gs1IzTypes.IZ_310N))
					return (Decimal)Map[Gs1IzTypes.IZ_310N];
				if (Map.ContainsKey(Gs1IzTypes.IZ_330N))
					return (Decimal)Map[Gs1IzTypes.IZ_330N];
				return -1;
			}

			internal Decimal GetQuantity()
			{
				if (Map.ContainsKey(Gs1IzTypes.IZ_37))
					return (Decimal)Map[Gs1IzTypes.IZ_37];
				return -1;
			}

			internal string GetString(Gs1IzTypes type)
			{
				if (Map.ContainsKey(type))
					return (string)Map[type];
				return "";
			}
		}

		private Action<Gs1ParserEventArgs> ParsedAction;

		internal Gs1Parser(Action<Gs1ParserEventArgs> _parsedAction)
		{
			ParsedAction = _parsedAction;
		}

		internal bool ParseSafe(string _code)
		{
			// A prefixed code is taken as a definite GS1 label, so a parse that fails or throws is
			// raised to the caller. An unprefixed code may be any barcode, so a failure is only
			// logged and gives false.
			bool removedPrefix = (String.Compare(Gs1Helper.TrimGs1Prefix(_code), _code) != 0);
			try
			{
				bool parsed = Parse(_code);
				if (removedPrefix && !parsed)
					throw new Exception(Str.FormatMessage(T.R("Błąd parsowania kodu GS1 lub nieobsługiwany kod GS1: @1"), _code));
				return parsed;
			}
			catch (Exception ex)
			{
				if (removedPrefix)
					throw;

				Trace.TraceWarning("Błąd podczas parsowania kodu jako etykiety GS1: " + ex.Message);
				return false;
			}
		}

		internal bool Parse(string _code)
		{
			if (Str.IsEmpty(_code))
				return false;

			if (_code.Length < 10)
				return false;

			Trace.TraceInformation("Parsuję etykietę jako GS1: " + _code);

			var resultCollection = new Dictionary<Gs1IzTypes, object>();
			string result = Gs1Helper.TrimGs1Prefix(_code);
			if (String.Compare(result, _code) != 0)
				Trace.TraceInformation("Wykryto prefix GS1!");

			int i = 0;
			while (i < result.Length)
			{
				if (result[i] == Gs1Commons.GS)
				{
					i++;
					continue;
				}

				// Identifiers are two digits, except 31-36, which take four (the last digit is a
				// decimal position), and 40, which takes three; for example, '3103000500' reads IZ
				// 3103.
				int length = 2;
				if (i + 1 >= result.Length)
					return false;

				int iz;
				if (!int.TryParse(result.Substring(i, 2), out iz))
					return false;

				if ((iz >= 31) && (iz <= 36))
				{
					length = 4;
					iz = int.Parse(result.Substring(i, length));
				}

				if (iz == 40)
				{
					length = 3;
					iz = int.Parse(result.Substring(i, length));
				}

				i = i + length;

				// ParseIZ moves i past the field. A null result fails the whole label, so one bad
				// field discards all the others.
				object data = ParseIZ(result, iz, ref i);
				if (data == null)
					return false;

				resultCollection[IzToIzType(iz)] = data;
			}

			var parserArgs = new Gs1ParserEventArgs()
			{
				Map = resultCollection
			};

			ParsedAction.Invoke(parserArgs);
			return parserArgs.Applied;

		}

		private Gs1IzTypes IzToIzType(int iz)
		{
			// Four-digit identifiers drop their last digit, so 3103 and 3105 both map to type 310.
			int izType = iz;
			if (izType > 999)
				izType = (int)Math.Floor((decimal)izType / 10);
			return (Gs1IzTypes)izType;
		}

		private object ParseIZ(string code, int iz, ref int inx)
		{
			Trace.TraceInformation("Parsuję IZ " + iz.ToString());

			//sprawdzamy IZ examplary:
			//http://blog.atair3.pl/index.php?wpis=2014-04-07_przyklady_mozliwych_linii_kodu_gs1_plus. dalej zwana EX
			//http://www.gs1pl.org/adopcja-gs1/kody-kreskowe/informacje-ogolne/gs1-128. dalej zwana GS1 128

			switch (IzToIzType(iz))
			{
				case Gs1IzTypes.IZ_00: //GS1 - Kod jednostki logistycznej sscc
					inx = inx + 18; //sztywna długość 18 cyfr dla gs1 (EX)
					return code.Substring(inx - 18, 18);

				case Gs1IzTypes.IZ_01: //GS1 - GTIN (EX)
					inx = inx + 14;	//sztywna długość 14 cyfr dla gs1 (EX)
					// Skips the first of the 14 digits and returns the next 13: '05901234123457'
					// gives '5901234123457'.
					return code.Substring((inx - 14) + 1, 13);

				case Gs1IzTypes.IZ_02: //GS1 (EX)
					inx = inx + 14;	//sztywna długość 14 cyfr dla gs1 (EX)
					return code.Substring(inx - 14, 14);

				case Gs1IzTypes.IZ_10: //użytkownika www.gs1pl.org/dokumenty/zasady-stosowania-kodow-gs1-w-polsce
				case Gs1IzTypes.IZ_91: //GS1 128
				case Gs1IzTypes.IZ_400: //GS1 128 (Numer przesyłki konsygnacyjnej)
					// The field runs to the next separator or to the end of the string. It is cut
					// to 30 chars for 400, 20 for 10 and 2000 otherwise, and inx moves by the kept
					// length only.
					int end = code.IndexOf(Gs1Commons.GS, inx); //ciąg znaków zmiennej długości - max 20
					string series;
					if (end < 0)
						series = code.Substring(inx); //koniec etykiety
					else
						series = code.Substring(inx, end - inx);

					int maxLenth = 2000;
					if (iz == 400)
						maxLenth = 30;
					else if (iz == 10)
						maxLenth = 20;

					series = Str.TrimLength(series, maxLenth);

					inx = inx + series.Length;
					return series;


				case Gs1IzTypes.IZ_11: //GS1 - (EX)
				case Gs1IzTypes.IZ_15: //GS1 - Data minimalnej trwałości
				case Gs1IzTypes.IZ_17: //GS1 - Data ważności
					inx = inx + 6; //sztywna długość 6 cyfr
					string date = code.Substring(inx - 6, 6);
					DateTime dt;
					// The day-00 retry runs only after the strict yyMMdd parse fails. Adding one
					// month and subtracting one day lands on the month's last day.
					if (DateTime.TryParseExact(date, Gs1Commons.DateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
						return dt;
					// Day 00 means the last day of the month.
					if (date.EndsWith("00") && DateTime.TryParseExact(date.Substring(0, 4) + "01", Gs1Commons.DateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
						return dt.AddMonths(1).AddDays(-1);
					Trace.TraceWarning("Błąd parsowania daty: " + date);
					return null;

				case Gs1IzTypes.IZ_37://GS1 - Liczba jednostek logistycznych (EX)
					end = code.IndexOf(Gs1Commons.GS, inx); //ciąg znaków zmiennej długości - max 8
					if (end < 0)
						series = code.Substring(inx); //koniec etykiety
					else
						series = code.Substring(inx, end - inx);

					series = Str.TrimLength(series, 8);

					inx = inx + series.Length;
					int count;
					// The quantity must parse as an integer of at most 8 chars. It is returned as
					// Decimal to match the cast in GetQuantity.
					if (int.TryParse(series, out count))
						return (Decimal)count;
					Trace.TraceWarning("Błąd parsowania ilości: " + series);
					return null;

				case Gs1IzTypes.IZ_310N: //GS1 - Masa netto [kg]  (EX)
				case Gs1IzTypes.IZ_330N://GS1 - Waga brutto [kg]  (EX)
					inx = inx + 6;//sztywna długość 6 cyfr (EX)
					// The six digits are divided by ten once per decimal position: IZ 3102 with
					// '001250' gives 12.50.
					int comma = iz % 10; //pozycja przecinka (0 - 5) (EX)
					string weight = code.Substring(inx - 6, 6);
					Decimal wg;
					if (Decimal.TryParse(weight, out wg))
					{
						while (comma-- > 0)
							wg = wg / 10;
						return wg;
					}
					Trace.TraceWarning("Błąd parsowania wagi: " + weight);
					return null;
			}

			Trace.TraceWarning("Nieobsługiwany IZ!");
			return null;
		}


		internal static string TrimLeadingZeros(string gtin)
		{
			// Removes every leading '0', so an all-zero code becomes empty.
			return gtin.TrimStart(new[] { '0' });
		}
	}

	class Gs1Commons
	{
		private static readonly char FNC1_QR = Convert.ToChar(29);

		private static readonly char FNC1_128 = Convert.ToChar(200);
		public const string DateFormat = "yyMMdd";

		/// <summary>
		/// ASCII group separator (29), the char that ends variable-length fields in the parser.
		/// </summary>
		public static readonly char GS = Convert.ToChar(29);

		public static readonly decimal MaxWeight = 999999;

		/// <summary>
		/// Code 128 and QR labels use different field-end characters; any other barcode type
		/// throws.
		/// </summary>
		public static char FNC1(BARCODETYPE encodingType)
		{
			if (encodingType == BARCODETYPE.CODE128)
				return FNC1_128;
			if (encodingType == BARCODETYPE.QR_CODE)
				return FNC1_QR;
			throw new Exception("Unsupported encoding: " + encodingType.ToString());
		}
	}

	class Gs1Helper
	{
		public static string ParenthesisLabelData(string data, BARCODETYPE codingType)
		{
			string result = data;
			try
			{
				// The body skips an FNC1 at i. The increment step then brackets the identifier at
				// i, and ParseIZ leaves i on the field's last char or on its closing FNC1, so i++
				// lands on the next identifier.
				for (int i = 0; i < result.Length; result = ParseIZ(result, ref i, codingType), i++)
				{
					if (result[i] == Gs1Commons.FNC1(codingType))
						i++;
				}
			}
			catch (Exception ex)
			{
				Trace.TraceWarning("Błąd podczas konwertowania etykiety GS1 do wersji z nawiasami. Etykieta: " + data + " Błąd: " + ex.ToString());
				// On any failure, the original data is returned without its FNC1 chars and without
				// brackets.
				return data.Replace(Gs1Commons.FNC1(codingType) + "", "");
			}

			return result.Replace(Gs1Commons.FNC1(codingType) + "", "");
		}

		private static string ParseIZ(string result, ref int i, BARCODETYPE codingType)
		{
			// We assume that code does not contain any parenthesis at this stage!

			int checkDigitsCnt = 2;
			int iz = Int32.Parse(result.Substring(i, checkDigitsCnt));


			if ((iz >= 31) && (iz <= 36))
			{
				checkDigitsCnt = 4;
				iz = Int32.Parse(result.Substring(i, checkDigitsCnt));
			}

			if (iz == 40)
			{
				checkDigitsCnt = 3;
				iz = Int32.Parse(result.Substring(i, checkDigitsCnt));
			}

			// The closing bracket goes in first, so i still marks the identifier's start for the
			// opening one: '0105...' becomes '(01)05...'.
			result = result.Insert(i + checkDigitsCnt, ")").Insert(i, "(");

			int dataLength = GetDataLengthForIz(iz);
			if (dataLength < 0)
			{
				// Variable fields end at the next FNC1, and i is left on it, or on the last char
				// when there is none, so the caller's i++ steps past it.
				i = result.IndexOf(Gs1Commons.FNC1(codingType), i);
				if (i < 0)
					i = result.Length - 1;
				return result;
			}

			// The +1 counts the two inserted brackets minus one, which leaves i on the field's
			// last char.
			i = i + checkDigitsCnt + dataLength + 1;

			return result;
		}

		private static int GetDataLengthForIz(int iz)
		{
			if (iz > 999)
				iz = (int)Math.Floor((decimal)iz / 10);

			switch (iz)
			{
				case 0: //GS1 - Kod jednostki logistycznej sscc
					return 18; //sztywna długość 18 cyfr dla gs1 (EX)

				case 1://GS1 - GTIN (EX)
				case 2://GS1 (EX)
					return 14; //sztywna długość 14 cyfr dla gs1 (EX)

				case 11: //GS1 - (EX)
				case 15: //GS1 - Data minimalnej trwałości
				case 17: //GS1 - Data ważności
				case 330: //GS1 - Waga brutto [kg]  (EX)
				case 310: //GS1 - Masa netto [kg]  (EX)
					return 6; //sztywna długość 6 cyfr

				case 10: //użytkownika www.gs1pl.org/dokumenty/zasady-stosowania-kodow-gs1-w-polsce
				case 91: //GS1 128
				case 400://GS1 128 (Numer przesyłki konsygnacyjnej)
					return -1;

				case 37://GS1 - Liczba jednostek logistycznych (EX)
					return -1;
			}


			// Unknown identifiers get length 0, so only the bracketed identifier is consumed.
			return 0;
		}

		/// <summary>
		/// Drops a three-char prefix made of ']', one of the listed letters and a digit 0-3; at
		/// least one char must follow for the match.
		/// </summary>
		internal static string TrimGs1Prefix(string code)
		{
			// for GS1 codes returned by qrcode readers (java libraries) - we need to trim these first 3 chars (fnc1 symbol)
			var p = new Regex("^\\](E|I|C|e|Q|d)(0|1|2|3).+");
			if (p.IsMatch(code))
				return code.Substring(3);
			return code;
		}

	}

}
