/*
 * Minimal JSON helpers. Extract finds a property's quoted string, boolean or null value with a
 * regex, and Prepare writes JsonPair arrays as an object, nesting JsonPair[] values.
 */
using System;
using System.Text.RegularExpressions;

namespace magazyn.Logika.GUS
{
	public static class Json
	{
		public static string Extract(string text, string propertyName)
		{
			Regex rx = new Regex("\\\"" + propertyName + "\\\"\\:(\\\"[^\\\"]+\\\"|true|false|null)");
			// Escaped quotes are rewritten first, the longer backslash sequence before the plain
			// escaped quote, so the regex sees bare quotes.
			text = text.Replace(@"\\\""", "'");
			text = text.Replace(@"\""", @"""");
			foreach (Match match in rx.Matches(text))
			{
				// A match that holds more than one ':' splits into more than two parts and is
				// skipped.
				var pair = match.Value.Split(':');
				if (pair.Length == 2)
				{
					if (pair[0].Trim(new char[] { '"' }) == propertyName)
					{
						return pair[1].Trim(new char[] { '"' });
					}
				}
			}

			return null;
		}

		public static string Prepare(params JsonPair[] pairs)
		{
			string ret = "";
			foreach(var p in pairs)
			{
				if (ret.Length > 0)
					ret = ret + ",";
				
				// Strings are written between quotes as they are, and booleans as lowercase true
				// or false.
				if (p.Value == null)
					ret = ret + "\"" + p.Key + "\"" + ":null";
				else if (p.Value is Boolean)
					ret = ret + "\"" + p.Key + "\"" + ":" + p.Value.ToString().ToLower();
				else if (p.Value is string)
					ret = ret + "\"" + p.Key + "\"" + ":" + "\"" + p.Value.ToString() + "\"";
				else if (p.Value is JsonPair[])
					ret = ret + "\"" + p.Key + "\"" + ":" + Prepare((JsonPair[])p.Value);
			}

			return "{" + ret + "}";
		}
	}

	public class JsonPair
	{
		private string m_key;
		private object m_value;

		public string Key
		{
			get { return m_key; }
			set { m_key = value; }
		}

		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public JsonPair(string key, object value)
		{
			m_key = key;
			m_value = value;
		}
	}

}
