/*
 * Settings object holding one TimeSpan lifetime for in-memory cached data and two boolean switches
 * that turn caching features on or off.
 */
using System;

namespace ZALNETIA.Common
{
    public class CachingSettings
    {
        public TimeSpan INMEMORY_CACHE_DATA_LIFE_TIME { get; set; }
        public bool ALLOW_INMEMORY_CACHE { get; set; }
        public bool ALLOW_REDIS { get; set; }
    }
}
