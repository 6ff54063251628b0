/*
 * Extension-method forms of static helpers for strings, numbers, dates, decimals, objects, combo
 * boxes, dictionaries, SQL commands and PdfSharp types. Each one passes its arguments through
 * unchanged and returns the helper's result, so what happens on null, empty or bad input is
 * whatever that helper does. Only ToString(List<string>, string) and ToSizeF compute something
 * themselves.
 */
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Helpers;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Extension forms of the static helpers in Commons.Utils, Logika.Helpers and the accelerators.
    /// Each one calls the helper of the same name, so the rules live in one place. The class sits in
    /// the root namespace, so every magazyn.* file sees it without a using.
    /// </summary>
    public static class Extensions
    {
        #region string

        /// <summary>
        /// Extension methods are static calls, so a null string receiver does not throw here; the
        /// null reaches SqlUtils.Nullable, and the same holds for every string extension below.
        /// </summary>
        public static object Nullable(this string txt)
        {
            return SqlUtils.Nullable(txt);
        }

        public static string ToSQLString(this string s)
        {
            return SqlUtils.ToSQLString(s);
        }

        /// <summary>
        /// A call such as s.IsEmpty() with s null passes null to Str.IsEmpty instead of throwing at
        /// the call site.
        /// </summary>
        public static bool IsEmpty(this string s)
        {
            return Str.IsEmpty(s);
        }

        public static string TrimLength(this string text, int maxLength)
        {
            return Str.TrimLength(text, maxLength);
        }

        public static string ToProperFileName(this string name)
        {
            return FileUtils.ToProperFileName(name);
        }

        /// <summary>
        /// items is a params array, so a call with no items passes an empty array to the helper.
        /// </summary>
        public static bool EqualsToAny(this string pattern, bool ignoreCase, params string[] items)
        {
            return Str.EqualsToAny(pattern, ignoreCase, items);
        }

        public static bool ContainsNoCase(this string text, string pattern)
        {
            return Str.ContainsNoCase(text, pattern);
        }

        public static string ReplaceNoCase(this string str, string pattern, string replacement)
        {
            return Str.ReplaceNoCase(str, pattern, replacement);
        }

        public static string SecureString(this string s)
        {
            return SqlUtils.SecureString(s);
        }

        /// <summary>
        /// Tłumaczenie tekstu na bieżący język (T.R).
        /// </summary>
        public static string R(this string pl)
        {
            return T.R(pl);
        }

        #endregion

        #region int

        /// <summary>
        /// The Nullable overloads are picked by the receiver's static type: int, DateTime, decimal,
        /// decimal?, Trilean or string each reach the matching SqlUtils.Nullable overload.
        /// </summary>
        public static object Nullable(this int i)
        {
            return SqlUtils.Nullable(i);
        }

        /// <summary>
        /// Passes the id straight to SqlUtils.NullableLORMENEX.
        /// </summary>
        public static object NullableLORMENEX(this int id)
        {
            return SqlUtils.NullableLORMENEX(id);
        }

        public static bool IsService(this int articleID)
        {
            return art.IsService(articleID);
        }

        #endregion

        #region DateTime

        public static object Nullable(this DateTime date)
        {
            return SqlUtils.Nullable(date);
        }

        /// <summary>
        /// days is a long, so the day count is handed to DateUtils.AddDaysSafe without narrowing.
        /// </summary>
        public static DateTime AddDaysSafe(this DateTime date, long days)
        {
            return DateUtils.AddDaysSafe(date, days);
        }

        #endregion

        #region decimal

        public static object Nullable(this decimal d)
        {
            return SqlUtils.Nullable(d);
        }

        /// <summary>
        /// A plain decimal binds to the decimal overload above as the exact match; this one is
        /// reached only from a decimal? receiver.
        /// </summary>
        public static object Nullable(this decimal? d)
        {
            return SqlUtils.Nullable(d);
        }

        public static string InteliFormat(this decimal dec, int prec)
        {
            return TypeHelper.InteliFormat(dec, prec);
        }

        public static int ToIntExc(this decimal dec)
        {
            return Converter.ToIntExc(dec);
        }

        #endregion

        #region object

        public static decimal ToDec(this object obj)
        {
            return SafeConverter.ToDec(obj);
        }

        public static DateTime ToDateTime(this object val)
        {
            return TypeHelper.ToDateTime(val);
        }

        /// <summary>
        /// Takes a default and passes it on to TypeHelper.ToDateTime along with the value.
        /// </summary>
        public static DateTime ToDateTime(this object val, DateTime defaultValue)
        {
            return TypeHelper.ToDateTime(val, defaultValue);
        }

        /// <summary>
        /// Takes the receiver as object, so value types are boxed before they reach
        /// SqlUtils.NullableObj.
        /// </summary>
        public static object NullableObj(this object obj)
        {
            return SqlUtils.NullableObj(obj);
        }

        public static string ToSQLStringObj(this object obj)
        {
            return SqlUtils.ToSQLStringObj(obj);
        }

        #endregion

        #region Trilean

        public static object Nullable(this Trilean t)
        {
            return SqlUtils.Nullable(t);
        }

        #endregion

        #region bool

        public static string ToSQLString(this bool val)
        {
            return SqlUtils.ToSQLString(val);
        }

        #endregion

        #region ComboBox

        public static int GetSelectedValueInt(this ComboBox combo)
        {
            return ComboHelper.GetSelectedValueInt(combo);
        }

        public static bool SelectItemWithValue(this ComboBox combo, int value)
        {
            return ComboHelper.SelectItemWithValue(combo, value);
        }

        #endregion

        #region collections

        /// <summary>
        /// Only dictionaries with decimal values get this method; the key type stays generic.
        /// </summary>
        public static void AddOrIncrement<T1>(this Dictionary<T1, decimal> map, T1 key, decimal val)
        {
            DictUtils.AddOrIncrement(map, key, val);
        }

        /// <summary>
        /// keys is a params array: map.ContainsAny() passes an empty array to the helper.
        /// </summary>
        public static bool ContainsAny<T1, T2>(this Dictionary<T1, T2> map, params T1[] keys)
        {
            return DictUtils.ContainsAny(map, keys);
        }

        public static T Value<T>(this Dictionary<string, T> map, string key)
        {
            return DictUtils.Value(map, key);
        }

        /// <summary>
        /// Bound for List&lt;string&gt; receivers; the string overload of ContainsNoCase above is
        /// bound for string receivers.
        /// </summary>
        public static bool ContainsNoCase(this List<string> listOfStrings, string str)
        {
            return ListHelper.ContainsNoCase(listOfStrings, str);
        }

        /// <summary>
        /// Elementy listy połączone podanym separatorem.
        /// </summary>
        public static string ToString(this List<string> listOfStrings, string separator)
        {
            // List<string> has no ToString(string) instance method, so list.ToString(", ") binds
            // here; ["a", "b"] with ", " gives "a, b", and null items are joined as empty strings.
            return String.Join(separator, listOfStrings);
        }

        #endregion

        #region SqlCommand

        public static void SetCommandSqlParameters(this SqlCommand cmd, IEnumerable<SqlParameter> sqlParams)
        {
            SqlUtils.SetCommandSqlParameters(cmd, sqlParams);
        }

        #endregion

        #region PdfSharp

        /// <summary>
        /// The conversion rules for font family, size and style are in XGraphicsUtils.ToXFont.
        /// </summary>
        public static XFont ToXFont(this Font font)
        {
            return XGraphicsUtils.ToXFont(font);
        }

        public static SizeF ToSizeF(this XSize size)
        {
            // Width and Height keep their units; only the type narrows from double to float.
            return new SizeF((float)size.Width, (float)size.Height);
        }

        #endregion
    }
}
