// Stands in for ServiceStack v3 (not served): ServiceStack.Text internals, written from the callers (JSON is handed on to Newtonsoft.Json).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ServiceStack.Text.Support
{
	using JsonSerializer = Newtonsoft.Json.JsonSerializer;

	/// <summary>
	/// Builds Newtonsoft.Json settings that follow the ServiceStack.Text v3 wire format for the JsConfig
	/// settings in force: [DataContract]/[DataMember] names, [IgnoreDataMember], public properties only,
	/// nulls left out, enums as names, dates per JsConfig.DateHandler, camelCase or lowercase_underscore
	/// names, lenient name matching on read and errors swallowed unless ThrowOnDeserializationError.
	/// </summary>
	internal static class JsonNetSettings
	{
		private static readonly Dictionary<string, SsContractResolver> Resolvers = new Dictionary<string, SsContractResolver>();

		private static SsContractResolver GetResolver(NameCase nameCase, bool lenient)
		{
			var key = nameCase + "|" + lenient;
			lock (Resolvers)
			{
				SsContractResolver resolver;
				if (!Resolvers.TryGetValue(key, out resolver))
				{
					resolver = new SsContractResolver(nameCase, lenient);
					Resolvers[key] = resolver;
				}
				return resolver;
			}
		}

		private static NameCase CurrentNameCase()
		{
			if (JsConfig.EmitCamelCaseNames)
				return NameCase.Camel;
			if (JsConfig.EmitLowercaseUnderscoreNames)
				return NameCase.LowercaseUnderscore;
			return NameCase.AsIs;
		}

		internal static JsonSerializerSettings ForWrite()
		{
			// With ReferenceLoopHandling.Ignore, a member that points back to an object already
			// being written is left out, whereas ServiceStack.Text has no cycle check and recurses
			// on such graphs.
			var settings = new JsonSerializerSettings
			{
				ContractResolver = GetResolver(CurrentNameCase(), false),
				NullValueHandling = JsConfig.IncludeNullValues ? NullValueHandling.Include : NullValueHandling.Ignore,
				ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
				StringEscapeHandling = JsConfig.EscapeUnicode ? StringEscapeHandling.EscapeNonAscii : StringEscapeHandling.Default,
				DateParseHandling = DateParseHandling.None,
				Culture = CultureInfo.InvariantCulture,
				Formatting = Formatting.None,
			};
			AddConverters(settings.Converters, true);
			return settings;
		}

		internal static JsonSerializerSettings ForRead()
		{
			var throwOnError = JsConfig.ThrowOnDeserializationError;
			var settings = new JsonSerializerSettings
			{
				ContractResolver = GetResolver(CurrentNameCase(), JsConfig.PropertyConvention == JsonPropertyConvention.Lenient),
				NullValueHandling = NullValueHandling.Include,
				MissingMemberHandling = MissingMemberHandling.Ignore,
				ObjectCreationHandling = ObjectCreationHandling.Replace,
				ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
				DateParseHandling = DateParseHandling.None,
				FloatParseHandling = FloatParseHandling.Decimal,
				Culture = CultureInfo.InvariantCulture,
			};
			if (!throwOnError)
			{
				settings.Error = (sender, args) =>
				{
					// A member that cannot be read keeps its default value, as ServiceStack.Text does.
					if (args.CurrentObject != null)
						args.ErrorContext.Handled = true;
				};
			}
			AddConverters(settings.Converters, false);
			return settings;
		}

		private static void AddConverters(IList<JsonConverter> converters, bool forWrite)
		{
			if (forWrite && JsConfigRegistry.SerializeFns.Count > 0)
				converters.Add(new SerializeFnConverter());
			if (!forWrite && JsConfigRegistry.DeSerializeFns.Count > 0)
				converters.Add(new DeSerializeFnConverter());
			converters.Add(new SsDateTimeConverter());
			converters.Add(new JsonObjectConverter());
			converters.Add(new StringEnumConverter());
			if (forWrite)
				converters.Add(new DictionaryWriteConverter());
		}

		internal static JsonSerializer CreateWriter()
		{
			return JsonSerializer.Create(ForWrite());
		}

		internal static JsonSerializer CreateReader()
		{
			return JsonSerializer.Create(ForRead());
		}
	}

	internal enum NameCase
	{
		AsIs,
		Camel,
		LowercaseUnderscore
	}

	/// <summary>Property names and member selection of ServiceStack.Text.</summary>
	internal class SsContractResolver : DefaultContractResolver
	{
		private readonly NameCase nameCase;
		private readonly bool lenient;

		public SsContractResolver(NameCase nameCase, bool lenient)
		{
			this.nameCase = nameCase;
			this.lenient = lenient;
			NamingStrategy = new SsNamingStrategy(nameCase);
		}

		protected override List<MemberInfo> GetSerializableMembers(Type objectType)
		{
			var members = base.GetSerializableMembers(objectType);
			var isDataContract = objectType.GetCustomAttributes(typeof(DataContractAttribute), true).Length > 0;
			if (isDataContract)
			{
				// Two members under one [DataMember] name: ServiceStack.Text maps the name to the last of them.
				Func<MemberInfo, string> name = m => ((DataMemberAttribute)m.GetCustomAttributes(typeof(DataMemberAttribute), true).FirstOrDefault())?.Name ?? m.Name;
				return members.Where((m, i) => !members.Skip(i + 1).Any(later => name(later) == name(m))).ToList();
			}

			// Without [DataContract] only public properties are written, never fields.
			return members.Where(m => m.MemberType == MemberTypes.Property).ToList();
		}

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			var property = base.CreateProperty(member, memberSerialization);
			// ServiceStack.Text takes the [DataMember] of every property of a [DataContract] type, also of those a base
			// class without [DataContract] declares (Json.NET ignores them).
			var dataMember = (DataMemberAttribute)Attribute.GetCustomAttribute(member, typeof(DataMemberAttribute), true);
			if (property.Ignored && memberSerialization == MemberSerialization.OptIn && dataMember != null
				&& !Attribute.IsDefined(member, typeof(IgnoreDataMemberAttribute), true))
			{
				property.Ignored = false;
				if (dataMember.Name != null)
					property.PropertyName = dataMember.Name;
			}
			return property;
		}

		protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
		{
			var properties = base.CreateProperties(type, memberSerialization);
			if (!lenient)
				return properties;

			// Read-only aliases so that "first_name", "first-name" and "FirstName" all fill FirstName.
			var result = new List<JsonProperty>(properties);
			var taken = new HashSet<string>(properties.Select(p => p.PropertyName), StringComparer.OrdinalIgnoreCase);
			foreach (var property in properties)
			{
				if (!property.Writable || property.Ignored)
					continue;

				foreach (var alias in LenientAliases(property))
				{
					if (!taken.Add(alias))
						continue;

					var copy = CloneAsAlias(property, alias);
					result.Add(copy);
				}
			}
			return result;
		}

		private static IEnumerable<string> LenientAliases(JsonProperty property)
		{
			var names = new[] { property.PropertyName, property.UnderlyingName };
			foreach (var name in names.Where(n => !string.IsNullOrEmpty(n)).Distinct())
			{
				yield return name;
				yield return name.Replace("_", string.Empty).Replace("-", string.Empty);
				yield return TextNames.ToLowercaseUnderscore(name);
				yield return TextNames.ToLowercaseUnderscore(name).Replace("_", "-");
			}
		}

		private static JsonProperty CloneAsAlias(JsonProperty property, string alias)
		{
			return new JsonProperty
			{
				PropertyName = alias,
				UnderlyingName = property.UnderlyingName,
				PropertyType = property.PropertyType,
				DeclaringType = property.DeclaringType,
				ValueProvider = property.ValueProvider,
				AttributeProvider = property.AttributeProvider,
				Converter = property.Converter,
				ObjectCreationHandling = property.ObjectCreationHandling,
				NullValueHandling = property.NullValueHandling,
				Readable = false,
				Writable = true,
				Ignored = false,
			};
		}
	}

	internal class SsNamingStrategy : NamingStrategy
	{
		private readonly NameCase nameCase;

		public SsNamingStrategy(NameCase nameCase)
		{
			this.nameCase = nameCase;
			// A [DataMember(Name = ...)] is written as given, whatever the name case.
			OverrideSpecifiedNames = false;
			ProcessDictionaryKeys = false;
		}

		protected override string ResolvePropertyName(string name)
		{
			switch (nameCase)
			{
				case NameCase.Camel:
					return TextNames.ToCamelCase(name);
				case NameCase.LowercaseUnderscore:
					return TextNames.ToLowercaseUnderscore(name);
				default:
					return name;
			}
		}
	}

	/// <summary>Name conversions of ServiceStack.Text v3.</summary>
	internal static class TextNames
	{
		/// <summary>Lower-cases the leading run of capitals ("ID" → "id", "URLValue" → "urlValue", "Name" → "name").</summary>
		internal static string ToCamelCase(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;

			var len = value.Length;
			var chars = new char[len];
			var firstPart = true;
			for (var i = 0; i < len; ++i)
			{
				var c0 = value[i];
				var c1 = i < len - 1 ? value[i + 1] : 'A';
				var c0IsUpper = c0 >= 'A' && c0 <= 'Z';
				var c1IsUpper = c1 >= 'A' && c1 <= 'Z';
				if (firstPart && c0IsUpper && (c1IsUpper || i == 0))
					c0 = char.ToLowerInvariant(c0);
				else
					firstPart = false;
				chars[i] = c0;
			}
			return new string(chars);
		}

		/// <summary>"FirstName" → "first_name"; every capital after the first starts a new word.</summary>
		internal static string ToLowercaseUnderscore(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;

			value = ToCamelCase(value);
			var sb = new StringBuilder(value.Length + 8);
			foreach (var c in value)
			{
				if (char.IsDigit(c) || (char.IsLetter(c) && char.IsLower(c)) || c == '_')
				{
					sb.Append(c);
				}
				else
				{
					sb.Append('_');
					sb.Append(char.ToLowerInvariant(c));
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>DateTime as JsConfig.DateHandler asks; reads ISO 8601 and "\/Date(...)\/" alike.</summary>
	internal class SsDateTimeConverter : JsonConverter
	{
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			if (value == null)
			{
				writer.WriteNull();
				return;
			}
			writer.WriteRawValue("\"" + Format((DateTime)value) + "\"");
		}

		internal static DateTime ToUniversal(DateTime value)
		{
			if (value.Kind == DateTimeKind.Utc)
				return value;
			if (value == DateTime.MinValue || value == DateTime.MaxValue)
				return DateTime.SpecifyKind(value, DateTimeKind.Utc);
			return DateTime.SpecifyKind(value, DateTimeKind.Local).ToUniversalTime();
		}

		internal static string Format(DateTime value)
		{
			if (JsConfig.DateHandler == JsonDateHandler.ISO8601)
				return ToUniversal(value).ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "Z";

			var utc = ToUniversal(value);
			var millis = (long)(utc - UnixEpoch).TotalMilliseconds;
			var offset = string.Empty;
			if (value.Kind != DateTimeKind.Utc)
			{
				var span = TimeZoneInfo.Local.GetUtcOffset(utc);
				offset = (span < TimeSpan.Zero ? "-" : "+") + span.Duration().ToString("hhmm", CultureInfo.InvariantCulture);
			}
			return "\\/Date(" + millis.ToString(CultureInfo.InvariantCulture) + offset + ")\\/";
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
				return objectType == typeof(DateTime?) ? (object)null : default(DateTime);

			if (reader.TokenType == JsonToken.Date)
				return Adjust((DateTime)reader.Value);

			var text = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
			if (string.IsNullOrWhiteSpace(text))
				return objectType == typeof(DateTime?) ? (object)null : default(DateTime);

			return Parse(text);
		}

		internal static DateTime Parse(string text)
		{
			text = text.Trim();
			var wcf = text.StartsWith("\\/Date(") || text.StartsWith("/Date(");
			if (wcf)
			{
				var start = text.IndexOf('(') + 1;
				var end = text.IndexOf(')', start);
				var body = text.Substring(start, end - start);
				var signIndex = body.IndexOfAny(new[] { '+', '-' }, 1);
				var millisText = signIndex > 0 ? body.Substring(0, signIndex) : body;
				var millis = long.Parse(millisText, CultureInfo.InvariantCulture);
				var utc = UnixEpoch.AddMilliseconds(millis);
				return Adjust(signIndex > 0 ? utc.ToLocalTime() : utc);
			}

			DateTimeOffset withOffset;
			var hasZone = text.EndsWith("Z", StringComparison.OrdinalIgnoreCase) || System.Text.RegularExpressions.Regex.IsMatch(text, @"T.*[+-]\d\d:?\d\d$");
			if (hasZone && DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out withOffset))
				return Adjust(withOffset.UtcDateTime.ToLocalTime());

			return Adjust(DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
		}

		private static DateTime Adjust(DateTime value)
		{
			if (value.Kind == DateTimeKind.Utc && value != DateTime.MinValue && value != DateTime.MaxValue)
				value = value.ToLocalTime();
			if (JsConfig.DeserializeDatetimeAsUnspecifiedKind)
				value = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
			return value;
		}
	}

	/// <summary>Dictionaries without null values unless JsConfig.IncludeNullValues(InDictionaries).</summary>
	internal class DictionaryWriteConverter : JsonConverter
	{
		public override bool CanRead
		{
			get { return false; }
		}

		public override bool CanConvert(Type objectType)
		{
			return typeof(IDictionary).IsAssignableFrom(objectType) && objectType != typeof(JsonObject) && !typeof(JToken).IsAssignableFrom(objectType);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			var includeNulls = JsConfig.IncludeNullValues || JsConfig.IncludeNullValuesInDictionaries;
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in (IDictionary)value)
			{
				if (entry.Value == null && !includeNulls)
					continue;

				writer.WritePropertyName(KeyText(entry.Key));
				serializer.Serialize(writer, entry.Value);
			}
			writer.WriteEndObject();
		}

		private static string KeyText(object key)
		{
			if (key is DateTime)
				return SsDateTimeConverter.Format((DateTime)key).Replace("\\/", "/");
			return Convert.ToString(key, CultureInfo.InvariantCulture);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>Applies JsConfig&lt;T&gt;.SerializeFn.</summary>
	internal class SerializeFnConverter : JsonConverter
	{
		public override bool CanRead
		{
			get { return false; }
		}

		public override bool CanConvert(Type objectType)
		{
			return JsConfigRegistry.SerializeFns.ContainsKey(objectType);
		}

		/// <summary>
		/// The text SerializeFn returns is written here as raw JSON, whereas ServiceStack.Text
		/// writes a SerializeFn result as a quoted JSON string.
		/// </summary>
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			Func<object, string> fn;
			if (value != null && JsConfigRegistry.SerializeFns.TryGetValue(value.GetType(), out fn))
				writer.WriteRawValue(fn(value));
			else
				writer.WriteNull();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>Applies JsConfig&lt;T&gt;.DeSerializeFn: the function gets the value text (strings unquoted).</summary>
	internal class DeSerializeFnConverter : JsonConverter
	{
		public override bool CanWrite
		{
			get { return false; }
		}

		public override bool CanConvert(Type objectType)
		{
			return JsConfigRegistry.DeSerializeFns.ContainsKey(objectType);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var token = JToken.Load(reader);
			if (token.Type == JTokenType.Null)
				return null;

			var fn = JsConfigRegistry.DeSerializeFns[objectType];
			var text = token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
			return fn(text);
		}
	}

	/// <summary>JsonObject: a map of property name to raw value text.</summary>
	internal class JsonObjectConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(JsonObject);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.WriteStartObject();
			foreach (var pair in (JsonObject)value)
			{
				writer.WritePropertyName(pair.Key);
				if (pair.Value == null)
					writer.WriteNull();
				else if (JsonObject.LooksLikeJson(pair.Value))
					writer.WriteRawValue(pair.Value);
				else
					writer.WriteValue(pair.Value);
			}
			writer.WriteEndObject();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var token = JToken.Load(reader);
			if (token.Type == JTokenType.Null)
				return null;
			return JsonObject.FromToken(token as JObject);
		}
	}
}
