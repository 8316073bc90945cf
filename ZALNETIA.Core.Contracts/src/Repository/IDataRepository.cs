/*
 * Declares a generic repository contract over three entity types that share one key type TId: a
 * truncated view type, a full view type, and a table type. Writes take TTableEntity. The
 * single-item Add and Update return a TViewEntity, while the bulk overloads return nothing. Reads
 * and counts take LINQ expression trees over the view type, and many of these parameters default
 * to null. IDbLogRepository fixes the related repository forms to DbLog with int keys.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// TTableEntity and TId are marked in, so a repository built for a base table type can be
    /// assigned where one for a derived table type is expected. The two view types stay invariant
    /// because they are returned. All three entity types need a parameterless constructor, and the
    /// key must implement IEquatable&lt;TId&gt;.
    /// </summary>
    public interface IDataRepository<TTruncatedViewEntity, TViewEntity, in TTableEntity, in TId> : IDataRepository
        where TTruncatedViewEntity : class, IIdentifiableEntity<TId>, new()
        where TViewEntity : class, IIdentifiableEntity<TId>, new()
        where TTableEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        int Count(Expression<Func<TViewEntity, bool>> expression = null);

        List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TViewEntity, bool>> expression = null);

        List<EntitiesCountById> GetCountsOfEntitiesById(string idFieldName, Expression<Func<TViewEntity, bool>> whereExpression);

        string GetSqlWhere(Expression<Func<TViewEntity, bool>> expression);

        TKey Max<TKey>(Expression<Func<TViewEntity, TKey>> maxExpression, Expression<Func<TViewEntity, bool>> filterExpression = null);

        TViewEntity Add(TTableEntity entity);

        void Add(IEnumerable<TTableEntity> entities);

        void Remove(TId entityId);

        void Remove(IEnumerable<TId> entityIds);

        bool IsExist(TId entityId);

        TViewEntity Update(TTableEntity entity);

        void Update(IEnumerable<TTableEntity> entities);

        TViewEntity Get(TId entityId);

        IEnumerable<TViewEntity> GetCollection(Expression<Func<TViewEntity, bool>> query = null, IPagingParams paging = null, IEnumerable<ISortingParams<TViewEntity>> sorting = null, IEnumerable<IFieldParam<TViewEntity>> selectFields = null);

        IEnumerable<TTruncatedViewEntity> GetCollectionTruncated(Expression<Func<TTruncatedViewEntity, bool>> query = null, IPagingParams paging = null, IEnumerable<ISortingParams<TTruncatedViewEntity>> sorting = null, IEnumerable<IFieldParam<TTruncatedViewEntity>> selectFields = null);

        IEnumerable<TViewEntity> GetCollectionNoLock(Expression<Func<TViewEntity, bool>> query = null
            , IPagingParams paging = null
            , IEnumerable<ISortingParams<TViewEntity>> sorting = null
            , IEnumerable<IFieldParam<TViewEntity>> selectFields = null);

        IEnumerable<TViewEntity> GetCollectionWithWhereString(string customWhere);

        /// <summary>
        /// TKey comes from the fields selector, but results are still typed as TViewEntity, not as
        /// the projected key type.
        /// </summary>
        IEnumerable<TViewEntity> GetFields<TKey>(Expression<Func<TViewEntity, bool>> query = null, Expression<Func<TViewEntity, TKey>> fields = null);
    }

    /// <summary>
    /// DbLog fills both the view and table positions with int keys. RemoveOldDbLogs adds an age
    /// cutoff in days and a row count, and returns an int.
    /// </summary>
    public interface IDbLogRepository : IDataRepository<DbLog, int>, IDataRepository<DbLog, DbLog, int>, IDataRepository
    {
        int RemoveOldDbLogs(int OlderThanInDays, int RowsToDelete);
    }
}
