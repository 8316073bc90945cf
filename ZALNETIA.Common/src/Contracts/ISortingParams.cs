/*
 * One sort key for TEntity as a lambda, with its direction and flags for custom numeric or date
 * ordering.
 */
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Common.Contracts
{
    public interface ISortingParams<TEntity>
    {
        Expression<Func<TEntity, object>> Key { get; set; }

        bool Ascending { get; set; }

        bool CustomNumeric { get; set; }

        bool CustomDate { get; set; }
    }
}
