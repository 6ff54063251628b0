/*
 * Fetches currency rates against PLN from the NBP exchange rate tables. FindNBPFileName reads a
 * year's directory listing over HTTP and picks the newest table dated on or before the requested
 * date, stepping back one year if needed. GetCurrencyRateFromNbpFile then opens that table as XML
 * and takes the mean rate of the non-PLN currency. GetAllCurrencyRates takes every table name from
 * a year's listing instead and skips dates CurrencyDAO already has.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.Helpers
{
    public class NBPproxy
    {        
        /// <summary>
        /// Milliseconds, as WebRequest.Timeout expects; only the directory listing request uses
        /// RequestTimeout.
        /// </summary>
        public const int RequestTimeout_15sec = 15000;        
        public const int RequestTimeout_3sec = 3000;
        private int m_requestTimeout = RequestTimeout_15sec;
        public int RequestTimeout { get { return m_requestTimeout; } set { m_requestTimeout = value; } }
        
        private const string UrlXML = "http://www.nbp.pl/kursy/xml/LastA.xml";
        /// <summary>
        /// Both the listings and the tables are read from here; a table name plus ".xml" is
        /// appended to it.
        /// </summary>
        private static string UrlBaseDIR => Properties.Settings.Default.NbpUrl;
        private CultureInfo m_cultureInfo;
        
        public NBPproxy()
        {
            m_cultureInfo = CultureInfo.CreateSpecificCulture("pl-PL");
        }

        public CurrencyRate GetCurrencyRate( int srcCurrencyID, int dstCurrencyID)
        {
            return GetCurrencyRate(srcCurrencyID, dstCurrencyID, DateTime.Now);
        }

        public CurrencyRate GetCurrencyRate(int srcCurrencyID, int dstCurrencyID, DateTime date)
        {
            // The search starts in the year of the requested date. It throws when nothing is found
            // and otherwise uses the first name returned.
            string[] sourceFileNames = FindNBPFileName(date, date.Year);
            if (sourceFileNames == null || sourceFileNames.Length == 0)
                throw new Exception("Cannot localize XML file with currecny rates for specified date on NBP server.");
            return GetCurrencyRateFromNbpFile(sourceFileNames[0], srcCurrencyID, dstCurrencyID);
        }

        private CurrencyRate GetCurrencyRateFromNbpFile(string fileName, int srcCurrencyID, int dstCurrencyID)
        {
            // IDs of -1 are rejected before any currency lookup.
            if (srcCurrencyID == -1)
                throw new ArgumentException("srcCurrencyID");
            if (dstCurrencyID == -1)
                throw new ArgumentException("dstCurrencyID");

            Currency srcCurr = CurrencyDAO.Instance.GetCurrency(srcCurrencyID);
            if (srcCurr == null)
                throw new Exception("Error fetching currency: " + srcCurrencyID.ToString());
            Currency dstCurr = CurrencyDAO.Instance.GetCurrency(dstCurrencyID);
            if (dstCurr == null)
                throw new Exception("Error fetching currency: " + dstCurrencyID.ToString());

            string nbpCurName = "";
            CurrencyRate rate = new CurrencyRate();
            //dst currency must be PLN to fetch from NBP
            //check to see which to fetch is not PLN
            if (srcCurr.ShortName == "PLN")
            {
                // When the source is PLN the IDs are swapped, so the result always has PLN as
                // destination: a PLN→EUR request is returned as an EUR→PLN rate.
                rate.DstCurrencyID = srcCurrencyID;
                rate.SrcCurrencyID = dstCurrencyID;
                nbpCurName = dstCurr.ShortName;
            }
            else if (dstCurr.ShortName == "PLN")
            {
                nbpCurName = srcCurr.ShortName;
                rate.DstCurrencyID = dstCurrencyID;
                rate.SrcCurrencyID = srcCurrencyID;
            }
            else
            {
                throw new Exception("One of currencies must be PLN to fetch from NBP.");
            }

            // Each call opens a new reader on the table address, so GetAllCurrencyRates downloads
            // once per file.
            using (XmlReader xr = XmlReader.Create(NBPproxy.UrlBaseDIR + fileName + ".xml"))
            {

                //parsing data from one node to another:
                //<a> <data_publikacji>
                xr.ReadToFollowing("data_publikacji");
                // The publication date, parsed with the Polish culture, becomes rate.Date; a
                // missing or unparsable date throws.
                string sDate = xr.ReadString();
                DateTime dt = DateTime.Now;
                
                //parsowanie daty
                if (sDate == null || !DateTime.TryParse(sDate, m_cultureInfo, DateTimeStyles.None, out dt))
                    throw new Exception("Exception parsing date string: " + sDate);
                rate.Date = dt;

                //<pozycja>
                while (xr.ReadToFollowing("pozycja"))
                {
                    // These values are reset for each pozycja. The inner loop reads forward until
                    // both code and mean rate are set, leaving only by break, by return or at the
                    // end of the document.
                    string kod_waluty = "";
                    string kurs_sredni = "";
                    string przelicznik = "";
                    while (xr.Read())
                    {
                        //<pozycja> <przelicznik>
                        if (xr.Name == "przelicznik")
                        {
                            przelicznik = xr.ReadString();
                        }

                        //<pozycja> <kod_waluty>
                        if (xr.Name == "kod_waluty")
                        {
                            kod_waluty = xr.ReadString();
                        }

                        //<pozycja> <kurs_sredni>
                        if (xr.Name == "kurs_sredni")
                        {
                            kurs_sredni = xr.ReadString();
                        }

                        //obie wartość muszą być niepuste:
                        if ((kod_waluty != "") && (kurs_sredni != ""))
                        {
                            // The mean rate uses a comma as decimal separator, so "4,2345" parses
                            // as 4.2345. Because parsing comes before the code check, a bad rate
                            // throws even for a position of another currency.
                            CultureInfo provider = CultureInfo.CreateSpecificCulture("pl-PL");
                            provider.NumberFormat.NumberDecimalSeparator = ",";
                            decimal wynik;
                            if (!decimal.TryParse(kurs_sredni, NumberStyles.Number, provider, out wynik))
                                throw new Exception("Error parsing rate: " + kurs_sredni);
                            // A non-matching code (compared ignoring case) leaves the inner loop,
                            // and the outer loop moves to the next pozycja.
                            if (String.Compare(kod_waluty, nbpCurName, true) != 0)
                                break;
                       
                            rate.Rate = wynik;

                            // The factor counts only if it was read before code and rate were both
                            // set. Example: a mean of "4,2345" with factor "100" gives 0.042345. A
                            // failed parse leaves przelicznikInt at 0, so if ThrowLMExceptionSoft
                            // returns, the division is skipped.
                            if (przelicznik != "")
                            {
                                int przelicznikInt = 1;
                                if (!int.TryParse(przelicznik, NumberStyles.Number, provider, out przelicznikInt))
                                    ExceptionHelper.ThrowLMExceptionSoft("Error parsing rate factor: " + przelicznik);
                                if (przelicznikInt != 0)
                                    rate.Rate = wynik / przelicznikInt;
                            }

                            return rate;
                        }
                        //</pozycja>
                    }
                }
            }
            // Reached when no pozycja carries the wanted code.
            return null;
        }

        /// <summary>
        /// With db.ERROR_DATE, every matching name of the year is returned with no fallback. With a
        /// real date, only the newest name dated on or before it is returned. Recursion stops when
        /// year + 1 &lt; date.Year, so at most the date's year and the one before are searched.
        /// </summary>
        private string[] FindNBPFileName(DateTime date, int year)
        {
            if (year + 1 < date.Year)
                return null;

            string url = UrlBaseDIR;
            // The running year's listing is "dir.txt"; other years use "dir" plus the four-digit
            // year plus ".txt".
            if (year == DateTime.Now.Year)
            {
                url += "dir.txt";
            }
            else
            {
                url += "dir" + year.ToString() + ".txt";
            }

            string latestFile = null;
            // MinValue means no table has been chosen yet. Names match "a", three digits, "z" and
            // six digits, which are read as yyMMdd.
            DateTime latestDate = DateTime.MinValue;
            //regular expression
            Regex reFileName = new Regex("a[0-9]{3}z(?<str>[0-9]{6})");
            //out array
            List<string> outArray = new List<string>();
            try
            {
                WebRequest req = WebRequest.Create(url);
                req.Timeout = RequestTimeout;

                using (WebResponse response = req.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            while (!sr.EndOfStream)
                            {
                                string sLine = sr.ReadLine();
                                Match mFile = reFileName.Match(sLine);
                                if (mFile != Match.Empty)
                                {
                                    // In list mode only the matched name is kept, while latestFile
                                    // holds the whole listing line.
                                    if (date == db.ERROR_DATE)
                                    {
                                        outArray.Add(mFile.Value);
                                    }
                                    else
                                    {
                                        DateTime dt = DateTime.ParseExact(mFile.Groups["str"].Value, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                                        if ((date >= dt) && (dt > latestDate))
                                        {
                                            latestDate = dt;
                                            latestFile = sLine;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (WebException we)
            {
                // A WebException is ignored only when both the requested date and today fall on
                // January 1–3. The method then continues as if the listing were empty and falls
                // back to the previous year. Any other WebException is rethrown with its stack
                // intact.
                bool sprawdzNastepnyRok = false;
                if ((date.Month == 1) && (date.Day < 4))
                {
                    //jeśli jest początek roku, to do 3 dnia roku kursy mogą być z poprzedniego roku dla tej daty
                    if ((DateTime.Now.Month == 1) && (DateTime.Now.Day < 4))
                    {
                        sprawdzNastepnyRok = true;
                        //wyjątek będzie wygenerowany, jeśli databaza wymaga przeliczania kursów z poprzedniego roku
                        //i w tym roku nie znajdzie jeszcze pliku z kursami walut (bo nie doszliśmy do koncia stycznia)
                        Trace.TraceWarning("Ignoruję wyjątek WebException podczas wyszukiwania URL na serwerze NBP: " + we.Message);
                    }
                }
                //EOF hack na problem z wyjątkiem na początku roku

                if (!sprawdzNastepnyRok)
                    throw;
            }

            if (date == db.ERROR_DATE)
            {
                return outArray.ToArray();
            }
            else
            {
                // That year's result is returned as is, which may be null.
                if (latestDate == System.DateTime.MinValue)
                {
                    //nie znaleziono nazwy pliku z obecnego roku, poszukaj ostatniego pliku dla poprzedniego roku
                    return FindNBPFileName(date, year - 1);
                }
            }
            return new string[] { latestFile };
        }

        /// <summary>
        /// Wyciąga wszystkie dostępne i niepobrane jeszcze kursy walut z pliku XML na serwerze NBP dla podanego roku.
        /// Jeśli kurs dla podanej daty istnieje już w bazie danych, to jest on pomijany.
        /// </summary>
        public CurrencyRate[] GetAllCurrencyRates(int srcCurrencyID, int dstCurrencyID, int year, out int omitted)
        {
            List<CurrencyRate> res = new List<CurrencyRate>();
            omitted = 0;
            // db.ERROR_DATE selects list mode, so every table name of the given year is returned.
            string[] dateFiles = FindNBPFileName(db.ERROR_DATE, year);
            foreach (string file in dateFiles)
            {
                // Names without a readable date skip the existence check and are always fetched;
                // omitted counts only dates already stored.
                DateTime dt = FileNameToDate(file);
                if (dt != db.ERROR_DATE)
                {
                    if (CurrencyDAO.Instance.ExistsCurrencyRate(srcCurrencyID, dstCurrencyID, dt))
                    {
                        omitted++;
                        continue;
                    }
                }
                
                CurrencyRate cr = GetCurrencyRateFromNbpFile(file, srcCurrencyID, dstCurrencyID);
                if (cr != null)
                    res.Add(cr);
            }
            return res.ToArray();
        }

        /// <summary>
        /// Returns db.ERROR_DATE when no name matches; ParseExact throws if the six digits are not
        /// a valid yyMMdd date.
        /// </summary>
        private DateTime FileNameToDate(string file)
        {
            Regex reFileName = new Regex("a[0-9]{3}z(?<str>[0-9]{6})");
            Match mFile = reFileName.Match(file);
            if (mFile != Match.Empty)
            {
                return DateTime.ParseExact(mFile.Groups["str"].Value, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }
            return db.ERROR_DATE;
        }
    }
}
