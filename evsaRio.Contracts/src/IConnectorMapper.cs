/*
 * Maps an entity from one type to another. It also rewrites predicate and key-selector expressions
 * written over the source type into expressions over the target type.
 */
using System;
using System.Linq.Expressions;

namespace evsaRio.Contracts
{
    public interface IConnectorMapper
    {
        TTo Map<TFrom, TTo>(TFrom entity);
        Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression);
        Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression);
    }
}
