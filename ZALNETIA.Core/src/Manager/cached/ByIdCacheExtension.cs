/*
 * Provides ICacheClient helpers that store and fetch one entity by its integer id. Entries are
 * keyed by the entity's code and id and live for ExpirationInSeconds.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ServiceStack.CacheAccess;

namespace ZALNETIA.Core.Manager.cached
{
    public static class ByIdCacheExtension
    {
        private const int ExpirationInSeconds = 10;

        private static string GetKey(int entityId, string entityCode)
        {
            // Code and id are joined with no separator, e.g. code "AB" and id 12 give
            // "EntityByID:AB12".
            return string.Format("EntityByID:{0}{1}", entityCode, entityId);
        }

        internal static TEntity GetEntity<TEntity>(this ICacheClient cache, int entityId) where TEntity : IEntity
        {
            var typeName = EntityExtension.GetEntityCode<TEntity>().ToString();

            return cache.Get<TEntity>(GetKey(entityId, typeName));
        }

        internal static void SetEntity<TEntity>(this ICacheClient cache, int entityId, TEntity entity) where TEntity : IEntity
        {
            var typeName = EntityExtension.GetEntityCode<TEntity>().ToString();
            // The expiry is an absolute local time ten seconds from the moment of the Set call.
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);

            cache.Set(GetKey(entityId, typeName), entity, expire);
        }
    }
}
