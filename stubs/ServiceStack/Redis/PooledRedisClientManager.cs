// Stands in for ServiceStack v3 (not served): ServiceStack.Redis, written from the callers.
using System;
using ServiceStack.CacheAccess;

namespace ServiceStack.Redis
{
	/// <summary>Hands out cache clients of a Redis server.</summary>
	public interface IRedisClientsManager : IDisposable
	{
		ICacheClient GetCacheClient();
	}

	/// <summary>
	/// Redis clients for "password@host:port" (or "host:port") addresses; the first address is used.
	/// Each cache client opens its own connection, so an unreachable server fails at GetCacheClient.
	/// </summary>
	public class PooledRedisClientManager : IRedisClientsManager
	{
		private readonly string host;
		private readonly int port;
		private readonly string password;

		public PooledRedisClientManager(params string[] readWriteHosts)
		{
			if (readWriteHosts == null || readWriteHosts.Length == 0 || string.IsNullOrEmpty(readWriteHosts[0]))
				throw new ArgumentException("A Redis host is required", "readWriteHosts");

			var address = readWriteHosts[0];
			var at = address.LastIndexOf('@');
			if (at >= 0)
			{
				password = address.Substring(0, at);
				address = address.Substring(at + 1);
			}
			var colon = address.LastIndexOf(':');
			host = colon >= 0 ? address.Substring(0, colon) : address;
			port = colon >= 0 ? int.Parse(address.Substring(colon + 1)) : 6379;
			if (string.IsNullOrEmpty(host))
				host = "localhost";
		}

		public ICacheClient GetCacheClient()
		{
			return new RedisCacheClient(host, port, password);
		}

		public void Dispose()
		{
		}
	}
}
