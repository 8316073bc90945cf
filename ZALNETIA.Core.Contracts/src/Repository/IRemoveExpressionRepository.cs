/*
 * Mix-in for removing entities that match a predicate; its type constraints mirror those of the
 * generic repository.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IRemoveExpressionRepository<TEntity, in TId> where TEntity : class, IIdentifiableEntity<TId>, new() where TId : IEquatable<TId>
    {
        void Remove(Expression<Func<TEntity, bool>> removeExpression);
    }
}
