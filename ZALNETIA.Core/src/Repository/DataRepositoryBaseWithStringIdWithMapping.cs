/*
 * Two string-keyed repository classes let callers work with domain entities (TOutEntity) while the
 * inherited base works with database record types. Most reads take filters, sorting and field
 * selections written against TOutEntity, rewrite them through the injected IDomainMapper to the
 * record type, call the base and map the records back. The three-parameter class reads through
 * TViewEntity and writes through TTableEntity, and skips writes and removals when TTableEntity is
 * a null type. The two-parameter class uses one TInternalEntity for every direction and has no
 * such checks. The mapper is the only state either class adds, set once in its constructor.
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
    /// String-keyed counterpart of the int-keyed mapping repository: reads and filters use
    /// TViewEntity, writes use TTableEntity. No separate truncated view type exists here.
    /// </summary>
    public class DataRepositoryBaseWithStringIdWithMapping<TOutEntity, TViewEntity, TTableEntity>
        : DataRepositoryBaseWithStringId<TViewEntity, TTableEntity>,
            IDataRepository<TOutEntity, string>,
            IDataRepository<TOutEntity, TOutEntity, string>,
            IDataRepository<TOutEntity, TOutEntity, TOutEntity, string>
        where TOutEntity : class, IEntity, IIdentifiableEntity<string>, new()
        where TViewEntity : class, IDbEntity, IIdentifiableEntity<string>, new()
        where TTableEntity : class, IDbEntity, IIdentifiableEntity<string>, new()
    {

        /// <summary>
        /// Used by every public method of this class except Remove, which passes the key straight
        /// through.
        /// </summary>
        private readonly IDomainMapper _mapper;

        /// <summary>
        /// Only the mapper is kept here; the connection provider and cache go to the base
        /// constructor.
        /// </summary>
        public DataRepositoryBaseWithStringIdWithMapping(
            IConnectionProvider connectionProvider, 
            IDomainMapper mapper, 
            IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// The TOutEntity filter is rewritten into a TViewEntity filter before the base counts, so
        /// the condition may only use members the mapping links to view members.
        /// </summary>
        public virtual int Count(Expression<Func<TOutEntity, bool>> expression = null)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return base.Count(expr);
        }

        /// <summary>
        /// The projection and the filter are mapped separately; the projection uses the overload
        /// with TKey so the result type is kept through the rewrite.
        /// </summary>
        public TKey Max<TKey>(Expression<Func<TOutEntity, TKey>> maxExpression, Expression<Func<TOutEntity, bool>> filterExpression)
        {
            var maxExpr = _mapper.MapExpression<TOutEntity, TViewEntity, TKey>(maxExpression);
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(filterExpression);
            return base.Max<TKey>(maxExpr, expr);
        }

        /// <summary>
        /// Only the filter is mapped; the counts the base returns are not entity-typed, so they
        /// come back unchanged.
        /// </summary>
        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TOutEntity, bool>> expression = null)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            // Resolves to the overload taking a view-typed expression, not back to this method.
            return GetCountsOfEntitiesInFolders(expr);
        }

        public List<EntitiesCountById> GetCountsOfEntitiesById(string idFieldName, Expression<Func<TOutEntity, bool>> whereExpression)
        {
            // idFieldName is passed through unmapped and must name a field of TViewEntity.
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(whereExpression);
            return GetCountsOfEntitiesById(idFieldName, expr);
        }

        /// <summary>
        /// The SQL text comes from the view-typed overload, so it is built from the rewritten
        /// expression rather than from TOutEntity members.
        /// </summary>
        public string GetSqlWhere(Expression<Func<TOutEntity, bool>> expression)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return GetSqlWhere(expr);
        }

        /// <summary>
        /// The returned object is mapped from what the base hands back, not from the argument, so
        /// the caller should use the return value rather than the entity it passed in.
        /// </summary>
        public virtual TOutEntity Add(TOutEntity entity)
        {
            // With no backing table the add is skipped and null is returned.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return null;

            // Writes go through the table type, so the mapping profile needs a TOutEntity to
            // TTableEntity map as well as the TViewEntity to TOutEntity map used on return.
            var dbEntity = _mapper.Map<TOutEntity, TTableEntity>(entity);
            // The base hands back a view-typed record, which is what gets mapped to the returned
            // entity.
            var id = base.Add(dbEntity);
            return _mapper.Map<TViewEntity, TOutEntity>(id);

        }

        /// <summary>
        /// The bulk form returns nothing, so no records are mapped back; with no backing table it
        /// returns before mapping anything.
        /// </summary>
        public virtual void Add(IEnumerable<TOutEntity> entities)
        {
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return;

            // The whole sequence is mapped in one call using the enumerable type arguments rather
            // than item by item.
            var dbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TTableEntity>>(entities);
            base.Add(dbEntities);
        }

        /// <summary>
        /// Follows the same order as the single Add: null-type check, map to table type, base
        /// write, map the view result back.
        /// </summary>
        public virtual TOutEntity Update(TOutEntity entity)
        {
            // With no backing table the update is skipped and null is returned.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return null;

            var dbEntity = _mapper.Map<TOutEntity, TTableEntity>(entity);

            // The base takes the table-typed record and returns a view-typed one, which is why the
            // result is mapped from TViewEntity.
            var dbResult = base.Update(dbEntity);

            return _mapper.Map<TViewEntity, TOutEntity>(dbResult);
        }

        /// <summary>
        /// Like the bulk Add, nothing is returned, and the call is a no-op when there is no backing
        /// table.
        /// </summary>
        public virtual void Update(IEnumerable<TOutEntity> entities)
        {
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return;

            var dbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TTableEntity>>(entities);
            base.Update(dbEntities);

        }

        /// <summary>
        /// The string key goes to the base unmapped; only the record it returns is converted to
        /// TOutEntity.
        /// </summary>
        public virtual TOutEntity Get(string entityId)
        {
            var dbEntity = base.Get(entityId);
            return _mapper.Map<TViewEntity, TOutEntity>(dbEntity);
        }

        /// <summary>
        /// Filter, sorting and field selection are each mapped to the view type on their own;
        /// paging is passed through unchanged because it is not tied to an entity type.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollection(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        )
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            // Full reads go to the base with view-typed arguments and return view records.
            var results = base.GetCollection(expr, paging, dbSorting, dbSelectFields);
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(results);
        }
        
        /// <summary>
        /// Same argument mapping as GetCollection, but the rows come from the truncated read path
        /// of the base.
        /// </summary>
        public IEnumerable<TOutEntity> GetCollectionTruncated(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        ) {
            // Truncated reads here map against the same view type as full reads, since this class
            // has no truncated view type parameter.
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            // Resolves to the base overload taking view-typed arguments, not a recursive call.
            var results = GetCollectionTruncated(expr, paging, dbSorting, dbSelectFields);
            // Results are mapped from TViewEntity because in this class the truncated read returns
            // the same record type as a full read.
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(results);
        }

        /// <summary>
        /// Maps arguments exactly as GetCollection does; the only difference is the base method
        /// that runs the query.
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
            // The custom where string is passed through unmapped and must use view column names.
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(base.GetCollectionWithWhereString(customWhere));
        }

        /// <summary>
        /// The result is a sequence of whole TOutEntity objects, not TKey values; the selector only
        /// tells the base which fields to load.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetFields<TKey>(
            Expression<Func<TOutEntity, bool>> query = null, 
            Expression<Func<TOutEntity, TKey>> fields = null)
        {
            var expr = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var fieldsExpr = _mapper.MapExpression<TOutEntity, TViewEntity, TKey>(fields);
            // The base receives both rewritten expressions and returns view records.
            var dbEntities = base.GetFields<TKey>(expr, fieldsExpr);
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(dbEntities);
        }

        /// <summary>
        /// The key needs no mapping, so the only work here is the null-type guard in front of the
        /// base removal.
        /// </summary>
        public override void Remove(string entityId)
        {
            // Without a backing table the removal is skipped silently.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity)))
                return ;

            base.Remove(entityId);
        }
    }


    /// <summary>
    /// Single-type string-keyed variant: one internal record type serves reads, writes and filters,
    /// so none of the null-type table checks apply and every write reaches the base.
    /// </summary>
    public class DataRepositoryBaseWithStringIdWithMapping<TOutEntity, TInternalEntity>
        : DataRepositoryBaseWithStringId<TInternalEntity>,
            IDataRepository<TOutEntity, string>,
            IDataRepository<TOutEntity, TOutEntity, string>,
            IDataRepository<TOutEntity, TOutEntity, TOutEntity, string>
        where TOutEntity : class, IEntity, IIdentifiableEntity<string>, new()
        where TInternalEntity : class, IDbEntity, IIdentifiableEntity<string>, new()
    {

        /// <summary>
        /// Used by every public method of this class; there is no table type and no null-type check
        /// to consult.
        /// </summary>
        private readonly IDomainMapper _mapper;

        /// <summary>
        /// Same constructor shape as the three-parameter class, so both can be built from the same
        /// three dependencies.
        /// </summary>
        public DataRepositoryBaseWithStringIdWithMapping(
            IConnectionProvider connectionProvider, 
            IDomainMapper mapper, 
            IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Filters are rewritten to TInternalEntity, the single record type this class reads and
        /// writes.
        /// </summary>
        public virtual int Count(Expression<Func<TOutEntity, bool>> expression = null)
        {
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(expression);
            return base.Count(expr);
        }

        /// <summary>
        /// As in the view-based class, the projection is mapped with TKey and the filter without
        /// it, both to TInternalEntity.
        /// </summary>
        public TKey Max<TKey>(Expression<Func<TOutEntity, TKey>> maxExpression, Expression<Func<TOutEntity, bool>> filterExpression)
        {
            var maxExpr = _mapper.MapExpression<TOutEntity, TInternalEntity, TKey>(maxExpression);
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(filterExpression);
            return base.Max<TKey>(maxExpr, expr);
        }

        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TOutEntity, bool>> expression = null)
        {
            // The mapped filter is handed to the overload taking TInternalEntity expressions, not
            // back to this method.
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(expression);
            return GetCountsOfEntitiesInFolders(expr);
        }

        public List<EntitiesCountById> GetCountsOfEntitiesById(string idFieldName, Expression<Func<TOutEntity, bool>> whereExpression)
        {
            // idFieldName is passed through unmapped and must name a field of TInternalEntity.
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(whereExpression);
            return GetCountsOfEntitiesById(idFieldName, expr);
        }

        /// <summary>
        /// The SQL text is built from the filter after it has been rewritten to TInternalEntity.
        /// </summary>
        public string GetSqlWhere(Expression<Func<TOutEntity, bool>> expression)
        {
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(expression);
            return GetSqlWhere(expr);
        }

        public virtual TOutEntity Add(TOutEntity entity)
        {
            // Both directions map through TInternalEntity, so the mapping profile needs a pair of
            // maps between it and TOutEntity.
            var dbEntity = _mapper.Map<TOutEntity, TInternalEntity>(entity);
            // The value held in id is a TInternalEntity record, which is mapped to the returned
            // TOutEntity.
            var id = base.Add(dbEntity);
            return _mapper.Map<TInternalEntity, TOutEntity>(id);

        }

        /// <summary>
        /// With no null-type check, every call maps the sequence and reaches the base.
        /// </summary>
        public virtual void Add(IEnumerable<TOutEntity> entities)
        {
            var dbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TInternalEntity>>(entities);
            base.Add(dbEntities);
        }

        /// <summary>
        /// The same TInternalEntity type goes into the base and comes back out, so one pair of maps
        /// covers the round trip.
        /// </summary>
        public virtual TOutEntity Update(TOutEntity entity)
        {
            var dbEntity = _mapper.Map<TOutEntity, TInternalEntity>(entity);

            var dbResult = base.Update(dbEntity);

            return _mapper.Map<TInternalEntity, TOutEntity>(dbResult);
        }

        /// <summary>
        /// Nothing is returned, so no records are mapped back after the base update.
        /// </summary>
        public virtual void Update(IEnumerable<TOutEntity> entities)
        {
            var dbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TInternalEntity>>(entities);
            base.Update(dbEntities);

        }

        /// <summary>
        /// The string key is passed to the base unmapped; the returned record is mapped to
        /// TOutEntity.
        /// </summary>
        public virtual TOutEntity Get(string entityId)
        {
            var dbEntity = base.Get(entityId);
            return _mapper.Map<TInternalEntity, TOutEntity>(dbEntity);
        }

        /// <summary>
        /// Filter, sorting and field selection are each mapped to TInternalEntity; paging passes
        /// through unchanged.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollection(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        )
        {
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TInternalEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TInternalEntity>(selectFields);
            var results = base.GetCollection(expr, paging, dbSorting, dbSelectFields);
            return _mapper.Map<IEnumerable<TInternalEntity>, IEnumerable<TOutEntity>>(results);
        }
        
        /// <summary>
        /// Here truncated and full reads map against the same internal type, so they differ only in
        /// the base method called.
        /// </summary>
        public IEnumerable<TOutEntity> GetCollectionTruncated(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        ) {
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TInternalEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TInternalEntity>(selectFields);
            // Resolves to the base overload taking internal-typed arguments, not a recursive call.
            var results = GetCollectionTruncated(expr, paging, dbSorting, dbSelectFields);
            return _mapper.Map<IEnumerable<TInternalEntity>, IEnumerable<TOutEntity>>(results);
        }

        /// <summary>
        /// Identical argument mapping to GetCollection; only the base read method differs.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollectionNoLock(
            Expression<Func<TOutEntity, bool>> query = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
            IEnumerable<IFieldParam<TOutEntity>> selectFields = null
        )
        {
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TInternalEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TInternalEntity>(selectFields);
            var results = base.GetCollectionNoLock(expr, paging, dbSorting, dbSelectFields);
            // Results come back as TInternalEntity and are mapped to TOutEntity as a whole
            // sequence.
            return _mapper.Map<IEnumerable<TInternalEntity>, IEnumerable<TOutEntity>>(results);
        }

        /// <summary>
        /// Only the result is mapped here, since there is no expression to rewrite.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollectionWithWhereString(string customWhere)
        {
            // The where string is passed through unmapped, so it must name the internal record's
            // columns.
            return _mapper.Map<IEnumerable<TInternalEntity>, IEnumerable<TOutEntity>>(base.GetCollectionWithWhereString(customWhere));
        }

        public virtual IEnumerable<TOutEntity> GetFields<TKey>(
            Expression<Func<TOutEntity, bool>> query = null, 
            Expression<Func<TOutEntity, TKey>> fields = null)
        {
            var expr = _mapper.MapExpression<TOutEntity, TInternalEntity>(query);
            // Mapped like the filter, so the selector may only use members that map to
            // TInternalEntity.
            var fieldsExpr = _mapper.MapExpression<TOutEntity, TInternalEntity, TKey>(fields);
            // The base gets both rewritten expressions and returns whole internal records, which
            // are then mapped to TOutEntity.
            var dbEntities = base.GetFields<TKey>(expr, fieldsExpr);
            return _mapper.Map<IEnumerable<TInternalEntity>, IEnumerable<TOutEntity>>(dbEntities);
        }

    }
}
