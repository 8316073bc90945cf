using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository
{
    /// <summary>
    /// Shorthand for the case where one database entity serves both reads and writes.
    /// </summary>
    public class DataRepositoryBaseWithMapping<TOutEntity, TInternalEntity, TId> : DataRepositoryBaseWithMapping<TOutEntity, TInternalEntity, TInternalEntity, TId>
        where TOutEntity : class, IEntity, IIdentifiableEntity<TId>, new()
        where TInternalEntity : class, IDbEntity, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        public DataRepositoryBaseWithMapping(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }

    /// <summary>
    /// This static class is only for DataRepositoryBaseWithMapping
    /// It prevented it from making Database calls for NullType Class
    /// </summary>
    internal static class NullTypeChecker 
    {
        /// <summary>
        /// True only for closed forms of the generic NullType; a non-generic type or another
        /// generic type gives false.
        /// </summary>
        public static bool IsNullType(Type typeToCheck) 
        {
            // GetGenericTypeDefinition throws on non-generic types, so this guard must come first.
            if (!typeToCheck.IsGenericType) return false;
            return typeToCheck.GetGenericTypeDefinition() == typeof(NullType<>);
        }
    }

    /// <summary>
    /// This class extends the base class but it works with one neat trick:
    /// It takes the "Entity" and makes it map internally with the "TDbEntity" and vice versa
    /// The reason for this change is to make the mapping "code-less" and to skip all the manual mapping code in favor of 
    /// generically mapping between the evil interface(Entity) and the evil class (DbEntity)
    /// The mapping thing is done using Automapper.
    /// </summary>
    public class DataRepositoryBaseWithMapping<TOutEntity, TViewEntity, TTableEntity, TId> : 
        DataRepositoryBase<TViewEntity, TTableEntity, TId>, IDataRepository<TOutEntity, TId>
        where TOutEntity : class, IEntity, IIdentifiableEntity<TId>, new()
        where TViewEntity : class, IDbEntity, IIdentifiableEntity<TId>, new()
        where TTableEntity : class, IDbEntity, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        /// <summary>
        /// Translates domain entities, filter expressions, sort and field lists into their
        /// database-entity counterparts, and results back again.
        /// </summary>
        private readonly IDomainMapper _mapper;
        #region Constructors
        public DataRepositoryBaseWithMapping(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
            _mapper = mapper;
        }
        #endregion
        #region CoreMethods
        #region ReadOnlyQueries

        /// <summary>
        /// A null filter is passed to the mapper as is; the base Count decides what a null filter
        /// means.
        /// </summary>
        public virtual int Count(Expression<Func<TOutEntity, bool>> expression = null)
        {
            var tDbExpression = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return base.Count(tDbExpression);
        }

        /// <summary>
        /// Calls the overload that takes a view-entity expression; it only compiles to a different
        /// method because the expression type differs.
        /// </summary>
        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TOutEntity, bool>> expression = null)
        {
            var tDbExpression = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return GetCountsOfEntitiesInFolders(tDbExpression);
        }

        /// <summary>
        /// idFieldName is passed through unmapped, so it must already name a field of the view
        /// entity, not of the domain entity.
        /// </summary>
        public List<EntitiesCountById> GetCountsOfEntitiesById(string idFieldName, Expression<Func<TOutEntity, bool>> whereExpression)
        {
            var tDbExpression = _mapper.MapExpression<TOutEntity, TViewEntity>(whereExpression);
            return GetCountsOfEntitiesById(idFieldName, tDbExpression);
        }

        /// <summary>
        /// Gets the SQL where.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public string GetSqlWhere(Expression<Func<TOutEntity, bool>> expression)
        {
            // The where clause is generated from the mapped view-entity expression, so column
            // names are those of the view.
            var dbExpression = _mapper.MapExpression<TOutEntity, TViewEntity>(expression);
            return GetSqlWhere(dbExpression);
        }

        /// <summary>
        /// Both the selector and the filter are mapped, so the maximum is computed over view-entity
        /// columns.
        /// </summary>
        public TKey Max<TKey> (Expression<Func<TOutEntity, TKey>> maxExpression, Expression<Func<TOutEntity, bool>> filterExpression)
        {
            var dbMaxExpression = _mapper.MapExpression<TOutEntity, TViewEntity, TKey>(maxExpression);
            var dbFilterExpression = _mapper.MapExpression<TOutEntity, TViewEntity>(filterExpression);
            return base.Max<TKey>(dbMaxExpression, dbFilterExpression);
        }

        #endregion
        #region ReadWriteQueries

        /// <summary>
        /// Adds the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns></returns>
        public virtual TOutEntity Add(TOutEntity entity)
        {
            // If the Table class is nulltype we don't want to add to the database, just bail out not returning anything.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity))) return default;
            // Manually do the mapping.  Casting produces an error because RuntimeType <> compile time type
            var tdbEntity = _mapper.Map<TOutEntity, TTableEntity>(entity);

            // The base Add writes the table entity but returns a view entity, which is why the
            // result is mapped from TViewEntity.
            var savedEntity = base.Add(tdbEntity);

            // Manually do the mapping.  Casting produces an error because RuntimeType <> compile time type
            var mappedEntity = _mapper.Map<TViewEntity, TOutEntity>(savedEntity);
            // Returns null when the table type is a NullType, so callers must accept a missing
            // result.
            return mappedEntity;
        }

        /// <summary>
        /// When the table type is a NullType the sequence is never mapped or enumerated.
        /// </summary>
        public virtual void Add(IEnumerable<TOutEntity> entities)
        {
            // If the Table class is nulltype we don't want to add to the database, just bail out not returning anything.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity))) return;
            // The mapped sequence is built from the domain entities one to one, in order.
            var tdbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TTableEntity>>(entities);
            base.Add(tdbEntities);
        }


        /// <summary>
        /// Updates the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns></returns>
        public virtual TOutEntity Update(TOutEntity entity)
        {
            // If the Table class is nulltype we don't want to add to the database, just bail out not returning anything.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity))) return default;

            // Manually do the mapping.  Casting produces an error because RuntimeType <> compile time type
            var tdbEntity = _mapper.Map<TOutEntity, TTableEntity>(entity);

            // As with Add, the base returns the view entity that is mapped back for the caller.
            var savedEntity = base.Update(tdbEntity);

            // Manually do the mapping.  Casting produces an error because RuntimeType <> compile time type
            var mappedEntity = _mapper.Map<TViewEntity, TOutEntity>(savedEntity);
            // Null when the table type is a NullType and no update took place.
            return mappedEntity;
        }

        /// <summary>
        /// Does nothing when the table type is a NullType, even for a non-empty list.
        /// </summary>
        public virtual void Update(IEnumerable<TOutEntity> entities)
        {
            // If the Table class is nulltype we don't want to add to the database, just bail out not returning anything.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity))) return;
            var tdbEntities = _mapper.Map<IEnumerable<TOutEntity>, IEnumerable<TTableEntity>>(entities);
            base.Update(tdbEntities);
        }
        #endregion
        #region Get
        /// <summary>
        /// Goes through the base Get, so the view-entity cache is used; a missing id gives whatever
        /// the mapper produces from null.
        /// </summary>
        public virtual TOutEntity Get(TId entityId)
        {
            var tdbEntity = base.Get(entityId);
            // Manually do the mapping.  Casting produces an error because RuntimeType <> compile time type
            var domainEntity = _mapper.Map<TViewEntity, TOutEntity>(tdbEntity);
            return domainEntity;
        }

        public virtual IEnumerable<TOutEntity> GetCollection(
                                            Expression<Func<TOutEntity, bool>> query = null,
                                            IPagingParams paging = null,
                                            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
                                            IEnumerable<IFieldParam<TOutEntity>> selectFields = null)
        {
            // Each part of the query is mapped separately before one database call; paging needs
            // no mapping because it holds no entity fields.
            var dbQuery = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            // Results are view entities, even though writes go to the table entity.
            var tdbEntities = base.GetCollection(dbQuery, paging, dbSorting, dbSelectFields);
            // Don't need to cast because it's wrapped in an IEnumerable
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(tdbEntities);
        }

        /// <summary>
        /// Not virtual, unlike the other collection reads, so subclasses cannot replace it.
        /// </summary>
        public IEnumerable<TOutEntity> GetCollectionTruncated(
                                            Expression<Func<TOutEntity, bool>> query = null,
                                            IPagingParams paging = null,
                                            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
                                            IEnumerable<IFieldParam<TOutEntity>> selectFields = null)
        {
            var dbQuery = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            // No base prefix: the view-entity overload is chosen by the argument types.
            var tdbEntities = GetCollectionTruncated(dbQuery, paging, dbSorting, dbSelectFields);
            // Don't need to cast because it's wrapped in an IEnumerable
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(tdbEntities);
        }

        /// <summary>
        /// Same mapping as GetCollection, but the base no-lock read is used.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollectionNoLock(
                                            Expression<Func<TOutEntity, bool>> query = null,
                                            IPagingParams paging = null,
                                            IEnumerable<ISortingParams<TOutEntity>> sorting = null,
                                            IEnumerable<IFieldParam<TOutEntity>> selectFields = null)
        {
            var dbQuery = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbSorting = _mapper.MapSorting<TOutEntity, TViewEntity>(sorting);
            var dbSelectFields = _mapper.MapSelectFields<TOutEntity, TViewEntity>(selectFields);
            var tdbEntities = base.GetCollectionNoLock(dbQuery, paging, dbSorting, dbSelectFields);
            // Don't need to cast because it's wrapped in an IEnumerable
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(tdbEntities);
        }

        /// <summary>
        /// The where string is passed raw, so it must use view-entity column names rather than
        /// domain property names.
        /// </summary>
        public virtual IEnumerable<TOutEntity> GetCollectionWithWhereString(string customWhere)
        {
            var tdbEntities = base.GetCollectionWithWhereString(customWhere);
            // Don't need to cast because it's wrapped in an IEnumerable
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(tdbEntities);
        }

        public virtual IEnumerable<TOutEntity> GetFields<TKey>(Expression<Func<TOutEntity, bool>> query = null,
                                            Expression<Func<TOutEntity, TKey>> fields = null)
        {
            // Both the filter and the field selector are mapped to the view entity before the base
            // call.
            var dbQuery = _mapper.MapExpression<TOutEntity, TViewEntity>(query);
            var dbFields = _mapper.MapExpression<TOutEntity, TViewEntity, TKey>(fields);
            var tdbEntities = base.GetFields(dbQuery, dbFields);
            // Don't need to cast because it's wrapped in an IEnumerable
            return _mapper.Map<IEnumerable<TViewEntity>, IEnumerable<TOutEntity>>(tdbEntities);
        }

        #endregion
        #region Remove

        /// <summary>
        /// Deletes are skipped for NullType table types, the same as Add and Update, so the cache
        /// is not invalidated either.
        /// </summary>
        public override void Remove(TId entityId)
        {
            // If the Table class is nulltype we don't want to add to the database, just bail out not returning anything.
            if (NullTypeChecker.IsNullType(typeof(TTableEntity))) return;
            base.Remove(entityId);
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Int-keyed form where one database entity serves both reads and writes.
    /// </summary>
    public class DataRepositoryBaseWithIntIdWithMapping<TOutEntity, TInternalEntity> : DataRepositoryBaseWithIntIdWithMapping<TOutEntity, TInternalEntity, TInternalEntity>
        where TOutEntity : class, IEntity, IIdentifiableEntity<int>, new()
        where TInternalEntity : class, IDbEntity, IIdentifiableEntity<int>, new()
    {
        public DataRepositoryBaseWithIntIdWithMapping(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
