/*
 * No-op IQacRepositoryCache: every save discards its input, every read returns the type's default,
 * and both Invalidate overloads do nothing, so callers always get a miss and go to their source.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Caching
{
    public class QacRepositoryCacheStub : IQacRepositoryCache
    {
        public void Save<T, TId>(T entity) where T : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
        {
        }

        public T Get<T, TId>(TId id) where T : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
        {
            return default(T);
        }

        public void SaveCollection<T>(string sql, IEnumerable<T> entities) where T : class, new()
        {
        }

        /// <summary>
        /// Null is what callers of the real cache already treat as a miss.
        /// </summary>
        public IEnumerable<T> GetCollection<T>(string sql) where T : class, new()
        {
            return default(IEnumerable<T>);
        }

        public void SaveCount<T>(string sql, int count) where T : class, new()
        {
        }

        public int? GetCount<T>(string sql) where T : class, new()
        {
            return default(int?);
        }

        public void SaveMax<T, TKey>(string sql, TKey max) where T : class, new()
        {
        }

        /// <summary>
        /// For a value-type TKey this is its default, such as 0 for int, not null.
        /// </summary>
        public TKey GetMax<T, TKey>(string sql) where T : class, new()
        {
            return default(TKey);
        }

        public void Invalidate<T, TId>(TId id) where T : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
        {
        
        }

        public void Invalidate(string entityName, int projectId, string entityId = null)
        {

        }
    }
}
