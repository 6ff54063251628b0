/*
 * Static helpers that join lists or collections into one string, do a case-insensitive lookup, and
 * make small list edits that return a value so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn;
using magazyn.Logika;

namespace magazyn.Logika.Helpers
{
    public class ListHelper
    {
        /// <summary>
        /// The separator is added only once sRes is non-empty, so null or empty leading elements
        /// add nothing. For example, [null, "a", "b"] gives "a, b", while ["a", null, "b"] gives
        /// "a, , b". A null list yields "" rather than null.
        /// </summary>
        static public string ToString<T>(List<T> list, string separator)
        {
            if (list == null)
                return "";

            string sRes = "";
            foreach (T val in list)
            {
                object o = val;
                if (sRes.Length > 0)
                    sRes += separator;
                sRes += o != null ? o.ToString() : null;
            }
            return sRes;
        }

        static public string ToString<T>(List<T> list)
        {
            return ToString<T>(list, ", ");
        }

        static public string ToString<T>(ICollection<T> col)
        {
            return ToString<T>(col, ", ");
        }

        static public string ToString<T>(ICollection<T> col, string separator)
        {
            if (col == null)
                return "";

            string sRes = "";
            foreach (T val in col)
            {
                object o = val;
                if (sRes.Length > 0)
                    sRes += separator;
                sRes += o != null ? o.ToString() : null;
            }
            return sRes;
        }

        static public string ObjectToString(object obj)
        {
            if (obj == null)
                return null;
            return obj.ToString();
        }

        /// <summary>
        /// Compares with String.Compare ignoring case; a null list returns false.
        /// </summary>
        internal static bool ContainsNoCase(List<string> listOfStrings, string str)
        {
            if (listOfStrings == null)
                return false;
            foreach (string s in listOfStrings)
            {
                if (String.Compare(s, str, true) == 0)
                    return true;
            }
            return false;
        }

        internal static T Add<T>(List<T> list, T item)
        {
            list.Add(item);
            return item;
        }

        /// <summary>
        /// List.Remove drops only the first match per call, so each entry in toOmit removes one
        /// occurrence: [a, a, b] minus [a] leaves [a, b].
        /// </summary>
        internal static void RemoveMany<T>(List<T> baseList, List<T> toOmit)
        {
            foreach (T item in toOmit)
            {
                baseList.Remove(item);
            }
        }

        /// <summary>
        /// With a null list the range instance itself is returned, so later changes to the result
        /// also change range; otherwise list is extended in place and returned.
        /// </summary>
        internal static List<T> AddRange<T>(List<T> list, List<T> range)
        {
            if (list == null)
                return range;

            list.AddRange(range);
            return list;
        } 
    }
}
