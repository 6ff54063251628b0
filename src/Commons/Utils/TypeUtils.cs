/*
 * Helpers keyed on System.Type: classifying a type as floating, numeric, date or string, checking
 * or parsing text into a given type, and giving a type's empty value. Also covers int parsing with
 * a default and tests on the Trilean values True and False. Parsing goes through each type's Parse
 * under the current culture. TraceUtils formats SQL parameters for trace output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using magazyn.Commons.Enums;

namespace magazyn.Commons.Utils
{
    public class TypeUtils
    {
        public static bool IsFloating(Type type)
        {
            if (type == typeof(float)) return true;
            if (type == typeof(double)) return true;
            if (type == typeof(decimal)) return true;

            return false;
        }

        /// <summary>
        /// Counts only decimal, int, double, float, byte, short and long; unsigned types and sbyte
        /// are not numeric here, although ParseString accepts them.
        /// </summary>
        public static bool IsNumeric(Type type)
        {
            //https://docs.microsoft.com/en-us/dotnet/api/system.convert.-o-verloads
            if (type == typeof(decimal)) return true;
            if (type == typeof(int)) return true;
            if (type == typeof(double)) return true;
            if (type == typeof(float)) return true;
            if (type == typeof(float)) return true;
            if (type == typeof(byte)) return true;
            if (type == typeof(int)) return true;
            if (type == typeof(short)) return true;
            if (type == typeof(long)) return true;
            return false;
        }
        public static bool IsDate(Type type)
        {
            if (type == typeof(DateTime)) return true;
            return false;
        }
        public static bool IsString(Type type)
        {
            if (type == typeof(string)) return true;
            if (type == typeof(char)) return true;
            return false;
        }
        /// <summary>
        /// Every public Parse overload that takes a single string is invoked by reflection, and the
        /// first one that throws makes the result false. A type with no such method passes
        /// unchecked after a warning. bool rejects "Tak" here, even though ParseString accepts it.
        /// </summary>
        public static bool IsStringCorrectForType(string text, Type type)
        {
            if (type == typeof(string))
                return true;
            MethodInfo[] methods = type.GetMethods();
            bool ok = false;
            foreach (var method in methods)
            {
                if (method.Name == "Parse")
                {
                    var parms = method.GetParameters();
                    if (parms.Length == 1 && parms[0].ParameterType == typeof(string))
                    {
                        ok = true;
                        try
                        {
                            // Parse methods are static, so the target is null; a failure arrives
                            // wrapped in TargetInvocationException, which is why the trace below
                            // prefers the InnerException message.
                            method.Invoke(null, new object[] { text });
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Nie udało się sparsować [" + text + "] do typu [" + type + "] (" + (ex.InnerException != null ? ex.InnerException.Message : ex.Message) + ")");
                            return false;
                        }
                    }
                }
            }
            if (!ok)
                Trace.TraceWarning("Brak funkcji Parse dla typu [" + type + "]. Nie zweryfikowano poprawności tekstu [" + text + "]");

            return true;
        }

        /// <summary>
        /// Each supported type is parsed with its own Parse under the current culture. bool first
        /// accepts "Tak" and "Nie" in any case and then falls back to bool.Parse; any other type
        /// throws.
        /// </summary>
        public static object ParseString(string text, Type desiredType)
        {
            ///string
            if (typeof(string) == desiredType)
                return text;
            ///byte
            if (typeof(byte) == desiredType)
                return byte.Parse(text);
            if (typeof(sbyte) == desiredType)
                return sbyte.Parse(text);
            ////char
            if (typeof(char) == desiredType)
                return char.Parse(text);
            //decimal
            if (typeof(decimal) == desiredType)
                return decimal.Parse(text);
            //double
            if (typeof(double) == desiredType)
                return double.Parse(text);
            //float
            if (typeof(float) == desiredType)
                return float.Parse(text);
            //int
            if (typeof(int) == desiredType)
                return int.Parse(text);
            if (typeof(uint) == desiredType)
                return uint.Parse(text);
            //long
            if (typeof(long) == desiredType)
                return long.Parse(text);
            if (typeof(ulong) == desiredType)
                return ulong.Parse(text);
            //short
            if (typeof(short) == desiredType)
                return short.Parse(text);
            if (typeof(ushort) == desiredType)
                return ushort.Parse(text);
            ///datetime
            if (typeof(DateTime) == desiredType)
                return DateTime.Parse(text);
            //bool
            if (typeof(bool) == desiredType)
            {
                if (string.Compare(text, "Tak", true) == 0)
                    return true;
                if (string.Compare(text, "Nie", true) == 0)
                    return false;
                return bool.Parse(text);
            }

            throw new Exception("Unsupported type: " + desiredType);
        }



        /// <summary>
        /// DateTime yields DBNull.Value rather than a DateTime, so callers cannot unbox it as a
        /// DateTime; types not listed throw.
        /// </summary>
        public static object GetEmptyValue(Type type)
        {
            // A boxed zero of the requested numeric type is returned.
            if (type == typeof(int))
                return 0;
            if (type == typeof(long))
                return 0L;
            if (type == typeof(decimal))
                return 0M;
            if (type == typeof(bool))
                return false;
            if (type == typeof(double))
                return 0.0;
            if (type == typeof(string))
                return "";
            if (type == typeof(DateTime))
                return DBNull.Value;

            throw new Exception("Unsupported type: " + type);
        }

        public static bool IsWholeNumber(decimal dec)
        {
            // The ceiling equals the value only when there is no fraction: 2.0 is whole, while 2.5
            // and -2.5 are not.
            return dec == Math.Ceiling(dec);
        }

        public static int ToInt(string str)
        {
            // -1 is the default, so an unparsable string and "-1" give the same result.
            return ToInt(str, -1);
        }
        public static int ToInt(string str, int defaultValue)
        {
            var val = defaultValue;
            // TryParse sets val to 0 on failure, which is why defaultValue is returned explicitly
            // instead of val.
            if (int.TryParse(str, out val))
                return val;

            return defaultValue;
        }

        /// <summary>
        /// True only for True with true or for False with false; any other Trilean value gives
        /// false for both bools.
        /// </summary>
        public static bool Compare(Trilean t, bool b)
        {
            if (t == Trilean.True && b == true)
                return true;
            if (t == Trilean.False && b == false)
                return true;

            return false;
        }

        public static bool ToBool(Trilean t)
        {
            // Only Trilean.True maps to true; every other value gives false.
            if (t == Trilean.True)
                return true;
            return false;
        }
    }


    public class TraceUtils
    {
        /// <summary>
        /// Each parameter becomes " . name [value]" on its own line, joined with CRLF and without a
        /// trailing break. A null value shows as empty brackets, and a null list gives an empty
        /// string.
        /// </summary>
        public static string ToString(IEnumerable<System.Data.SqlClient.SqlParameter> parameters)
        {
            if (parameters == null)
                return "";

            string ret = "";
            foreach (var par in parameters)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += "\r\n";
                ret += " . " + par.ParameterName + " [" + par.Value?.ToString() + "]";
            }
            return ret;
        }
    }
}
