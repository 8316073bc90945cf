/*
 * Deletes and looks up entities keyed by an int Id through OrmLite, with a repository cache in
 * front of single-item reads. The one-type form passes the same entity as both the view and the
 * table type, and the two- and three-type forms each add the same Remove and Get pair. Remove
 * deletes from the table type and times the statement against the provider's slow-query threshold.
 * Only after a successful delete does it invalidate the cache entry for the view type. Get reads
 * the cache first, falls back to a query by Id, and stores what it finds.
 */
using System.Linq;
using System.Linq.Expressions;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository
{
    /// <summary>
    /// Uses TEntity for both the view and the table type, so reads and deletes go through the same
    /// mapping.
    /// </summary>
    public abstract class DataRepositoryBaseWithIntId<TEntity> : DataRepositoryBaseWithIntId<TEntity, TEntity>
        where TEntity : class, IIdentifiableEntity<int>, new()
    {
        protected DataRepositoryBaseWithIntId(IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
        }
    }

    //We just want the lower level functionality
    public abstract class DataRepositoryBaseWithIntId<TViewEntity, TTableEntity> : DataRepositoryBase<TViewEntity, TTableEntity, int>
        where TViewEntity : class, IIdentifiableEntity<int>, new()
        where TTableEntity : class, IIdentifiableEntity<int>, new()
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IQacRepositoryCache _zalnetiaRepositoryCache;
        /// <summary>
        /// One stopwatch per repository instance, restarted by every Remove call, so the timing it
        /// reports belongs to the latest call.
        /// </summary>
        private readonly System.Diagnostics.Stopwatch _sw;

        protected DataRepositoryBaseWithIntId(IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _zalnetiaRepositoryCache = zalnetiaRepositoryCache;
            _sw = new System.Diagnostics.Stopwatch();
        }

        /// <summary>
        /// The delete goes to TTableEntity while the cache is cleared for TViewEntity, because Get
        /// caches view rows under the same Id.
        /// </summary>
        public virtual void Remove(int entityId)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                try
                {
                    _sw.Restart();
                    db.Delete<TTableEntity>(entity => entity.Id == entityId);
                    _sw.Stop();
                    // A threshold of -1 turns slow-query logging off. With a threshold of 2, a
                    // delete taking 2.5 seconds is logged with its SQL, while one taking 1.5
                    // seconds is not.
                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            _connectionProvider.LogSlowQuery(db.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    }
                }
                catch (System.Data.SqlClient.SqlException exception)
                {
                    // Stopping here means the elapsed time passed along covers only the failed
                    // statement.
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(exception, db.GetLastSql(),_sw.Elapsed.TotalSeconds);
                    // Rethrowing leaves the block before the cache invalidation, so a failed
                    // delete keeps any cached item.
                    throw;
                }
                // invalidate caches that depend on result of this call                
                _zalnetiaRepositoryCache.Invalidate<TViewEntity, int>(entityId);
            }
        }

        /// <summary>
        /// A cache hit returns without touching the database. A miss queries by Id and takes the
        /// first row, or null when none matches.
        /// </summary>
        protected virtual TViewEntity Get(int entityId)
        {
            //zalnetiaRepositoryCache Addition...
            var itemFromCache = _zalnetiaRepositoryCache.Get<TViewEntity, int>(entityId);
            if (itemFromCache != null) return itemFromCache;
            //--zalnetiaRepositoryCache Addition...
            var item = GetCollection(entity => entity.Id == entityId).FirstOrDefault();
            //zalnetiaRepositoryCache Addition...
            _zalnetiaRepositoryCache.Save<TViewEntity, int>(item);
            // The query result is passed to Save even when it is null from a missing row.
            return item;
            //--zalnetiaRepositoryCache Addition...
        }
    }

    // We want everything, including the "Truncated" feature.
    public abstract class DataRepositoryBaseWithIntId<TTruncatedViewEntity, TViewEntity, TTableEntity> : DataRepositoryBase<TTruncatedViewEntity, TViewEntity, TTableEntity, int>
        where TTruncatedViewEntity : class, IIdentifiableEntity<int>, new()
        where TViewEntity : class, IIdentifiableEntity<int>, new()
        where TTableEntity : class, IIdentifiableEntity<int>, new()
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IQacRepositoryCache _zalnetiaRepositoryCache;
        private readonly System.Diagnostics.Stopwatch _sw;

        protected DataRepositoryBaseWithIntId(IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _zalnetiaRepositoryCache = zalnetiaRepositoryCache;
            _sw = new System.Diagnostics.Stopwatch();
        }

        /// <summary>
        /// Uses the same delete, timing and invalidation as the two-type form, and the cache entry
        /// cleared is for TViewEntity, not the truncated view type.
        /// </summary>
        public virtual void Remove(int entityId)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                try
                {
                    _sw.Restart();
                    db.Delete<TTableEntity>(entity => entity.Id == entityId);
                    _sw.Stop();
                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            _connectionProvider.LogSlowQuery(db.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    }
                }
                catch (System.Data.SqlClient.SqlException exception)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(exception, db.GetLastSql(),_sw.Elapsed.TotalSeconds );
                    // A failed delete is reported with its last SQL and elapsed seconds, then
                    // rethrown, which skips the invalidation.
                    throw;
                }
                // invalidate caches that depend on result of this call                
                _zalnetiaRepositoryCache.Invalidate<TViewEntity, int>(entityId);
            }
        }

        /// <summary>
        /// Looks up the full view type, not the truncated one, through the same cache-then-query
        /// path.
        /// </summary>
        protected virtual TViewEntity Get(int entityId)
        {
            //zalnetiaRepositoryCache Addition...
            var itemFromCache = _zalnetiaRepositoryCache.Get<TViewEntity, int>(entityId);
            if (itemFromCache != null) return itemFromCache;
            //--zalnetiaRepositoryCache Addition...
            var item = GetCollection(entity => entity.Id == entityId).FirstOrDefault();
            //zalnetiaRepositoryCache Addition...
            _zalnetiaRepositoryCache.Save<TViewEntity, int>(item);
            return item;
            //--zalnetiaRepositoryCache Addition...
        }
    }
}
