/*
 * Hands out document numbers and checks numbering for gaps, working through DocumentNumerator. The
 * GenerateNumber overloads funnel into one call: a warehouse id becomes its template text through
 * GetWarehouseTemplate, a missing warehouse defaults to Magazyny.AktualnyMagazyn, and the MCA
 * variants take the company from ContractorDAO's main company account. ExistNumerationLeaks and
 * GetNotUsedNumbers both turn the type's prepared pattern into a LIKE pattern plus the counter's
 * start index and tail length before querying. The first only asks whether a gap exists; the
 * second rebuilds each missing number.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;

namespace magazyn.Logika.NumberGenerators.DocumentNumeration
{
    public class DocumentNumberManager
    {
        /// <summary>
        /// Instancja Singleton.
        /// </summary>
        private static DocumentNumberManager m_instance = null;

        /// <summary>
        /// The instance is created on the first read and reused afterwards.
        /// </summary>
        public static DocumentNumberManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new DocumentNumberManager();
                return m_instance;
            }
        }

        private DocumentNumberManager()
        {
        }

        /// <summary>
        /// Wygenait najwyzszy numer dla okreslonego typi dokumentu z wykorzystaniem wzorcu
        /// pobranego z ustawien programu.
        /// </summary>
        /// <param name="docType">Typ dokumentu, dla ktorego generujemy numer.</param>
        /// <returns></returns>
        public string GenerateNumber(RRM docType, string warehouseTemplate, int companyID)
        {
            DocumentNumerator numerator = new DocumentNumerator(docType, warehouseTemplate);
            return numerator.Generate(companyID);
        }

        public string GenerateNumber(RRM docType, int warehouseID, int companyID)
        {
            return GenerateNumber(docType, GetWarehouseTemplate(warehouseID), companyID);
        }

        public string GenerateNumber(RRM docType, int companyID)
        {
            return GenerateNumber(docType, Magazyny.AktualnyMagazyn.Id, companyID);
        }

        public string GenerateNumberMCA(RRM docType)
        {
            return GenerateNumber(docType, Magazyny.AktualnyMagazyn.Id, DAO.ContractorDAO.Instance.GetMainCompanyAccountID());
        }

        public string GenerateNumberMCA(RRM docType, int warehouseID)
        {
            // The warehouse id is also passed to GetMainCompanyAccountID, unlike in the
            // parameterless MCA overload.
            return GenerateNumber(docType, warehouseID, DAO.ContractorDAO.Instance.GetMainCompanyAccountID(true, warehouseID));
        }

        private string GetWarehouseTemplate(int warehouseID)
        {
            // The text returned here becomes the numerator's WarehouseTemplate, which fills the
            // (MAG) placeholder.
            return db.SqlString("Magazyn.Symbol.sql", new SqlParameter("@IDMagazynu", warehouseID));
        }

        public bool IsTopNumber(string docNr, RRM docType, int warehouseID)
        {
            DocumentNumerator numerator = new DocumentNumerator(docType, GetWarehouseTemplate(warehouseID));
            return numerator.IsTopNumber(docNr);
        }

        public bool ExistNumerationLeaks(RRM docType, int warehouseID)
        {
            // Passing db.ERROR_DATE means no date was given, so the numerator keeps its own
            // default NumberDate.
            return ExistNumerationLeaks(docType, warehouseID, db.ERROR_DATE);
        }

        public bool ExistNumerationLeaks(RRM docType, int warehouseID, DateTime date)
        {
            // Only invoice subtypes are accepted. Any other type throws before a query runs.
            if (!DocHlpr.IsInvoiceType(docType))
                throw new ArgumentException("docType can only be an INVOICE subtype");

            DocumentNumerator numerator = new DocumentNumerator(docType, GetWarehouseTemplate(warehouseID));
            if (date != db.ERROR_DATE)
                numerator.NumberDate = date;

            string pattern = numerator.PreparePattern(false);
            string patternPostfix = pattern.Replace("$", "");
            string sqlPattern;
            // A single '$' counter has no fixed width, so it becomes '%'. A run of several becomes
            // one '_' per character, e.g. "FV/$$$$/24" gives "FV/____/24".
            if (pattern.Length - patternPostfix.Length == 1)
                sqlPattern = pattern.Replace("$", "%");
            else
                sqlPattern = pattern.Replace('$', '_');

            Regex rx = new Regex("(\\$){1,}");

            int indexOfCounterInNumber = 0;
            int tailLengthAfterCounter = 0;
            if (rx.IsMatch(pattern))
            {
                Match matchCounter = rx.Match(pattern);
                indexOfCounterInNumber = matchCounter.Index;
                // Only the first '$' run is measured. For "FV/$$$$/24" (length 10) the run starts
                // at 3 with length 4, so the tail is 10 - 4 - 3 = 3.
                tailLengthAfterCounter = pattern.Length - matchCounter.Length - matchCounter.Index;
            }
            else
                return false; // fixed patterns => counter is always 0


            // A query result of 1 means a gap exists. Any other value gives false.
            return db.SqlInt("Invoices.ExistNumerationLeaks.sql",
                            new[] { new SqlParameter("@PatternIndex", indexOfCounterInNumber),
                                    new SqlParameter("@PatternToEndLen", tailLengthAfterCounter),
                                    new SqlParameter("@Pattern", sqlPattern)
                                }) == 1;
        }

        public List<string> GetNotUsedNumbers(RRM docType, int warehouseID, bool thisYear)
        {
            DocumentNumerator numerator = new DocumentNumerator(docType, GetWarehouseTemplate(warehouseID));
            List<string> notUsedNrs = new List<string>();

            // When thisYear is false, the year placeholders become '_' of the same width, so the
            // pattern matches numbers from every year.
            string pattern = numerator.PreparePattern(!thisYear);
            string patternPostfix = pattern.Replace("$", "");

            string sqlPattern;
            if (pattern.Length - patternPostfix.Length == 1)
                sqlPattern = pattern.Replace("$", "%");
            else
                sqlPattern = pattern.Replace('$', '_');

            Regex rx = new Regex("(\\$){1,}");

            int indexOfCounterInNumber = 0;
            int tailLengthAfterCounter = 0;
            if (rx.IsMatch(pattern))
            {
                Match matchCounter = rx.Match(pattern);
                indexOfCounterInNumber = matchCounter.Index;
                tailLengthAfterCounter = pattern.Length - matchCounter.Length - matchCounter.Index;
            }
            else
                return notUsedNrs; // fixed patterns => counter is always 0

            string storedProcedureName;
            // The query file is chosen by type group: invoices, then orders, and every other type
            // uses the RuchMagazynowy query.
            if (DocHlpr.IsInvoiceType(docType))
                storedProcedureName = db.R("Invoices.NumerationLeaks.sql");
            else if (DocHlpr.IsOrderType(docType))
                storedProcedureName = db.R("Orders.NumerationLeaks.sql");
            else
                storedProcedureName = db.R("RuchMagazynowy.NumerationLeaks.sql");

            int lastNr = 0;
            // Starting lastYear at -1 forces the year reset on the first row.
            int lastYear = -1; // pierwszy rekord bazy
            using (dbReader dbr = new dbReader(dbReaderTypes.Query, storedProcedureName,
                            new[] { new SqlParameter("@PatternIndex", indexOfCounterInNumber),
                                    new SqlParameter("@PatternToEndLen", tailLengthAfterCounter),
                                    new SqlParameter("@Pattern", sqlPattern)
                                }))
            {
                // Rows are walked in the order the query returns them. A gap is reported only
                // where Nr jumps above the running count, so the walk relies on ascending Nr
                // within each Year. Example rows (2024,1), (2024,2), (2024,5): the count reaches 3
                // on the third row, 5 > 3, so 3 and 4 are reported.
                while (dbr.Read())
                {
                    lastNr += 1;
                    int currentNr = dbr.ColumnInt("Nr");
                    string currentNumber = dbr.Column("Number");
                    int currentYear = dbr.ColumnInt("Year");

                    // A new Year restarts the count at 1, so a first row with Nr 3 reports 1 and
                    // 2.
                    if (lastYear != currentYear)
                    {
                        lastNr = 1;
                        lastYear = currentYear;
                    }

                    if (currentNr > lastNr)
                    {
                        // The year read from the found number rebuilds the missing numbers with
                        // that year's digits. A result of -1 leaves the year placeholder filled
                        // from NumberDate.
                        int docYear = numerator.ExtractYearFromNumber(currentNumber, currentNr);
                        string expectedNumber = numerator.PreparePattern(false, docYear);
                        int todo = 0;
                        for (int i = lastNr; i < currentNr; i++)
                        {
                            string newNumber = numerator.WstawNumer(i, expectedNumber);
                            notUsedNrs.Add(newNumber);
                            todo++;
                            // The check comes after adding, so one gap yields at most 1001
                            // numbers.
                            if (todo > 1000)
                                break;
                        }

                        // The count jumps to the found number, so the next row continues after it.
                        lastNr = currentNr;
                    }
                }
            }

            return notUsedNrs;
        }

        internal bool IsNumberFormatCompanySpecific(RRM DocType)
        {
            // A null NumberTemplate counts as not company specific. Otherwise "@COMPANY" is
            // searched for, ignoring case.
            string numberFormat = DocumentTypeManager.Instance[DocType].NumberTemplate;
            if (numberFormat == null)
                return false;
            if (numberFormat.IndexOf(NumberGenerator.PATTERN_COMPANY, StringComparison.InvariantCultureIgnoreCase) >= 0)
                return true;
            return false;
        }
    }
}
