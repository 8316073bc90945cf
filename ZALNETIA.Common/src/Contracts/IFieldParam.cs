/*
 * Wraps one selected field of TEntity as a lambda that returns object.
 */
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Common.Contracts
{
    public interface IFieldParam<TEntity>
    {
        Expression<Func<TEntity, object>> Field { get; set; }
    }
}
