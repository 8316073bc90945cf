/*
 * Stores entities marked with CacheableAttribute, and query results for them, in cache-client
 * hashes scoped by project and entity name. Each call reads the attribute from T through
 * reflection, and types without it are never written or read. Every entry lands in the hash
 * proj{ProjectId}:{EntityName} under a field prefixed ID:, COLLECTION:, COUNT: or MAX:, so one
 * hash remove in Invalidate drops all of an entity's entries together. Saves are skipped when the
 * configured expiry is zero. Reads under NoCache clear the entity's hashes and report a miss.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Contracts;
using ServiceStack.CacheAccess;
using System;
using System.Collections.Generic;
using System.Reflection;
using ServiceStack.Text;

namespace ZALNETIA.Caching
{
    /// <summary>
    /// Caching of entities that are identified by an Id 
    /// </summary>
    public class QacRepositoryCache : IQacRepositoryCache
    {
        private readonly ICacheClient _cacheClient;
        /// <summary>
        /// Supplies the ProjectId built into every hash key and the NoCache flag checked on reads.
        /// </summary>
        private readonly ICachingContext _cachingContext;
        /// <summary>
        /// Lifetime passed to every HashSet; TimeSpan.Zero means caching is off, and every Save
        /// method then returns without writing.
        /// </summary>
        private readonly TimeSpan _cacheExpiry;

        public QacRepositoryCache(ICacheClient cacheClient, ICachingContext cachingContext, IGlobalSettingsProvider globalSettingsProvider)
        {
            _cacheClient = cacheClient;
            _cachingContext = cachingContext;
            // A missing CachingSettings makes the comparison false, as does an Expiry of 0 or
            // below, so both give Zero; an Expiry of 300 gives a five-minute lifetime.
            _cacheExpiry = globalSettingsProvider.CachingSettings?.Expiry > 0 ? TimeSpan.FromSeconds(globalSettingsProvider.CachingSettings.Expiry) : TimeSpan.Zero;
        }

        private Tuple<string, string> GetKey<TId>(string entityName, TId id) where TId : IEquatable<TId>
        {
            // With ProjectId 7, entity name Order and id 42, the entry lives in hash proj7:Order
            // under field ID:42.
            return new Tuple<string, string>($"proj{_cachingContext.ProjectId}:{entityName}", $"ID:{id}");
        }

        private Tuple<string, string> GetCollectionKey(string entityName, string sql)
        {
            // The raw sql text becomes the field, so only identical query strings share a cached
            // collection.
            return new Tuple<string, string>($"proj{_cachingContext.ProjectId}:{entityName}", $"COLLECTION:{sql}");
        }

        private Tuple<string, string> GetMaxKey(string entityName, string sql)
        {
            return new Tuple<string, string>($"proj{_cachingContext.ProjectId}:{entityName}", $"MAX:{sql}");
        }

        private Tuple<string, string> GetCountKey(string entityName, string sql)
        {
            return new Tuple<string, string>($"proj{_cachingContext.ProjectId}:{entityName}", $"COUNT:{sql}");
        }

        public void Save<T,TId>(T entity) where T : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            // Null entities are not written, and a type without the attribute or a zero expiry
            // also makes this a no-op.
            if (cacheable != null && _cacheExpiry != TimeSpan.Zero && entity != null)
            {
                var key = GetKey(cacheable.EntityName, entity.Id);
                _cacheClient.HashSet(key.Item1, key.Item2, entity, _cacheExpiry);
            }
        }

        public void SaveCollection<T>(string sql, IEnumerable<T> entities) where T : class, new()
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null && _cacheExpiry != TimeSpan.Zero)
            {
                var key = GetCollectionKey(cacheable.EntityName, sql);
                // SaveCount uses its own "COUNT:" field prefix, so a count and a
                // collection saved under the same sql are kept apart.
                _cacheClient.HashSet(key.Item1, key.Item2, entities, _cacheExpiry);
            }
        }

        public IEnumerable<T> GetCollection<T>(string sql) where T : class, new()
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null)
            {
                // NoCache removes this entity's hashes through Invalidate and returns null, so the
                // caller loads from its source; GetCount, GetMax and Get repeat the same pattern.
                if (_cachingContext.NoCache)
                {
                    Invalidate(cacheable.EntityName, _cachingContext.ProjectId);
                    return default(IEnumerable<T>);
                }
                var key = GetCollectionKey(cacheable.EntityName, sql);
                // The scope makes DateTime values come back with an unspecified Kind instead of
                // being converted, and disposing it restores the previous JsConfig settings after
                // the return value is read.
                using(var scope = JsConfig.BeginScope()) {
                    scope.DeserializeDatetimeAsUnspecifiedKind = true;
                    return _cacheClient.HashGet<IEnumerable<T>>(key.Item1, key.Item2);
                }
            }
            // Types without CacheableAttribute get null, the same result as a miss.
            return default(IEnumerable<T>);
        }

        public void SaveCount<T>(string sql, int count) where T : class, new()
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null && _cacheExpiry != TimeSpan.Zero)
            {
                var key = GetCountKey(cacheable.EntityName, sql);
                _cacheClient.HashSet(key.Item1, key.Item2, count, _cacheExpiry);
            }
        }

        public int? GetCount<T>(string sql) where T : class, new()
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null)
            {
                if (_cachingContext.NoCache)
                {
                    Invalidate(cacheable.EntityName, _cachingContext.ProjectId);
                    return default(int?);
                }
                var key = GetCountKey(cacheable.EntityName, sql);
                // No JsConfig scope is opened here because a count carries no DateTime values.
                return _cacheClient.HashGet<int?>(key.Item1, key.Item2);
            }
            return default(int?);
        }

        public void SaveMax<T, TKey>(string sql, TKey max) where T : class, new()
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null && _cacheExpiry != TimeSpan.Zero)
            {
                var key = GetMaxKey(cacheable.EntityName, sql);
                _cacheClient.HashSet(key.Item1, key.Item2, max, _cacheExpiry);
            }
        }

        public TKey GetMax<T,TKey>(string sql) where T : class, new()
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null)
            {
                if (_cachingContext.NoCache)
                {
                    Invalidate(cacheable.EntityName, _cachingContext.ProjectId);
                    // For a value-type TKey such as int this default is 0, the same value a stored
                    // maximum of 0 would give.
                    return default(TKey);
                }
                var key = GetMaxKey(cacheable.EntityName, sql);
                using(var scope = JsConfig.BeginScope()) 
                {
                    scope.DeserializeDatetimeAsUnspecifiedKind = true;
                    return _cacheClient.HashGet<TKey>(key.Item1, key.Item2);
                }
            }
            return default(TKey);
        }

        public T Get<T, TId>(TId id) where T : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null)
            {
                if (_cachingContext.NoCache)
                {
                    Invalidate(cacheable.EntityName, _cachingContext.ProjectId);
                    return default(T);
                }
                var key = GetKey(cacheable.EntityName, id);
                using(var scope = JsConfig.BeginScope()) 
                {
                    scope.DeserializeDatetimeAsUnspecifiedKind = true;
                    return _cacheClient.HashGet<T>(key.Item1, key.Item2);
                }

            }
            return default(T);
        }

        public void Invalidate<T, TId>(TId id) where T : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
        {
            var cacheable = typeof(T).GetCustomAttribute(typeof(CacheableAttribute)) as CacheableAttribute;
            if (cacheable != null)
            {
                // Delegates to the string overload with the attribute's entity name and the
                // current ProjectId.
                Invalidate(cacheable.EntityName, _cachingContext.ProjectId, id.ToString());
            }
        }

        public void Invalidate(string entityName, int projectId, string entityId = null)
        {
            // Removes whole hashes under both proj0 and the given project: the entity's own hash,
            // plus ServiceResponse (the hash name QacServiceCache stores responses in) and
            // FolderEntitiesCount. Every cached item, collection, count and max for the entity
            // therefore goes at once, together with cached service responses.
            _cacheClient.HashRemove($"proj0:{entityName}");
            _cacheClient.HashRemove($"proj0:ServiceResponse");
            _cacheClient.HashRemove($"proj0:FolderEntitiesCount");
            _cacheClient.HashRemove($"proj{projectId}:{entityName}");
            _cacheClient.HashRemove($"proj{projectId}:ServiceResponse");
            _cacheClient.HashRemove($"proj{projectId}:FolderEntitiesCount");
        }
    }
}
