/*
 * Static fallback and comparison helpers: IsNull and Coalesce treat null, or -1 for int and
 * decimal, as a missing value and fall back to the other arguments, while In, Max, Min and
 * IsFloating test membership, bounds and fractions.
 */
using System;

namespace magazyn.Commons.Utils
{
    public class Csharp
    {
        public static object IsNullObj(object val1, object val2)
        {
            if (val1 == null)
                return val2;

            return val1;
        }

        public static int IsNull(int val1, int val2)
        {
            // -1 is the missing marker, so a real value of -1 is never returned as itself:
            // IsNull(-1, 5) gives 5.
            if (val1 == -1)
                return val2;

            return val1;
        }

        public static string IsNull(string val1, string val2)
        {
            if (val1 == null)
                return val2;

            return val1;
        }

        public static decimal IsNull(decimal val1, decimal val2)
        {
            if (val1 == -1)
                return val2;

            return val1;
        }

        public static bool In(string val1, params string[] vals)
        {
            // string.Compare here is case-sensitive and culture-aware, and two nulls compare
            // equal.
            foreach (string val in vals)
                if (string.Compare(val1, val) == 0)
                    return true;

            return false;
        }

        public static bool In(char val1, params char[] vals)
        {
            foreach (char val in vals)
                if (val1 == val)
                    return true;

            return false;
        }

        internal static int Coalesce(params int[] val)
        {
            foreach (int i in val)
            {
                if (i != -1)
                    return i;
            }
            // When every value is -1, the last one, also -1, is returned; an empty argument list
            // throws IndexOutOfRangeException.
            return val[val.Length - 1];
        }

        internal static T Coalesce<T>(params T[] val)
        {
            foreach (T t in val)
            {
                if (t != null)
                    return t;
            }

            // If every value is null, the last null is returned.
            return val[val.Length - 1];
        }

        internal static decimal Max(params decimal[] arr)
        {
            // An empty array throws on arr[0].
            decimal ret = arr[0];
            foreach (decimal i in arr)
                if (i > ret)
                    ret = i;

            return ret;
        }

        internal static decimal Min(decimal a, decimal b, int minLimit)
        {
            // The smaller of a and b, raised to at least minLimit: Min(7, 3, 5) gives 5, and
            // Min(7, 6, 5) gives 6.
            return Math.Max(Math.Min(a, b), minLimit);
        }

        internal static bool IsFloating(decimal val)
        {
            // True only when val has a fractional part: 2.5 gives true, while 3.0 and -4 give
            // false.
            return Math.Floor(val) != val;
        }
    }
}
