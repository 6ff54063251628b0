/*
 * Static string helpers: character replacement, case-insensitive comparison and replacement,
 * trimming to a length, splitting into fixed-size pieces, placeholder formatting and simple
 * pattern tests. The methods keep no state and call each other only in two places: Fmt feeds T.R's
 * result into FormatMessage, and TrimEnd stops on IsEmpty.
 */
using magazyn.Logika.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace magazyn.Commons.Utils
{
    public class Str
    {
        /// <summary>
        /// Each character of text that occurs anywhere in toBeReplaced becomes replacement, so
        /// Replace("a-b_c", "-_", ' ') gives "a b c"; null or empty text gives an empty string.
        /// </summary>
        public static string Replace(string text, string toBeReplaced, char replacement)
        {
            if (toBeReplaced == null)
                throw new ArgumentNullException(nameof(toBeReplaced));

            if (String.IsNullOrEmpty(text))
                return "";

            string ret = "";
            foreach (char ch in text)
            {
                if (toBeReplaced.Contains(ch + ""))
                    ret += replacement;
                else
                    ret += ch;
            }
            return ret;
        }
        /// <summary>
        /// With ignoreCase, both sides are lowered with the current culture; otherwise the
        /// comparison is ordinal. An empty items list returns false.
        /// </summary>
        public static bool EqualsToAny(string pattern, bool ignoreCase, params string[] items)
        {
            foreach (string item in items)
            {
                if (ignoreCase)
                {
                    if (pattern.ToLower() == item.ToLower())
                        return true;
                }
                else
                {
                    if (pattern.Equals(item))
                        return true;
                }
            }
            return false;
        }
        public static bool ContainsNoCase(string text, string pattern)
        {
            return text.IndexOf(pattern, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Keeps the first maxLength characters; null and empty input come back unchanged.
        /// </summary>
        internal static string TrimLength(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            if (text.Length > maxLength)
                text = text.Substring(0, maxLength);

            return text;
        }

        /// <summary>
        /// Keeps the last maxLength characters, so TrimStart("abcdef", 3) gives "def".
        /// </summary>
        internal static string TrimStart(string text, int maxLength)
        {
            if (String.IsNullOrEmpty(text))
                return text;

            if (text.Length > maxLength)
                text = text.Substring( text.Length - maxLength);

            return text;
        }

        public static string FormatMessage(string message, params object[] vals)
        {
            for (int i = 0; i < vals.Length; i++)
            {
                string toBeReplaced = "@" + (i + 1);
                message = message.Replace(toBeReplaced, vals[i]?.ToString() ?? "");
            }
            return message.Replace("@@", "@");
        }

        /// <summary>
        /// The message goes through T.R before its placeholders are filled.
        /// </summary>
        public static string Fmt(string message, params object[] vals)
        {
            return Str.FormatMessage(T.R(message), vals);
        }

        /// <summary>
        /// Cuts text into pieces of lengthLimit characters with a shorter last piece: ("abcdefg",
        /// 3) gives "abc", "def", "g". Empty text gives an empty array.
        /// </summary>
        public static string[] SplitIntoArrayOfString(string text, int lengthLimit)
        {
            List<string> lst = new List<string>();
            string remaining = text;
            while (remaining.Length > 0)
            {
                if (remaining.Length <= lengthLimit)
                {
                    lst.Add(remaining);
                    break;
                }
                lst.Add(remaining.Substring(0, lengthLimit));
                remaining = remaining.Substring(lengthLimit);
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Piece i gets the limit limitArray[i], and text left over after the last limit is
        /// dropped: ("abcdefg", 2, 3) gives "ab" and "cde", and "fg" is lost.
        /// </summary>
        public static string[] SplitIntoArrayOfString(string text, params int[] limitArray)
        {
            List<string> lst = new List<string>();
            string remaining = text;
            for (int i = 0; i < limitArray.Length && remaining.Length > 0; i++)
            {
                if (remaining.Length <= limitArray[i])
                {
                    lst.Add(remaining);
                    break;
                }
                lst.Add(remaining.Substring(0, limitArray[i]));
                remaining = remaining.Substring(limitArray[i]);
            }

            return lst.ToArray();
        }


        public static string ToString(object obj)
        {
            if (obj == null)
                return "";
            return obj.ToString();
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all count as empty.
        /// </summary>
        internal static bool IsEmpty(string name)
        {
            if (string.IsNullOrEmpty(name))
                return true;

            if (string.IsNullOrEmpty(name.Trim()))
                return true;

            return false;
        }

        /// <summary>
        /// Characters are encoded with the encoding registered as Cyrillic, and the bytes are read
        /// back as ASCII, which turns any byte above 127 into a question mark.
        /// </summary>
        internal static string ReplacePolishChars(string s)
        {
            return Encoding.ASCII.GetString(Encoding.GetEncoding("Cyrillic").GetBytes(s));
        }

        internal static bool ContainsNumbers(string text)
        {
            foreach (char ch in text)
            {
                // char.IsNumber accepts any Unicode numeric character, such as superscript digits,
                // not just 0 to 9.
                if (char.IsNumber(ch))
                    return true;
            }
            return false;
        }

        internal static bool ContainsAny(string text, params char[] chars)
        {
            foreach (char ch in text)
            {
                var idx = Array.IndexOf(chars, ch);
                if(idx >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Trailing whitespace is removed one character at a time. A whitespace-only string is
        /// returned as it is, because IsEmpty already counts it as empty, and null stays null.
        /// </summary>
        internal static string TrimEnd(string txt)
        {
            while (!IsEmpty(txt) && char.IsWhiteSpace(txt[txt.Length - 1]))
            {
                txt = txt.Substring(0, txt.Length - 1);
            }
            return txt;
        }

        internal static bool EqualsNoCase(string s1, string s2)
        {
            // Case-insensitive comparison under the current culture; two nulls compare equal.
            return string.Compare(s1, s2, true) == 0;
        }

        /// <summary>
        /// Matching ignores case under the invariant culture, while the replacement is inserted as
        /// given: ("Abc abc", "ABC", "x") gives "x x". An empty pattern leaves str unchanged.
        /// </summary>
        internal static string ReplaceNoCase(string str, string pattern, string replacement)
        {
            int ix;
            int start = 0;
            // Searching resumes after each inserted replacement, so inserted text is never matched again.
            while (pattern.Length > 0 && (ix = str.IndexOf(pattern, start, StringComparison.InvariantCultureIgnoreCase)) >= 0)
            {
                var old = str.Substring(ix, pattern.Length);
                // Only the match found at ix is replaced on each pass.
                str = str.Substring(0, ix) + replacement + str.Substring(ix + old.Length);
                start = ix + replacement.Length;
            }
            return str;
        }

        internal static bool InNoCase(string txt, params string[] vals)
        {
            foreach (string v in vals)
                if (string.Compare(txt, v, true) == 0)
                    return true;

            return false;
        }

        /// <summary>
        /// https://codereview.stackexchange.com/questions/217237/split-text-into-multiple-chunks-based-on-max-chunk-size-observe-word-boundari
        /// </summary>
        internal static IEnumerable<string> Chunk(string remarks, int maxChunkSize)
        {
            // Pieces are cut at fixed positions, with the last one shorter: ("abcde", 2) gives
            // "ab", "cd", "e". Because this is an iterator, nothing runs until the result is
            // enumerated.
            for (int i = 0; i < remarks.Length; i += maxChunkSize)
                yield return remarks.Substring(i, Math.Min(maxChunkSize, remarks.Length-i));
        }

        internal static bool IsNumber(string pattern)
        {
            // Matches one or more digits, dots or commas and nothing else, so "1.2.3" passes while
            // "-5" and the empty string fail.
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"^[\d\.,]+$");
            return rg.IsMatch(pattern);
        }

        internal static bool CanBeDate(string pattern)
        {
            // The same test as IsNumber, with hyphen and colon also allowed.
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"^[\d\.,\-\:]+$");
            return rg.IsMatch(pattern);
        }

        internal static string RandStr(int cnt)
        {
            string ret = "";
            Random rnd = new Random();
            while (cnt-- > 0)
            {
                // Each character is a decimal digit.
                ret += ((char)(48 + rnd.Next(0, 9)));
            }
            return ret;
        }
    }
}
