using System;

namespace magazyn.Logika.Helpers
{
    public class TypeHelper
    {
        /// <summary>
        /// Anything that is not a DateTime, including null or DBNull, becomes the current time.
        /// </summary>
        public static DateTime ToDateTime(object val)
        {
            if (val is DateTime)
                return (DateTime)val;
            return DateTime.Now;
        }

        public static DateTime ToDateTime(object val, DateTime defaultValue)
        {
            if (val is DateTime)
                return (DateTime)val;
            return defaultValue;
        }

        public static string ToString(object val)
        {
            if (val is string)
                return (string)val;
            return "";
        }

        /// <summary>
        /// Formatuje liczbę decimal do formatu string.
        /// Jeśli liczba jest całkowita lub da się ją sformatować z użyciem liczby miejsc po przecinku, to zwraca ją w natywnej postaci:
        /// Np. InteliFormat(1.0, 2) -> zwróci 1.00
        /// Np. InteliFormat(1.0002, 3) -> zwróci 1.0002
        /// </summary>
        public static string InteliFormat(decimal dec, int prec)
        {
            if (dec == Math.Round(dec, prec))
                return dec.ToString("N" + prec.ToString());
            string sNormal = dec.ToString();
            // Whole numbers keep their zeros, so "10" is not cut to "1".
            if (dec != Math.Round(dec))
                sNormal = sNormal.TrimEnd('0');
            return sNormal;
        }
    }
}
