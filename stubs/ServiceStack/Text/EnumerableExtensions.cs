// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System.Collections.Generic;
using System.Linq;

namespace ServiceStack.Text
{
	/// <summary>Collection helpers.</summary>
	public static class EnumerableExtensions
	{
		/// <summary>The items' text joined with the separator.</summary>
		public static string Join<T>(this IEnumerable<T> values, string separator)
		{
			return string.Join(separator, values.Select(v => v == null ? string.Empty : v.ToString()));
		}
	}
}
