/*
 * Caches a user's preference list per application, department and project in the cache client,
 * with an in-memory dictionary in front of it that lasts as long as this instance. Reads try the
 * dictionary first and then the cache client, copying a remote hit into the dictionary. Saves
 * write only to the cache client and are skipped when the configured expiry is zero. Invalidate
 * empties the whole dictionary and removes the one remote key.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Caching.Specific;
using ServiceStack.CacheAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Caching.Specific
{
    public class PreferencesCache : IPreferencesCache
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ICacheClient _cacheClient;
        private readonly ICachingContext _cachingContext;
        private readonly TimeSpan _cacheExpiry;
        /// <summary>
        /// Uses the same key strings as the cache client, so one key from GetKey serves both
        /// levels.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<Preference>> _internalCache = new Dictionary<string, IEnumerable<Preference>>();

        public PreferencesCache(IGlobalSettingsProvider globalSettingsProvider, ICacheClient cacheClient, ICachingContext cachingContext)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _cacheClient = cacheClient;
            _cachingContext = cachingContext;
            _cacheExpiry = globalSettingsProvider.CachingSettings?.Expiry > 0 ? TimeSpan.FromSeconds(globalSettingsProvider.CachingSettings.Expiry) : TimeSpan.Zero;
        }

        private string GetKey(int userId, int projectId, int? deptId)
        {
            var key = new StringBuilder();
            key.Append("Preferences");
            key.Append($":{_globalSettingsProvider.AppCode}");
            // A null department is written as dept0, the same key as department 0; with AppCode
            // QA, project 5 and user 9 the result is Preferences:QA:dept0:project5:user9.
            key.Append($":dept{deptId ?? 0}");
            key.Append($":project{projectId}");
            key.Append($":user{userId}");

            return key.ToString();
        }

        public void SavePreferences(IEnumerable<Preference> preferences, int userId, int projectId, int? deptId)
        {
            if (_cacheExpiry != TimeSpan.Zero)
            {
                _cacheClient.Set(GetKey(userId, projectId, deptId), preferences, _cacheExpiry);
            }
        }

        public IEnumerable<Preference> GetPreferences(int userId, int projectId, int? deptId)
        {
            if (_cachingContext.NoCache)
            {
                // NoCache clears the dictionary and this user's remote entry, then returns null so
                // the caller reloads.
                Invalidate(userId, projectId, deptId);
                return default(IEnumerable<Preference>);
            }

            var key = GetKey(userId, projectId, deptId);
            if(!TryGetInternalCacheValue(key, out IEnumerable<Preference> preferences))
            {
                // ToList turns the deserialized sequence into a concrete list that can be
                // enumerated repeatedly from the dictionary. A remote miss stays null and is not
                // stored, so the next call asks the cache client again.
                preferences = _cacheClient.Get<IEnumerable<Preference>>(key)?.ToList();
                if (preferences != null)
                {
                    SetInternalCacheValue(key, preferences);
                }
            }
            return preferences;
        }

        public void Invalidate(int userId, int projectId, int? deptId)
        {
            // Clears the dictionary entries of every user, not only the entry for this key.
            _internalCache.Clear();
            _cacheClient.Remove(GetKey(userId, projectId, deptId));
        }

        private void SetInternalCacheValue(string key, IEnumerable<Preference> preferences)
        {
            // Adds the entry or overwrites it, the same as assigning through the indexer.
            if (_internalCache.ContainsKey(key))
            {
                _internalCache[key] = preferences;
            }
            else
            {
                _internalCache.Add(key, preferences);
            }
        }

        private bool TryGetInternalCacheValue(string key, out IEnumerable<Preference> preferences)
        {
            if (_internalCache.ContainsKey(key))
            {
                preferences = _internalCache[key];
                return true;
            }

            preferences = null;
            return false;
        }
    }
}
