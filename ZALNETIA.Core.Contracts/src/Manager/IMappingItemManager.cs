/*
 * MappingItem manager keyed by Guid, adding a basic filtered read and removal by item objects
 * rather than ids.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IMappingItemManager : IManagerContract<MappingItem, Guid>
    {
        IEnumerable<MappingItem> GetCollectionBasic(System.Linq.Expressions.Expression<Func<MappingItem, bool>> whereExpression);
        
        void Remove(IEnumerable<MappingItem> items);
    }
}
