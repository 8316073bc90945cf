// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System;

namespace ServiceStack.Text
{
	/// <summary>Settings that override JsConfig on the current thread while the scope is open; scopes nest.</summary>
	public sealed class JsConfigScope : IDisposable
	{
		[ThreadStatic]
		private static JsConfigScope head;

		private readonly JsConfigScope parent;
		private bool disposed;

		internal JsConfigScope()
		{
			parent = head;
			head = this;
		}

		/// <summary>Innermost open scope of this thread; null when none.</summary>
		internal static JsConfigScope Current
		{
			get { return head; }
		}

		private bool? excludeTypeInfo, includeNullValues, includeNullValuesInDictionaries, emitCamelCaseNames,
			emitLowercaseUnderscoreNames, throwOnDeserializationError, escapeUnicode, deserializeDatetimeAsUnspecifiedKind;
		private JsonDateHandler? dateHandler;
		private JsonPropertyConvention? propertyConvention;

		/// <summary>
		/// A setting left unset in this scope is taken from the enclosing scope, so nested scopes
		/// combine. ServiceStack's own scope properties are plain values, so there an unset setting
		/// in the innermost scope falls through to the global JsConfig value instead.
		/// </summary>
		public bool? ExcludeTypeInfo { get { return excludeTypeInfo ?? (parent != null ? parent.ExcludeTypeInfo : null); } set { excludeTypeInfo = value; } }
		public bool? IncludeNullValues { get { return includeNullValues ?? (parent != null ? parent.IncludeNullValues : null); } set { includeNullValues = value; } }
		public bool? IncludeNullValuesInDictionaries { get { return includeNullValuesInDictionaries ?? (parent != null ? parent.IncludeNullValuesInDictionaries : null); } set { includeNullValuesInDictionaries = value; } }
		public bool? EmitCamelCaseNames { get { return emitCamelCaseNames ?? (parent != null ? parent.EmitCamelCaseNames : null); } set { emitCamelCaseNames = value; } }
		public bool? EmitLowercaseUnderscoreNames { get { return emitLowercaseUnderscoreNames ?? (parent != null ? parent.EmitLowercaseUnderscoreNames : null); } set { emitLowercaseUnderscoreNames = value; } }
		public bool? ThrowOnDeserializationError { get { return throwOnDeserializationError ?? (parent != null ? parent.ThrowOnDeserializationError : null); } set { throwOnDeserializationError = value; } }
		public bool? EscapeUnicode { get { return escapeUnicode ?? (parent != null ? parent.EscapeUnicode : null); } set { escapeUnicode = value; } }
		public bool? DeserializeDatetimeAsUnspecifiedKind { get { return deserializeDatetimeAsUnspecifiedKind ?? (parent != null ? parent.DeserializeDatetimeAsUnspecifiedKind : null); } set { deserializeDatetimeAsUnspecifiedKind = value; } }
		public JsonDateHandler? DateHandler { get { return dateHandler ?? (parent != null ? parent.DateHandler : null); } set { dateHandler = value; } }
		public JsonPropertyConvention? PropertyConvention { get { return propertyConvention ?? (parent != null ? parent.PropertyConvention : null); } set { propertyConvention = value; } }

		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			if (head == this)
				head = parent;
		}
	}
}
