/*
 * Adds a read-through cache to single-entity reads by id, and passes every other supported call
 * straight to the wrapped manager. Get looks in ICacheClient through ByIdCacheExtension and, on a
 * miss, loads from the wrapped manager and stores the result for ten seconds. Adds, updates and
 * removes do not touch cached entries, so for up to ten seconds Get can still return an entity as
 * it was before such a change. Collection queries, counts and existence checks always go to the
 * wrapped manager and so see current data.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.CacheAccess;

namespace ZALNETIA.Core.Manager.cached
{
    /// <summary>
    /// Both dependencies are passed through CheckNullDependency before being stored. The cache
    /// client is disposed with this manager, but the wrapped manager is not.
    /// </summary>
    public class CachedByIdManager<TEntity> : IManagerContract<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        private readonly IManagerContract<TEntity, int> _managerContract;
        private readonly ICacheClient _cache;

        public CachedByIdManager(IManagerContract<TEntity, int> managerContract, ICacheClient cache)
        {
            _managerContract = managerContract.CheckNullDependency();
            _cache = cache.CheckNullDependency();
        }

        /// <summary>
        /// Counts are not cached, so they reflect changes that Get may not yet show.
        /// </summary>
        public int Count(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            return _managerContract.Count(whereExpression);
        }

        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            throw new NotImplementedException();
        }

        public string GetSqlWhere(Expression<Func<TEntity, bool>> expression)
        {
            throw new NotImplementedException();
        }

        public TKey Max<TKey>(Expression<Func<TEntity, TKey>> maxExpression, Expression<Func<TEntity, bool>> filterExpression)
        {
            return _managerContract.Max(maxExpression, filterExpression);
        }

        /// <summary>
        /// New entities are not put into the cache here; the first Get for the id loads them.
        /// </summary>
        public TEntity Add(TEntity entity)
        {
            return _managerContract.Add(entity);
        }

        public void Add(IEnumerable<TEntity> entities)
        {
            _managerContract.Add(entities);
        }

        public void BulkAdd(IEnumerable<TEntity> entities)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The cached copy for this id, if any, stays until its ten-second expiry.
        /// </summary>
        public void Remove(int entityId)
        {
            _managerContract.Remove(entityId);
        }

        public void Remove(IEnumerable<int> entityIds)
        {
            _managerContract.Remove(entityIds);
        }

        /// <summary>
        /// The filter is applied by the wrapped manager; the cached entity is not consulted.
        /// </summary>
        public bool IsExist(int entityId, Expression<Func<TEntity, bool>> filter)
        {
            return _managerContract.IsExist(entityId, filter);
        }

        public void CheckIsExist(int entityId, Expression<Func<TEntity, bool>> filter = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The updated entity is not written to the cache, so Get may return the earlier copy until
        /// that entry expires.
        /// </summary>
        public TEntity Update(TEntity entity)
        {
            return _managerContract.Update(entity);
        }

        public void Update(IEnumerable<TEntity> entities)
        {
            _managerContract.Update(entities);
        }

        public void BulkUpdate(IEnumerable<TEntity> entities)
        {
            throw new NotImplementedException();
        }

        public void UpdateWithoutUseBizLogic(IEnumerable<TEntity> entities)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The cache key holds only the entity type and id, so the lookup applies no filter or
        /// business rule of its own. Whatever the wrapped manager returns, including null, is
        /// passed to SetEntity.
        /// </summary>
        public TEntity Get(int entityId)
        {
            var result = _cache.GetEntity<TEntity>(entityId);

            if (result != null)
            {
                return result;
            }

            result = _managerContract.Get(entityId);

            _cache.SetEntity(entityId, result);

            return result;
        }

        /// <summary>
        /// Collection queries are never cached, whatever their paging, sorting or field selection.
        /// </summary>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression)
        {
            return _managerContract.GetCollection(whereExpression);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams)
        {
            return _managerContract.GetCollection(whereExpression, queryParams);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IEnumerable<ISortingParams<TEntity>> sorting)
        {
            return _managerContract.GetCollection(whereExpression, sorting);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting)
        {
            return _managerContract.GetCollection(whereExpression, queryParams, sorting);
        }

        public IEnumerable<TEntity> GetCollectionTruncated(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams,
                                                           IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            return _managerContract.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields);
        }
        public IEnumerable<TEntity> GetCollectionWithCustomWhere(string customWhere)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            return _managerContract.GetCollection(whereExpression, queryParams, sorting, selectFields);
        }

        public virtual IEnumerable<TEntity> GetCollectionNoLock(Expression<Func<TEntity, bool>> whereExpression = null, IPagingParams queryParams = null, IEnumerable<ISortingParams<TEntity>> sorting = null, IEnumerable<IFieldParam<TEntity>> selectFields = null)
        {
            return _managerContract.GetCollectionNoLock(whereExpression, queryParams, sorting, selectFields);
        }

        /// <summary>
        /// Only the cache client is disposed here. The wrapped manager passed in is left to its
        /// owner.
        /// </summary>
        public void Dispose()
        {
            _cache?.Dispose();
        }

        public void BulkRemove(IEnumerable<TEntity> entities, bool applyValidations = true)
        {
            _managerContract.BulkRemove(entities, applyValidations);
        }

        public void BulkClone(IEnumerable<TEntity> entities)
        {
            throw new NotImplementedException();
        }

        public Expression<Func<TEntity, bool>> GetBizLogicFilter()
        {
            return _managerContract.GetBizLogicFilter();
        }
    }
}
