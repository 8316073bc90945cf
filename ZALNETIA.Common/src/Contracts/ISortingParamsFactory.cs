/*
 * Builds sort parameters for TEntity either from a map of field names to bool or from one typed
 * key selector, which sorts ascending unless told otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Common.Contracts
{
    public interface ISortingParamsFactory
    {
        IEnumerable<ISortingParams<TEntity>> CreateSortingParams<TEntity>(Dictionary<string, bool> sortFields);
        IEnumerable<ISortingParams<TEntity>> CreateSortingParams<TEntity>(Expression<Func<TEntity, object>> keySelector, bool ascending = true);
    }
}
