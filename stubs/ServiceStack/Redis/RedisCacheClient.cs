// Stands in for ServiceStack v3 (not served): ServiceStack.Redis, written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using ServiceStack.CacheAccess;
using ServiceStack.Text.Support;

namespace ServiceStack.Redis
{
	/// <summary>ICacheClient over one Redis connection (RESP protocol); values are stored as JSON, with the type
	/// names of values kept under an interface or abstract type (e.g. an IAuthSession) so they read back.</summary>
	public class RedisCacheClient : ICacheClient
	{
		private readonly TcpClient tcp;
		private readonly Stream stream;
		private readonly object sync = new object();

		public RedisCacheClient(string host, int port, string password)
		{
			// The connection is opened here in the constructor and never reopened, so after the
			// socket drops every later call fails with an IOException; ServiceStack's RedisClient
			// connects on first use and reconnects when it finds the socket closed.
			tcp = new TcpClient();
			tcp.Connect(host, port);
			stream = tcp.GetStream();
			if (!string.IsNullOrEmpty(password))
				Call("AUTH", password);
		}

		private object Call(params string[] args)
		{
			lock (sync)
			{
				var sb = new StringBuilder();
				sb.Append('*').Append(args.Length).Append("\r\n");
				foreach (var arg in args)
				{
					var bytes = Encoding.UTF8.GetByteCount(arg ?? string.Empty);
					sb.Append('$').Append(bytes).Append("\r\n").Append(arg ?? string.Empty).Append("\r\n");
				}
				var payload = Encoding.UTF8.GetBytes(sb.ToString());
				stream.Write(payload, 0, payload.Length);
				stream.Flush();
				return ReadReply();
			}
		}

		private string ReadLine()
		{
			var bytes = new List<byte>();
			int b;
			while ((b = stream.ReadByte()) != -1)
			{
				if (b == '\r')
				{
					stream.ReadByte();
					break;
				}
				bytes.Add((byte)b);
			}
			return Encoding.UTF8.GetString(bytes.ToArray());
		}

		private object ReadReply()
		{
			var line = ReadLine();
			if (line.Length == 0)
				throw new IOException("The Redis connection was closed");
			var body = line.Substring(1);
			switch (line[0])
			{
				case '+':
					return body;
				case '-':
					throw new InvalidOperationException("Redis: " + body);
				case ':':
					return long.Parse(body, CultureInfo.InvariantCulture);
				case '$':
					var length = int.Parse(body, CultureInfo.InvariantCulture);
					if (length < 0)
						return null;
					var buffer = new byte[length + 2];
					var read = 0;
					while (read < buffer.Length)
					{
						var n = stream.Read(buffer, read, buffer.Length - read);
						if (n <= 0)
							throw new IOException("The Redis connection was closed");
						read += n;
					}
					return Encoding.UTF8.GetString(buffer, 0, length);
				case '*':
					var count = int.Parse(body, CultureInfo.InvariantCulture);
					if (count < 0)
						return null;
					var items = new object[count];
					for (var i = 0; i < count; i++)
						items[i] = ReadReply();
					return items;
				default:
					throw new IOException("Unexpected Redis reply: " + line);
			}
		}

		private static string Ms(TimeSpan expiresIn)
		{
			return ((long)expiresIn.TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
		}

		private static string ToJson<T>(T value)
		{
			var settings = JsonNetSettings.ForWrite();
			settings.TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto;
			return value == null ? "null" : Newtonsoft.Json.JsonConvert.SerializeObject(value, typeof(T), settings);
		}

		private static T FromJson<T>(string json)
		{
			var settings = JsonNetSettings.ForRead();
			settings.TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto;
			return json == null ? default(T) : Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, settings);
		}

		private bool Store<T>(string key, T value, TimeSpan? expiresIn, string condition)
		{
			var args = new List<string> { "SET", key, ToJson(value) };
			if (expiresIn.HasValue && expiresIn.Value > TimeSpan.Zero)
			{
				args.Add("PX");
				args.Add(Ms(expiresIn.Value));
			}
			if (condition != null)
				args.Add(condition);
			return Call(args.ToArray()) != null;
		}

		private static TimeSpan Until(DateTime expiresAt)
		{
			return (expiresAt.Kind == DateTimeKind.Utc ? expiresAt : expiresAt.ToUniversalTime()) - DateTime.UtcNow;
		}

		public bool Remove(string key) { return (long)Call("DEL", key) > 0; }

		public void RemoveAll(IEnumerable<string> keys)
		{
			var list = keys == null ? new List<string>() : keys.ToList();
			if (list.Count > 0)
				Call(new[] { "DEL" }.Concat(list).ToArray());
		}

		public T Get<T>(string key)
		{
			return FromJson<T>(Call("GET", key) as string);
		}

		public long Increment(string key, uint amount) { return (long)Call("INCRBY", key, amount.ToString(CultureInfo.InvariantCulture)); }
		public long Decrement(string key, uint amount) { return (long)Call("DECRBY", key, amount.ToString(CultureInfo.InvariantCulture)); }

		public bool Add<T>(string key, T value) { return Store(key, value, null, "NX"); }
		public bool Set<T>(string key, T value) { return Store(key, value, null, null); }
		public bool Replace<T>(string key, T value) { return Store(key, value, null, "XX"); }
		public bool Add<T>(string key, T value, DateTime expiresAt) { return Store(key, value, Until(expiresAt), "NX"); }
		public bool Set<T>(string key, T value, DateTime expiresAt) { return Store(key, value, Until(expiresAt), null); }
		public bool Replace<T>(string key, T value, DateTime expiresAt) { return Store(key, value, Until(expiresAt), "XX"); }
		public bool Add<T>(string key, T value, TimeSpan expiresIn) { return Store(key, value, expiresIn, "NX"); }
		public bool Set<T>(string key, T value, TimeSpan expiresIn) { return Store(key, value, expiresIn, null); }
		public bool Replace<T>(string key, T value, TimeSpan expiresIn) { return Store(key, value, expiresIn, "XX"); }

		public void FlushAll() { Call("FLUSHALL"); }

		public IDictionary<string, T> GetAll<T>(IEnumerable<string> keys)
		{
			return keys.ToDictionary(k => k, k => Get<T>(k));
		}

		public void SetAll<T>(IDictionary<string, T> values)
		{
			foreach (var pair in values)
				Set(pair.Key, pair.Value);
		}

		public void HashSet<T>(string hashKey, string field, T value, TimeSpan expiresIn)
		{
			Call("HSET", hashKey, field, ToJson(value));
			if (expiresIn > TimeSpan.Zero)
				Call("PEXPIRE", hashKey, Ms(expiresIn));
		}

		public T HashGet<T>(string hashKey, string field)
		{
			return FromJson<T>(Call("HGET", hashKey, field) as string);
		}

		public bool HashRemove(string hashKey) { return Remove(hashKey); }

		public IEnumerable<string> GetKeys(string pattern)
		{
			pattern = pattern ?? "*";
			if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
				pattern += "*";
			var keys = Call("KEYS", pattern) as object[];
			return keys == null ? new List<string>() : keys.Cast<string>().ToList();
		}

		public void Dispose()
		{
			stream.Dispose();
			tcp.Close();
		}
	}
}
