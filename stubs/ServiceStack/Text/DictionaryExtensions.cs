// Stands in for ServiceStack v3 (not served): ServiceStack.Text's dictionary helper, written from the callers.
using System.Collections.Generic;

namespace ServiceStack.Text
{
	public static class DictionaryExtensions
	{
		/// <summary>The value of the key, or the type's default when the key is absent.</summary>
		public static TValue Get<TKey, TValue>(this Dictionary<TKey, TValue> map, TKey key)
		{
			TValue value;
			return map.TryGetValue(key, out value) ? value : default(TValue);
		}
	}
}
