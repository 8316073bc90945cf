/*
 * Builds field-selection parameters for TEntity, either from field names given as strings or from
 * typed lambda expressions passed as params.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Common.Contracts
{
    public interface IFieldsParamsFactory
    {
        IEnumerable<IFieldParam<TEntity>> CreateFieldsParams<TEntity>(List<string> selectFields);
        IEnumerable<IFieldParam<TEntity>> CreateFieldsParams<TEntity>(params Expression<Func<TEntity, object>>[] selectFields);
    }
}
