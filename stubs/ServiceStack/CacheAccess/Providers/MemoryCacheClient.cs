// Stands in for ServiceStack v3 (not served): ServiceStack.CacheAccess.Providers, written from the callers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ServiceStack.Text;

namespace ServiceStack.CacheAccess.Providers
{
	/// <summary>
	/// In-process cache. Plain entries keep the object itself (callers share the instance, as
	/// sessions rely on); hash fields are kept as JSON, so each read returns a fresh copy, the way
	/// a Redis hash does.
	/// </summary>
	public class MemoryCacheClient : ICacheClient
	{
		private class CacheEntry
		{
			public object Value;
			public DateTime? ExpiresAt;

			public bool IsExpired
			{
				get { return ExpiresAt.HasValue && DateTime.UtcNow >= ExpiresAt.Value; }
			}
		}

		private class HashEntry
		{
			public readonly ConcurrentDictionary<string, string> Fields = new ConcurrentDictionary<string, string>();
			public DateTime? ExpiresAt;

			public bool IsExpired
			{
				get { return ExpiresAt.HasValue && DateTime.UtcNow >= ExpiresAt.Value; }
			}
		}

		private ConcurrentDictionary<string, CacheEntry> memory = new ConcurrentDictionary<string, CacheEntry>();
		private ConcurrentDictionary<string, HashEntry> hashes = new ConcurrentDictionary<string, HashEntry>();
		private readonly object counterLock = new object();

		private static DateTime? ToUtc(DateTime expiresAt)
		{
			if (expiresAt == DateTime.MaxValue)
				return null;
			return expiresAt.Kind == DateTimeKind.Utc ? expiresAt : expiresAt.ToUniversalTime();
		}

		private static DateTime? FromNow(TimeSpan expiresIn)
		{
			if (expiresIn <= TimeSpan.Zero || expiresIn == TimeSpan.MaxValue)
				return null;
			return DateTime.UtcNow.Add(expiresIn);
		}

		private bool TryGetLive(string key, out CacheEntry entry)
		{
			if (key != null && memory.TryGetValue(key, out entry))
			{
				if (!entry.IsExpired)
					return true;
				memory.TryRemove(key, out entry);
			}
			entry = null;
			return false;
		}

		private bool Store(string key, object value, DateTime? expiresAt, bool mustExist, bool mustNotExist)
		{
			CacheEntry existing;
			var exists = TryGetLive(key, out existing);
			if ((mustExist && !exists) || (mustNotExist && exists))
				return false;
			memory[key] = new CacheEntry { Value = value, ExpiresAt = expiresAt };
			return true;
		}

		public bool Remove(string key)
		{
			CacheEntry entry;
			HashEntry hash;
			var removed = memory.TryRemove(key, out entry);
			return hashes.TryRemove(key, out hash) || removed;
		}

		public void RemoveAll(IEnumerable<string> keys)
		{
			if (keys == null)
				return;
			foreach (var key in keys.ToList())
				Remove(key);
		}

		public T Get<T>(string key)
		{
			CacheEntry entry;
			if (!TryGetLive(key, out entry) || entry.Value == null)
				return default(T);
			if (entry.Value is T)
				return (T)entry.Value;
			// Values of another type are converted with Convert.ChangeType here, and a failed
			// conversion gives default(T); ServiceStack's MemoryCacheClient casts the stored value
			// directly, so a mismatched type throws there instead.
			try
			{
				return (T)Convert.ChangeType(entry.Value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
			}
			catch (Exception)
			{
				return default(T);
			}
		}

		private long Change(string key, long delta)
		{
			lock (counterLock)
			{
				CacheEntry entry;
				long current = 0;
				DateTime? expiresAt = null;
				if (TryGetLive(key, out entry) && entry.Value != null)
				{
					current = Convert.ToInt64(entry.Value);
					expiresAt = entry.ExpiresAt;
				}
				current += delta;
				memory[key] = new CacheEntry { Value = current, ExpiresAt = expiresAt };
				return current;
			}
		}

		public long Increment(string key, uint amount)
		{
			return Change(key, amount);
		}

		public long Decrement(string key, uint amount)
		{
			return Change(key, -(long)amount);
		}

		public bool Add<T>(string key, T value) { return Store(key, value, null, false, true); }
		public bool Set<T>(string key, T value) { return Store(key, value, null, false, false); }
		public bool Replace<T>(string key, T value) { return Store(key, value, null, true, false); }
		public bool Add<T>(string key, T value, DateTime expiresAt) { return Store(key, value, ToUtc(expiresAt), false, true); }
		public bool Set<T>(string key, T value, DateTime expiresAt) { return Store(key, value, ToUtc(expiresAt), false, false); }
		public bool Replace<T>(string key, T value, DateTime expiresAt) { return Store(key, value, ToUtc(expiresAt), true, false); }
		public bool Add<T>(string key, T value, TimeSpan expiresIn) { return Store(key, value, FromNow(expiresIn), false, true); }
		public bool Set<T>(string key, T value, TimeSpan expiresIn) { return Store(key, value, FromNow(expiresIn), false, false); }
		public bool Replace<T>(string key, T value, TimeSpan expiresIn) { return Store(key, value, FromNow(expiresIn), true, false); }

		public void FlushAll()
		{
			memory = new ConcurrentDictionary<string, CacheEntry>();
			hashes = new ConcurrentDictionary<string, HashEntry>();
		}

		public IDictionary<string, T> GetAll<T>(IEnumerable<string> keys)
		{
			var result = new Dictionary<string, T>();
			foreach (var key in keys)
				result[key] = Get<T>(key);
			return result;
		}

		public void SetAll<T>(IDictionary<string, T> values)
		{
			foreach (var pair in values)
				Set(pair.Key, pair.Value);
		}

		private HashEntry GetLiveHash(string hashKey)
		{
			HashEntry hash;
			if (hashKey != null && hashes.TryGetValue(hashKey, out hash))
			{
				if (!hash.IsExpired)
					return hash;
				hashes.TryRemove(hashKey, out hash);
			}
			return null;
		}

		public void HashSet<T>(string hashKey, string field, T value, TimeSpan expiresIn)
		{
			var hash = GetLiveHash(hashKey) ?? hashes.GetOrAdd(hashKey, k => new HashEntry());
			hash.Fields[field] = JsonSerializer.SerializeToString(value);
			hash.ExpiresAt = FromNow(expiresIn);
		}

		public T HashGet<T>(string hashKey, string field)
		{
			var hash = GetLiveHash(hashKey);
			string json;
			if (hash == null || field == null || !hash.Fields.TryGetValue(field, out json) || json == null)
				return default(T);
			return JsonSerializer.DeserializeFromString<T>(json);
		}

		public bool HashRemove(string hashKey)
		{
			HashEntry hash;
			return hashKey != null && hashes.TryRemove(hashKey, out hash);
		}

		public IEnumerable<string> GetKeys(string pattern)
		{
			pattern = pattern ?? "*";
			var hasWildcard = pattern.IndexOfAny(new[] { '*', '?' }) >= 0;
			var regex = new Regex("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + (hasWildcard ? "$" : ""), RegexOptions.Singleline);

			var keys = memory.Where(pair => !pair.Value.IsExpired).Select(pair => pair.Key)
				.Concat(hashes.Where(pair => !pair.Value.IsExpired).Select(pair => pair.Key));
			return keys.Where(key => regex.IsMatch(key)).Distinct().ToList();
		}

		public void Dispose()
		{
		}
	}
}
