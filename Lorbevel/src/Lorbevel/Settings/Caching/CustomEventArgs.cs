using System;
using System.Linq;

namespace Lorbevel.Settings.Caching
{
    /// <summary>
    /// Provides data for the CacheEntryNotFound event.
    /// </summary>
    public class CacheEntryNotFoundEventArgs : EventArgs
    {
        /// <summary>
        /// Represents the level of the setting cache to get the setting from.
        /// </summary>
        public SettingLevel Level { get; set; }
        /// <summary>
        /// Represents the setting cache key to get the value from. It is the same as its' code.
        /// </summary>
        public string SettingCode { get; set; }
        /// <summary>
        /// Initializes the evented arguments for cache misses.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> is the top level of the cache to start looking through.</param>
        /// <param name="settingcode">The setting code is the key that is missing from the cache at all levels.</param>
        public CacheEntryNotFoundEventArgs(SettingLevel level, string settingcode)
        {
            // Nothing is validated; a null code passes through to handlers.
            this.Level = level;
            this.SettingCode = settingcode;
        }
    }
    /// <summary>
    /// Provides data for the LayerPrefetchNeeded event.
    /// </summary>
    public class CacheLevelNotFoundEventArgs : EventArgs
    {
        /// <summary>
        /// Represents the level of the setting cache to prefetch into.
        /// </summary>
        public SettingLevel Level { get; set; }
        /// <summary>
        /// Initializes the arguments for cache level misses.
        /// </summary>
        /// <param name="level"></param>
        public CacheLevelNotFoundEventArgs(SettingLevel level)
        {
            // This names the level that was just created empty and needs loading.
            this.Level = level;
        }
    }
}
