// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers (JSON is handed on to Newtonsoft.Json).
using System;
using System.IO;
using System.Text;
using ServiceStack.Text.Support;

namespace ServiceStack.Text
{
	/// <summary>JSON in the ServiceStack.Text wire format, following the JsConfig settings in force.</summary>
	public static class JsonSerializer
	{
		private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);

		/// <summary>JSON text of the value; null for a null value.</summary>
		public static string SerializeToString<T>(T value)
		{
			if (value == null)
				return null;
			return SerializeToString(value, typeof(T));
		}

		public static string SerializeToString(object value, Type type)
		{
			if (value == null || value is Delegate)
				return null;

			var sb = new StringBuilder();
			using (var writer = new StringWriter(sb, System.Globalization.CultureInfo.InvariantCulture))
			{
				SerializeToWriter(value, type, writer);
			}
			return sb.ToString();
		}

		public static void SerializeToWriter<T>(T value, TextWriter writer)
		{
			if (value == null)
				return;
			SerializeToWriter(value, typeof(T), writer);
		}

		public static void SerializeToWriter(object value, Type type, TextWriter writer)
		{
			if (value == null)
				return;

			var serializer = JsonNetSettings.CreateWriter();
			var runtimeType = value.GetType();
			// The runtime type is used for object, interface and abstract declarations, but no
			// "__type" member is ever written and ExcludeTypeInfo is not read, whereas
			// ServiceStack.Text adds "__type" to such values unless ExcludeTypeInfo is set.
			serializer.Serialize(writer, value, type == null || type == typeof(object) || type.IsInterface || type.IsAbstract ? runtimeType : type);
			writer.Flush();
		}

		public static void SerializeToStream<T>(T value, Stream stream)
		{
			if (value == null)
				return;
			SerializeToStream(value, typeof(T), stream);
		}

		public static void SerializeToStream(object value, Type type, Stream stream)
		{
			if (value == null)
				return;
			var writer = new StreamWriter(stream, Utf8, 4096, true);
			SerializeToWriter(value, type, writer);
			writer.Flush();
		}

		/// <summary>The value read from JSON text; default(T) for null or empty text.</summary>
		public static T DeserializeFromString<T>(string value)
		{
			var result = DeserializeFromString(value, typeof(T));
			return result == null ? default(T) : (T)result;
		}

		public static object DeserializeFromString(string value, Type type)
		{
			if (string.IsNullOrEmpty(value))
				return null;

			using (var reader = new StringReader(value))
			{
				return DeserializeFromReader(reader, type);
			}
		}

		public static T DeserializeFromReader<T>(TextReader reader)
		{
			var result = DeserializeFromReader(reader, typeof(T));
			return result == null ? default(T) : (T)result;
		}

		public static object DeserializeFromReader(TextReader reader, Type type)
		{
			if (type == typeof(string))
			{
				// A bare (unquoted) string is taken as it is.
				var raw = reader.ReadToEnd();
				var trimmed = raw.Trim();
				if (trimmed.Length >= 2 && trimmed[0] == '"' && trimmed[trimmed.Length - 1] == '"')
					return Newtonsoft.Json.JsonConvert.DeserializeObject<string>(trimmed);
				return raw;
			}

			var text = reader.ReadToEnd();
			if (!LooksLikeJsonValue(text))
			{
				// A bare value (e.g. 2020-01-31 or an unquoted enum name) is read as a JSON string.
				text = Newtonsoft.Json.JsonConvert.ToString(text.Trim());
			}

			var serializer = JsonNetSettings.CreateReader();
			using (var jsonReader = new Newtonsoft.Json.JsonTextReader(new StringReader(text)) { CloseInput = false, DateParseHandling = Newtonsoft.Json.DateParseHandling.None })
			{
				return serializer.Deserialize(jsonReader, type);
			}
		}

		private static bool LooksLikeJsonValue(string text)
		{
			var trimmed = text.Trim();
			if (trimmed.Length == 0)
				return true;
			var c = trimmed[0];
			if (c == '{' || c == '[' || c == '"')
				return true;
			double number;
			if (c == '-' || char.IsDigit(c))
				return double.TryParse(trimmed, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
			return trimmed == "true" || trimmed == "false" || trimmed == "null";
		}

		public static T DeserializeFromStream<T>(Stream stream)
		{
			var result = DeserializeFromStream(typeof(T), stream);
			return result == null ? default(T) : (T)result;
		}

		public static object DeserializeFromStream(Type type, Stream stream)
		{
			using (var reader = new StreamReader(stream, Utf8, true, 4096, true))
			{
				return DeserializeFromReader(reader, type);
			}
		}
	}

	/// <summary>JSON serializer bound to one type.</summary>
	public class JsonSerializer<T> : ITypeSerializer<T>
	{
		public string SerializeToString(T value)
		{
			return JsonSerializer.SerializeToString(value);
		}

		public void SerializeToWriter(T value, TextWriter writer)
		{
			JsonSerializer.SerializeToWriter(value, writer);
		}

		public T DeserializeFromString(string value)
		{
			return JsonSerializer.DeserializeFromString<T>(value);
		}

		public T DeserializeFromReader(TextReader reader)
		{
			return JsonSerializer.DeserializeFromReader<T>(reader);
		}
	}
}
