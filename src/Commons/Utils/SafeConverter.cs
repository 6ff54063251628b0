/*
 * Converts loosely typed values, such as database fields, into plain types: null and DBNull become
 * defaults, and values that cannot be converted throw InvalidCastException.
 */
using System;

namespace magazyn.Commons.Utils
{
    public static class SafeConverter
    {
        public static decimal ToDec(object obj)
        {
            if (obj == null || obj is DBNull)
                return 0;
            if (obj is decimal)
                return (decimal)obj;
            if (obj is string)
            {
                decimal result;
                // Parsing uses the current culture; a string that fails to parse goes on to
                // Converter.AnyNumberTo before the cast error.
                if (decimal.TryParse((string)obj, out result))
                    return result;
            }

            try
            {
                return magazyn.Commons.Utils.Converter.AnyNumberTo<decimal>(obj);
            }
            catch { }

            throw new InvalidCastException("Cannot convert " + obj.GetType() + " to decimal");
        }

        public static int ToInt(object obj)
        {
            if (obj == null || obj is DBNull)
                return 0;
            // Only a boxed int is accepted; a boxed long or short, or a numeric string, throws
            // even if the value fits.
            if (obj is int)
                return (int)obj;

            throw new InvalidCastException("Cannot convert " + obj.GetType() + " to int");
        }

        public static long ToLong(object obj)
        {
            if (obj == null || obj is DBNull)
                return 0;
            if (obj is int)
                return (int)obj;
            if (obj is long)
                return (long)obj;

            throw new InvalidCastException("Cannot convert " + obj.GetType() + " to long");
        }

        public static string ToString(object obj)
        {
            if (obj == null || obj is DBNull)
                return string.Empty;
            if (obj is string)
                return (string)obj;

            return obj.ToString();
        }

        public static bool ToBool(object obj)
        {
            // Never throws: only a boxed true gives true, so the string "true" or the number 1
            // gives false.
            return obj is bool && (bool)obj;
        }

        public static T EnumValueFromName<T>(string name, string errorMsg)
        {
            try
            {
                // Matching ignores case; any failure, including an unknown or null name, is
                // rethrown with errorMsg and the original exception as inner.
                object result = Enum.Parse(typeof(T), name, true);
                return (T)result;
            }
            catch (Exception exc)
            {
                throw new Exception(errorMsg, exc);
            }
        }
    }
}
