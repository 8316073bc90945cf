/*
 * Puts access checks in front of another manager of int-keyed entities. Each public call asks the
 * security provider for access to the entity type, then forwards its arguments unchanged to the
 * wrapped manager and returns that manager's result. Reads check Read. Writes check Read first and
 * then Create, Update or Delete, so a caller needs both rights. GetBizLogicFilter forwards without
 * a check, and CheckIsExist reaches the check through IsExist.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// TEntity must be a class with a parameterless constructor that is identifiable by an int.
    /// </summary>
    public class SecureManager<TEntity> : IManagerContract<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// The inner manager does the actual work once the access checks have passed.
        /// </summary>
        private readonly IManagerContract<TEntity, int> _manager;
        /// <summary>
        /// Source of the access checks; every call passes only TEntity and an AccessType, never the
        /// individual entity or id.
        /// </summary>
        private readonly ISecurityProvider _provider;

        // Constructor
        public SecureManager(IManagerContract<TEntity, int> manager, ISecurityProvider provider)
        {
            _manager = manager.CheckNullDependency();
            _provider = provider.CheckNullDependency();
        }

        #region @@ IManagerContract interface implementation @@

        /// <summary>
        /// Checks come before delegation, so a refusal raised by the provider stops the call before
        /// the inner manager runs.
        /// </summary>
        public int Count(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.Count(whereExpression);
        }

        /// <summary>
        /// Folder counts are guarded by Read, like the other queries.
        /// </summary>
        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(
            Expression<Func<TEntity, bool>> whereExpression = null)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCountsOfEntitiesInFolders(whereExpression);
        }

        /// <summary>
        /// This is still a Read check: producing SQL text for a where expression is treated as
        /// reading the entity.
        /// </summary>
        public string GetSqlWhere(Expression<Func<TEntity, bool>> whereExpression)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetSqlWhere(whereExpression);
        }

        /// <summary>
        /// Read check only; both expressions go to the inner manager untouched.
        /// </summary>
        public TKey Max<TKey>(Expression<Func<TEntity, TKey>> maxExpression,
            Expression<Func<TEntity, bool>> filterExpression)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.Max(maxExpression, filterExpression);
        }

        /// <summary>
        /// Read is checked before Create, so creating needs both rights.
        /// </summary>
        public TEntity Add(TEntity entity)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Create);
            return _manager.Add(entity);
        }

        /// <summary>
        /// The batch is checked once for the type, not per entity, with Read then Create.
        /// </summary>
        public void Add(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Create);
            _manager.Add(entities);
        }

        /// <summary>
        /// Bulk adding uses the same Read and Create pair as Add.
        /// </summary>
        public void BulkAdd(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Create);
            _manager.BulkAdd(entities);
        }

        /// <summary>
        /// Removal needs Read and then Delete on the entity type.
        /// </summary>
        public void Remove(int entityId)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Delete);
            _manager.Remove(entityId);
        }

        /// <summary>
        /// Checked once for the whole id list.
        /// </summary>
        public void Remove(IEnumerable<int> entityIds)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Delete);
            _manager.Remove(entityIds);
        }

        public bool IsExist(int entityId, Expression<Func<TEntity, bool>> filter)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.IsExist(entityId, filter);
        }

        /// <summary>
        /// Update needs Read and then Update.
        /// </summary>
        public TEntity Update(TEntity entity)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Update);
            return _manager.Update(entity);
        }

        public void Update(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Update);
            _manager.Update(entities);
        }

        /// <summary>
        /// Bulk update checks the same Read and Update pair.
        /// </summary>
        public void BulkUpdate(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Update);
            _manager.BulkUpdate(entities);
        }

        /// <summary>
        /// Uses the same Read and Update checks as Update; how business logic is skipped is left to
        /// the inner manager.
        /// </summary>
        public void UpdateWithoutUseBizLogic(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Update);
            _manager.UpdateWithoutUseBizLogic(entities);
        }

        public TEntity Get(int entityId)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.Get(entityId);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollection(whereExpression);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollection(whereExpression, queryParams);
        }

        /// <summary>
        /// The sorting argument defaults to null and is forwarded as is.
        /// </summary>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
            IEnumerable<ISortingParams<TEntity>> sorting = null)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollection(whereExpression, sorting);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams,
            IEnumerable<ISortingParams<TEntity>> sorting)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollection(whereExpression, queryParams, sorting);
        }

        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
            IPagingParams queryParams,
            IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollection(whereExpression, queryParams, sorting, selectFields);
        }

        public IEnumerable<TEntity> GetCollectionTruncated(Expression<Func<TEntity, bool>> whereExpression,
            IPagingParams queryParams,
            IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields);
        }

        /// <summary>
        /// Same Read check as the other collection reads; locking behaviour is left to the inner
        /// manager.
        /// </summary>
        public IEnumerable<TEntity> GetCollectionNoLock(Expression<Func<TEntity, bool>> whereExpression,
            IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollectionNoLock(whereExpression, queryParams, sorting, selectFields);
        }

        /// <summary>
        /// The custom where string is forwarded untouched after the Read check.
        /// </summary>
        public IEnumerable<TEntity> GetCollectionWithCustomWhere(string customWhere)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            return _manager.GetCollectionWithCustomWhere(customWhere);
        }

        /// <summary>
        /// Builds a NotFoundException whose message holds the entity name after RemoveS, followed
        /// by the id.
        /// </summary>
        private void ThrowNotFound(int entityId)
        {
            throw new NotFoundException(string.Format("The entity {0} with the ID {1} was not found.",
                EntityExtension.GetEntityName<TEntity>().RemoveS(), entityId));
        }

        /// <summary>
        /// Delegates to this class's IsExist, so the Read check still applies. Throws
        /// NotFoundException when the inner manager reports the id missing under the filter.
        /// </summary>
        public void CheckIsExist(int entityId, Expression<Func<TEntity, bool>> filter = null)
        {
            if (!IsExist(entityId, filter)) ThrowNotFound(entityId);
        }
        
        /// <summary>
        /// Cloning counts as creation, so it checks Read and then Create.
        /// </summary>
        public void BulkClone(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Create);
            _manager.BulkClone(entities);
        }
        
        /// <summary>
        /// applyValidations defaults to true and is passed through; the checks are Read and then
        /// Delete.
        /// </summary>
        public void BulkRemove(IEnumerable<TEntity> entities, bool applyValidations = true)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            _provider.CheckAccess<TEntity>(AccessType.Delete);
            _manager.BulkRemove(entities, applyValidations);
        }

        /// <summary>
        /// Unlike the other delegating members, this one calls no CheckAccess before forwarding.
        /// </summary>
        public Expression<Func<TEntity, bool>> GetBizLogicFilter()
        {
            return _manager.GetBizLogicFilter();
        }

        #endregion
    }
}
