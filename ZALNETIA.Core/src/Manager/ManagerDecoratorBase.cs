/*
 * Wraps another manager for the same entity type and forwards each operation to it. Reads and
 * existence checks combine the caller's predicate with the subclass's Filter expression. Get,
 * single and batch Update, and single and batch Remove first confirm that each target id exists
 * and throw NotFoundException otherwise. Subclasses supply Filter and override the virtual members
 * to add their own steps before or after delegating. Existence checks go through IsExist, so they
 * use the same Filter as the reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Manager
{
    public abstract class ManagerDecoratorBase<TEntity, TId> : IManagerContract<TEntity, TId>
        where TEntity : class, IEntity, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        /// <summary>
        /// The wrapped manager that does the actual work; it is set once in the constructor and
        /// used by every member.
        /// </summary>
        private readonly IManagerContract<TEntity, TId> _baseManager;
        /// <summary>
        /// Supplied by each subclass. Count, every GetCollection variant, GetCollectionTruncated,
        /// GetCollectionNoLock and IsExist merge it with the caller's expression through And.
        /// </summary>
        protected abstract Expression<Func<TEntity, bool>> Filter { get; }

        protected ManagerDecoratorBase(IManagerContract<TEntity, TId> baseManager)
        {
            _baseManager = baseManager.CheckNullDependency();
        }

        public virtual int Count(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            return _baseManager.Count(whereExpression.And(Filter));
        }

        /// <summary>
        /// Unlike Count, the folder counts, Max and GetSqlWhere below pass the caller's expression
        /// through without adding Filter.
        /// </summary>
        public virtual List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            return _baseManager.GetCountsOfEntitiesInFolders(whereExpression);
        }

        public virtual string GetSqlWhere(Expression<Func<TEntity, bool>> expression)
        {
            return _baseManager.GetSqlWhere(expression);
        }

        public virtual TKey Max<TKey>(Expression<Func<TEntity, TKey>> maxExpression, Expression<Func<TEntity, bool>> filterExpression)
        {
            return _baseManager.Max(maxExpression, filterExpression);
        }

        public virtual TEntity Add(TEntity entity)
        {
            return _baseManager.Add(entity);
        }

        public virtual void Add(IEnumerable<TEntity> entities)
        {
            _baseManager.Add(entities);
        }

        public virtual void BulkAdd(IEnumerable<TEntity> entities)
        {
            _baseManager.BulkAdd(entities);
        }

        public virtual void Remove(TId entityId)
        {
            // Existence is checked through IsExist, so the removal is only forwarded once that
            // check, which includes Filter, has passed.
            CheckIsExist(entityId);
            _baseManager.Remove(entityId);
        }

        public void Remove(IEnumerable<TId> entityIds)
        {
            // The sequence is walked twice, once for the checks and once for the removal, so it is
            // materialized once; an existing list is reused as it is.
            var items = entityIds as IList<TId> ?? entityIds.ToList();
            // Every id is checked before anything is forwarded, so one unknown id throws
            // NotFoundException and no removal reaches the wrapped manager.
            items.ForEach(x => { CheckIsExist(x); });
            _baseManager.Remove(items);
        }

        public virtual TEntity Update(TEntity entity)
        {
            CheckIsExist(entity.Id);
            return _baseManager.Update(entity);
        }

        public virtual void Update(IEnumerable<TEntity> entities)
        {
            // Follows the same pattern as batch Remove: it materializes the sequence once, checks
            // every entity's Id, then passes the whole list on.
            var items = entities as IList<TEntity> ?? entities.ToList();
            items.ForEach(x => { CheckIsExist(x.Id); });
            _baseManager.Update(items);
        }

        public void BulkUpdate(IEnumerable<TEntity> entities)
        {
            // BulkUpdate and UpdateWithoutUseBizLogic skip the existence checks and forward the
            // entities unchanged.
            _baseManager.BulkUpdate(entities);
        }

        public void UpdateWithoutUseBizLogic(IEnumerable<TEntity> entities)
        {
            _baseManager.UpdateWithoutUseBizLogic(entities);
        }

        public virtual TEntity Get(TId entityId)
        {
            // The existence check runs first, so a missing id surfaces as NotFoundException. The
            // entity is then fetched in a second call to the wrapped manager.
            CheckIsExist(entityId);
            return _baseManager.Get(entityId);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression)
        {
            return _baseManager.GetCollection(whereExpression.And(Filter));
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams)
        {
            return _baseManager.GetCollection(whereExpression.And(Filter), queryParams);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IEnumerable<ISortingParams<TEntity>> sorting)
        {
            return _baseManager.GetCollection(whereExpression.And(Filter), sorting);
        }


        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting)
        {
            return _baseManager.GetCollection(whereExpression.And(Filter), queryParams, sorting);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            return _baseManager.GetCollection(whereExpression.And(Filter), queryParams, sorting, selectFields);
        }

        public virtual IEnumerable<TEntity> GetCollectionTruncated(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            return _baseManager.GetCollectionTruncated(whereExpression.And(Filter), queryParams, sorting, selectFields);
        }
        /// <summary>
        /// Filter is not added to the raw where string; it is forwarded as it is.
        /// </summary>
        public virtual IEnumerable<TEntity> GetCollectionWithCustomWhere(string customWhere)
        {
            return _baseManager.GetCollectionWithCustomWhere(customWhere);
        }

        public virtual IEnumerable<TEntity> GetCollectionNoLock(Expression<Func<TEntity, bool>> whereExpression = null, IPagingParams queryParams = null, IEnumerable<ISortingParams<TEntity>> sorting = null, IEnumerable<IFieldParam<TEntity>> selectFields = null)
        {
            return _baseManager.GetCollectionNoLock(whereExpression.And(Filter), queryParams, sorting, selectFields);
        }
        /// <summary>
        /// Virtual so that subclasses can change how a missing entity is reported. The default
        /// message is built from the entity name and the id.
        /// </summary>
        protected virtual void ThrowNotFound(TId entityId)
        {
            throw new NotFoundException($"The entity {EntityExtension.GetEntityName<TEntity>().RemoveS()} with the ID {entityId} was not found.");
        }
        /// <summary>
        /// Throws through ThrowNotFound when IsExist returns false. The optional filter is passed
        /// to IsExist, which also adds Filter.
        /// </summary>
        public void CheckIsExist(TId entityId, Expression<Func<TEntity, bool>> filter = null)
        {
            if (!IsExist(entityId, filter))
            {
                ThrowNotFound(entityId);
            }
        }
        public virtual bool IsExist(TId entityId, Expression<Func<TEntity, bool>> filter = null)
        {
            return _baseManager.IsExist(entityId, filter.And(Filter));
        }
        /// <summary>
        /// Bulk clone and bulk remove are forwarded without existence checks, and applyValidations
        /// passes straight through.
        /// </summary>
        public virtual void BulkClone(IEnumerable<TEntity> entities)
        {
            _baseManager.BulkClone(entities);
        }

        public virtual void BulkRemove(IEnumerable<TEntity> entities, bool applyValidations = true)
        {
            _baseManager.BulkRemove(entities, applyValidations);
        }

        public Expression<Func<TEntity, bool>> GetBizLogicFilter()
        {
            return _baseManager.GetBizLogicFilter();
        }
    }
}
