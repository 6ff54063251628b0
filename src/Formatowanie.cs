/*
 * Converts numeric format strings to a count of decimal places and back, and builds "N" format
 * strings from the place counts held in Ustawienia. IleMiejscPoPrzecinkuMaFormatowanie and
 * JakiFormatDlaMiejscPoPrzecinku undo each other for the values they recognise: "N3" maps to "3"
 * and back, and "0.#######" maps to "*" and back. The ToSQLString overloads write numbers with a
 * "." decimal mark, the ToString overloads use ",", and neither groups digits.
 */
using System;
using System.Globalization;

namespace magazyn
{
    public static class Formatowanie
    {
        /// <summary>
        /// Starts from 2 and changes it only when the format is "N" followed by an integer, so "N4"
        /// yields "4", while "N", "Nx" or "C2" keep the default and yield "2".
        /// </summary>
        public static string IleMiejscPoPrzecinkuMaFormatowanie(string format)
        {
            int miejsca = 2;
            if (format.Length > 0)
            {
                if (format[0] == 'N')
                {
                    try
                    {
                        miejsca = int.Parse(format.Substring(1, format.Length - 1));
                    }
                    catch { }
                }
            }
            // The open-ended pattern has no fixed place count, so it is reported as "*", which
            // JakiFormatDlaMiejscPoPrzecinku turns back into the same pattern.
            if (format == "0.#######") return "*";
            return miejsca.ToString();
        }
        public static string JakiFormatDlaMiejscPoPrzecinku(string miejsca)
        {
            string format = "0.#######";
            if (miejsca == "*") format="0.#######";
            // Text that is not an integer, "*" included, fails the parse and keeps the open-ended
            // pattern, while "3" becomes "N3".
            try
            {
                int miejsca_ = int.Parse(miejsca);
                format = "N" + miejsca_.ToString();
            }
            catch
            {
            }
            return format;
        }
        public static string FormatCeny()
        {
            return "N"+Ustawienia.MiejscaCeny.ToString();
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
            // A freshly built NumberFormatInfo carries culture-independent symbols, so the decimal
            // mark is "." whatever the machine's culture.
            return liczba.ToString(new NumberFormatInfo() { 
                NumberGroupSeparator = "" });
        }
        public static string ToSQLString(double liczba)
        {
            return liczba.ToString(new NumberFormatInfo()
            {
                NumberGroupSeparator = ""
            });
        }
        public static string ToSQLString(long liczba)
        {
            return liczba.ToString(new NumberFormatInfo()
            {
                NumberGroupSeparator = ""
            });
        }
        public static string ToSQLString(DateTime d)
        {
            // Only the hour and minute are checked: 00:00 writes the date alone, and any other
            // time adds HH:mm, so 14:30:45 is written as 14:30.
            if (d.Hour == 0 && d.Minute == 0)
                return d.ToString("yyy-MM-dd");
            return d.ToString("yyy-MM-dd HH:mm");
        }
        public static string ToString(decimal liczba)
        {
            return liczba.ToString(new NumberFormatInfo()
            {
                NumberGroupSeparator = "",
                NumberDecimalSeparator = ","
            });
        }
        public static string ToString(double liczba)
        {
            return liczba.ToString(new NumberFormatInfo()
            {
                NumberGroupSeparator = "",
                NumberDecimalSeparator = ","
            });
        }
        public static string ToString(long liczba)
        {
            return liczba.ToString(new NumberFormatInfo()
            {
                NumberGroupSeparator = "",
                NumberDecimalSeparator = ","
            });
        }
    }
}
