/*
 * Looks up country records by ID or by code through the db helper and answers country questions
 * for the rest of the program. Each member is reached through the lazily created Instance, and
 * every lookup is its own query with no cached state.
 */
using magazyn.Commons.Utils;
using System;
using System.Data.SqlClient;
using System.Diagnostics;

namespace magazyn.Logika.DAO
{
	internal class CountryDAO
	{
        private static CountryDAO m_instance;
        public static CountryDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new CountryDAO();
                return m_instance;
            }
        }

		private CountryDAO() { }

		public bool IsPL(int id)
		{
			// -1 is answered as not Polish without a database query.
			if (id == -1)
				return false;

			string code = db.SqlString("Kraj.SelectCode.sql", new SqlParameter("@ID", id));
			// The comparison is exact and case-sensitive, unlike IsUE, which upper-cases the code
			// first.
			return code == "PL";
		}

		public int GetIdForCode(string code)
		{
			// The check ignores case, so "uk" or "Uk" is rewritten to "GB" before the lookup, and
			// any other code passes through unchanged.
			if (String.Compare("UK", code, true) == 0)
				code = "GB";

			return db.SqlIntQ("SELECT [IDKraju] FROM [dbo].[Kraj] WHERE [Kod] = @Code", new SqlParameter("@Code", code));
		}

		public string GetCode(int id)
		{
			return db.SqlString("Kraj.SelectCode.sql", new SqlParameter("@ID", id));
		}

		public string GetName(int id)
		{
			return db.SqlString("Kraj.SelectName.sql", new SqlParameter("@ID", id));
		}

		public Countries GetCountryFromLanguageCode(string lang)
		{
			if (lang == T.PL) return Countries.Poland;
			if (lang == T.NL) return Countries.Netherlands;
			if (lang == T.RU) return Countries.Russia;
			if (lang == T.EN) return Countries.GreatBritain;
			if (lang == T.LT) return Countries.Lithuania;
			if (lang == T.CZ) return Countries.Czech;
			if (lang == T.DE) return Countries.Germany;
			if (lang == T.RO) return Countries.Romania;
			if (lang == T.BG) return Countries.Bulgaria;

            // A language matching none of the checks above is logged as a warning and falls back
            // to Poland.
            Trace.TraceWarning("Brak kraju dla języka: " + lang);
			return Countries.Poland;
		}

		internal bool IsUE(int countryID)
		{
			string kod = GetCode(countryID);
			string[] ueCountries = "AT,BE,BG,HR,CY,CZ,DK,EE,FI,FR,DE,GR,HU,IE,IT,LV,LT,LU,MT,NL,PL,PT,RO,SK,SI,ES,SE".Split(',');

			if (Str.IsEmpty(kod))
				return false;

			// Membership is tested on the upper-cased code, so "de" counts, and an empty code has
			// already returned false above.
			if (Array.IndexOf(ueCountries, kod.ToUpper()) == -1)
				return false;

			return true;
		}
	}
}
