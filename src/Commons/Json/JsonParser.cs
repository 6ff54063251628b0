/*
 * Reads flat JSON arrays of strings and the literals null, true and false, moving through the text
 * with an index passed by ref. ParseArray calls ParseValue once per element, and each call leaves
 * the index on the last character it consumed. JsonObject only holds a parsed node's type, name,
 * value, properties and array; the helpers here return plain lists and values instead.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Commons.Json
{
	public class JsonObject
	{
		JsonObjectTypes m_type;
		public JsonObjectTypes Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		Dictionary<string, object> m_properties;
		public Dictionary<string, object> Properties
		{
			get { return m_properties; }
			set { m_properties = value; }
		}

		string m_name;
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		object m_value;
		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		List<object> m_array;
		public List<object> Array
		{
			get { return m_array; }
			set { m_array = value; }
		}
	}

	/// <summary>
	/// Nie parsuje wszystkiego a ponadto jest błędne: Tworzyłem parser od zera i po utworzeniu go: 
	/// http://www.json.org/json-pl.html zauważyłem błędy. Błędy nie są krytyczne dla wykonania zapytań do Allegro ale 
	/// jednak poprawne by było by je napraić
	/// </summary>
	public class JsonParserHelper
	{
		/// <summary>
		/// inx must point just past the opening bracket, because a '[' here is rejected; on success
		/// inx is left on the closing ']'. For ["a", "b"] with inx 1, the list holds both strings
		/// with their surrounding quote marks kept.
		/// </summary>
		public static List<object> ParseArray(string text, ref int inx)
		{
			List<object> objList = new List<object>();
			while (inx < text.Length)
			{
				char ch = text[inx];
				if (IsWhiteSpace(ch))
				{
					inx++;
					continue;
				}

				if (ch == ']')
				{
					return objList;
				}
				else if (ch == '[')
				{
					throw new JsonException("Inner array not supported");
				}

				var val = ParseValue(text, ref inx);
				objList.Add(val);

				// Steps past the closing quote or terminator that ParseValue stopped on.
				inx++;
			}
			throw new JsonException("Parsing error");
		}

		public static object ParseValue(string text, ref int inx)
		{
			string str = "";
			ParseValueStates state = ParseValueStates.Begin;
			while (inx < text.Length)
			{
				// c is the character before inx, and it tells an escaped quote from a closing one.
				char c = text[inx == 0 ? inx : inx - 1];
				char ch = text[inx];
				if (IsWhiteSpace(ch) || ch == ',')
				{
					{
						if (state == ParseValueStates.Begin)
						{
						}
						else if (state == ParseValueStates.ReadString)
							str += ch;
						else if (state == ParseValueStates.ReadValue)
						{
							// A bare literal ends at whitespace or comma; inx stays on that
							// terminator, which the caller skips.
							if (str == "null")
								return null;
							if (str == "false")
								return false;
							if (str == "true")
								return true;
							throw new JsonException("Unknown value");
						}
					}
				}
				else if (ch == '\"')
				{
					if (state == ParseValueStates.Begin)
						state = ParseValueStates.ReadString;
					else if (state == ParseValueStates.ReadString)
					{
						// A quote after a backslash stays part of the string; escape sequences are
						// kept as written.
						if (c != '\\')
						{
							str += ch;
							return str;
						}
					}
					str += ch;
				}
				else
				{
					if (state == ParseValueStates.Begin)
						state = ParseValueStates.ReadValue;
					str += ch;
				}

				inx++;
			}
			// The text ended before a value was complete.
			throw new JsonException("Parsing state error");
		}

		// =================================================================
		enum ParseValueStates
		{
			Begin,
			ReadString,
			ReadValue
		}

		const string JsonWhiteSpaceChars = " \t\r\n";
		static bool IsWhiteSpace(char c)
		{
			if (JsonWhiteSpaceChars.IndexOf(c) >= 0)
				return true;
			return false;
		}
	}
}
