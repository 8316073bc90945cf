// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ServiceStack.Text
{
	/// <summary>JSV reader (JSON with unquoted keys and values) and deep copies.</summary>
	public static class TypeSerializer
	{
		/// <summary>Deep copy made by a serialize/deserialize round trip.</summary>
		public static T Clone<T>(T value)
		{
			if (value == null)
				return default(T);
			// The copy goes through JSON via JsonSerializer rather than through JSV as in
			// ServiceStack.Text, so only what the JSON settings write survives. For example,
			// public fields of a type without [DataContract] are dropped.
			var json = JsonSerializer.SerializeToString(value, value.GetType());
			return (T)JsonSerializer.DeserializeFromString(json, value.GetType());
		}

		/// <summary>Reads JSV (JSON is read too); default(T) for null or empty text.</summary>
		public static T DeserializeFromString<T>(string value)
		{
			var result = DeserializeFromString(value, typeof(T));
			return result == null ? default(T) : (T)result;
		}

		public static object DeserializeFromString(string value, Type type)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			if (type == typeof(string))
				return new JsvReader(value).ReadValue() is JValue v && v.Type == JTokenType.String ? (string)v : value;

			var token = new JsvReader(value).ReadValue();
			return JsonSerializer.DeserializeFromString(token.ToString(Newtonsoft.Json.Formatting.None), type);
		}

		/// <summary>Turns JSV text into a JSON token tree.</summary>
		private class JsvReader
		{
			private readonly string text;
			private int pos;

			public JsvReader(string text)
			{
				this.text = text;
			}

			private void SkipWhitespace()
			{
				while (pos < text.Length && char.IsWhiteSpace(text[pos]))
					pos++;
			}

			public JToken ReadValue()
			{
				SkipWhitespace();
				if (pos >= text.Length)
					return JValue.CreateNull();

				var c = text[pos];
				if (c == '{')
					return ReadObject();
				if (c == '[')
					return ReadArray();
				if (c == '"')
					return new JValue(ReadQuoted());
				return ScalarToken(ReadBare());
			}

			private JObject ReadObject()
			{
				var obj = new JObject();
				pos++;
				while (true)
				{
					SkipWhitespace();
					if (pos >= text.Length)
						return obj;
					if (text[pos] == '}')
					{
						pos++;
						return obj;
					}
					if (text[pos] == ',')
					{
						pos++;
						continue;
					}
					var key = text[pos] == '"' ? ReadQuoted() : ReadBare(':');
					SkipWhitespace();
					if (pos < text.Length && text[pos] == ':')
						pos++;
					obj[key.Trim()] = ReadValue();
				}
			}

			private JArray ReadArray()
			{
				var array = new JArray();
				pos++;
				while (true)
				{
					SkipWhitespace();
					if (pos >= text.Length)
						return array;
					if (text[pos] == ']')
					{
						pos++;
						return array;
					}
					if (text[pos] == ',')
					{
						pos++;
						continue;
					}
					array.Add(ReadValue());
				}
			}

			/// <summary>A quoted string: JSON escapes and JSV's doubled quotes are both understood.</summary>
			private string ReadQuoted()
			{
				var sb = new StringBuilder();
				pos++;
				while (pos < text.Length)
				{
					var c = text[pos++];
					if (c == '"')
					{
						if (pos < text.Length && text[pos] == '"')
						{
							sb.Append('"');
							pos++;
							continue;
						}
						break;
					}
					if (c == '\\' && pos < text.Length)
					{
						var e = text[pos++];
						switch (e)
						{
							case 'n': sb.Append('\n'); break;
							case 'r': sb.Append('\r'); break;
							case 't': sb.Append('\t'); break;
							case 'b': sb.Append('\b'); break;
							case 'f': sb.Append('\f'); break;
							case 'u':
								if (pos + 4 <= text.Length)
								{
									sb.Append((char)int.Parse(text.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
									pos += 4;
								}
								break;
							default: sb.Append(e); break;
						}
						continue;
					}
					sb.Append(c);
				}
				return sb.ToString();
			}

			private string ReadBare(char extraStop = '\0')
			{
				var start = pos;
				while (pos < text.Length)
				{
					var c = text[pos];
					if (c == ',' || c == '}' || c == ']' || (extraStop != '\0' && c == extraStop))
						break;
					pos++;
				}
				return text.Substring(start, pos - start).Trim();
			}

			private static JToken ScalarToken(string bare)
			{
				if (bare == "null")
					return JValue.CreateNull();
				if (bare == "true" || bare == "false")
					return new JValue(bare == "true");
				decimal number;
				if (bare.Length > 0 && (char.IsDigit(bare[0]) || bare[0] == '-')
					&& decimal.TryParse(bare, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					return new JValue(number);
				return new JValue(bare);
			}
		}
	}
}
