/*
 * Rewrites items from a TFrom model into a TTo model: single objects, filter and selector
 * expression trees, and sorting and field-selection lists. Property names convert in both
 * directions per entity type. The db-name lookup also returns a list of aliases through an out
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDomainMapper
    {
        TTo Map<TFrom, TTo>(TFrom entity);

        Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression);

        Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression);

        string GetDomainPropertyName(Type entityType, string dbPropertyName);

        string GetDbPropertyName(Type entityType, string domainPropertyName, out List<string> aliasesList);

        IEnumerable<ISortingParams<TTo>> MapSorting<TFrom, TTo>(IEnumerable<ISortingParams<TFrom>> sorting);

        IEnumerable<IFieldParam<TTo>> MapSelectFields<TFrom, TTo>(IEnumerable<IFieldParam<TFrom>> selectFields);
    }
}
