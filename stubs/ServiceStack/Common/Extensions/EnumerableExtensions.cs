// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Extensions, written from the callers.
using System;
using System.Collections.Generic;

namespace ServiceStack.Common.Extensions
{
	/// <summary>Collection helpers.</summary>
	public static class EnumerableExtensions
	{
		/// <summary>Runs the action on each item, in order.</summary>
		public static void ForEach<T>(this IEnumerable<T> values, Action<T> action)
		{
			if (values == null)
				return;
			foreach (var value in values)
				action(value);
		}

		/// <summary>True for an empty collection (or array).</summary>
		public static bool IsEmpty<T>(this ICollection<T> collection)
		{
			return collection == null || collection.Count == 0;
		}
	}
}
