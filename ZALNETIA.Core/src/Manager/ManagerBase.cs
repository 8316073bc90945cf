/*
 * Wraps a data repository for one entity type with per-request access checks, optional domain
 * validation and business-logic hooks. Reads look at the request context first: system users, and
 * for some methods no-access users, go straight to the repository, while other callers pass
 * through the validator and have the business-logic Filter combined into their query. Writes
 * follow one order: load the stored state when a validator or business logic is present, validate,
 * PreProcess, call the repository, then PostProcess with the new and old entities. Bulk methods
 * depend on BulkValidate recording per-entity outcomes in the request's BulkContext, and only
 * entities whose ids are among the succeeded results go on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Exceptions;
using System.Linq.Expressions;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// The constraints let every method read and assign Id, compare ids with Equals, and return
    /// null for a missing entity.
    /// </summary>
    public class ManagerBase<TEntity,TId> : IManagerContract<TEntity, TId> where TEntity : class, IEntity, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
    {
        private readonly IDataRepository<TEntity, TId> _dataRepository;
        private readonly IDomainValidator<TEntity> _domainValidator;
        private readonly IBizLogic<TEntity> _bizLogic;
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Leaves the validator, business logic and request context null, so every null-conditional
        /// check below turns into a skip and the manager passes calls to the repository with no
        /// extra rules.
        /// </summary>
        public ManagerBase(IDataRepository<TEntity, TId> dataRepository)
        {
            // Only this constructor passes the repository through CheckNullDependency; the
            // four-argument constructor stores its arguments as given.
            _dataRepository = dataRepository.CheckNullDependency();
            _domainValidator = null;
            _bizLogic = null;
        }

        public ManagerBase(IDataRepository<TEntity, TId> dataRepository,
            IDomainValidator<TEntity> domainValidator,
            IBizLogic<TEntity> bizLogic,
            ILorbevelRequestContext requestContext)
        {
            _dataRepository = dataRepository;
            _domainValidator = domainValidator;
            _bizLogic = bizLogic;
            _requestContext = requestContext;
        }

        public int Count(Expression<Func<TEntity, bool>> whereExpression)
        {
            // A system user counts over all rows; other callers, including no-access users, are
            // validated and filtered.
            if (_requestContext?.IsSystemUser == true)
            {
                return _dataRepository.Count(whereExpression);
            }

            // Reads pass neither a new nor an existing entity to Validate, which is the shape
            // every read in this class uses.
            _domainValidator?.Validate(null, null);
            whereExpression = whereExpression.And(_bizLogic?.Filter());
            return _dataRepository.Count(whereExpression);
        }

        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TEntity, bool>> whereExpression = null)
        {
            if (_requestContext?.IsSystemUser == true)
            {
                return _dataRepository.GetCountsOfEntitiesInFolders(whereExpression);
            }

            _domainValidator?.Validate(null, null);
            whereExpression = whereExpression.And(_bizLogic?.Filter());
            return _dataRepository.GetCountsOfEntitiesInFolders(whereExpression);
        }

        /// <summary>
        /// Translates the caller's expression as given, with no validation and no business-logic
        /// filter added.
        /// </summary>
        public string GetSqlWhere(Expression<Func<TEntity, bool>> expression)
        {
            return _dataRepository.GetSqlWhere(expression);
        }

        public TKey Max<TKey>(Expression<Func<TEntity, TKey>> maxExpression, Expression<Func<TEntity, bool>> filterExpression)
        {
            // Unlike Count, no-access users also skip validation and the filter here.
            if (_requestContext?.IsNoAccessUser == true || _requestContext?.IsSystemUser == true)
            {
                return _dataRepository.Max(maxExpression, filterExpression);
            }

            _domainValidator?.Validate(null, null);
            filterExpression = filterExpression.And(_bizLogic?.Filter());
            return _dataRepository.Max(maxExpression, filterExpression);
        }

        public TEntity Add(TEntity entity)
        {
            // A null request context counts as a regular user, so validation runs whenever a
            // validator is set; only a context flagged no-access or system skips it.
            if(!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(entity, null);
            }

            if (_bizLogic != null)
            {
                // PreProcess may return a different instance, and that returned entity is the one
                // stored.
                entity = _bizLogic.PreProcess(entity, null);
            }

            var newEntity = _dataRepository.Add(entity);

            var entityToAdd = entity as ICustomSpecificDomainEntity;
            var addedEntity = newEntity as ICustomSpecificDomainEntity;
            // When the repository hands back different CustomValues, the values sent in are put
            // back on the returned object, so PostProcess and the caller see what was submitted.
            if (addedEntity != null && entityToAdd != null && !entityToAdd.CustomValues.SequenceEqual(addedEntity.CustomValues))
            {
                addedEntity.CustomValues = entityToAdd.CustomValues;
            }

            // The previous state is null because the entity did not exist before.
            _bizLogic?.PostProcess(newEntity, null);
            return newEntity;
        }

        public void Add(IEnumerable<TEntity> entities)
        {
            // Reuses the sequence when it is already a list, so a lazy source is enumerated only
            // once.
            IList<TEntity> entitiesList = (entities as IList<TEntity>) ?? entities.ToList();
            var processedList = new List<TEntity>();

            entitiesList.ForEach(x =>
            {
                if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
                {
                    _domainValidator?.Validate(x, null);
                }

                if (_bizLogic != null)
                {
                    // Reassigning x changes only the lambda's copy, which is why each processed
                    // entity is collected into processedList.
                    x = _bizLogic.PreProcess(x, null);
                }

                processedList.Add(x);
            });

            entitiesList = processedList;
            // The whole batch goes to the repository in one call; this overload runs no
            // PostProcess and returns nothing.
            _dataRepository.Add(entitiesList);
        }

        /// <summary>
        /// Validates the batch as a whole, keeps the entities BulkValidate marked as succeeded, and
        /// inserts them one by one so each receives its new id.
        /// </summary>
        public virtual void BulkAdd(IEnumerable<TEntity> entities)
        {
            List<TEntity> entitiesToBeProcessed = entities.ToList();

            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator.BulkValidate(entitiesToBeProcessed, null);
            }

            // The check comes after validation, so BulkValidate has already run when a missing
            // BulkContext raises the exception.
            if (_requestContext?.BulkContext == null)
            {
                throw new Exception();
            }

            // Succeeded results are keyed by entity id; Cast<TId> needs each key to be a boxed
            // TId, otherwise it throws InvalidCastException.
            var succeededResults = _requestContext.BulkContext.GetSucceededResults();
            // With no succeeded results nothing is stored and no hooks run.
            if (succeededResults.Any())
            {
                var succeededIds = succeededResults.Select(x => x.Key).Cast<TId>().ToList();
                // For example, inputs with ids 1, 2 and 3 and succeeded keys 1 and 3 leave only
                // entities 1 and 3 to be inserted.
                entitiesToBeProcessed = entitiesToBeProcessed.Where(x => succeededIds.Contains(x.Id)).ToList();
                if (_bizLogic != null)
                {
                    entitiesToBeProcessed = _bizLogic.PreBulkProcess(entitiesToBeProcessed, null);
                }

                foreach (TEntity entity in entitiesToBeProcessed)
                {
                    var newEntity = _dataRepository.Add(entity);

                    // Copying the id back onto the list's object lets PostBulkProcess see the
                    // stored ids.
                    entity.Id = newEntity.Id;
                }

                _bizLogic?.PostBulkProcess(entitiesToBeProcessed, null);
            }
        }

        public void Remove(TId entityId)
        {
            // The stored entity is loaded before deletion so the validator and both hooks see what
            // is being removed.
            var existing = _dataRepository.Get(entityId);
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(null, existing);
            }

            _bizLogic?.PreProcess(null, existing);
            _dataRepository.Remove(entityId);
            _bizLogic?.PostProcess(null, existing);
        }

        public void Remove(IEnumerable<TId> entityIds)
        {
            List<TEntity> existingEntities = new List<TEntity>();
            // Stored entities are loaded only when a validator or business logic needs them;
            // otherwise the ids go straight to the repository.
            if (_domainValidator != null || _bizLogic != null)
            {
                // Uses this manager's own GetCollection, so the business-logic filter applies and
                // ids it hides are not loaded.
                existingEntities = GetCollection(x => entityIds.Contains(x.Id)).ToList();
                if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
                {
                    // For regular users the ids are narrowed to the loaded entities, so rows
                    // hidden by the filter or not found are not deleted; no-access and system
                    // users still remove every requested id.
                    entityIds = existingEntities.Select(x => x.Id).ToList();
                }
                existingEntities.ForEach(x =>
                {
                    if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
                    {
                        _domainValidator?.Validate(null, x);
                    }

                    _bizLogic?.PreProcess(null, x);
                });
            }

            _dataRepository.Remove(entityIds);

            // PostProcess runs only for entities loaded before the delete.
            if (existingEntities.Any())
            {
                existingEntities.ForEach(x =>
                {
                    _bizLogic?.PostProcess(null, x);
                });
            }
        }

        public bool IsExist(TId entityId, Expression<Func<TEntity, bool>> filter)
        {
            // Regular users get the combined filter checked against the row with this id; other
            // callers get a plain lookup by id.
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(null, null);
                filter = filter.And(_bizLogic?.Filter());

                // A null combined filter falls through to the plain lookup below.
                if (filter != null)
                {
                    var equalExpression = GetEqualExpression(entityId);

                    // Rows matched by id are loaded, then the compiled filter is applied to them
                    // in memory.
                    return _dataRepository.GetCollection(equalExpression, null, null, null)
                        .Where(filter.Compile()).Count() != 0;
                }
            }

            return _dataRepository.Get(entityId) != null;
        }

        /// <summary>
        /// Builds the expression entity =&gt; entity.Id == id as a tree, so the repository can
        /// translate it rather than run a delegate.
        /// </summary>
        private Expression<Func<TEntity, bool>> GetEqualExpression(TId entityId)
        {
            var parameterExpression = Expression.Parameter(typeof(TEntity), "entity");

            // Looks up a property named Id on TEntity and compares it with the id held as a
            // constant of type TId.
            var expression = Expression.Equal(
                Expression.Property(parameterExpression, typeof(TEntity), "Id"), // entity.Id
                Expression.Constant(entityId, typeof(TId)) // id
            );

            return Expression.Lambda<Func<TEntity, bool>>(expression, parameterExpression);
        }

        private void ThrowNotFound(TId entityId)
        {
            throw new NotFoundException(String.Format("The entity {0} with the ID {1} was not found.",
                EntityExtension.GetEntityName<TEntity>().RemoveS(), entityId));
        }

        /// <summary>
        /// Has the same access rules as IsExist but throws NotFoundException instead of returning
        /// false.
        /// </summary>
        public void CheckIsExist(TId entityId, Expression<Func<TEntity, bool>> filter = null)
        {
            if (!IsExist(entityId, filter))
            {
                ThrowNotFound(entityId);
            }
        }

        /// <summary>
        /// Updates single entity.
        /// </summary>
        /// <param name="entity">New entity.</param>
        /// <returns>Entity after update.</returns>
        public TEntity Update(TEntity entity)
        {
            // Holds the stored state before the update, loaded only when a validator or business
            // logic will use it, otherwise null.
            TEntity existingStrategy = null;
            if (_domainValidator != null || _bizLogic != null)
            {
                existingStrategy = _dataRepository.Get(entity.Id);
            }

            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(entity, existingStrategy);
            }

            if (_bizLogic != null)
            {
                entity = _bizLogic.PreProcess(entity, existingStrategy);
            }

            var updatedStrategy = _dataRepository.Update(entity);

            var entityToUpdate = entity as ICustomSpecificDomainEntity;
            var updatedEntity = updatedStrategy as ICustomSpecificDomainEntity;

            // Unlike Add, the submitted CustomValues are copied onto the returned object without
            // comparing them first.
            if (updatedEntity != null && entityToUpdate != null)
            {
                updatedEntity.CustomValues = entityToUpdate.CustomValues;
            }

            _bizLogic?.PostProcess(updatedStrategy, existingStrategy);

            return updatedStrategy;
        }

        /// <summary>
        /// Updates multiple entities.
        /// </summary>
        /// <param name="entities">New entities.</param>
        public void Update(IEnumerable<TEntity> entities)
        {
            // Stays empty when there is neither a validator nor business logic, since nothing then
            // needs the old state.
            List<TEntity> oldEntities = new List<TEntity>();
            if (_domainValidator != null || _bizLogic != null)
            {
                var processedEntities = new List<TEntity>();
                entities.ForEach(x =>
                {
                    // Loads each entity's stored state separately, one repository call per entity.
                    var oldEntity = _dataRepository.Get(x.Id);
                    if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
                    {
                        _domainValidator?.Validate(x, oldEntity);
                    }

                    if (_bizLogic != null)
                    {
                        x = _bizLogic.PreProcess(x, oldEntity);
                    }

                    processedEntities.Add(x);
                    oldEntities.Add(oldEntity);
                });
                // Replaces the input with the PreProcess results; without hooks the caller's
                // sequence is enumerated again below.
                entities = processedEntities;
            }

            _dataRepository.Update(entities);
            var ids = entities.Select(x => x.Id);
            // Reads the updated rows back through this manager's filtered GetCollection, so an
            // entity the filter hides after the update gets no PostProcess.
            IEnumerable<TEntity> entitiesToBePostprocessed = GetCollection(x => ids.Contains(x.Id));
            if (_bizLogic != null)
            {
                entitiesToBePostprocessed.ForEach(x =>
                {
                    // Pairs each reread entity with its pre-update state by Id.
                    _bizLogic.PostProcess(x, oldEntities.Find(y => y.Id.Equals(x.Id)));
                });
            }

        }

        public void BulkUpdate(IEnumerable<TEntity> entities)
        {
            List<TEntity> entitiesToBeProcessed = entities.ToList();
            TId[] entitiesIds = entitiesToBeProcessed.Select(x => x.Id).ToArray();
            // Stored entities are read straight from the repository, so the business-logic filter
            // does not narrow them.
            List<TEntity> existingEntitis = _dataRepository.GetCollection(x => entitiesIds.Contains(x.Id), null, null, null).ToList();

            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator.BulkValidate(entitiesToBeProcessed, existingEntitis);
            }

            if (_requestContext?.BulkContext == null)
            {
                throw new Exception();
            }

            var succeededResults = _requestContext.BulkContext.GetSucceededResults();
            if (succeededResults.Any())
            {
                var succeededIds = succeededResults.Select(x => x.Key).Cast<TId>().ToList();

                // The new entities, the stored ones and the id array are all narrowed to the
                // succeeded ids, so the reread covers only rows actually updated.
                entitiesToBeProcessed = entitiesToBeProcessed.Where(x => succeededIds.Contains(x.Id)).ToList();
                existingEntitis = existingEntitis.Where(x => succeededIds.Contains(x.Id)).ToList();
                entitiesIds = entitiesToBeProcessed.Select(x => x.Id).ToArray();

                if (_bizLogic != null)
                {
                    entitiesToBeProcessed = _bizLogic.PreBulkProcess(entitiesToBeProcessed, existingEntitis);
                }

                _dataRepository.Update(entitiesToBeProcessed);

                if (_bizLogic != null)
                {
                    // Rows are reread after the update, and CopyCustomValues puts the in-memory
                    // custom values back onto them before PostBulkProcess.
                    var newEntities = _dataRepository.GetCollection(x => entitiesIds.Contains(x.Id), null, null, null).ToList();
                    CopyCustomValues(newEntities, entitiesToBeProcessed);
                    _bizLogic.PostBulkProcess(newEntities, existingEntitis);
                }

            }
        }

        /// <summary>
        /// Skips validation, the filter and every hook.
        /// </summary>
        public void UpdateWithoutUseBizLogic(IEnumerable<TEntity> entities)
        {
            _dataRepository.Update(entities);
        }

        public TEntity Get(TId entityId) 
        {
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                // No-access and system users skip validation, but only system users skip the
                // filter check below.
                _domainValidator?.Validate(null, null);
            }

            var value = _dataRepository.Get(entityId);

            if (value == null)
                return null;

            if (_requestContext?.IsSystemUser == true)
                return value;

            if (_bizLogic == null || _bizLogic.Filter() == null)
                return value;

            // Applies the filter in memory to the loaded entity and returns null instead of
            // throwing when the filter hides it; Filter() is built and compiled again on every
            // call.
            if (!_bizLogic.Filter().Compile().Invoke(value))
                return null;

            return value;
        }

        /// <summary>
        /// Every shorter overload forwards to the four-parameter overload with null for the missing
        /// arguments.
        /// </summary>
        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression)
        {
            return GetCollection(whereExpression, null, null, null);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams)
        {
            return GetCollection(whereExpression, queryParams, null, null);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IEnumerable<ISortingParams<TEntity>> sorting)
        {
            return GetCollection(whereExpression, null, sorting, null);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>>  sorting)
        {
            return GetCollection(whereExpression, queryParams, sorting, null);
        }

        public virtual IEnumerable<TEntity> GetCollection(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(null, null);
            }

            // The filter is combined for every caller, system users included, unlike
            // GetCollectionTruncated and GetCollectionNoLock.
            whereExpression = whereExpression.And(_bizLogic?.Filter());

            return _dataRepository.GetCollection(whereExpression, queryParams, sorting, selectFields);
        }

        public IEnumerable<TEntity> GetCollectionTruncated(Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams, IEnumerable<ISortingParams<TEntity>> sorting, IEnumerable<IFieldParam<TEntity>> selectFields)
        {
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(null, null);
                whereExpression = whereExpression.And(_bizLogic?.Filter());
            }

            return _dataRepository.GetCollectionTruncated(whereExpression, queryParams, sorting, selectFields);
        }


        /// <summary>
        /// Clones entities by inserting copies of the succeeded sources with their ids reset, then
        /// hands clones and sources to PostBulkProcess.
        /// </summary>
        public void BulkClone(IEnumerable<TEntity> entities)
        {
            List<TEntity> newEntities = entities.ToList();

            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator.BulkValidate(newEntities, null);
            }

            if (_requestContext?.BulkContext == null)
            {
                throw new Exception();
            }

            var succeededResults = _requestContext.BulkContext.GetSucceededResults();
            if (succeededResults.Any())
            {
                var succeededIds = succeededResults.Select(x => x.Key).Cast<TId>().ToArray();
                // Here the succeeded ids are the ids of the source entities.
                newEntities = newEntities.Where(x => succeededIds.Contains(x.Id)).ToList();
                if (_bizLogic != null)
                {
                    newEntities = _bizLogic.PreBulkProcess(newEntities, null);
                }

                // Sorting by source id sets the insert order; CopyCustomValues later pairs clones
                // with sources by position after sorting both by Id, so each clone lines up with
                // its own source only when the new ids keep that order.
                newEntities = newEntities.OrderBy(x => x.Id).ToList();
                var filteredEntities = new List<TEntity>();

                foreach (TEntity entity in newEntities)
                {
                    // Resetting the id makes the repository insert a new row; because the list
                    // holds the caller's objects, their ids are changed too, and the source ids
                    // live on only in succeededIds.
                    entity.Id = default(TId);
                    filteredEntities.Add(_dataRepository.Add(entity));
                }

                if (_bizLogic != null)
                {
                    // Sources are reloaded by their original ids straight from the repository.
                    var oldEntities = _dataRepository.GetCollection(x => succeededIds.Contains(x.Id), null, null, null).ToList();
                    // Gives each clone its source's custom values when they differ.
                    CopyCustomValues(filteredEntities, oldEntities);
                    _bizLogic.PostBulkProcess(filteredEntities, oldEntities);
                }
            }
        }

        /// <summary>
        /// Runs the raw where string without the business-logic filter; only the validator is
        /// applied.
        /// </summary>
        public virtual IEnumerable<TEntity> GetCollectionWithCustomWhere(string customWhere)
        {
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(null, null);
            }

            return _dataRepository.GetCollectionWithWhereString(customWhere);
        }

        public virtual IEnumerable<TEntity> GetCollectionNoLock(Expression<Func<TEntity, bool>> whereExpression = null, IPagingParams queryParams = null, IEnumerable<ISortingParams<TEntity>> sorting = null, IEnumerable<IFieldParam<TEntity>> selectFields = null)
        {
            if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
            {
                _domainValidator?.Validate(null, null);
                whereExpression = whereExpression.And(_bizLogic?.Filter());
            }

            return _dataRepository.GetCollectionNoLock(whereExpression, queryParams, sorting, selectFields);
        }

        public virtual void BulkRemove(IEnumerable<TEntity> entities, bool applyValidations = true)
        {
            List<TEntity> entitiesQueued = entities.ToList();
            // An empty input returns before any validation or hook.
            if (!entitiesQueued.Any()) return;
            if (applyValidations)
            {
                if (!(_requestContext?.IsNoAccessUser == true) && !(_requestContext?.IsSystemUser == true))
                {
                    // Removal is validated with the new entities null and the queued ones as
                    // existing state, and the succeeded results then narrow the queue; this path
                    // needs a BulkContext.
                    _domainValidator?.BulkValidate(null, entitiesQueued);
                    var succeededResults = _requestContext.BulkContext.GetSucceededResults();
                    var succeededIds = succeededResults.Select(x => x.Key).Cast<TId>().ToList();
                    entitiesQueued = entitiesQueued.Where(x => succeededIds.Contains(x.Id)).ToList();
                }
            }

            if (entitiesQueued.Any())
            {
                // The result of PreBulkProcess is not used here, so the hook cannot change which
                // ids are removed.
                _bizLogic?.PreBulkProcess(null, entitiesQueued);
                _dataRepository.Remove(entitiesQueued.Select(x => x.Id));
                _bizLogic?.PostBulkProcess(null, entitiesQueued);
            }
        }

        /// <summary>
        /// Pairs new and old entities by position after sorting both by Id and gives each new
        /// entity the old one's CustomValues when they differ; for example, old ids 5 and 7 with
        /// new ids 8 and 9 pair 5 with 8 and 7 with 9.
        /// </summary>
        private void CopyCustomValues(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Lists of different lengths cannot be paired, so nothing is copied.
            if(oldEntities.Count != newEntities.Count)
            {
                return;
            }

            // The sorted lists are new lists but hold the same objects, so changes to the elements
            // reach the caller's lists.
            oldEntities = oldEntities.OrderBy(x => x.Id).ToList();
            newEntities = newEntities.OrderBy(x => x.Id).ToList();

            for (int i = 0; i < newEntities.Count; i++)
            {
                var oldEntity = oldEntities[i] as ICustomSpecificDomainEntity;
                var newEntity = newEntities[i] as ICustomSpecificDomainEntity;
                if (oldEntity == null || newEntity == null)
                {
                    // Stops at the first pair where either entity lacks custom values, leaving any
                    // later pairs unchanged.
                    break;
                }

                if (!oldEntity.CustomValues.SequenceEqual(newEntity.CustomValues))
                {
                    newEntity.CustomValues = oldEntity.CustomValues;
                }
            }

        }
        /// <summary>
        /// Returns the business-logic filter on its own, or null when there is no business logic.
        /// </summary>
        public Expression<Func<TEntity, bool>> GetBizLogicFilter()
        {
            return _bizLogic?.Filter();
        }
    }
}
