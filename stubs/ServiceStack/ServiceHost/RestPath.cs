// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace ServiceStack.ServiceHost
{
	/// <summary>
	/// One [Route] of a request DTO: path template ("/projects/{ProjectId}/items/{Id}"), verbs, and
	/// the binding of path variables, query string and form fields onto a DTO.
	/// </summary>
	public class RestPath
	{
		private readonly string[] segments;
		private readonly bool[] isVariable;
		private readonly string[] allowedVerbList;

		public RestPath(Type requestType, string path, string verbs = null, string summary = null, string notes = null)
		{
			if (requestType == null)
				throw new ArgumentNullException("requestType");
			if (string.IsNullOrEmpty(path))
				throw new ArgumentNullException("path");

			RequestType = requestType;
			Path = path.StartsWith("/") ? path : "/" + path;
			Summary = summary;
			Notes = notes;
			AllowedVerbs = string.IsNullOrWhiteSpace(verbs) ? null : verbs.ToUpperInvariant();
			allowedVerbList = AllowedVerbs == null
				? new string[0]
				: AllowedVerbs.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);

			var trimmed = Path.Trim('/');
			segments = trimmed.Length == 0 ? new string[0] : trimmed.Split('/');
			isVariable = segments.Select(s => s.StartsWith("{") && s.EndsWith("}")).ToArray();
			for (var i = 0; i < segments.Length; i++)
			{
				if (isVariable[i])
					segments[i] = segments[i].Substring(1, segments[i].Length - 2).TrimEnd('*');
			}
		}

		public Type RequestType { get; private set; }

		/// <summary>The template as declared (with a leading '/').</summary>
		public string Path { get; private set; }

		public string Summary { get; set; }

		public string Notes { get; set; }

		/// <summary>Upper-case verbs as declared ("GET", "POST,DELETE"); null when the route takes every verb.</summary>
		public string AllowedVerbs { get; private set; }

		public bool AllowsAllVerbs
		{
			get { return allowedVerbList.Length == 0; }
		}

		public int VariableCount
		{
			get { return isVariable.Count(x => x); }
		}

		public int PathComponentsCount
		{
			get { return segments.Length; }
		}

		/// <summary>Key of the RestPathMap: the first literal segment, lower-case ("" for a root or variable start).</summary>
		public string FirstMatchHashKey
		{
			get { return segments.Length == 0 || isVariable[0] ? string.Empty : segments[0].ToLowerInvariant(); }
		}

		public bool AllowsVerb(string httpMethod)
		{
			if (AllowsAllVerbs)
				return true;
			return allowedVerbList.Contains((httpMethod ?? string.Empty).ToUpperInvariant());
		}

		/// <summary>Path variables of the path when it matches the template (verb not checked); else null.</summary>
		public Dictionary<string, string> Match(string pathInfo)
		{
			var parts = SplitPath(pathInfo);
			// Template and path must have the same number of segments, so a wildcard variable such
			// as {Path*} (its '*' dropped in the constructor) takes exactly one segment here,
			// while ServiceStack lets a trailing wildcard take the rest of the path.
			if (parts.Length != segments.Length)
				return null;

			var variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (var i = 0; i < segments.Length; i++)
			{
				if (isVariable[i])
				{
					variables[segments[i]] = Uri.UnescapeDataString(parts[i]);
					continue;
				}
				if (!string.Equals(segments[i], parts[i], StringComparison.OrdinalIgnoreCase))
					return null;
			}
			return variables;
		}

		/// <summary>Higher is a better match: more literal segments first.</summary>
		public int Score
		{
			get { return (segments.Length - VariableCount) * 100 - VariableCount; }
		}

		public static string[] SplitPath(string pathInfo)
		{
			var trimmed = (pathInfo ?? string.Empty).Trim('/');
			return trimmed.Length == 0 ? new string[0] : trimmed.Split('/');
		}

		/// <summary>The DTO with the path variables and the parameters (query string, form) set on it.</summary>
		public object CreateRequest(string pathInfo, NameValueCollection requestParams, object fromInstance)
		{
			var instance = fromInstance ?? Activator.CreateInstance(RequestType);
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (requestParams != null)
			{
				foreach (string key in requestParams.Keys)
				{
					if (key != null)
						values[key] = requestParams[key];
				}
			}
			var variables = Match(pathInfo);
			if (variables != null)
			{
				foreach (var pair in variables)
					values[pair.Key] = pair.Value;
			}
			RequestBinder.Populate(instance, values);
			return instance;
		}

		public override string ToString()
		{
			return (AllowedVerbs ?? ActionContext.AnyAction) + " " + Path + " -> " + RequestType.Name;
		}
	}

	/// <summary>Sets DTO properties from string values (names matched leniently; DataMember names honoured).</summary>
	public static class RequestBinder
	{
		private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> PropertyMaps = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

		public static string Normalize(string name)
		{
			return name == null ? null : name.Replace("_", string.Empty).Replace("-", string.Empty).ToLowerInvariant();
		}

		public static Dictionary<string, PropertyInfo> GetPropertyMap(Type type)
		{
			lock (PropertyMaps)
			{
				Dictionary<string, PropertyInfo> map;
				if (PropertyMaps.TryGetValue(type, out map))
					return map;
				map = new Dictionary<string, PropertyInfo>();
				foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!property.CanWrite || property.GetIndexParameters().Length > 0)
						continue;
					var dataMember = (DataMemberAttribute)Attribute.GetCustomAttribute(property, typeof(DataMemberAttribute), true);
					if (dataMember != null && !string.IsNullOrEmpty(dataMember.Name))
						map[Normalize(dataMember.Name)] = property;
					var key = Normalize(property.Name);
					if (!map.ContainsKey(key))
						map[key] = property;
				}
				PropertyMaps[type] = map;
				return map;
			}
		}

		public static void Populate(object instance, IDictionary<string, string> values)
		{
			var map = GetPropertyMap(instance.GetType());
			foreach (var pair in values)
			{
				PropertyInfo property;
				if (pair.Key == null || !map.TryGetValue(Normalize(pair.Key), out property))
					continue;
				try
				{
					property.SetValue(instance, ConvertTo(pair.Value, property.PropertyType), null);
				}
				catch (Exception ex)
				{
					throw new SerializationException(string.Format("Unable to bind '{0}' of {1} from '{2}': {3}", pair.Key, instance.GetType().Name, pair.Value, ex.Message), ex);
				}
			}
		}

		/// <summary>The text as a value of the type (enums by name or number, lists comma separated or JSON, else JSON/JSV).</summary>
		public static object ConvertTo(string text, Type type)
		{
			var underlying = Nullable.GetUnderlyingType(type);
			if (text == null || (underlying != null && text.Length == 0))
				return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
			var target = underlying ?? type;

			if (target == typeof(string))
				return text;
			if (target.IsEnum)
				return Enum.Parse(target, text.Trim(), true);
			if (target == typeof(bool))
			{
				var t = text.Trim();
				if (t == "1" || t.Equals("on", StringComparison.OrdinalIgnoreCase))
					return true;
				if (t == "0" || t.Length == 0 || t.Equals("off", StringComparison.OrdinalIgnoreCase))
					return false;
				return bool.Parse(t);
			}
			if (target == typeof(Guid))
				return Guid.Parse(text.Trim());
			if (target == typeof(DateTime) || target == typeof(DateTimeOffset) || target == typeof(TimeSpan))
				return JsonSerializer.DeserializeFromString(JsonSerializer.SerializeToString(text), target);
			if (target.IsPrimitive || target == typeof(decimal))
				return Convert.ChangeType(text.Trim(), target, CultureInfo.InvariantCulture);

			var trimmed = text.Trim();
			if (trimmed.StartsWith("{") || trimmed.StartsWith("["))
				return JsonSerializer.DeserializeFromString(trimmed, target);

			var elementType = target.IsArray ? target.GetElementType()
				: target.IsGenericType && typeof(IEnumerable).IsAssignableFrom(target) ? target.GetGenericArguments()[0] : null;
			if (elementType != null)
			{
				var items = trimmed.Length == 0 ? new string[0] : trimmed.Split(',');
				var array = Array.CreateInstance(elementType, items.Length);
				for (var i = 0; i < items.Length; i++)
					array.SetValue(ConvertTo(items[i], elementType), i);
				if (target.IsArray)
					return array;
				var list = (IList)Activator.CreateInstance(target.IsInterface ? typeof(List<>).MakeGenericType(elementType) : target);
				foreach (var item in array)
					list.Add(item);
				return list;
			}

			var converter = TypeDescriptor.GetConverter(target);
			if (converter != null && converter.CanConvertFrom(typeof(string)))
				return converter.ConvertFromString(null, CultureInfo.InvariantCulture, trimmed);
			return TypeSerializer.DeserializeFromString(trimmed, target);
		}
	}
}
