/*
 * Maps objects between types and rewrites predicate and key-selector expressions from the source
 * type onto the target type.
 */
using System;
using System.Linq.Expressions;

namespace evsaRio.Jira.Contracts
{
    public interface IJiraMapper
    {
        TTo Map<TFrom, TTo>(TFrom entity);
        Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression);
        Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression);
    }
}
