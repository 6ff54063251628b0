/*
 * Turns a CSV bank statement into BankTransaction objects, one per table row, and reports each one
 * through BankOperationReadEvent. XLSToDataTableImporter loads the file into a DataTable. Each row
 * is then read by fixed column headers: ParseAmount splits the amount text into a signed number
 * and a currency code, ExtractDate reads the dates and ExtractString reads the text fields. When a
 * row fails, the error is traced and passed to RowReadEventError with the row's 1-based position,
 * and the loop goes on with the next row.
 */
using magazyn.Logika.DataImport.Payments.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace magazyn.Logika.DataImport.Payments
{
    class BnpCsvImporter : IPaymentImporter
    {
        #region IPaymentImporter member

        public event EventHandler<BankTransaction> BankOperationReadEvent;

        public event EventHandler<KeyValuePair<int, Exception>> RowReadEventError;

        public void DoImport(string file)
        {
            // Only forwards: a file without a byte order mark is read as UTF-8.
            DoImport(file, "utf-8");
        }

        /// <summary>
        /// codepage is any name Encoding.GetEncoding accepts; an unknown name makes GetEncoding
        /// throw before any row is read.
        /// </summary>
        public void DoImport(string file, string codepage)
        {
            XLSToDataTableImporter i = new XLSToDataTableImporter(file, XLSImportTypes.CSV, Encoding.GetEncoding(codepage));
            DataTable t = i.DoImport();

            // Counts DataTable rows from 1, so the number sent with an error is the row's position
            // in the table.
            Int32 lineNumber = 0;
            foreach (DataRow r in t.Rows)
            {
                lineNumber++;
                try
                {
                    BankTransaction tr = new BankTransaction();

                    string strAmount = ExtractString(r, "Kwota pozycji");
                    decimal amount;
                    string curr;
                    ParseAmount(strAmount, out amount, out curr);
                    tr.Currency = curr;
                    // The amount is stored without its sign and the sign is kept apart; for
                    // example, a parsed -7000 gives Amount 7000 and Sign -1, and a parsed 0 gives
                    // Sign 0.
                    tr.Amount = Math.Abs(amount);
                    tr.Sign = Math.Sign(amount);

                    tr.BookDate = ExtractDate(r, "Data księgowania");
                    tr.CurrencyDate = ExtractDate(r, "Data operacji");

                    tr.Details = ExtractString(r, "Tytuł przelewu - niestrukturalny");
                    tr.ContractorName = ExtractString(r, "Nazwa zleceniodawcy");
                    tr.Iban = ExtractString(r, "Rachunek kontrahenta");

                    // The event is raised inside the try, so an exception thrown by a handler is
                    // also reported as an error for this row.
                    BankOperationReadEvent(this, tr);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceWarning("Błąd podczas parsowania CSV BNP: " + ex.Message);
                    RowReadEventError(this, new KeyValuePair<int, Exception>(lineNumber, ex));
                }
            }
        }

        /// <summary>
        /// Parse sting format:
        /// -7000,00 PLN or 17689,92 EUR
        /// </summary>
        /// <param name="strAmount"></param>
        /// <param name="amount"></param>
        /// <param name="curr"></param>
        private void ParseAmount(string strAmount, out decimal amount, out string curr)
        {
            // Takes the first match of an optional minus, digits with commas or dots, one
            // whitespace character and three letters; any text around the match is ignored.
            Regex reg = new Regex(@"(?<amount>\-{0,1}[0-9,.]+)\s(?<curr>[A-Za-z]{3})");
            Match m = reg.Match(strAmount);
            if (m == Match.Empty)
            {
                throw new Exception("Wrong amount field: " + strAmount);
            }

            // The parse uses the current culture's separators, so whether a comma counts as the
            // decimal or the group separator depends on the machine's culture.
            if (!Decimal.TryParse(m.Groups["amount"].Value, out amount))
            {
                throw new Exception("Wrong amount decimal part format: " + m.Groups["amount"].Value);
            }

            curr = m.Groups["curr"].Value;
        }

        private string ExtractString(DataRow row, string name)
        {
            if (row.Table.Columns.Contains(name))
            {
                // A missing column throws, but a DBNull value becomes an empty string through
                // ToString.
                return row[name]?.ToString() ?? "";
            }
            else
            {
                throw new Exception("Brak kolumny " + name);
            }
        }
        private DateTime ExtractDate(DataRow row, string name)
        {
            if (!row.Table.Columns.Contains(name))
            {
                throw new Exception("Brak kolumny " + name);
            }
            else
            {
                var d = row[name];
                // Accepts a value already typed as DateTime, or a string parsed with the current
                // culture; any other value, DBNull included, throws.
                if (d is DateTime dt)
                {
                    return dt;
                }
                else
                {
                    string s = row[name] as string;
                    if (s != null)
                    {
                        return DateTime.Parse(s);
                    }
                    else
                    {
                        throw new Exception("Brak daty w kolumnie " + name);
                    }
                }
            }
        }

        #endregion
    }
}
