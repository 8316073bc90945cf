/*
 * Exposes domain entities (TOutEntity) over database view and table entity types by translating
 * everything through an IDomainMapper. Each method maps the caller's filter, sorting or field
 * selection from TOutEntity to the view or truncated-view type, calls the inherited repository
 * method, and maps the database results back to TOutEntity. Writes map the incoming entity to
 * TTableEntity, and their results are mapped back from TViewEntity. Add, Update and Remove do
 * nothing when NullTypeChecker reports TTableEntity as a null type; the single-entity Add and
 * Update then return null.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository
{
    /// <summary>
    /// Passes TViewEntity as both the truncated and the full view type, so GetCollectionTruncated
    /// reads through the same view type as GetCollection.
    /// </summary>
    public class DataRepositoryBaseWithIntIdWithMapping<TOutEntity, TViewEntity, TTableEntity> :
    DataRepositoryBaseWithIntIdWithMapping<TOutEntity, TViewEntity, TViewEntity, TTableEntity>
    where TOutEntity : class, IEntity, IIdentifiableEntity<int>, new()
    where TViewEntity : class, IDbEntity, IIdentifiableEntity<int>, new()
    where TTableEntity : class, IDbEntity, IIdentifiableEntity<int>, new()
    {
        /// <summary>
        /// Forwards all three dependencies unchanged to the four-type-parameter constructor.
        /// </summary>
        public DataRepositoryBaseWithIntIdWithMapping(
            IConnectionProvider connectionProvider, 
            IDomainMapper mapper, 
            IQacRepositoryCache zalnetiaRepositoryCache
            ) : base(connectionProvider, mapper, zalnetiaRepositoryCache) { }


    }


    /// <summary>
    /// Implements three IDataRepository shapes, all closed over TOutEntity, so one instance can be
    /// handed to a consumer of any of them.
    /// </summary>
    public class DataRepositoryBaseWithIntIdWithMapping<TOutEntity, TTruncatedViewEntity, TViewEntity, TTableEntity>
        : DataRepositoryBaseWithIntId<TTruncatedViewEntity, TViewEntity, TTableEntity>,
            IDataRepository<TOutEntity, int>,
            IDataRepository<TOutEntity, TOutEntity, int>,
            IDataRepository<TOutEntity, TOutEntity, TOutEntity, int>
        where TOutEntity : class, IEntity, IIdentifiableEntity<int>, new()
        where TTruncatedViewEntity : class, IDbEntity, IIdentifiableEntity<int>, new()
        where TViewEntity : class, IDbEntity, IIdentifiableEntity<int>, new()
        where TTableEntity : class, IDbEntity, IIdentifiableEntity<int>, new()

    {
        /// <summary>
        /// Kept here because the base constructor does not take the mapper, so all mapping between
        /// TOutEntity and the database types happens in this class.
        /// </summary>
        private readonly IDomainMapper _mapper;

        public DataRepositoryBaseWithIntIdWithMapping(
            IConnectionProvider connectionProvider, IDomainMapper mapper, 
            IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Maps the TOutEntity filter to a TViewEntity filter before counting through the base
        /// repository.
        /// </summary>
        public virtual int Count(Expression<Func<TOutEntity, bool>> expression = null)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return base.Count(expr);
        }

        /// <summary>
        /// Only the filter is translated; the folder counts come back from the inherited method
        /// without mapping.
        /// </summary>
        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TOutEntity, bool>> expression = null) 
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return GetCountsOfEntitiesInFolders(expr);
        }

        /// <summary>
        /// The field name is passed through untranslated, so it is not converted from TOutEntity
        /// terms; only the where clause is mapped.
        /// </summary>
        public List<EntitiesCountById> GetCountsOfEntitiesById(string idFieldName, Expression<Func<TOutEntity, bool>> whereExpression)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(whereExpression);
            return GetCountsOfEntitiesById(idFieldName, expr);
        }

        /// <summary>
        /// Builds the SQL where text from the filter after it has been mapped to the view type.
        /// </summary>
        public string GetSqlWhere(Expression<Func<TOutEntity, bool>> expression)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return GetSqlWhere(expr);
        }

        /// <summary>
        /// The selector and the filter are mapped separately; the selector keeps its result type
        /// TKey, so the returned maximum needs no mapping back.
        /// </summary>
        public TKey Max<TKey>(Expression<Func<TOutEntity, TKey>> maxExpression, Expression<Func<TOutEntity, bool>> filterExpression)
        {
            var maxExpr = _mapper.MapExpression<TOutEntity, TViewEntity, TKey>(maxExpression);
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(filterExpression);
            return base.Max<TKey>(maxExpr, expr);
        }

        public virtual TOutEntity Add(TOutEntity entity)
        {
            // When the table type is a null type, nothing is written and null is returned to the
            // caller.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return null;

            var dbEntity = _mapper.Map<TOutEntity, TTableEntity>(entity);
            var id = base.Add(dbEntity);
            // The returned entity is mapped from the result of base.Add as a TViewEntity, not from
            // the argument that was passed in.
            return _mapper.Map<TViewEntity, TOutEntity>(id);

        }

        public virtual void Add(IEnumerable<TOutEntity> entities)
        {
            // Same null-type guard as the single-entity Add, but there is nothing to return.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return;

            // The whole sequence is mapped in one mapper call before the bulk insert.
            var dbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TTableEntity>>(entities);
            base.Add(dbEntities);
        }

        public virtual TOutEntity Update(TOutEntity entity)
        {
            // A null-type table skips the update and returns null.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return null;

            var dbEntity = _mapper.Map<TOutEntity, TTableEntity>(entity);

            var dbResult = base.Update(dbEntity);

            // The caller receives the result of base.Update mapped from TViewEntity, so it
            // reflects what the base returned and not the input entity.
            return _mapper.Map<TViewEntity, TOutEntity>(dbResult);
        }

        public virtual void Update(IEnumerable<TOutEntity> entities)
        {
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return;

            // As in the bulk Add, the sequence is mapped once and the base update returns nothing
            // to map back.
            var dbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TTableEntity>>(entities);
            base.Update(dbEntities);

        }

        /// <summary>
        /// Reads through the view type; unlike the write methods, it has no null-type guard.
        /// </summary>
        public virtual TOutEntity Get(int entityId)
        {
            var dbEntity = base.Get(entityId);
            return _mapper.Map<TViewEntity, TOutEntity>(dbEntity);
        }

        public virtual IEnumerable<TOutEntity> GetCollection(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        )
        {
            // The query, sorting and selected fields are all mapped to TViewEntity; paging is
            // passed unchanged because it does not refer to entity members.
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            var results = base.GetCollection(expr, paging, dbSorting, dbSelectFields);
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(results);
        }
        
        public IEnumerable<TOutEntity> GetCollectionTruncated(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        ) {
            // Every mapping step here uses TTruncatedViewEntity, both for the inputs and for
            // converting the results back.
            var expr = _mapper.MapExpression<TOutEntity, TTruncatedViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TTruncatedViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TTruncatedViewEntity>(selectFields);
            var results = GetCollectionTruncated(expr, paging, dbSorting, dbSelectFields);
            return _mapper.Map<IEnumerable<TTruncatedViewEntity>, IEnumerable<TOutEntity>>(results);
        }

        /// <summary>
        /// Same translation as GetCollection, but it reads through the base's no-lock variant.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollectionNoLock(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        )
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            var results = base.GetCollectionNoLock(expr, paging, dbSorting, dbSelectFields);
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(results);
        }

        public virtual IEnumerable<TOutEntity> GetCollectionWithWhereString(string customWhere)
        {
            // The custom where string goes to the base unchanged, so it is not translated from
            // TOutEntity terms like the expression-based queries are.
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(base.GetCollectionWithWhereString(customWhere));
        }

        public virtual IEnumerable<TOutEntity> GetFields<TKey>(
            Expression<Func<TOutEntity, bool>> query = null, 
            Expression<Func<TOutEntity, TKey>> fields = null)
        {

            // Both the filter and the field selector are mapped to the view type; the rows the
            // base returns are then mapped back to TOutEntity.
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var fieldsExpr = _mapper.MapExpression<TOutEntity, TViewEntity, TKey>(fields);
            var dbEntities = base.GetFields<TKey>(expr, fieldsExpr);
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(dbEntities);
        }

        /// <summary>
        /// Overrides only to add the null-type guard; otherwise it removes by id through the base.
        /// </summary>
        public override void Remove(int entityId)
        {
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return;

            base.Remove(entityId);
        }
    }
}
