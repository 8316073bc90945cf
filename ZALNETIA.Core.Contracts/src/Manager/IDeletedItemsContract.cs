/*
 * Declares count, check, read and removal operations over deleted entities with an equatable id,
 * reusing the generic manager's filter, paging, sorting and field-selection parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IDeletedItemsContract<TEntity, in TId>
        where TEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        int CountDeleted(Expression<Func<TEntity, bool>> whereExpression = null);

        bool IsDeleted(TId entityId);

        TEntity GetDeletedById(TId entityId);

        IEnumerable<TEntity> GetDeletedCollection(Expression<Func<TEntity, bool>> whereExpression);

        /// <summary>
        /// A call passing only a filter binds to the one-argument overload, because C# prefers a
        /// candidate that needs no default values filled in.
        /// </summary>
        IEnumerable<TEntity> GetDeletedCollection(
            Expression<Func<TEntity, bool>> whereExpression = null,
            IPagingParams paging = null,
            IEnumerable<ISortingParams<TEntity>> sorting = null,
            IEnumerable<IFieldParam<TEntity>> selectFields = null);

        void RemoveDeleted(TId entityId);
    }
}
