/*
 * Hooks around single and bulk saves of T: the pre-steps return the entity or list to go forward,
 * the post-steps return nothing, and Filter supplies a query predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface IBizLogic<T>
    {
        T PreProcess(T newEntity, T oldEntity);
        void PostProcess(T newEntity, T oldEntity);
        List<T> PreBulkProcess(List<T> newEntities, List<T> oldEntities);
        void PostBulkProcess(List<T> newEntities, List<T> oldEntities);

        Expression<Func<T, bool>> Filter();
    }
}
