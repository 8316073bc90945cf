/*
 * Wraps another entity manager so that every read, create, update and delete first passes through
 * an ISecurityProvider. Reads are checked for Read access on the entity type, and when the user
 * also holds PrivateFilter access, the provider's private filter is ANDed into the query before it
 * reaches the wrapped manager. Writes on existing rows first check the type-level right, then load
 * each stored row through this class's own Get and check the right again against that row. Only
 * after all checks have returned does the call go to the wrapped manager, so nothing is written
 * before every item has been checked.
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
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// The private secure manager is a wrapper around the "real manager". It provides private security on top
    /// of the existing manager. This should be used on all parts of the product which are interfacing the external
    /// world (client tier and public services), so the private security is the case in most of the cases.
    /// </summary>
    public class PrivateSecureManager<TEntity> : IManagerContract<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        // The real manager of the entity needs to be wrapped
        private readonly IManagerContract<TEntity, int> _manager;

        // The security provider will take care of all security staff
        private readonly ISecurityProvider _provider;

        /// <summary>
        /// Create a new instance of the private secure manager with the given arguments.
        /// </summary>
        /// <param name="manager">The "real" manager of the entity type.</param>
        /// <param name="provider">An instance of the security provider.</param>
        public PrivateSecureManager(IManagerContract<TEntity, int> manager, ISecurityProvider provider)
        {
            // Check dependencies
            _manager = manager.CheckNullDependency();
            // Both fields are assigned once, here, from whatever CheckNullDependency returns, and
            // every member below relies on them without further null checks.
            _provider = provider.CheckNullDependency();
        }

        #region IManagerContract<TEntity> Members

        /// <summary>
        /// Counts the specified non-deleted entities in the database.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <returns>The total number of found entities within the database.</returns>
        public int Count(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // The private filter is added only for users who hold PrivateFilter access; otherwise
            // the caller's expression goes through unchanged. With caller filter A and private
            // filter P, the wrapped manager counts rows matching A AND P.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter)) {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            // The count comes from the wrapped manager, already narrowed by the combined filter,
            // so rows the user may not see are never counted.
            return _manager.Count(whereExpression);
        }

        /// <summary>
        /// Counts the specified non-deleted entities in the database.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <returns>The total number of found entities within the database.</returns>
        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TEntity,bool>> whereExpression = null)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Same narrowing as Count, so the per-folder totals only include rows the private
            // filter lets through.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            // The folder grouping and counting happen in the wrapped manager on the already
            // restricted expression.
            return _manager.GetCountsOfEntitiesInFolders(whereExpression);
        }

        /// <summary>
        /// Returns the WHERE part of the SQL query without PIVOT table on which
        /// filter will get applied in the GEtCollection method.
        /// </summary>
        /// <param name="whereExpression">
        /// The WHERE expression which will be converted to the string format.
        /// </param>
        /// <returns>
        /// Representation of the WHERE expression in string format.
        /// </returns>
        public string GetSqlWhere(Expression<Func<TEntity, bool>> whereExpression)
        {
            // Check user rights!
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // The private filter is merged before the expression is turned into text, so the SQL
            // string returned to the caller already carries the restriction.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            // The wrapped manager does the conversion to SQL text; this layer only changes which
            // expression it receives.
            return _manager.GetSqlWhere(whereExpression);
        }

        /// <summary>
        /// Get Maximum number of field specified in maxExpression, for certain filter given.
        /// Primary use to apply permissions.
        /// </summary>
        public TKey Max<TKey>(Expression<Func<TEntity, TKey>> maxExpression,
                              Expression<Func<TEntity, bool>> filterExpression)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Restricting the filter before taking the maximum means the result is the highest
            // value among rows the user may see. A hidden row holding a larger value does not
            // change it.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                filterExpression = filterExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            // The maximum is computed by the wrapped manager over the combined filter, while
            // maxExpression is passed through unchanged.
            return _manager.Max<TKey>(maxExpression,filterExpression);
        }

        /// <summary>
        /// Adds the passed entity within the database.
        /// </summary>
        /// <param name="entity">The entity that should be added.</param>
        /// <returns>The added entity. The returned entity is unique (cloned) instance, since it was added by the
        ///   persistence provider. The returned entity holds also additional (and meta) data, which was set by
        ///   the associated persistence provider (at minimum its key/id value like RowId in SQL Server).</returns>
        public TEntity Add(TEntity entity)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Adding requires both Read and Create on the type, checked in that order before
            // anything is handed on.
            _provider.CheckAccess<TEntity>(AccessType.Create);

            // No per-entity check is made because the entity does not exist yet; the returned
            // instance is the one produced by the wrapped manager.
            return _manager.Add(entity);
        }

        /// <summary>
        /// Adds a collection of entities 'EN BLOC'.
        /// </summary>
        /// <param name="entities">The entities which should be added.</param>
        public void Add(IEnumerable<TEntity> entities)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Same two type-level checks as the single Add; the entities themselves are not
            // inspected.
            _provider.CheckAccess<TEntity>(AccessType.Create);

            // The sequence is passed on as received, without being materialized here.
            _manager.Add(entities);
        }

        /// <summary>
        /// Adds a collection of entities 'EN BLOC'.
        /// </summary>
        /// <param name="entities">The entities which should be added.</param>
        public void BulkAdd(IEnumerable<TEntity> entities)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Create);

            // Unlike Add, only Create is demanded before the bulk insert.
            _manager.BulkAdd(entities);
        }

        /// <summary>
        /// Removes the entity which is specified by the given key.
        /// </summary>
        /// <param name="entityId">The identifier key of the entity which should be removed.</param>
        public void Remove(int entityId)
        {
            // The type-level Delete check runs before the row is loaded, so a user without the
            // right is stopped without a database read.
            _provider.CheckAccess<TEntity>(AccessType.Delete);

            // Loading through this class's Get rather than the wrapped manager also applies Read
            // checks, so removing a row requires being allowed to read it.
            var entityToBeRemoved = Get(entityId);

            // The second check is made against the stored row, letting the provider judge the
            // specific entity rather than only its type.
            _provider.CheckAccess<TEntity>(AccessType.Delete,
                                           entityToBeRemoved);

            // The wrapped manager is reached only after both checks have returned.
            _manager.Remove(entityId);
        }

        /// <summary>
        /// Removes the entities, which are specified by the given list of keys.
        /// </summary>
        /// <param name="entityIds">The identifier keys of the entities which should be removed.</param>
        public void Remove(IEnumerable<int> entityIds)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Delete);

            // The ids are materialized once, so the ids checked below are the same ids later
            // removed, even if the source is a lazy sequence.
            var idList = entityIds as IList<int> ?? entityIds.ToList();

            // Every id is loaded and checked before any removal starts, so one refused id stops
            // the whole batch with nothing deleted.
            foreach (var entityId in idList)
            {
                // Each Get also runs Read checks, so a batch of n ids costs n loads and 2n Read
                // checks besides the Delete checks.
                _provider.CheckAccess<TEntity>(AccessType.Delete, Get(entityId));
            }

            // The materialized list is handed on, so the sequence is not enumerated a second time.
            _manager.Remove(idList);
        }

        /// <summary>
        /// Use this method to check if passed id is in DB.
        /// </summary>
        /// <param name="entityId">Id of to be checked entity</param>
        public bool IsExist(int entityId, Expression<Func<TEntity, bool>> filter)
        {
            // Security
            _provider.CheckAccess<TEntity>(AccessType.Read);

            // The row is loaded through this class's Get, which applies the Read checks itself
            // before the explicit check below.
            var entity = Get(entityId);

            // The Read check is made against the loaded row before the existence answer is given.
            _provider.CheckAccess<TEntity>(AccessType.Read,entity);

            // The existence test itself is left to the wrapped manager, with the caller's filter
            // passed as given.
            return _manager.IsExist(entityId, filter);
        }

        /// <summary>
        /// Updates the specified entity.
        /// </summary>
        /// <param name="entity">The entity which should be updated. This entity must hold an existing and valid ID.</param>
        /// <returns>The updated entity. The returned entity is unique (cloned) instance, since it was updated
        /// by the persistence provider. The returned entity is holding also additional data,which was changed by
        /// the associated persistence provider.</returns>
        public TEntity Update(TEntity entity)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Update);
           
            // The check is made against the stored row loaded by id, not against the incoming
            // object, so changed fields in the argument cannot affect the decision.
            var entityToBeUpdated = Get(entity.Id);

            // The provider sees the current persisted state of the entity when deciding on Update.
            _provider.CheckAccess<TEntity>(AccessType.Update,
                                           entityToBeUpdated);

            // The incoming entity, not the loaded one, is what gets written.
            return _manager.Update(entity);
        }

        /// <summary>
        /// Updates a collection of entities 'EN BLOC'
        /// </summary>
        /// <param name="entities">The entities which should be updated.</param>
        public void Update(IEnumerable<TEntity> entities)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Update);

            // Materializing once ensures the same items are checked and then updated.
            var eList = entities as IList<TEntity> ?? entities.ToList();

            // Each item's stored row is loaded by its Id and checked for Update, so a single
            // refusal stops the batch before the wrapped manager is called.
            eList.ForEach(x => _provider.CheckAccess<TEntity>(AccessType.Update, Get(x.Id)));
           
            // The list passed on is the same one that was checked.
            _manager.Update(eList);
        }

        /// <summary>
        /// Updates a collection of entities 'EN BLOC'
        /// </summary>
        /// <param name="entities">The entities which should be updated.</param>
        public void BulkUpdate(IEnumerable<TEntity> entities)
        {
            // Only the type-level right is checked here; per-row checks follow for each item.
            _provider.CheckAccess<TEntity>(AccessType.Update);

            // The sequence is materialized so the checked items and the bulk-updated items are
            // identical.
            var eList = entities as IList<TEntity> ?? entities.ToList();

            foreach (var entity in eList)
            {
                // As in Update, each check uses the stored row loaded by Id.
                _provider.CheckAccess<TEntity>(AccessType.Update, Get(entity.Id));
            }

            // The bulk path is reached only once every row has passed.
            _manager.BulkUpdate(eList);
        }

        /// <summary>
        /// This method updates the entities without using biz logic
        /// to save time
        /// </summary>
        /// <param name="entities"></param>
        public void UpdateWithoutUseBizLogic(IEnumerable<TEntity> entities)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Update);

            // Security here matches Update even though the wrapped manager skips business logic.
            var eList = entities as IList<TEntity> ?? entities.ToList();

            foreach (var entity in eList)
            {
                // Each stored row is loaded and checked before the list is handed on.
                _provider.CheckAccess<TEntity>(AccessType.Update, Get(entity.Id));
            }

            // The same materialized list is passed on, so nothing unchecked is written.
            _manager.UpdateWithoutUseBizLogic(eList);
        }

        /// <summary>
        /// Gets the entity which is specified by the given identifier.
        /// </summary>
        /// <param name="entityId">The identifier which specifies the entity which should be returned.</param>
        /// <returns>An unique (cloned) instance of the found entity. If no entity was found, null is returned.</returns>
        public TEntity Get(int entityId)
        {
            // The type-level check runs first, so users without Read never cause a database load.
            _provider.CheckAccess<TEntity>(AccessType.Read);

            // The wrapped manager performs the lookup; its documented result is null when nothing
            // matches.
            var entity = _manager.Get(entityId);

            // The per-entity check receives the loaded result, so the provider can refuse a
            // specific row even when type-level Read is granted.
            _provider.CheckAccess<TEntity>(AccessType.Read, entity);

            // The returned entity has passed both checks. Remove, Update, IsExist and the bulk
            // methods rely on this method for their per-row checks.
            return entity;
        }

        /// <summary>
        /// Gets all entities.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <returns>An unique (cloned) collection of the found entities. If no entity was found, empty list is returned.</returns>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Listing uses the same rule as Count: the private filter is ANDed on only when the
            // user holds PrivateFilter access.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            // No per-entity check is made on listed rows; the restriction rests on the combined
            // filter alone.
            return _manager.GetCollection(whereExpression);
        }

        /// <summary>
        /// Gets all entities.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <param name="queryParams">The paging parameters which specifies how to select a specific portion of all entities within the data source.</param>
        /// <returns>An unique (cloned) collection of the found entities. If no entity was found, empty list is returned.</returns>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
                                                  IPagingParams queryParams)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Merging before paging means pages are cut from the restricted set, so page sizes are
            // not reduced by later filtering.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            return _manager.GetCollection(whereExpression, queryParams);
        }

        /// <summary>
        /// Gets all non-deleted entities for the specified entity type.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <param name="sorting">The parameters which specifies how to order entities (even over multiple columns) within the data source.</param>
        /// <returns>An unique (cloned) collection of the found entities. If no entity was found, empty list is returned.</returns>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression,
                                                  IEnumerable<ISortingParams<TEntity>> sorting)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Sorting is applied by the wrapped manager to the already restricted set.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            return _manager.GetCollection(whereExpression, sorting);
        }

        /// <summary>
        /// Gets all non-deleted entities for the specified entity type.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <param name="queryParams">The parameters which specifies how to select a specific count of entities within the data source.</param>
        /// <param name="sorting">The parameters which specifies how to order entities (even over multiple columns) within the data source.</param>
        /// <returns>
        /// An unique (cloned) collection of the found entities. If no entity was found, empty list is returned.
        /// </returns>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // Paging and sorting both act on rows matching the combined filter.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            return _manager.GetCollection(whereExpression, queryParams, sorting);
        }

        /// <summary>
        /// Gets all non-deleted entities for the specified entity type.
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <param name="queryParams">The parameters which specifies how to select a specific count of entities within the data source.</param>
        /// <param name="sorting">The parameters which specifies how to order entities (even over multiple columns) within the data source.</param>
        /// <param name="selectFields">The fields which specify the fields to select from a field list within the data source. Use <c>null</c> if all fields are needed.</param>
        /// <returns>
        /// An unique (cloned) collection of the found entities. If no entity was found, empty list is returned.
        /// </returns>
        public IEnumerable<TEntity> GetCollection(Expression<Func<TEntity,bool>> whereExpression,IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting,IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // The field selection does not change the filter; rows are restricted the same way
            // whichever fields are selected.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            return _manager.GetCollection(whereExpression, queryParams, sorting, selectFields);
        } 


        /// <summary>
        /// Same security path as the other collection methods; only the final call to the wrapped
        /// manager differs.
        /// </summary>
        public IEnumerable<TEntity> GetCollectionTruncated(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            _provider.CheckAccess<TEntity>(AccessType.Read);
            // The private filter is merged before the call so truncation works on the restricted
            // set.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            return _manager.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields);
        }

        /// <summary>
        /// Gets all non-deleted entities for the specified entity type and will
        /// query the DB without taking locks (WithNoLock)
        /// </summary>
        /// <param name="whereExpression">A filter which can be applied on the query.</param>
        /// <param name="queryParams">The parameters which specifies how to select a specific count of entities within the data source.</param>
        /// <param name="sorting">The parameters which specifies how to order entities (even over multiple columns) within the data source.</param>
        /// <param name="selectFields">The fields which specify the fields to select from a field list within the data source. Use <c>null</c> if all fields are needed.</param>
        /// <returns>
        /// An unique (cloned) collection of the found entities. If no entity was found, empty list is returned.
        /// </returns>
        public IEnumerable<TEntity> GetCollectionNoLock(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            // Same restriction rule as GetCollection; only the locking behavior of the wrapped
            // call differs.
            _provider.CheckAccess<TEntity>(AccessType.Read);
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                whereExpression = whereExpression.And(_provider.GetPrivateFilter<TEntity>());
            }

            return _manager.GetCollectionNoLock(whereExpression, queryParams, sorting, selectFields);
        }

        /// <summary>
        /// Returns a collection of entities based on the custom provided WHERE clause
        /// </summary>
        /// <param name="customWhere">The custom where clause to be used EXACTLY as is in the SQL query</param>
        /// <returns>An unique (cloned) collection of the found entities.
        /// If no entity was found, empty list is returned.</returns>
        public IEnumerable<TEntity> GetCollectionWithCustomWhere(string customWhere)
        {
            //Check security
            _provider.CheckAccess<TEntity>(AccessType.Read);

            // A raw WHERE string cannot be joined with the expression-based private filter, so the
            // rows are fetched first and restricted afterwards.
            var entities = _manager.GetCollectionWithCustomWhere(customWhere);
            // The restriction is applied after the fetch, so the database query runs on the custom
            // clause alone.
            if (_provider.HasAccess<TEntity>(AccessType.PrivateFilter))
            {
                // Compiling turns the private filter into a delegate that can run in memory on the
                // loaded entities.
                var privateFilter = _provider.GetPrivateFilter<TEntity>().Compile();
                // ToList forces the filter to run once here. For example, if the custom clause
                // returns 10 rows and 4 satisfy the private filter, only those 4 are returned.
                entities = entities.Where(privateFilter).ToList();
            }

            // Without PrivateFilter access, the wrapped manager's result is returned unchanged.
            return entities;
        }
        #endregion

        #region Helper method
        /// <summary>
        /// Builds the not-found message from the entity name after RemoveS and the id, then throws.
        /// </summary>
        private void ThrowNotFound(int entityId)
        {
            // For an id of 42 the message ends with "with the ID 42 was not found."
            string message = string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<TEntity>().RemoveS(), entityId);
            throw new NotFoundException(message);
        }

        /// <summary>
        /// Turns a false result from IsExist into an exception, so callers can treat a normal
        /// return as proof the row exists.
        /// </summary>
        public void CheckIsExist(int entityId, Expression<Func<TEntity, bool>> filter = null)
        {
            // IsExist runs its Read checks before the existence test, so an access refusal from
            // the provider comes before any not-found error.
            if (!IsExist(entityId, filter))
            {
                ThrowNotFound(entityId);
            }
        }
        #endregion

        /// <summary>
        /// Cloning is treated as a create: only the type-level Create right is checked, and no
        /// per-entity check is made.
        /// </summary>
        public void BulkClone(IEnumerable<TEntity> entities)
        {
            _provider.CheckAccess<TEntity>(AccessType.Create);

            _manager.BulkClone(entities);
        }

        /// <summary>
        /// Follows the same pattern as the id-based Remove, but receives entities and uses their Id
        /// to load the stored rows.
        /// </summary>
        public void BulkRemove(IEnumerable<TEntity> entities, bool applyValidations = true)
        {
            // and depend on the roles the current user has
            _provider.CheckAccess<TEntity>(AccessType.Delete);

            // The sequence is materialized so the entities checked are the ones passed to the
            // wrapped manager.
            var eList = entities as IList<TEntity> ?? entities.ToList();

            foreach (var entity in eList)
            {
                // Each stored row is loaded through Get, adding Read checks, and then checked for
                // Delete. One refusal stops the batch before anything is removed.
                _provider.CheckAccess<TEntity>(AccessType.Delete, Get(entity.Id));
            }

            // applyValidations is passed through unchanged; this layer does not read it.
            _manager.BulkRemove(eList, applyValidations);
        }

        /// <summary>
        /// Passes straight through to the wrapped manager with no access check and without adding
        /// the private filter.
        /// </summary>
        public Expression<Func<TEntity, bool>> GetBizLogicFilter()
        {
            return _manager.GetBizLogicFilter();
        }
    }
}
