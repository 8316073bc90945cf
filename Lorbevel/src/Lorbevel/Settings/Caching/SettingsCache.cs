using System.Collections.Generic;
using System.Linq;
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.Settings.Caching
{
    /// <summary>
    /// Represents a container for various settings levels. Each level is one full level of possible settings.
    /// </summary>
    [ComVisible(false)]
    public class SettingsCache
    {
        /// <summary>
        /// Invariant-culture case-insensitive comparison is used for all setting codes in every
        /// level.
        /// </summary>
        private readonly IEqualityComparer<string> _comparer;
        private readonly EventedDictionary<SettingLevel, EventedDictionary<string, string>> _cache;
        private readonly HashSet<SettingLevel> _prefetchSucceeded;
        /// <summary>
        /// Initializes a container for various settings levels.
        /// </summary>
        public SettingsCache()
        {
            _comparer = StringComparer.InvariantCultureIgnoreCase;
            _cache = new EventedDictionary<SettingLevel, EventedDictionary<string, string>>();
            // Reading a level that is not cached goes through RecreateLevel, so this[level] never
            // returns null; it creates an empty level and asks for a prefetch.
            _cache.KeyNotFound += new EventHandler<KeyNotFoundEventArgs<SettingLevel>>(RecreateLevel);
            _prefetchSucceeded = new HashSet<SettingLevel>();
        }

        /// <summary>
        /// Occurs when a settings level entry is not found in the cache.
        /// </summary>
        public event EventHandler<CacheEntryNotFoundEventArgs> CacheEntryNotFound;

        /// <summary>
        /// Occurs when the entry is found to not exist in the cache, and the cache needs to be prefetched from the db.
        /// </summary>
        public event EventHandler<CacheLevelNotFoundEventArgs> LayerPrefetchNeeded;

        /// <summary>
        /// Recreates a missing settings level and requests its prefetch.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecreateLevel(object sender, KeyNotFoundEventArgs<SettingLevel> e)
        {
            // AddLevel must run before the prefetch event so that handlers can fill the new level
            // through AddOrUpdate without recreating it.
            AddLevel(e.Key);
            if (LayerPrefetchNeeded != null)
                LayerPrefetchNeeded(this, new CacheLevelNotFoundEventArgs(e.Key));
            // The level is marked as prefetched even when no LayerPrefetchNeeded handler is
            // attached, and even if the handler loaded nothing.
            _prefetchSucceeded.Add(e.Key);
        }

        /// <summary>
        /// Adds a new settings level dictionary into the <see cref="_cache"/>.
        /// </summary>
        /// <param name="level">Represents the new settings level.</param>
        private void AddLevel(SettingLevel level)
        {
            EventedDictionary<string, string> cacheLevel = new EventedDictionary<string, string>(_comparer);
            cacheLevel.KeyNotFound += new EventHandler<KeyNotFoundEventArgs<string>>(cacheLevel_KeyNotFound);
            // Add throws if the level already exists; callers reach this only after a ContainsKey
            // miss.
            _cache.Add(level, cacheLevel);
        }

        private void cacheLevel_KeyNotFound(object sender, KeyNotFoundEventArgs<string> e)
        {
            // The level is found by scanning every cached level for the dictionary that raised the
            // event, so the cost grows with the number of cached levels. Reading _cache[k] here
            // cannot recurse, because every key in Keys exists.
            SettingLevel level = _cache.Keys.First(k => _cache[k].Equals(sender));
            if (CacheEntryNotFound != null)
                CacheEntryNotFound(this, new CacheEntryNotFoundEventArgs(level, e.Key));
        }

        /// <summary>
        /// Invalidate a series of cached settings levels.
        /// </summary>
        /// <param name="levels">The <see cref="SettingLevel"/>s to invalidate.</param>
        public void InvalidateLevels(params SettingLevel[] levels)
        {
            foreach (SettingLevel level in levels)
            {
                InvalidateCacheLevel(level);
            }
        }
        /// <summary>
        /// Invalidates a cached settings level.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> to invalidate.</param>
        private void InvalidateCacheLevel(SettingLevel level)
        {
            if (_cache.ContainsKey(level))
            {
                // The handler is detached so that a removed level dictionary still held by a
                // caller no longer raises CacheEntryNotFound for this cache.
                _cache[level].KeyNotFound -= cacheLevel_KeyNotFound;
                // The level stays in _prefetchSucceeded, so LevelReady stays false only because
                // ContainsKey fails, until the level is recreated.
                _cache.Remove(level);
            }
        }

        /// <summary>
        /// Invalidates the main cache. Doesn't get invoked from outside of the application arena.
        /// </summary>
        public void InvalidateCache()
        {
            // A snapshot is taken because removing entries while enumerating the live dictionary
            // would throw.
            foreach (KeyValuePair<SettingLevel, EventedDictionary<string, string>> l in _cache.ToArray())
            {
                InvalidateCacheLevel(l.Key);
            }
        }
        /// <summary>
        /// Invalidates a specific setting in a specified level, ensuring that the most recent data is queried against the database in order to retrieve it for use.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> to invalidate.</param>
        /// <param name="code">The setting code to invalidate.</param>
        public void InvalidateSetting(SettingLevel level, string code)
        {
            if (_cache.ContainsKey(level))
            {
                _cache[level].Remove(code);
            }
        }
        /// <summary>
        /// Invalidates a collection of settings based on a partial range.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> to invalidate.</param>
        /// <param name="mask">Describes the beginning of the codes to invalidate. They can be different after the beginning, but they will have the same beginning.</param>
        public void InvalidateSettingsByMask(SettingLevel level, string mask)
        {
            if (_cache.ContainsKey(level))
            {
                // The keys are copied to an array first because removing from a dictionary during
                // its enumeration throws. An empty mask matches every key.
                var keys = _cache[level].Keys.Where(t => t.StartsWith(mask, StringComparison.InvariantCultureIgnoreCase)).ToArray();
                foreach (string key in keys)
                {
                    _cache[level].Remove(key);
                }
            }
        }

        /// <summary>
        /// Gets the settings from the <see cref="SettingLevel"/> specified.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> to look through.</param>
        /// <returns></returns>
        public EventedDictionary<string, string> this[SettingLevel level]
        {
            get
            {
                if (!_cache.ContainsKey(level))
                    RecreateLevel(_cache, new KeyNotFoundEventArgs<SettingLevel>(level));
                return _cache[level];
            }
        }

        /// <summary>
        /// Adds or updates a given setting in the cache.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> to insert or modify.</param>
        /// <param name="key">The setting code to insert or modify.</param>
        /// <param name="value">The value to use as the key's value.</param>
        public void AddOrUpdate(SettingLevel level, string key, string value)
        {
            // This path runs RecreateLevel, so setting a value into a cleared level also raises
            // LayerPrefetchNeeded before the new value is written.
            if (!_cache.ContainsKey(level)) // If the cache clear was run
                RecreateLevel(_cache, new KeyNotFoundEventArgs<SettingLevel>(level));

            // Keys compare case-insensitively with the invariant culture, so "Code" and "CODE"
            // update the same entry.
            if (this[level].ContainsKey(key))
                this[level][key] = value;
            else
                this[level].Add(key, value);
        }

        public void AddOrUpdate(SettingLevel level, IDictionary<string,string> dict)
        {
            // A null dict throws here. Entries are applied one at a time, so a failure partway
            // leaves the earlier entries in the cache.
            foreach(var kvp in dict)
            {
                AddOrUpdate(level, kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// This is true only for a level that is cached and has gone through RecreateLevel at least
        /// once.
        /// </summary>
        public bool LevelReady(SettingLevel level)
        {
            return (_cache.ContainsKey(level) && _prefetchSucceeded.Contains(level));
        }
    }
}
