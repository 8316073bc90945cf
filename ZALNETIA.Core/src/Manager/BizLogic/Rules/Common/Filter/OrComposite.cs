/*
 * Folds every wrapped rule's Filter() expression into one predicate with Or, in the order the
 * rules were passed to the constructor.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter
{
    public class OrComposite<TEntity> : IBizFilterRule<TEntity>
    {
        private readonly IBizFilterRule<TEntity>[] _filters;

        public OrComposite(params IBizFilterRule<TEntity>[] filters)
        {
            _filters = filters;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            // The fold is seeded with null, so the first rule's expression is passed to Or with a
            // null left-hand side.
            return _filters.Aggregate<IBizFilterRule<TEntity>, Expression<Func<TEntity, bool>>>(null,
                                                    (current, bizFilterRule) => current.Or(bizFilterRule.Filter()));
        }
    }
}
