/*
 * FieldLookupItem manager keyed by Guid, adding removal by item objects rather than by ids.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IFieldLookupItemManager : IManagerContract<FieldLookupItem, System.Guid>
    {
        void Remove(IEnumerable<FieldLookupItem> items);
    }
}
