// Stands in for ServiceStack v3 (not served): ServiceStack.Common, written from the callers.
using System;
using System.Collections.Generic;

namespace ServiceStack.Common
{
	/// <summary>Collection helpers.</summary>
	public static class EnumerableExtensions
	{
		/// <summary>True for an empty collection (or array).</summary>
		public static bool IsEmpty<T>(this ICollection<T> collection)
		{
			return collection == null || collection.Count == 0;
		}

		/// <summary>The strings joined with the separator.</summary>
		public static string Join(this IEnumerable<string> values, string separator)
		{
			return string.Join(separator, values);
		}

		/// <summary>Runs the action on each item, in order.</summary>
		public static void ExecAll<T>(this IEnumerable<T> instances, Action<T> action)
		{
			if (instances == null)
				return;
			foreach (var instance in instances)
				action(instance);
		}

		/// <summary>A new dictionary with the entries of the first and then of the others (later keys win); the inputs are left as they are.</summary>
		public static Dictionary<TKey, TValue> CombineWith<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, params Dictionary<TKey, TValue>[] dictionaries)
		{
			var result = dictionary == null ? new Dictionary<TKey, TValue>() : new Dictionary<TKey, TValue>(dictionary, dictionary.Comparer);
			if (dictionaries == null)
				return result;
			foreach (var other in dictionaries)
			{
				if (other == null)
					continue;
				foreach (var pair in other)
					result[pair.Key] = pair.Value;
			}
			return result;
		}
	}
}
