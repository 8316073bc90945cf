// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServiceStack.Text
{
	/// <summary>A JSON object read loosely: property name → value text (strings unquoted, objects and arrays as JSON).</summary>
	public class JsonObject : Dictionary<string, string>
	{
		public JsonObject()
		{
		}

		/// <summary>Raw value text of the key (for objects and arrays: their JSON); null when absent.</summary>
		public new string this[string key]
		{
			get { return Get(key); }
			set { base[key] = value; }
		}

		public static JsonObject Parse(string json)
		{
			if (string.IsNullOrWhiteSpace(json))
				return null;

			using (var reader = new JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = DateParseHandling.None })
			{
				return FromToken(JToken.ReadFrom(reader) as JObject);
			}
		}

		/// <summary>Value text of the key; null when absent.</summary>
		public string Get(string key)
		{
			string value;
			return TryGetValue(key, out value) ? value : null;
		}

		/// <summary>Value of the key read as a T.</summary>
		public T Get<T>(string key)
		{
			var text = Get(key);
			if (text == null)
				return default(T);
			if (typeof(T) == typeof(string))
				return (T)(object)text;
			if (!LooksLikeJson(text) && !IsJsonLiteral(text))
				text = JsonConvert.ToString(text);
			return JsonSerializer.DeserializeFromString<T>(text);
		}

		/// <summary>The JSON text of the key (same as Get for objects and arrays).</summary>
		public string Child(string key)
		{
			return Get(key);
		}

		public JsonObject Object(string key)
		{
			return Parse(Get(key));
		}

		public List<JsonObject> ArrayObjects(string key)
		{
			var text = Get(key);
			if (string.IsNullOrWhiteSpace(text))
				return null;
			var array = JToken.Parse(text) as JArray;
			return array == null ? null : array.Select(t => FromToken(t as JObject)).ToList();
		}

		internal static JsonObject FromToken(JObject obj)
		{
			if (obj == null)
				return null;

			var result = new JsonObject();
			foreach (var property in obj.Properties())
			{
				var value = property.Value;
				string text;
				switch (value.Type)
				{
					case JTokenType.Null:
					case JTokenType.Undefined:
						text = null;
						break;
					case JTokenType.String:
					case JTokenType.Date:
					case JTokenType.Guid:
					case JTokenType.Uri:
					case JTokenType.TimeSpan:
						text = value.ToString();
						break;
					default:
						text = value.ToString(Formatting.None);
						break;
				}
				result[property.Name] = text;
			}
			return result;
		}

		internal static bool LooksLikeJson(string text)
		{
			var trimmed = text.Trim();
			return trimmed.Length >= 2
				&& ((trimmed[0] == '{' && trimmed[trimmed.Length - 1] == '}') || (trimmed[0] == '[' && trimmed[trimmed.Length - 1] == ']'));
		}

		private static bool IsJsonLiteral(string text)
		{
			double number;
			return text == "true" || text == "false" || text == "null"
				|| double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
		}
	}
}
