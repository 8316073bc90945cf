/*
 * Settings naming the cache provider, its host, port and password, and an expiry value.
 */
namespace ZALNETIA.Common.Contracts
{
    public class CachingSettings
    {
        public CacheProviders Provider { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string Password { get; set; }

        public int Expiry { get; set; }
    }
}
