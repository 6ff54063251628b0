/*
 * Numbers the documents of one document type. The template comes from DocumentTypeManager for that
 * type, placeholders are filled through the evaluators registered in WczytajPodstawoweFormaty, and
 * the highest counter in use is read by a query chosen from the type's group. The base
 * NumberGenerator drives Generate and IsTopNumber through the GetNumberTemplate and
 * GetCurrentTopNumberInternal overrides. PreparePattern fills the same template but can blank or
 * fix the year, which ExtractYearFromNumber and DocumentNumberManager use to match numbers from
 * other years. ExcludeDocumentID feeds both the '**' placeholder and the sales-invoice query.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.DAO;

namespace magazyn.Logika.NumberGenerators.DocumentNumeration
{
    /// <summary>
    /// Klasa realizuje generowanie numeru dokumentu magazynowego, rachunku, faktury w oparciu o wzorzec definiowany
    /// w ustawieniach programu (osobny wzorzec dla rrm, rw, pz, bilansu, rachunku, faurur walutowych i VAT udokumentowanych oraz paragonów imennych)
    /// 
    /// Metoda Generate wyznacza najwyższy numer aktualnego w bazie danych dla typu dokumentu i zamienia we wzorcu colejne wystąpienia znaku '$' 
    /// (występują w szeregu uwzględnienia bieżącego roku, miesiąca, dnia oraz numeru stanowiskaci kolejnego numeru) na faktycznie cyfry danego numeru
    /// </summary>
    public class DocumentNumerator : NumberGenerator
    {
        private RRM m_documentType;

        /// <summary>
        /// The document being numbered: its own number is not counted as taken, and its id fills the
        /// "**" placeholder.
        /// </summary>
        public int ExcludeDocumentID { get; set; } = -1;

        /// <summary>
        /// The base constructor registers the evaluators before m_documentType is set. This works
        /// because the evaluators are only stored there, not run.
        /// </summary>
        public DocumentNumerator(RRM docType, string warehouseTemplate) : base(warehouseTemplate)
        {
            this.m_documentType = docType;
        }

        /// <summary>
        /// The parameterless base constructor uses the current warehouse's symbol for (MAG).
        /// </summary>
        public DocumentNumerator(RRM docType) : base()
        {
            this.m_documentType = docType;
        }

        protected override string GetNumberTemplate()
        {
            return DocumentTypeManager.Instance[m_documentType].NumberTemplate;
        }

        /// <summary>
        /// Types are tested in this order: invoice (sales or purchase query), order, payment,
        /// reservation, custom, weight, and anything else uses the RuchMagazynowy query. A type
        /// that passes several tests takes the first.
        /// </summary>
        protected override int GetCurrentTopNumberInternal(string template, int patternIndex, int rightPartLen)
        {
            int currentNr;
            if (DocHlpr.IsInvoiceType(m_documentType))
            {
                // jeżeli sprzedażowy, to w $$$$ na końcu jest ID dokumentu dzięki czemu moża go zignorować (nie sprawdzać zadnego num. poza jego własnym)
                if (m_documentType.IsSalesRecord())
                {
                    currentNr = db.SqlInt("Invoices.TopDocumentNumber.sql",
                                            new[] { new SqlParameter("@PatternIndex", patternIndex),
                                                    new SqlParameter("@PatternToEndLen", rightPartLen),
                                                    new SqlParameter("@Pattern", template),
                                                    new SqlParameter("@ExcludeInvoiceID", ExcludeDocumentID)
                                        });
                }
                else
                {
                    // Purchase invoices pass no excluded document id.
                    currentNr = db.SqlInt("Invoices.TopPurchaseDocumentNumber.sql",
                                            new[] { new SqlParameter("@PatternIndex", patternIndex),
                                                    new SqlParameter("@PatternToEndLen", rightPartLen),
                                                    new SqlParameter("@Pattern", template)
                                        });
                }
            }
            else if (DocHlpr.IsOrderType(m_documentType))
            {
                currentNr = db.SqlInt("Orders.TopDocumentNumber.sql",
                                new[] { new SqlParameter("@PatternIndex", patternIndex),
                                        new SqlParameter("@PatternToEndLen", rightPartLen),
                                        new SqlParameter("@Pattern", template)
                    });
            }
            else if (DocHlpr.IsPaymentType(m_documentType))
            {
                currentNr = db.SqlInt("CashDocuments.TopDocumentNumber.sql",
                                new[] { new SqlParameter("@PatternIndex", patternIndex),
                                        new SqlParameter("@PatternToEndLen", rightPartLen),
                                        new SqlParameter("@Pattern", template)
                    });
            }
            else if (DocHlpr.IsReservationType(m_documentType))
            {
                currentNr = db.SqlInt("Reservations.TopDocumentNumber.sql",
                                new[] { new SqlParameter("@PatternIndex", patternIndex),
                                        new SqlParameter("@PatternToEndLen", rightPartLen),
                                        new SqlParameter("@Pattern", template)
                    });
            }
            else if (DocHlpr.IsCustom(m_documentType))
            {
                currentNr = db.SqlInt("CustomDocuments.TopDocumentNumber.sql",
                                new[] { new SqlParameter("@PatternIndex", patternIndex),
                                        new SqlParameter("@PatternToEndLen", rightPartLen),
                                        new SqlParameter("@Pattern", template)
                    });
            }
            else if (DocHlpr.IsWeightType(m_documentType))
            {
                currentNr = db.SqlInt("WeightDocuments.TopDocumentNumber.sql",
                                new[] { new SqlParameter("@PatternIndex", patternIndex),
                                        new SqlParameter("@PatternToEndLen", rightPartLen),
                                        new SqlParameter("@Pattern", template)
                    });
            }
            else
            {
                currentNr = db.SqlInt("RuchMagazynowy.TopDocumentNumber.sql",
                                new[] { new SqlParameter("@PatternIndex", patternIndex),
                                        new SqlParameter("@PatternToEndLen", rightPartLen),
                                        new SqlParameter("@Pattern", template)
                    });
            }

            // A query result of -1 becomes 0, so Generate then yields counter 1.
            if (currentNr == -1)
                return 0;

            return currentNr;
        }

        /// <summary>
        /// The keys are regex patterns matched case-sensitively. Only lowercase d, m and y are date
        /// placeholders, "DDD" is the zero-padded day of the year, and a run of two or more '*'
        /// takes the document id.
        /// </summary>
        protected override void WczytajPodstawoweFormaty()
        {
            NumberTemplates.Clear();
            NumberTemplates.Add("d{1,2}", new MatchEvaluator(WzorzecDD));
            NumberTemplates.Add("@DAY_OF_YEAR", new MatchEvaluator(WzorzecDayOfYear));
            NumberTemplates.Add("DDD", new MatchEvaluator(WzorzecDayOfYearDDD));
            NumberTemplates.Add("m{1,2}", new MatchEvaluator(WzorzecMM));
            NumberTemplates.Add("y{1,4}", new MatchEvaluator(WzorzecYYYY));
            NumberTemplates.Add("(\\*){2,}", new MatchEvaluator(WzorzecNumerUnikalnyWBazie));
            NumberTemplates.Add("(WW)", new MatchEvaluator(WzorzecDokument));
            NumberTemplates.Add("(MAG)", new MatchEvaluator(WzorzecMagazyn));
            NumberTemplates.Add("@USER_NAME", new MatchEvaluator(WzorzecUzytkownikNazwa));
            NumberTemplates.Add("@USER_LOGIN", new MatchEvaluator(WzorzecUzytkownikLogin));
            NumberTemplates.Add(PATTERN_PKAS, new MatchEvaluator(WzorzecPunktKasowy));
            NumberTemplates.Add(PATTERN_COMPANY, new MatchEvaluator(WzorzecKontoFirmowe));
        }

        /// <summary>
        /// The id is left-padded with zeros to the match width or cut to its last digits. Id 42
        /// with "****" gives "0042"; id 123456 with "***" gives "456".
        /// </summary>
        private string WzorzecNumerUnikalnyWBazie(Match m)
        {
            string docID = ExcludeDocumentID.ToString();
            string tmp = docID;
            for (int i = 0; i < m.Length - docID.Length; i++)
                tmp = "0" + tmp;
            docID = tmp;

            if (m.Length < docID.Length)
                return docID.Substring(docID.Length - m.Length, m.Length);
            return docID;
        }

        private string WzorzecDokument(Match m)
        {
            return DocumentTypeManager.Instance[m_documentType].ShortName;
        }

        /// <summary>
        /// Recovers the year digits by difference. The pattern with year placeholders as '_' gets
        /// nr inserted and is compared character by character with number, and every differing
        /// character, year or not, is collected. Example: "FV/$$$/yy" becomes "FV/005/__" for nr 5;
        /// against "FV/005/23" the differing text is "23", which gives 2023.
        /// </summary>
        public int ExtractYearFromNumber(string number, int nr)
        {
            string wzorzec = PreparePattern(true);
            string tmp = WstawNumer(nr, wzorzec);
            string odkl = "";
            for (int i = 0; i < number.Length && i < tmp.Length; i++)
            {
                if (tmp[i] != number[i])
                    odkl += number[i].ToString();
            }

            int year = -1;
            if (!string.IsNullOrEmpty(odkl) && int.TryParse(odkl, out year))
            {
                // Short years are widened: below 50 adds 2000 (23 → 2023), 50 to 99 adds 1900 (87
                // → 1987), and 100 to 999 adds 2000. Text that is not a number returns -1.
                if (year < 50)
                    year += 2000;
                if (year < 100)
                    year += 1900;
                if (year < 1000)
                    year += 2000;
                return year;
            }
            return -1;
        }

        public string PreparePattern(bool ignoreYearPattern)
        {
            return PreparePattern(ignoreYearPattern, -1);
        }

        /// <summary>
        /// Fills the template the same way as GetFilledNumberTemplate and leaves the '$' runs in
        /// place, except for the year key. ignoreYearPattern turns the year into '_' of the same
        /// width, specificYear writes that year's last digits, and otherwise NumberDate's year is
        /// used. A null or empty template is returned unchanged.
        /// </summary>
        public string PreparePattern(bool ignoreYearPattern, int specificYear)
        {
            string dpWzorzec = DocumentTypeManager.Instance[m_documentType].NumberTemplate;
            if (dpWzorzec != null && dpWzorzec != "")
                foreach (var key in NumberTemplates.Keys)
                {
                    Regex rx = new Regex(key);
                    if (key == "y{1,4}")
                    {
                        if (ignoreYearPattern)
                            dpWzorzec = rx.Replace(dpWzorzec, new MatchEvaluator(WzorzecYYYYEmpty));
                        else if (specificYear != -1)
                        {
                            Match m = rx.Match(dpWzorzec);
                            string tmpToSet = specificYear.ToString();
                            // The width comes from the first year match only, and every match
                            // receives the same text; 2023 with "yy" gives "23".
                            tmpToSet = tmpToSet.Substring(4 - m.Length, m.Length);
                            dpWzorzec = rx.Replace(dpWzorzec, tmpToSet);
                        }
                        else
                            dpWzorzec = rx.Replace(dpWzorzec, NumberTemplates[key]);
                    }
                    else
                        dpWzorzec = rx.Replace(dpWzorzec, NumberTemplates[key]);
                }
            return dpWzorzec;
        }

        /// <summary>
        /// Uses the same '%'/'_' mapping as GetCurrentTopNumber, but the result is not passed
        /// through SqlUtils.Escape.
        /// </summary>
        public string PrepareSQLPattern()
        {
            string pattern = PreparePattern(false);
            string normalPattern = pattern.Replace("$", "");
            string sqlPattern;
            if (pattern.Length - normalPattern.Length == 1)
                sqlPattern = pattern.Replace("$", "%");
            else
                sqlPattern = pattern.Replace('$', '_');
            return sqlPattern;
        }

        /// <summary>
        /// Reads the digits of docNr starting where the first '$' sits in the filled template, and
        /// compares them with the highest counter. The result is true when there is no '$', no
        /// digits at that spot, or the number is at least the highest. With a highest of 41,
        /// "FV/0041/24" gives true and "FV/0040/24" gives false.
        /// </summary>
        public bool IsTopNumber(string docNr)
        {
            string wzorzec = GetFilledNumberTemplate();
            int nr = GetCurrentTopNumber(wzorzec);
            int index = wzorzec.IndexOf('$');
            if (index == -1)
                return true;
            string tmp = "";
            while (index < docNr.Length && char.IsDigit(docNr[index]))
                tmp += docNr[index++].ToString();
            int docNo = -1;
            if (!int.TryParse(tmp, out docNo))
                return true;
            if (docNo >= nr)
                return true;
            return false;
        }
    }
}
