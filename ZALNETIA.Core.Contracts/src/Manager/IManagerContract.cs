using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Generic CRUD and query contract that the other managers extend; TId must support equality.
    /// </summary>
    public interface IManagerContract<TEntity, in TId> : IManagerContract
        where TEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        /// <summary>
        /// A null filter counts all entities.
        /// </summary>
        int Count(Expression<Func<TEntity, bool>> whereExpression = null);

        /// <summary>
        /// Returns entity counts per folder; a null filter counts all entities.
        /// </summary>
        List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TEntity, bool>> whereExpression = null);

        /// <summary>
        /// Creates SQL Where condition. So for condition A.Subject = 'test' will return Subject = 'test'
        /// </summary>
        /// <param name="expression">Filtering expression</param>
        /// <returns>Sql representation</returns>
        string GetSqlWhere(Expression<Func<TEntity, bool>> expression);

        /// <summary>
        /// Gets maximum value of expression
        /// </summary>
        /// <returns></returns>
        TKey Max<TKey>(Expression<Func<TEntity, TKey>> maxExpression, Expression<Func<TEntity, bool>> filterExpression);

        /// <summary>
        /// Adds entity to DB
        /// </summary>
        /// <param name="entity">Entity to add</param>
        /// <returns></returns>
        TEntity Add(TEntity entity);

        /// <summary>
        /// Add many Entities.
        /// Default implementation uses iterative creation, but could be changed in inherited classes.
        /// </summary>
        /// <param name="entities"></param>
        void Add(IEnumerable<TEntity> entities);

        /// <summary>
        /// Add many Entities.
        /// Does not use/call Business logic methods.
        /// Does not update Fields like UpdateGroup, LatestAction.
        /// </summary>
        /// <param name="entities"></param>
        void BulkAdd(IEnumerable<TEntity> entities);
        
        /// <summary>
        /// Removes entity
        /// </summary>
        /// <param name="entityId">Entity to remove</param>
        void Remove(TId entityId);

        /// <summary>
        /// Removes many entities
        /// </summary>
        /// <param name="entityIds">Entity ids to remove</param>
        void Remove(IEnumerable<TId> entityIds);

        /// <summary>
        /// Determines whether entity exists or not
        /// </summary>
        /// <param name="entityId">Entity id to check</param>
        /// <param name="filter"></param>
        /// <returns></returns>
        bool IsExist(TId entityId, Expression<Func<TEntity, bool>> filter = null);

        /// <summary>
        /// Throws when the entity does not exist, instead of returning false like IsExist.
        /// </summary>
        void CheckIsExist(TId entityId, Expression<Func<TEntity, bool>> filter = null);

        /// <summary>
        /// Updates entity
        /// </summary>
        /// <param name="entity">Entity to update</param>
        /// <returns>New object (not same instance as parameter)</returns>
        TEntity Update(TEntity entity);

        /// <summary>
        /// Update many entities.
        /// Default implementation uses iterative update, but could be changed in inherited classes.
        /// </summary>
        /// <param name="entities"></param>
        void Update(IEnumerable<TEntity> entities);

        /// <summary>
        /// Update many entities.
        /// Does not use/call Business logic methods.
        /// Does not update Fields like UpdateGroup, LatestAction.
        /// </summary>
        /// <param name="entities"></param>
        void BulkUpdate(IEnumerable<TEntity> entities);

        /// <summary>
        /// Updates entities without usage of Business logic and automatic updates of linkedItems
        /// </summary>
        /// <param name="entities"></param>
        void UpdateWithoutUseBizLogic(IEnumerable<TEntity> entities);

        /// <summary>
        /// Gets entity by id
        /// </summary>
        /// <param name="entityId"></param>
        /// <returns></returns>
        TEntity Get(TId entityId);

        /// <summary>
        /// Gets entities collection
        /// </summary>
        /// <param name="whereExpression">Filtering expression; null (the default) returns all entities</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression = null);

        /// <summary>
        /// Gets entities collection
        /// </summary>
        /// <param name="whereExpression">Filtering expression</param>
        /// <param name="queryParams">Paging parameters. Might be null</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams);

        /// <summary>
        /// Gets entities collection
        /// </summary>
        /// <param name="whereExpression">Filtering expression</param>
        /// <param name="sorting">Sorting parameters. Might be null</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
            IEnumerable<ISortingParams<TEntity>> sorting);

        /// <summary>
        /// Gets entities collection
        /// </summary>
        /// <param name="whereExpression">Filtering expression</param>
        /// <param name="queryParams">Paging parameters. Might be null</param>
        /// <param name="sorting">Sorting parameters. Might be null</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
            IPagingParams queryParams,
            IEnumerable<ISortingParams<TEntity>> sorting);

        /// <summary>
        /// Gets entities collection
        /// </summary>
        /// <param name="whereExpression">Filtering expression</param>
        /// <param name="queryParams">Paging parameters. Might be null</param>
        /// <param name="sorting">Sorting parameters. Might be null</param>
        /// <param name="selectFields">Select columns. Cannot be null or empty</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
            IPagingParams queryParams,
            IEnumerable<ISortingParams<TEntity>> sorting,
            IEnumerable<IFieldParam<TEntity>> selectFields);

        /// <summary>
        /// Same parameters as the full GetCollection; returns a truncated set.
        /// </summary>
        IEnumerable<TEntity> GetCollectionTruncated(Expression<Func<TEntity, bool>> whereExpression,
            IPagingParams queryParams,
            IEnumerable<ISortingParams<TEntity>> sorting,
            IEnumerable<IFieldParam<TEntity>> selectFields);
        
        /// <summary>
        /// Gets collection of entities using raw sql. Do not use table names!
        /// </summary> 
        /// <param name="customWhere"></param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollectionWithCustomWhere(string customWhere);

        /// <summary>
        /// Get collection with using NOLOCK table hint.
        /// </summary>
        /// <param name="whereExpression"></param>
        /// <param name="queryParams"></param>
        /// <param name="sorting"></param>
        /// <param name="selectFields"></param>
        /// <returns></returns>
        IEnumerable<TEntity> GetCollectionNoLock(Expression<Func<TEntity, bool>> whereExpression = null,
            IPagingParams queryParams = null,
            IEnumerable<ISortingParams<TEntity>> sorting = null,
            IEnumerable<IFieldParam<TEntity>> selectFields = null);

        /// <summary>
        /// Clones (adds copies) entities
        /// </summary>
        /// <param name="entities"></param>
        void BulkClone(IEnumerable<TEntity> entities);

        /// <summary>
        /// Validations are applied by default; pass false to skip them.
        /// </summary>
        void BulkRemove(IEnumerable<TEntity> entities, bool applyValidations = true);

        /// <summary>
        /// Gets filter for include free lance and archived
        /// </summary>
        /// <returns></returns>
        Expression<Func<TEntity, bool>> GetBizLogicFilter();
    }
}
