/*
 * Gives entities keyed by a string Id the same repository behaviour as the int-keyed repositories.
 * Remove deletes from the table type, times the statement, and reports failures through the
 * connection provider. After a successful delete it clears the cache for the view type. Get serves
 * from the cache before querying by Id.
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
    /// Passes TEntity as both the view and the table type.
    /// </summary>
    public abstract class DataRepositoryBaseWithStringId<TEntity> : DataRepositoryBaseWithStringId<TEntity, TEntity>
        where TEntity : class, IIdentifiableEntity<string>, new()
    {
        protected DataRepositoryBaseWithStringId(IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
        }
    }

    //We just want the lower level functionality
    public abstract class DataRepositoryBaseWithStringId<TViewEntity, TTableEntity> : DataRepositoryBase<TViewEntity, TTableEntity, string>
        where TViewEntity : class, IIdentifiableEntity<string>, new()
        where TTableEntity : class, IIdentifiableEntity<string>, new()
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IQacRepositoryCache _zalnetiaRepositoryCache;
        /// <summary>
        /// Shared by every Remove on this instance and restarted at the start of each.
        /// </summary>
        private readonly System.Diagnostics.Stopwatch _sw;

        protected DataRepositoryBaseWithStringId(IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _zalnetiaRepositoryCache = zalnetiaRepositoryCache;
            _sw = new System.Diagnostics.Stopwatch();
        }

        public virtual void Remove(string entityId)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                try
                {
                    _sw.Restart();
                    // OrmLite translates the string comparison in the lambda into the delete's
                    // WHERE clause, and this code does no trimming or case change on the id.
                    db.Delete<TTableEntity>(entity => entity.Id == entityId);
                    _sw.Stop();
                    // With the threshold at -1 nothing is logged. Otherwise any delete whose
                    // elapsed seconds exceed the threshold is logged with the last SQL.
                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            _connectionProvider.LogSlowQuery(db.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    }
                }
                catch (System.Data.SqlClient.SqlException exception)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(exception, db.GetLastSql(),_sw.Elapsed.TotalSeconds);
                    // The rethrow skips the invalidation below, so the cache changes only after a
                    // successful delete.
                    throw;
                }
                // invalidate caches that depend on result of this call                
                _zalnetiaRepositoryCache.Invalidate<TViewEntity, string>(entityId);
            }
        }

        /// <summary>
        /// The Id reaches both the cache lookup and the query unchanged, and on a cache miss
        /// whatever FirstOrDefault returns is stored, null included.
        /// </summary>
        protected virtual TViewEntity Get(string entityId)
        {
            //zalnetiaRepositoryCache Addition...
            var itemFromCache = _zalnetiaRepositoryCache.Get<TViewEntity, string>(entityId);
            if (itemFromCache != null) return itemFromCache;
            //--zalnetiaRepositoryCache Addition...
            var item = GetCollection(entity => entity.Id == entityId).FirstOrDefault();
            //zalnetiaRepositoryCache Addition...
            _zalnetiaRepositoryCache.Save<TViewEntity, string>(item);
            return item;
            //--zalnetiaRepositoryCache Addition...
        }
    }
}
