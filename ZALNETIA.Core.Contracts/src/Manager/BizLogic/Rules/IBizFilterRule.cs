/*
 * A business rule that contributes a query predicate over T.
 */
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic.Rules
{
    public interface IBizFilterRule<T> : IBizRule
    {
        Expression<Func<T, bool>> Filter();
    }
}
