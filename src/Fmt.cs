/*
 * Converts between decimal-place counts and .NET numeric format strings, builds "N" formats from
 * precisions held in Ustawienia, and writes numbers and dates as text for SQL or for display with
 * a comma decimal separator. IleMiejscPoPrzecinkuMaFormatowanie and JakiFormatDlaMiejscPoPrzecinku
 * map in opposite directions, with "*" standing for the "0.#######" pattern, so "N4" becomes "4"
 * and back again. The number-to-text methods build their own NumberFormatInfo, so their output
 * does not depend on the thread culture, while Qty and Price use "N" formats that do.
 */
using System;

namespace magazyn
{
    /**
	 * Może to utrudniać pisania, ale w dluższej perspektywie powinno pomóc.
	 */
    public static class Fmt
    {
        /// <summary>
        /// Podaje ile miejsc po przecinku ma format w prliczeniu do podanego Stringa
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string IleMiejscPoPrzecinkuMaFormatowanie(string format)
        {
            // Stays 2 when the format does not start with 'N' or its digits fail to parse, so "N"
            // alone or "C3" both give "2"; a null format throws on Length.
            int miejsca = 2;

            if (format.Length > 0)
            {
                if (format[0] == 'N')
                {
                    try
                    {
                        // Everything after the 'N' must parse as an integer: "N4" gives 4, while
                        // "N4x" throws, is swallowed and leaves 2.
                        miejsca = int.Parse(format.Substring(1, format.Length - 1));
                    }
                    catch { }
                }
            }

            // The fixed pattern maps to "*" rather than to a count, which the reverse mapping
            // turns back into the same pattern.
            if (format == "0.#######")
                return "*";

            return miejsca.ToString();
        }

        /// <summary>
        /// Podaje format dla podanej liczby miejsc
        /// </summary>
        /// <param name="miejsca"></param>
        /// <returns></returns>
        public static string JakiFormatDlaMiejscPoPrzecinku(string miejsca)
        {
            // Any input that does not parse as an integer, "*" included, ends as this pattern; "3"
            // gives "N3".
            string result = "0.#######"; // dla * - cyfry wstawiane zgodnie z ustawieniami populacji

            if (miejsca == "*")
                result = "0.#######";

            try
            {

                int miejsc = int.Parse(miejsca);

                result = "N" + miejsc.ToString();
            }
            catch { }

            return result;
        }

        public static string FormatCurrencyRate()
        {
            return "N" + Ustawienia.CurrencyRatePrecision.ToString();
        }

        public static string FormatCeny()
        {
            return "N"+Ustawienia.MiejscaCeny.ToString();
        }

        public static string FormatInvoice()
        {
            return "N" + Ustawienia.InvoicePrecision.ToString();
        }

        public static string FormatIlosci()
        {
            return "N" + Ustawienia.MiejscaIlosci.ToString();
        }

        public static string DedicatedFieldFormat()
        {
            return "N" + Ustawienia.DedicatedFieldPrec.ToString();
        }
        
        public static string FormatWartosci()
        {
            return "N" + Ustawienia.MiejscaSumy.ToString();
        }

        public static string FormatPolDedykowanych()
        {
            return "0.#######";
        }

        public static string ToSQLString(decimal liczba)
        {
            // A new NumberFormatInfo holds culture-independent settings with "." as the decimal
            // separator, so 1234.5m gives "1234.5" under any thread culture.
            System.Globalization.NumberFormatInfo kulturowo = new System.Globalization.NumberFormatInfo();
            kulturowo.NumberGroupSeparator = "";
            return liczba.ToString(kulturowo);     // aby bazodanowo bylo
        }
        public static string ToSQLString(double liczba)
        {
            System.Globalization.NumberFormatInfo kulturowo = new System.Globalization.NumberFormatInfo();
            kulturowo.NumberGroupSeparator = "";
            return liczba.ToString(kulturowo);     // aby bazodanowo bylo
        }
        public static string ToSQLString(long liczba)
        {
            System.Globalization.NumberFormatInfo kulturowo = new System.Globalization.NumberFormatInfo();
            kulturowo.NumberGroupSeparator = "";
            return liczba.ToString(kulturowo);     // aby bazodanowo bylo
        }

        public static string ToSQLString(DateTime d)
        {
            // Only hour and minute are checked, so a value at 00:00 with nonzero seconds is still
            // written as a date alone, and seconds are never written.
            if (d.Hour == 0 && d.Minute == 0)
                return d.ToString("yyy-MM-dd");
            else
                return d.ToString("yyy-MM-dd HH:mm");
        }

        public static string ToString(decimal liczba)
        {
            // Uses the same culture-independent settings as ToSQLString but with a comma
            // separator, so 1234.5m gives "1234,5".
            System.Globalization.NumberFormatInfo kulturowo = new System.Globalization.NumberFormatInfo();
            kulturowo.NumberGroupSeparator = "";
            kulturowo.NumberDecimalSeparator = ",";
            return liczba.ToString(kulturowo);
        }
        public static string ToString(double liczba)
        {
            System.Globalization.NumberFormatInfo kulturowo = new System.Globalization.NumberFormatInfo();
            kulturowo.NumberGroupSeparator = "";
            kulturowo.NumberDecimalSeparator = ",";
            return liczba.ToString(kulturowo);
        }
        public static string ToString(long liczba)
        {
            System.Globalization.NumberFormatInfo kulturowo = new System.Globalization.NumberFormatInfo();
            kulturowo.NumberGroupSeparator = "";
            kulturowo.NumberDecimalSeparator = ",";
            return liczba.ToString(kulturowo);
        }

        public static decimal InvoiceRound(decimal dec)
        {
            // With precision 2, 2.345 gives 2.35 and -2.345 gives -2.35, where banker's rounding
            // would give 2.34.
            return Math.Round(dec, Ustawienia.InvoicePrecision, MidpointRounding.AwayFromZero);
        }

        public static string Qty(decimal dec)
        {
            return dec.ToString(FormatIlosci());
        }

        public static string Price(decimal dec)
        {
            return dec.ToString(FormatCeny());
        }
    }
}
