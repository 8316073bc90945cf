// Stands in for ServiceStack v3 (not served): ServiceStack.CacheAccess, written from the callers.
using System;
using System.Collections.Generic;

namespace ServiceStack.CacheAccess
{
	/// <summary>
	/// Key/value cache. The fork adds hashes (a set of fields under one key, expiring together)
	/// and key listing by pattern.
	/// </summary>
	public interface ICacheClient : IDisposable
	{
		bool Remove(string key);

		void RemoveAll(IEnumerable<string> keys);

		/// <summary>The cached value, or default(T) when absent or expired.</summary>
		T Get<T>(string key);

		long Increment(string key, uint amount);

		long Decrement(string key, uint amount);

		bool Add<T>(string key, T value);

		bool Set<T>(string key, T value);

		bool Replace<T>(string key, T value);

		bool Add<T>(string key, T value, DateTime expiresAt);

		bool Set<T>(string key, T value, DateTime expiresAt);

		bool Replace<T>(string key, T value, DateTime expiresAt);

		bool Add<T>(string key, T value, TimeSpan expiresIn);

		bool Set<T>(string key, T value, TimeSpan expiresIn);

		bool Replace<T>(string key, T value, TimeSpan expiresIn);

		void FlushAll();

		IDictionary<string, T> GetAll<T>(IEnumerable<string> keys);

		void SetAll<T>(IDictionary<string, T> values);

		/// <summary>Stores the field of the hash and (re)starts the hash's expiry.</summary>
		void HashSet<T>(string hashKey, string field, T value, TimeSpan expiresIn);

		/// <summary>The field of the hash, or default(T) when the hash or the field is absent.</summary>
		T HashGet<T>(string hashKey, string field);

		/// <summary>Removes the whole hash.</summary>
		bool HashRemove(string hashKey);

		/// <summary>Keys matching the pattern ('*' and '?' wildcards; without a wildcard, keys starting with it).</summary>
		IEnumerable<string> GetKeys(string pattern);
	}
}
