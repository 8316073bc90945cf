// Stands in for ServiceStack v3 (not served): ServiceStack.Net30.Collections.Concurrent, written from the callers.
using System.Collections.Generic;

namespace ServiceStack.Net30.Collections.Concurrent
{
	/// <summary>The thread-safe dictionary under the name ServiceStack's .NET 3.0 backport used.</summary>
	public class ConcurrentDictionary<TKey, TValue> : System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue>
	{
		public ConcurrentDictionary()
		{
		}

		public ConcurrentDictionary(IEqualityComparer<TKey> comparer)
			: base(comparer)
		{
		}
	}
}
