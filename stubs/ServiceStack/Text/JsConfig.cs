// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System;
using System.Collections.Generic;

namespace ServiceStack.Text
{
	/// <summary>How DateTime values are written.</summary>
	public enum JsonDateHandler
	{
		/// <summary>WCF style "\/Date(ticks+offset)\/" (the default).</summary>
		TimestampOffset,
		DCJSCompatible,
		/// <summary>ISO 8601 in UTC, e.g. "2012-01-31T10:00:00Z".</summary>
		ISO8601
	}

	/// <summary>How JSON property names are matched to members when reading.</summary>
	public enum JsonPropertyConvention
	{
		/// <summary>Names must match (letter case aside).</summary>
		ExactMatch,
		/// <summary>Underscores and dashes are ignored, so "first_name" fills FirstName.</summary>
		Lenient
	}

	/// <summary>Process-wide serializer settings; a JsConfigScope overrides them on the current thread.</summary>
	public static class JsConfig
	{
		private static bool? excludeTypeInfo;
		private static bool? includeNullValues;
		private static bool? emitCamelCaseNames;
		private static bool? emitLowercaseUnderscoreNames;
		private static bool? throwOnDeserializationError;
		private static bool? escapeUnicode;
		private static bool? includeNullValuesInDictionaries;
		private static bool? deserializeDatetimeAsUnspecifiedKind;
		private static JsonDateHandler? dateHandler;
		private static JsonPropertyConvention? propertyConvention;

		/// <summary>Starts a scope whose settings apply on this thread until it is disposed.</summary>
		public static JsConfigScope BeginScope()
		{
			return new JsConfigScope();
		}

		public static bool ExcludeTypeInfo
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.ExcludeTypeInfo : null) ?? excludeTypeInfo ?? false; }
			set { excludeTypeInfo = value; }
		}

		public static bool IncludeNullValues
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.IncludeNullValues : null) ?? includeNullValues ?? false; }
			set { includeNullValues = value; }
		}

		public static bool IncludeNullValuesInDictionaries
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.IncludeNullValuesInDictionaries : null) ?? includeNullValuesInDictionaries ?? false; }
			set { includeNullValuesInDictionaries = value; }
		}

		public static bool EmitCamelCaseNames
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.EmitCamelCaseNames : null) ?? emitCamelCaseNames ?? false; }
			set { emitCamelCaseNames = value; }
		}

		public static bool EmitLowercaseUnderscoreNames
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.EmitLowercaseUnderscoreNames : null) ?? emitLowercaseUnderscoreNames ?? false; }
			set { emitLowercaseUnderscoreNames = value; }
		}

		public static bool ThrowOnDeserializationError
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.ThrowOnDeserializationError : null) ?? throwOnDeserializationError ?? false; }
			set { throwOnDeserializationError = value; }
		}

		public static bool EscapeUnicode
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.EscapeUnicode : null) ?? escapeUnicode ?? false; }
			set { escapeUnicode = value; }
		}

		/// <summary>Dates read back keep the clock time they were written with and get DateTimeKind.Unspecified.</summary>
		public static bool DeserializeDatetimeAsUnspecifiedKind
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.DeserializeDatetimeAsUnspecifiedKind : null) ?? deserializeDatetimeAsUnspecifiedKind ?? false; }
			set { deserializeDatetimeAsUnspecifiedKind = value; }
		}

		public static JsonDateHandler DateHandler
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.DateHandler : null) ?? dateHandler ?? JsonDateHandler.TimestampOffset; }
			set { dateHandler = value; }
		}

		public static JsonPropertyConvention PropertyConvention
		{
			get { return (JsConfigScope.Current != null ? JsConfigScope.Current.PropertyConvention : null) ?? propertyConvention ?? JsonPropertyConvention.ExactMatch; }
			set { propertyConvention = value; }
		}

		/// <summary>Restores every global setting to its default.</summary>
		public static void Reset()
		{
			excludeTypeInfo = includeNullValues = emitCamelCaseNames = emitLowercaseUnderscoreNames = null;
			throwOnDeserializationError = escapeUnicode = includeNullValuesInDictionaries = deserializeDatetimeAsUnspecifiedKind = null;
			dateHandler = null;
			propertyConvention = null;
			JsConfigRegistry.Clear();
		}
	}

	/// <summary>Per-type custom (de)serialization functions.</summary>
	public static class JsConfig<T>
	{
		private static Func<T, string> serializeFn;
		private static Func<string, T> deSerializeFn;

		/// <summary>Writes a T as the raw JSON text returned.</summary>
		public static Func<T, string> SerializeFn
		{
			get { return serializeFn; }
			set
			{
				serializeFn = value;
				JsConfigRegistry.Set(typeof(T), value == null ? null : new Func<object, string>(o => value((T)o)), true);
			}
		}

		/// <summary>Reads a T from the raw value text (strings unquoted).</summary>
		public static Func<string, T> DeSerializeFn
		{
			get { return deSerializeFn; }
			set
			{
				deSerializeFn = value;
				JsConfigRegistry.Set(typeof(T), value == null ? null : new Func<string, object>(s => value(s)), false);
			}
		}
	}

	/// <summary>Non-generic view of the JsConfig&lt;T&gt; functions, read by the serializer.</summary>
	internal static class JsConfigRegistry
	{
		private static readonly object Sync = new object();
		internal static Dictionary<Type, Func<object, string>> SerializeFns = new Dictionary<Type, Func<object, string>>();
		internal static Dictionary<Type, Func<string, object>> DeSerializeFns = new Dictionary<Type, Func<string, object>>();

		internal static int Version;

		internal static void Set(Type type, Delegate fn, bool serialize)
		{
			lock (Sync)
			{
				if (serialize)
				{
					var copy = new Dictionary<Type, Func<object, string>>(SerializeFns);
					if (fn == null) copy.Remove(type); else copy[type] = (Func<object, string>)fn;
					SerializeFns = copy;
				}
				else
				{
					var copy = new Dictionary<Type, Func<string, object>>(DeSerializeFns);
					if (fn == null) copy.Remove(type); else copy[type] = (Func<string, object>)fn;
					DeSerializeFns = copy;
				}
				Version++;
			}
		}

		internal static void Clear()
		{
			lock (Sync)
			{
				SerializeFns = new Dictionary<Type, Func<object, string>>();
				DeSerializeFns = new Dictionary<Type, Func<string, object>>();
				Version++;
			}
		}
	}
}
