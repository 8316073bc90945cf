/*
 * LinkedItem manager keyed by int, plus a filtered read of LinkedItemWithInfo, a type separate
 * from LinkedItem.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ILinkedItemManager : IManagerContract<LinkedItem, int>
    {
        IEnumerable<LinkedItemWithInfo> GetLinkedItemsWithInfo(System.Linq.Expressions.Expression<System.Func<LinkedItemWithInfo, bool>> expression);
    }
}
