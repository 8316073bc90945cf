// Stands in for ServiceStack v3 (not served): ServiceStack.Common, written from the callers.
using System;

namespace ServiceStack.Common
{
	/// <summary>URN style ids ("urn:TypeName:id") used as cache keys.</summary>
	public static class UrnId
	{
		private const char FieldSeparator = ':';

		public static string Create<T>(string idFieldValue)
		{
			return Create(typeof(T), idFieldValue);
		}

		public static string Create(Type objectType, string idFieldValue)
		{
			if (idFieldValue != null && idFieldValue.IndexOf(FieldSeparator) >= 0)
				throw new ArgumentException("idFieldValue cannot contain the ':' character");
			return "urn" + FieldSeparator + objectType.Name + FieldSeparator + idFieldValue;
		}
	}
}
