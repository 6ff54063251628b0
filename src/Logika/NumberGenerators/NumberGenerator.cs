/*
 * Core of the numbering engine. A template text is filled placeholder by placeholder through regex
 * keys mapped to MatchEvaluator methods, then the '$' counter runs are replaced by the next free
 * number. Generate stores NumberDate and CompanyID, which the evaluators read, fills the template
 * with GetFilledNumberTemplate, asks GetCurrentTopNumber for the highest counter already used, and
 * writes that value plus one with WstawNumer. Subclasses supply the placeholder set, the template
 * and the top-number query through three virtual methods that throw ImplementInChildClassException
 * here.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using magazyn.Commons.Utils;
using magazyn.Logika.NumberGenerators.LotNumbers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.Managers;

using System.Diagnostics;
using System.Collections.Generic;

namespace magazyn.Logika.NumberGenerators
{
    /// <summary>
    /// Klasa realizuje generowanie numeru dokumentu magazynowego, rachunku, faktury w oparciu o wzorzec definiowany
    /// w ustawieniach programu (osobny wzorzec dla rrm, rw, pz, bilansu, rachunku, faurur walutowych i VAT udokumentowanych oraz paragonów imennych)
    /// 
    /// Metoda Generate wyznacza najwyższy numer aktualnego w bazie danych dla typu dokumentu i zamienia we wzorcu colejne wystąpienia znaku '$' 
    /// (występują w szeregu uwzględnienia bieżącego roku, miesiąca, dnia oraz numeru stanowiskaci kolejnego numeru) na faktycznie cyfry danego numeru
    /// </summary>
    public class NumberGenerator
    {
        public const string PATTERN_PKAS = "@PKAS";
        public const string PATTERN_COMPANY = "@COMPANY";

        /// <summary>
        /// The current warehouse's symbol becomes the (MAG) text.
        /// </summary>
        public NumberGenerator() : this(Magazyny.AktualnyMagazyn.Symbol) { }

        /// <summary>
        /// A value of -1 makes WzorzecKontoFirmowe use the main company account. Each Generate
        /// overload sets this value.
        /// </summary>
        protected int CompanyID { get; set; }

        public DateTime NumberDate { get; set; } = DateTime.Now;

        protected string WarehouseTemplate = "";
        public Dictionary<string, MatchEvaluator> NumberTemplates { get; set; } = new Dictionary<string, MatchEvaluator>();

        public NumberGenerator(string warehouseTemplate)
        {
            WarehouseTemplate = warehouseTemplate;
            // This is a virtual call from the constructor. A subclass override runs before the
            // subclass constructor body, so it may only register evaluators, not read fields set
            // there.
            WczytajPodstawoweFormaty();
        }

        protected virtual void WczytajPodstawoweFormaty()
        {
            throw new ImplementInChildClassException("GetNumberTemplate");
        }

        protected virtual string GetNumberTemplate()
        {
            throw new ImplementInChildClassException("GetNumberTemplate");
        }

        protected virtual int GetCurrentTopNumberInternal(string template, int patternIndex, int rightPartLen)
        {
            throw new ImplementInChildClassException("GetCurrentTopNumberInternal");
        }

        protected string WzorzecDD(Match m)
        {
            string dd = NumberDate.Day.ToString();
            // "d" gives "5" for the fifth day and "dd" gives "05". Two-digit days are left
            // unchanged.
            if (dd.Length < 2 && m.Length == 2)
                dd = "0" + dd;
            return dd;
        }

        protected string WzorzecDayOfYearDDD(Match m)
        {
            // The result always has at least three digits: day 5 gives "005".
            return NumberDate.DayOfYear.ToString(new string('0', 3)) ?? "";
        }

        protected string WzorzecDayOfYear(Match m)
        {
            return NumberDate.DayOfYear.ToString() ?? "";
        }

        protected string WzorzecMM(Match m)
        {
            string mm = NumberDate.Month.ToString();
            if (mm.Length < 2 && m.Length == 2)
                mm = "0" + mm;
            return mm;
        }

        protected string WzorzecYYYY(Match m)
        {
            // Takes the last m.Length digits of the year: 2024 with "yy" gives "24", and with "y"
            // gives "4".
            return NumberDate.Year.ToString().Substring(4 - m.Length, m.Length);
        }

        protected string WzorzecYYYYEmpty(Match m)
        {
            // The width matches the year it replaces, so filled patterns keep their length. '_' is
            // also the single-character LIKE wildcard.
            return "____".Substring(4 - m.Length, m.Length);
        }

        protected string WzorzecMagazyn(Match m)
        {
            return WarehouseTemplate;
        }

        protected string WzorzecUzytkownikNazwa(Match m)
        {
            return Ustawienia.CurrentUser.Name;
        }

        protected string WzorzecUzytkownikLogin(Match m)
        {
            return Ustawienia.CurrentUser.Login;
        }

        protected string WzorzecPunktKasowy(Match m)
        {
            int activePkas = PointOfSaleManager.Instance.ActivePointOfSaleID;
            // Using @PKAS with no active point of sale (-1) throws LMNoActivePointOfSaleException.
            if (activePkas == -1)
            {
                throw new LMNoActivePointOfSaleException(T.R("Generowanie numeru dokumentu z wzorcem @PKAS wymaga skofigurowania aktywnego punktu kasowego."));
            }

            return PointOfSaleManager.Instance.GetActivePointOfSaleName(activePkas);
        }

        protected string WzorzecKontoFirmowe(Match m)
        {
            int companyId = this.CompanyID;
            if (companyId == -1)
            {
                companyId = ContractorDAO.Instance.GetMainCompanyAccountID();
            }
            
            return ContractorDAO.Instance.GetAccountName((companyId));
        }

        public string Generate()
        {
            return Generate(ContractorDAO.Instance.GetMainCompanyAccountID());
        }

        public string Generate(int companyID)
        {
            return Generate(DateTime.Now, companyID);
        }

        public string Generate(DateTime numberDate, int companyID)
        {
            // Both values must be set before filling, because the date and company evaluators read
            // them.
            NumberDate = numberDate;
            this.CompanyID = companyID;

            string wzorzec = GetFilledNumberTemplate();
            // Example: "FV/$$$$/yy" on a date in 2024 fills to "FV/$$$$/24", and a highest counter
            // of 41 gives "FV/0042/24".
            int liczba = GetCurrentTopNumber(wzorzec) + 1;

            return WstawNumer(liczba, wzorzec);
        }

        protected string GetFilledNumberTemplate()
        {
            string wzorzec = GetNumberTemplate();
            if (wzorzec != null && wzorzec != "")
                foreach (var key in NumberTemplates.Keys)
                {
                    Regex rx = new Regex(key);
                    wzorzec = rx.Replace(wzorzec, NumberTemplates[key]);
                }
            return wzorzec;
        }

        public string WstawNumer(int nr, string wzorzec)
        {
            if (wzorzec == null) return "";
            string numerDokumentu = wzorzec;

            Regex wiel = new Regex("(\\$){2,}");
            Regex jed = new Regex("(\\$){1}");

            // Each run of two or more '$' gets the number zero-padded to the run's width or cut to
            // its last digits: 7 into "$$$$" gives "0007", and 12345 into "$$$" gives "345". The
            // replacement keeps the run's width, so later match indexes stay valid. When such a
            // run exists, lone '$' characters are left as they are; otherwise each lone '$' takes
            // the full number.
            if (wiel.IsMatch(wzorzec))
                foreach (Match m in wiel.Matches(wzorzec))
                {
                    string no = nr.ToString();
                    if (no.Length > m.Length)
                        numerDokumentu = numerDokumentu.Substring(0, m.Index) + no.Substring(no.Length - m.Length, m.Length) + numerDokumentu.Substring(m.Index + m.Length);
                    else
                        numerDokumentu = numerDokumentu.Substring(0, m.Index) + m.Value.Substring(0, m.Length - no.Length).Replace('$', '0') + no + numerDokumentu.Substring(m.Index + m.Length);
                }
            else if (jed.IsMatch(wzorzec))
                foreach (Match m in jed.Matches(wzorzec))
                {
                    string no = nr.ToString();
                    numerDokumentu = numerDokumentu.Substring(0, m.Index) + no.ToString() + numerDokumentu.Substring(m.Index + m.Length);
                }
            return numerDokumentu;
        }

        protected int GetCurrentTopNumber(string wzorzec)
        {
            if (wzorzec == null) return 0;
            wzorzec = Str.TrimEnd(wzorzec);
            string pattern = wzorzec.Replace("$", "");
            string sqlPattern;
            // One '$' becomes '%'. More become one '_' each, which keeps the counter's width.
            if (wzorzec.Length - pattern.Length == 1)
                sqlPattern = wzorzec.Replace("$", "%");
            else
                sqlPattern = wzorzec.Replace('$', '_');

            Regex rx = new Regex("(\\$){1,}");

            try
            {
                int indexOfCounterInNumber = 0;
                int tailLengthAfterCounter = 0;
                if (rx.IsMatch(wzorzec))
                {
                    Match matchCounter = rx.Match(wzorzec);
                    indexOfCounterInNumber = matchCounter.Index;
                    // Only the first '$' run is located. For "FV/$$$$/24" the index is 3 and the
                    // tail is 10 - 4 - 3 = 3.
                    tailLengthAfterCounter = wzorzec.Length - matchCounter.Length - matchCounter.Index;
                }
                else
                    return 0; // fixed patterns => counter is always 0

                // Escaping happens after the wildcard mapping. The subclass query then receives
                // the pattern, the counter's index and the tail length.
                sqlPattern = SqlUtils.Escape(sqlPattern);
                return GetCurrentTopNumberInternal(sqlPattern, indexOfCounterInNumber, tailLengthAfterCounter);
            }
            catch (Exception ex)
            {
                // Any failure is logged and passed on to the caller.
                Trace.TraceWarning("Wyjątek podczas szukania najwyższego numeru dla wzorca: " + wzorzec + ": " + ex?.ToString());
                throw;
            }
        }
    }
}
