/*
 * Converts between numeric types and parses decimals written with either a dot or a Polish comma.
 * The pl-PL culture is built once in the static constructor and shared by every ToDec call;
 * ToIntExc reports its failure through Str.Fmt.
 */
using magazyn.Logika.Exceptions;
using System;
using System.Diagnostics;
using System.Globalization;

namespace magazyn.Commons.Utils
{
    public class Converter
    {
        static CultureInfo m_polishCulture;
        static Converter()
        {
            m_polishCulture = CultureInfo.CreateSpecificCulture("pl-PL");
        }

        /// <summary>
        /// A boxed number can only be unboxed to its exact type, so each branch first unboxes to
        /// the runtime type and then lets Convert.ChangeType convert it; the first matching branch
        /// wins. Convert rounds to nearest with ties to even, so a boxed 2.5m asked for as int
        /// gives 2, and an out-of-range value throws OverflowException.
        /// </summary>
        public static T AnyNumberTo<T>(object value)
        {
            if(value is T)
                return (T)value;
            if(value is decimal)
                return (T)Convert.ChangeType((decimal)value, typeof(T));
            if(value is float)
                return (T)Convert.ChangeType((float)value, typeof(T));
            if(value is double)
                return (T)Convert.ChangeType((double)value, typeof(T));
            if(value is short)
                return (T)Convert.ChangeType((short)value, typeof(T));
            if(value is char)
                return (T)Convert.ChangeType((char)value, typeof(T));
            if(value is ulong)
                return (T)Convert.ChangeType((ulong)value, typeof(T));
            if(value is long)
                return (T)Convert.ChangeType((long)value, typeof(T));
            if(value is uint)
                return (T)Convert.ChangeType((uint)value, typeof(T));
            if(value is int)
                return (T)Convert.ChangeType((int)value, typeof(T));
            if(value is ushort)
                return (T)Convert.ChangeType((ushort)value, typeof(T));
            if(value is byte)
                return (T)Convert.ChangeType((byte)value, typeof(T));
            if(value is sbyte)
                return (T)Convert.ChangeType((sbyte)value, typeof(T));
            throw new Exception("Unsupported convertion [" + value.GetType() + "] -> " + typeof(T));
        }

        public static int ToIntExc(decimal dec)
        {
            // Floor and ceiling differ only when there is a fractional part: 3.0 passes, while 3.5
            // gives floor 3 and ceiling 4 and throws.
            if (Math.Floor(dec) != Math.Ceiling(dec))
                throw new Exception(Str.Fmt("Conversion exception. Cannot convert @1 to int.", dec));

            // A whole value outside the int range still throws OverflowException here.
            return (int)dec;
        }
        /// <summary>
        /// A comma without any dot is read as a Polish decimal comma; otherwise the current culture
        /// is tried first and on failure a dot is read invariantly, so "1,5" gives 1.5.
        /// </summary>
        public static bool ToDec(string str, out decimal val)
        {
            val = 0;
            // TryParse resets val to 0 on failure, so a failed first attempt leaves nothing
            // behind. Under a culture where the dot is neither a decimal nor a group separator,
            // "1.5" fails here and is then parsed invariantly below.
            if (!(str.Contains(",") && !str.Contains(".")) && decimal.TryParse(str, out val))
            {
                Trace.TraceInformation("Parsed 1");
                return true;
            }
            bool dotFound = str.Contains(".");
            if (str.Contains(",") && !dotFound)
            {
                Trace.TraceInformation("Parsed 2");
                return decimal.TryParse(str, NumberStyles.Number, m_polishCulture, out val);
            }
            else
            {
                Trace.TraceInformation("Parsed 3");
                return decimal.TryParse(str, NumberStyles.Number, CultureInfo.InvariantCulture, out val);
            }
        }
    }
}
