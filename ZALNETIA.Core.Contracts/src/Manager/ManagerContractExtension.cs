/*
 * Convenience extensions over IManagerContract that forward to the manager's Get, Remove and
 * GetCollection, so callers can pass a whole entity instead of its Id, or leave out the where
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Manager
{
    public static class ManagerContractExtension
    {
        /// <summary>
        /// Passes null as the where expression, so whether this returns every row depends on how
        /// the manager's GetCollection treats a null filter.
        /// </summary>
        public static IEnumerable<TEntity> GetAll<TEntity, TId>(this IManagerContract<TEntity, TId> manager,
            IPagingParams queryParams = null, IEnumerable<ISortingParams<TEntity>> sorting = null)
            where TEntity : class, IIdentifiableEntity<TId>, new()
            where TId : IEquatable<TId>
        {
            return manager.GetCollection(null, queryParams, sorting);
        }

        public static void Remove<TEntity, TId>(this IManagerContract<TEntity, TId> manager, TEntity entity)
            where TEntity : class, IIdentifiableEntity<TId>, new()
            where TId : IEquatable<TId>
        {
            // entity.Id is read before the call, so a null entity throws NullReferenceException
            // here rather than inside the manager; the same holds for Get below.
            manager.Remove(entity.Id);
        }

        public static TEntity Get<TEntity, TId>(this IManagerContract<TEntity, TId> manager, TEntity entity)
            where TEntity : class, IIdentifiableEntity<TId>, new()
            where TId : IEquatable<TId>
        {
            return manager.Get(entity.Id);
        }

        /// <summary>
        /// GetCollection that loads only the listed fields, which can be given one by one;
        /// paging and sorting stay optional.
        /// </summary>
        public static IEnumerable<TEntity> GetCollection<TEntity, TId>(this IManagerContract<TEntity, TId> manager,
            Expression<Func<TEntity, bool>> whereExpression, IPagingParams queryParams = null,
            IEnumerable<ISortingParams<TEntity>> sorting = null, params IFieldParam<TEntity>[] field_params)
            where TEntity : class, IIdentifiableEntity<TId>, new()
            where TId : IEquatable<TId>
        {
            // When no fields are listed, field_params arrives as an empty array, not null.
            return manager.GetCollection(whereExpression, queryParams, sorting, field_params);
        }
    }
}
