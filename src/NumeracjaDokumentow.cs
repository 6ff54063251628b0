using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml.Xsl;
using magazyn.Logika.Helpers;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace magazyn
{
	/// <summary>
	/// Klasa generująca numer kolejnego dokumentu magazynowego
	/// </summary>
	public class NumeracjaDokumentow
	{
		/// <summary>
		/// Maps each template token regex to the evaluator that fills it in. It is static and
		/// rebuilt on every call, so concurrent calls would share and overwrite it.
		/// </summary>
		private static Dictionary<string, MatchEvaluator> wzorce = new Dictionary<string, MatchEvaluator>();

		/// <summary>
		/// These statics carry per-call context into the MatchEvaluator callbacks, which take only
		/// the Match. They must be set before the template is expanded.
		/// </summary>
		private static int m_IDRodzajuRuchu = 1;
		/// <summary>
		/// It stays -1 unless the id-based overload ran first. A "**" token then yields "-1", or
		/// "0-1" for "***".
		/// </summary>
		private static int m_IDRuchu = -1;
		private static string m_wzorzecMagazynu = "";

        /// <summary>
        /// Wygenerowanie numeru dokumentu na podstawie wzoru numeracji
        /// (zakładka Opcje/Numeracja dokumentów).
        /// </summary>
        /// <param name="rodzajRuchu">Numer rodzaju ruchu magazynowego, dla którego
        /// wygenerowany zostanie numer dokumentu.</param>
        /// <returns>Wygenerowany numer dokumentu.</returns>
        public static string NumeracjaZeWzoru(RodzajRuchowMagazynowych rodzajRuchu, string wzorzecMagazynu)
        {
            // This is set before expansion because WzorzecMagazyn reads it. Likewise
            // m_IDRodzajuRuchu is read by WzorzecDokument.
            m_wzorzecMagazynu = wzorzecMagazynu;
            m_IDRodzajuRuchu = (int)rodzajRuchu;
            WczytajPodstawoweFormaty();

			string wzorzec = Magazyny.RuchyMagazynowe [rodzajRuchu].NameTemplate;
            if ((wzorzec != null) && (wzorzec != ""))
            {
                Regex regex;
                // Keys are applied in dictionary order, so later patterns also see text produced
                // by earlier ones. For example, a "d" inside a substituted warehouse symbol would
                // be replaced by the day.
                foreach (string key in wzorce.Keys)
                {
                    regex = new Regex(key);
                    wzorzec = regex.Replace(wzorzec, wzorce[key]);
                }
            }

            // The counter continues from the highest stored number that matches the expanded
            // template. If nothing matches, the result is 1.
            int nr = (ZwrocNumerEx(wzorzec, rodzajRuchu) + 1);

            return WstawNumer(nr, wzorzec);
        }

        public static string NumeracjaZeWzoru(int idRuchu)
        {
            m_IDRuchu = idRuchu;
            // The movement type is read from the database, not passed by the caller, so the
            // template follows the stored movement.
            m_IDRodzajuRuchu = db.SqlInt("RuchMagazynowy.IDRodzaju.sql",new SqlParameter("@IDRuchuMagazynowego", m_IDRuchu));

            return NumeracjaZeWzoru((RodzajRuchowMagazynowych)m_IDRodzajuRuchu, db.SqlString("RuchMagazynowy.SymbolMagazynu.sql", new SqlParameter("@IDRuchuMagazynowego", m_IDRuchu)));
        }

        private static int ZwrocNumerEx(string wzorzec, RodzajRuchowMagazynowych rodzajRuchu)
        {
            if (wzorzec == null) return 0;
            // The number of "$" characters decides the LIKE form. With one "$", it becomes "%" and
            // matches any length. With several, each becomes "_" and matches exactly one
            // character.
            string reformatedPattern = wzorzec.Replace("$", "");
            int starsLength = wzorzec.Length - reformatedPattern.Length;

            string replacingSymbol;
            if (starsLength == 1)
                replacingSymbol = wzorzec.Replace("$", "%"); //aby stare numeracje wykorzystywaly do dzialania funkcje LIKE (wstawienie "%" do zamiennika)
            else
                replacingSymbol = wzorzec.Replace('$', '_');

            // Only the first run of "$" is located. PatternIndex and PatternToEndLen let the query
            // cut the counter out of stored numbers. For example, "FV/$$$$/2024" gives index 3 and
            // tail length 5.
            Regex digits = new Regex(@"(\$){1,}");
            try
            {
                int patternIndex = 0;
                int patternToEndLen = 0;
                if (digits.IsMatch(wzorzec))
                {
                    var m = digits.Match(wzorzec);
                    patternIndex = m.Index;
                    patternToEndLen = wzorzec.Length - m.Length - m.Index;
                }
                else
                {
                    // A template with no "$" has no counter, so numbering starts at 0 and
                    // WstawNumer leaves the text unchanged.
                    return 0;
                }

                int result = -1;
                if (DocumentHelper.IsInvoiceType(rodzajRuchu))
                    result = db.SqlInt("Invoices.TopDocumentNumber.sql", new SqlParameter("@PatternIndex", patternIndex), new SqlParameter("@PatternToEndLen", patternToEndLen), new SqlParameter("@Pattern", replacingSymbol), new SqlParameter("@ExcludeInvoiceID", -1));
                else if (DocumentHelper.IsOrderType(rodzajRuchu))
                    result = db.SqlInt("Orders.TopDocumentNumber.sql", new SqlParameter("@PatternIndex", patternIndex), new SqlParameter("@PatternToEndLen", patternToEndLen), new SqlParameter("@Pattern", replacingSymbol));
                else
                    result = db.SqlInt("RuchMagazynowy.TopDocumentNumber.sql", new SqlParameter("@PatternIndex", patternIndex), new SqlParameter("@PatternToEndLen", patternToEndLen), new SqlParameter("@Pattern", replacingSymbol));

                // The query signals no match with -1. It is mapped to 0 so the next number becomes
                // 1.
                if (result == -1)
                    return 0;

                return result;
            }
            catch (Exception ex)
            {
                // Any database failure is logged and passed on, so a failed lookup does not
                // restart the counter at 1.
                Trace.TraceWarning("Wyjątek podczas szukania najwyższego numeru dla wzorca: " + wzorzec + ": " + ex);
                throw;
            }
        }

        private static int ZwrocNumer(string wzorzec, RodzajRuchowMagazynowych rodzajRuchu)
        {
	        string procArg = "";
	        try
	        {
		        string wyrNumStart = wzorzec.Replace("$", "");
		        int gwiazdkaPoWzor = wzorzec.Length - wyrNumStart.Length;

		        string numerWStringu;
		        if (gwiazdkaPoWzor == 1)
			        numerWStringu = wzorzec.Replace("$", "%"); //aby stare numeracje wykorzystywaly do dzialania funkcje LIKE (wstawienie "%" do zamiennika)
		        else
			        numerWStringu = wzorzec.Replace('$', '_');

		        if (rodzajRuchu == RodzajRuchowMagazynowych.ZamowienieDoDostawcy ||
			        rodzajRuchu == RodzajRuchowMagazynowych.ZamowienieOdOdbiorcy  ||
			        rodzajRuchu == RodzajRuchowMagazynowych.Oferta)
			        procArg = (string)db.SqlObjectQ("SELECT MAX(Number) FROM Orders WHERE (Number LIKE @SzablonUzupelniony)", new SqlParameter("@SzablonUzupelniony", numerWStringu));
		        else if (rodzajRuchu == RodzajRuchowMagazynowych.FakturaProforma ||
			             rodzajRuchu == RodzajRuchowMagazynowych.Faktura ||
			             rodzajRuchu == RodzajRuchowMagazynowych.KorektaFaktury)
			        procArg = (string)db.SqlObjectQ("SELECT MAX(Number) FROM Invoices WHERE (Number LIKE @SzablonUzupelniony)", new SqlParameter("@SzablonUzupelniony", numerWStringu));
		        else
			        procArg = (string)db.SqlObjectQ("SELECT MAX(NrDokumentu) FROM RuchMagazynowy WHERE (NrDokumentu LIKE @SzablonUzupelniony)", new SqlParameter("@SzablonUzupelniony", numerWStringu));

	        }
	        catch
	        {
		        try
		        {
			        if (rodzajRuchu != RodzajRuchowMagazynowych.ZamowienieDoDostawcy &&
			            rodzajRuchu != RodzajRuchowMagazynowych.ZamowienieOdOdbiorcy &&
				        rodzajRuchu != RodzajRuchowMagazynowych.Oferta)
			        {
				        // On the fallback path, the warehouse symbol in the template is swapped
				        // for the warehouse name, and "$" is replaced inside SQL. Order types skip
				        // this and keep an empty procArg.
				        procArg = (string)db.SqlObjectQ("SELECT MAX(NrDokumentu) FROM RuchMagazynowy WHERE (NrDokumentu LIKE Replace(@SzablonUzupelniony, '$', '_'))", new SqlParameter("@SzablonUzupelniony", wzorzec.Replace(Magazyny.AktualnyMagazyn.Symbol, Magazyny.AktualnyMagazyn.Nazwa)));
			        }
		        }
		        catch
		        {
			        return 0;
		        }
	        }

	        Regex digits = new Regex(@"(\$){2,}");
	        Regex asterix = new Regex(@"(\$){1}");

	        try
	        {
		        if (digits.IsMatch(wzorzec))
		        {
			        Match m = digits.Match(wzorzec);

			        // The counter is read at the template's "$" position. This assumes earlier
			        // parts of the stored number have the same length as in the template.
			        string num = procArg.Substring(m.Index, m.Length);
			        return int.Parse(num);
		        }

		        if (asterix.IsMatch(wzorzec))
		        {
			        Match m = asterix.Match(wzorzec);

			        int i = m.Index;
			        int d = 0;
			        
			        // With a single "$", the counter has no fixed width, so digits are read from
			        // that position until the first non-digit.
			        while (i < procArg.Length && char.IsDigit(procArg[i++]))
				        d++;

			        string num = procArg.Substring(m.Index, d);

			        return int.Parse(num);
		        }

		        return 0;
	        }
	        catch
	        {
		        return 0;
	        }
        }

        /// <summary>
        /// Zamiana ciągu znaków na numer zgodny z numeracją dokumentu magazynowego.
        /// </summary>
        private static string WstawNumer(int nr, string wzorzec)
        {
            if (wzorzec == null) return "";

			string strnum, head;
			MatchCollection ma;

            string result = wzorzec;
            //dodawanie $
            Regex digits = new Regex(@"(\$){2,}");
            Regex asterix = new Regex(@"(\$){1}");
                       
            if (digits.IsMatch(wzorzec))
            {
                MatchCollection m = digits.Matches(wzorzec);
                foreach (Match mx in m)
                {
                    strnum = nr.ToString();
                    // If the number has more digits than the "$" run, only the last digits are
                    // kept. For example, nr 12345 with "$$$" gives "345".
                    if (strnum.Length > mx.Length)
                        result = result.Substring(0, mx.Index) + strnum.Substring(strnum.Length - mx.Length, mx.Length) + result.Substring(mx.Index + mx.Length);
                    else
                    {
                        // Shorter numbers are left-padded with zeros to the run width. For
                        // example, nr 7 with "$$$$" gives "0007".
                        head = mx.Value.Substring(0, mx.Length - strnum.Length).Replace('$','0');
                        result = result.Substring(0, mx.Index) + head + strnum + result.Substring(mx.Index + mx.Length);
                    }
                }
            }
            else if (asterix.IsMatch(wzorzec))
            {
                ma = asterix.Matches(wzorzec);
                foreach (Match a in ma)
                {
                    strnum = nr.ToString();
                    // A single "$" takes the full number with no padding.
                    result = result.Substring(0, a.Index) + strnum.ToString() + result.Substring(a.Index + a.Length);
                }
            }

            return result;
        }

		/// <summary>
		/// Wygenerowanie kolejnego numeru dokumentu magazynowego.
		/// </summary>
		/// <param name="idRuchuMagazynowego">Numer ruchu magazynowego, dla którego zostanie
		/// wygenerowania wartość numeru kolejnego dokumentu.</param>
		/// <returns>Zwraca pusty ciąg znaków "".</returns>
		public static string KolejnyNumer(int idRuchuMagazynowego)
		{
			// The formats are reloaded, but the method always returns an empty string.
			WczytajPodstawoweFormaty();

			return "";
		}

		/// <summary>
		/// Wczytuje podstawowe formaty wpisywania numerów dokumentów magazynowych.
		/// </summary>
		private static void WczytajPodstawoweFormaty()
		{
			wzorce.Clear();
			// "d{1,2}" matches one or two characters. "dd" zero-pads the day, while "d" does not.
			wzorce.Add(@"d{1,2}", new MatchEvaluator(WzorzecDD));
			wzorce.Add(@"m{1,2}", new MatchEvaluator(WzorzecMM));
			// "y" through "yyyy" take the last N digits of the year. For example, "yy" in 2024
			// gives "24".
			wzorce.Add(@"y{1,4}", new MatchEvaluator(WzorzecYYYY));
			// This needs at least two "*". It inserts the movement id padded or truncated to the
			// token length.
			wzorce.Add(@"(\*){2,}", new MatchEvaluator(WzorzecNumerUnikalnyWBazie));
			wzorce.Add(@"(WW)", new MatchEvaluator(WzorzecDokument));
			wzorce.Add(@"(MAG)", new MatchEvaluator(WzorzecMagazyn));
		}

		/// <summary>
		/// Obsługa formatu "d" - wstawienie daty (dzień)
		/// </summary>
		/// <param name="m">Trafienie w numerze szablonu.</param>
		/// <returns>Wartość dnia bieżącej daty.</returns>
		private static string WzorzecDD(Match m)
		{
			string result = DateTime.Now.Day.ToString();
			if ((result.Length < 2) && (m.Length == 2))
				result = "0" + result;
			return result;
		}

		/// <summary>
		/// Obsługa formatu "m" - wstawienie daty (miesiąc)
		/// </summary>
		/// <param name="m">Trafienie w numerze szablonu.</param>
		/// <returns>Wartość numeru miesiąca bieżącej daty.</returns>
		private static string WzorzecMM(Match m)
		{
			string result = DateTime.Now.Month.ToString();
			if ((result.Length < 2) && (m.Length == 2))
				result = "0" + result;
			return result;
		}

		/// <summary>
		/// Obsługa formatu "y" - wstawienie daty (rok)
		/// </summary>
		/// <param name="m">Trafienie w numerze szablonu</param>
		/// <returns>Wartość roku bieżącej daty.</returns>
		private static string WzorzecYYYY(Match m)
		{
			string result = DateTime.Now.Year.ToString();
			return result.Substring(4 - m.Length, m.Length);			
		}

		/// <summary>
		/// Obsługa formatu "*" - wstawienie numeru unikalnego, bazującego na wartości
		/// pola Id w tabeli RuchMagazynowy w bazie danych.
		/// </summary>
		/// <param name="m">Trafienie w numerze szablonu.</param>
		/// <returns>Wartość numeru unikalnego.</returns>
		private static string WzorzecNumerUnikalnyWBazie(Match m)
		{
			string result = m_IDRuchu.ToString();
            string resultAdditional = result;
            // This pads with zeros up to the token length. For example, id 42 with "*****" gives
            // "00042".
            for (int i = 0; i < m.Length - result.Length; i++)
            {
                resultAdditional = "0" + resultAdditional;
            }
            result = resultAdditional;

            // Ids longer than the token keep their last digits. For example, id 123456 with "***"
            // gives "456".
            if (m.Length < result.Length)
				return result.Substring(result.Length - m.Length, m.Length);
			else
				return result;
		}

		/// <summary>
		/// Obsługa formatu "WW" - wstawienie symbolu dokumentu magazynowego.
		/// </summary>
		/// <param name="m">Trafienie w numerze szablonu.</param>
		/// <returns>Symbol dokumentu magazynowego.</returns>
		private static string WzorzecDokument(Match m)
		{
			return Magazyny.RuchyMagazynowe [(RodzajRuchowMagazynowych)m_IDRodzajuRuchu].ShortName;
		}

		/// <summary>
		/// Obsługa formatu "MAG" - wstawienie symbolu aktualnie wybranego magazynu.
		/// </summary>
		/// <param name="m">Trafienie w numerze szablonu.</param>
		/// <returns>Symbol magazynu.</returns>
		private static string WzorzecMagazyn(Match m)
		{           
			return m_wzorzecMagazynu;
		}
		

	}
}
