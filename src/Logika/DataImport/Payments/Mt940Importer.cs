/*
 * Reads an MT940 bank statement as text and raises BankOperationReadEvent with one BankTransaction
 * per :61: line. A first pass looks for a statement marker in a :20: line and, after it, finds the
 * separator character used in :86: detail lines; the sub-field regex is then built from that
 * separator. A second pass tracks the currency from the latest :60F: line and parses each :61:
 * line into dates, sign, amount and operation code. It then reads the :86: block that follows,
 * whose numbered sub-fields fill Details, ContractorName and Iban. Format errors are thrown as
 * Mt940FormatException and stop the import.
 */
using magazyn.Logika.DataImport.Payments.Exceptions;
using magazyn.Logika.DataImport.Payments.Model;
using magazyn.Logika.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using System.Globalization;
using System.IO;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DataImport.Payments
{
    class Mt940Importer : IPaymentImporter
    {
        #region Public member
        /// <summary>
        /// Tags that open a transaction line, its detail lines and the opening balance line.
        /// </summary>
        internal const string Mt940Transaction = ":61:";
        internal const string Mt940TransactionDescription = ":86:";
        internal const string Mt940Header = ":60F:";

        /// <summary>
        /// Default separator; validation replaces it when it finds a detail header, and the value
        /// stays on the instance between imports.
        /// </summary>
        string m_separator = "~";
        /// <summary>
        /// The Polish culture makes the comma the decimal separator when amounts are parsed.
        /// </summary>
        CultureInfo m_cultureInfo = null;
        Regex m_regTransactionDetails, m_regAmount, m_regField, m_regRate;
        Regex m_regDescSubFields;

        internal Mt940Importer()
        {
            m_cultureInfo = CultureInfo.CreateSpecificCulture("pl-PL");
            
            // Requires digits, a comma or a dot, and at least one digit after it at the start of
            // the text; "1024,99" matches and "1024" alone does not.
            m_regAmount = new Regex(@"^(?<amount>[0-9]+(,|\.)[0-9]+)");
            m_regField = new Regex(@"(?<field>:[0-9]{2}:)");
            m_regRate = new Regex(@"KURS (?<rate>[0-9]+,[0-9]+)");
            // Matches the start of a detail line: ":86:", one digit or capital letter, two digits,
            // then one of ~, < or ^, which is captured as the separator; for example, ":86:020~00"
            // gives "~".
            m_regTransactionDetails = new Regex(@"^" + Mt940TransactionDescription + "[0-9A-Z]{1}[0-9]{2}(?<separator>(~|<|\\^))");
        }

        /// <summary>
        /// Trigger on single transaction parsed from mt940 file.
        /// </summary>
        public event EventHandler<BankTransaction> BankOperationReadEvent;

        public event EventHandler<KeyValuePair<int, Exception>> RowReadEventError;


        #endregion

        #region Types of mt940 records
        /*
        mt940 header format  ":60F:F180918PLN000000000691,15"
        record      ::= transaction '\r' transaction-details '\r'
        transaction ::= started-with ":61:" followed-by ':'*
        started-with::= (a string including the "separator" character two times);
        followed-by ::= any-single-character*;

        transaction-details-format ":86:<D><NNN><separator><transaction-details-content>" //x{D}1,x{NNN}3, where x in {0...9}
        */

        private bool ValidateTypeAndExtractSeparator(string file)
        {

            // Matches ":20:" followed by six digits.
            Regex regDataVersion = new Regex(@"^:20:[0-9]{6}");
            bool isStatement = false;
            //check type
            using (StreamReader r = new StreamReader(@file, Encoding.GetEncoding("ibm852")))
            {
                string line = r.ReadLine();

                while (line != null)
                {
                    // Once a marker has been seen, later lines are only checked for a detail
                    // header, and the first match ends the scan with true.
                    if (isStatement)
                    {
                        var m = m_regTransactionDetails.Match(line);
                        if (m != Match.Empty)
                        {
                            m_separator = m.Groups["separator"].Value;
                            return true;
                        }

                        line = r.ReadLine();
                        continue;
                    }


                    // Three kinds of :20: line mark a statement: one that starts with ":20:MT940",
                    // one that is exactly ":20:1", and ":20:" followed by six digits.
                    if (line.StartsWith(":20:MT940"))
                    {
                        isStatement = true;
                    }
                    //271 ING
                    if (line == ":20:1")
                    {
                        isStatement = true;
                    }

                    //ING
                    if (regDataVersion.IsMatch(line))
                    {
                        isStatement = true;
                    }

                    line = r.ReadLine();
                }
            }
            // At end of file this returns whether a marker was found; a marker with no matching
            // detail line still returns true and leaves the separator from before.
            return isStatement;
        }
        #endregion
        #region Import

        /// <summary>
        /// Import data from mt940 file and fire BankOperationReadEvent for each bank transaction imported from file and follows the Listener pattern.
        /// </summary>
        /// <param name="file">The file to be imported</param>
        public void DoImport(string file)
        {
            DoImport(file, "ibm852");
        }

        public void DoImport(string file, string codepage)
        {            //validate file format if transactions
            // Validation always reads the file as IBM 852, whatever codepage is passed.
            if (!ValidateTypeAndExtractSeparator(file))
            {
                Error("Wrong file format - no MT940");
            }

            // Built on each import because it depends on the separator found during validation;
            // with "~", the text "~20Payment~32Name" gives the matches "~20Payment" and "~32Name".
            m_regDescSubFields = new Regex(@"" + Separator + "(?<field>[0-9]{2})[^" + Separator + ":]*");
            //create reader and loop over records in file
            using (StreamReader r = new StreamReader(@file, Encoding.GetEncoding(codepage), true))
            {
                string currency = null;
                string line = r.ReadLine();

                while (line != null)
                {
                    //extract currency
                    //hearder format :60F:F100927PLN00000001431,81
                    if (line.StartsWith(Mt940Header) && line.Length >= 15)
                    {
                        // Takes the three characters after ":60F:", the one-letter mark and the
                        // six-digit date; ":60F:F180918PLN000000000691,15" gives "PLN".
                        // Transactions read before any such line get a null currency.
                        currency = line.Substring(12, 3);
                    }

                    #region Transaction
                    if (line.StartsWith(Mt940Transaction))
                    {

                        BankTransaction tr = ParseTransacion(line);
                        tr.Currency = currency;
                        //skip zero transactions :S
                        if (tr.Amount == 0)
                        {
                            line = r.ReadLine();
                            continue;
                        }

                        line = r.ReadLine();
                        //with ing :94: line i.e. :94:030102042525484 is added (empty fisrt as I understand)

                        if (!line.StartsWith(Mt940TransactionDescription))
                        {
                            line = r.ReadLine();
                        }

                        if (!line.StartsWith(Mt940TransactionDescription))
                        {
                            Error("Wrong file format. Expecting transaction details. Found: " + line);
                        }




                        // ParseTransacionDetails leaves line on the first line it did not consume.
                        ParseTransacionDetails(ref line, r, tr);
                        FireBankOperationEvent(tr); //COMMIT
                        // If the detail block ended at the next :61: line, that line is kept so
                        // the loop parses it; any other leftover line, including a :60F: line, is
                        // skipped.
                        if (!line.StartsWith(Mt940Transaction))
                        {
                            line = r.ReadLine();
                        }

                    }
                    #endregion
                    else
                    {
                        line = r.ReadLine();
                    }
                }//while
            }//using
        }

        #endregion

        /// <summary>
        /// parses 
        /// :61:0906121206DN7100,00NMSCS
        /// :61:1209292929CR1024,99S539
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        protected BankTransaction ParseTransacion(string line)
        {
            BankTransaction tr = new BankTransaction();
            int inx = line.IndexOf(Mt940Transaction);
            inx += Mt940Transaction.Length;
            int year = 0;
            // The six characters after the tag are the value date in yyMMdd form, e.g. "090612"
            // gives 2009-06-12.
            tr.CurrencyDate = ExtractDate(line, ref inx);
            year = tr.CurrencyDate.Year;
            // The booking date takes its year from the value date, moved by one year when the two
            // dates fall on opposite sides of a year end.
            DateTime bookDate = ExtractShortDate(line, ref inx, year);
            // For example, a value date of 2012-12-31 with booking "0102" first gives 2012-01-02,
            // which is 364 days earlier, so the booking date becomes 2013-01-02.
            if ((bookDate - tr.CurrencyDate).TotalDays > 180)
            {
                bookDate = bookDate.AddYears(-1);
            }
            else if ((tr.CurrencyDate - bookDate).TotalDays > 180)
            {
                bookDate = bookDate.AddYears(1);
            }
            tr.BookDate = bookDate;
            // The sign letter comes next; ExtractSign also handles the reversal forms "RC" and
            // "RD".
            tr.Sign = ExtractSign(line, ref inx);
            //find first number
            while (!Char.IsNumber(line[inx]))
            {
                inx++;
            }

            tr.Amount = ExtractAmount(line, ref inx);
            //operation code, i.e. NMSC
            tr.OperationCode = line.Substring(inx, 4);

            return tr;
        }

        protected void ParseTransacionDetails(ref string line, StreamReader reader, BankTransaction tr)
        {
            // If the current line is not a detail header, the next line is used instead.
            if (!m_regTransactionDetails.IsMatch(line))
            {//no "transaction" header line

                line = reader.ReadLine();
            }
            if (!line.StartsWith(Mt940TransactionDescription))
            {
                Error("Wrong line format - expected :86:, found:" + line);

            }

            int inx = line.IndexOf(Mt940TransactionDescription);
            inx += Mt940TransactionDescription.Length;
            // Skips the three-character code after ":86:", so parsing starts at the separator;
            // ":86:020~00" gives "~00".
            inx += 3;
            // The result for the first line is ignored, so continuation lines are always read
            // after it.
            ParseDetailsLine(line.Substring(inx), tr);

            line = reader.ReadLine();

            // Continuation lines are read until one gives no sub-fields or hits field 38 or
            // higher; that line stays in line for the caller.
            while (ParseDetailsLine(line, tr))
            {
                line = reader.ReadLine();
            }

        }

        protected bool ParseDetailsLine(string line, BankTransaction tr)
        {
            //funny because can't break on "wrong fields" as fields order is not always respected
            var matches = m_regDescSubFields.Matches(line);
            // A line with no separator followed by two digits, such as the next ":61:" line, ends
            // the block.
            if (matches.Count == 0)
            {
                return false;
            }

            foreach (Match m in matches)
            {
                string strFieldNumb = m.Groups["field"].Value;
                // m.Value starts with the one-character separator and two digits, which
                // Substring(3) removes.
                string val = m.Value.Substring(3);//skip separator and 2 field numbers

                // Values that Str.IsEmpty treats as empty are skipped before the field number is
                // checked, so they cannot end the block.
                if (Str.IsEmpty(val))
                {
                    continue;
                }

                int iFieldNumb = 0;
                if (!int.TryParse(strFieldNumb, out iFieldNumb))
                {
                    Error("Wrong subfield value: " + strFieldNumb);
                }

                // A false result ends this line at once; later fields on the same line are not
                // read, and the caller stops reading lines.
                if (!ParseSubField(iFieldNumb, val, tr))
                {
                    return false;
                }
            }
            return true;
        }

        protected bool ParseSubField(int iField, string val, BankTransaction tr)
        {
            if (!Str.IsEmpty(val))
            {
                // Fields 20 to 23 are joined into Details, and 32 and 33 into ContractorName, with
                // no separator and in the order they appear; field 38 replaces Iban, and other
                // numbers are ignored.
                switch (iField)
                {
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                        tr.Details += val;
                        break;

                    case 32:
                    case 33:
                        tr.ContractorName += val;
                        break;

                    case 38:
                        tr.Iban = val;
                        break;
                }
            }

            // Any field number of 38 or above ends the detail block, even if lower-numbered fields
            // follow it.
            if (iField >= 38)
            {//no more interesting subfileds 
                return false;
            }

            return true;
        }

        /// <summary>
        /// With no subscriber, the parsed transaction is dropped.
        /// </summary>
        private void FireBankOperationEvent(BankTransaction tr)
        {
            if (BankOperationReadEvent != null)
            {
                BankOperationReadEvent(this, tr);
            }
        }
        #region Separator property
        protected string Separator
        {
            get
            {
                // Only "^" is escaped, because it has a meaning in a regular expression where the
                // separator is placed; "~" and "<" are used as they are.
                if (m_separator.IndexOfAny(new char[] { '^' }) != -1)
                {
                    return "\\" + m_separator;
                }
                return m_separator;
            }
        }
        #endregion
        #region Error handling
        private void Error()
        {
            throw new Mt940FormatException();
        }

        /// <summary>
        /// Always throws, so a call to it ends the caller, and statements after such a call, like
        /// the return 0 in ExtractSign, are not reached.
        /// </summary>
        private void Error(string msg)
        {
            throw new Mt940FormatException(msg);
        }
        #endregion
        #region miscellaneus
        /// <summary>
        /// Max shifts index inx -> starts with 500626..
        /// </summary>
        /// <param name="line"></param>
        /// <param name="inx"></param>
        /// <returns></returns>
        protected DateTime ExtractDate(string line, ref int inx)
        {
            DateTime dt = default(DateTime);
            // With a null provider the current culture is used, and the calendar's two-digit-year
            // rule chooses the century.
            if (!DateTime.TryParseExact(line.Substring(inx, 6), "yyMMdd", null, DateTimeStyles.None, out dt))
            {
                Error("Wrong currency date format: " + line);
            }
            inx = inx + 6;   // max shifts index inx -> starts with 500626..
            return dt;
        }

        protected DateTime ExtractShortDate(string line, ref int inx, int year)
        {
            // Reads month then day, so "1206" gives December 6; non-digits raise a format error,
            // and parsed values out of range, such as "1332", make the DateTime constructor throw.
            string sMonth = line.Substring(inx, 2);
            string sDay = line.Substring(inx + 2, 2);

            int month = 0;
            int day = 0;
            if (!int.TryParse(sDay, out day) || !int.TryParse(sMonth, out month))
            {
                Error("Wrong short date format: " + line);
            }
            inx = inx + 4;
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// "C" gives 1 and "D" gives -1; "R" reverses the letter after it, so "RC" gives -1 and
        /// "RD" gives 1, and any other letter is a format error.
        /// </summary>
        protected int ExtractSign(string line, ref int inx)
        {
            string sign = line.Substring(inx, 1);
            inx = inx + 1;
            if (sign.Equals("C"))
            {
                return 1;
            }
            else if (sign.Equals("D"))
            {
                return -1;
            }
            else if (sign.Equals("R"))
            {
                return -ExtractSign(line, ref inx);
            }

            Error("Wrong sign: " + line);
            return 0;
        }

        protected decimal ExtractAmount(string line, ref int inx)
        {
            // Matched against the rest of the line from inx; "7100,00NMSCS" gives "7100,00".
            Match m = m_regAmount.Match(line.Substring(inx));
            if (m == Match.Empty)
            {
                Error("Wrong amount format: " + line);
            }

            string strAmount = m.Groups["amount"].Value;

            decimal dAmount = 0;
            // Dots are turned into commas so that both "1024.99" and "1024,99" parse under pl-PL;
            // AllowDecimalPoint alone rejects signs and group separators.
            if (!Decimal.TryParse(strAmount.Replace(".", ","), NumberStyles.AllowDecimalPoint,
                m_cultureInfo, out dAmount))
            {
                Error("Error parsing transaction amount: " + line);
            }

            // Advances by the length of the matched text, e.g. 7 for "7100,00", which leaves inx
            // on the operation code.
            inx = inx + strAmount.Length;
            return dAmount;
        }
        #endregion
    }
}
