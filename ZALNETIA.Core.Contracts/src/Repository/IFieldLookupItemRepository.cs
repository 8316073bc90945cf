/*
 * FieldLookupItem uses Guid keys, and the extra Remove overload takes whole items instead of ids.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IFieldLookupItemRepository : IDataRepository<FieldLookupItem, Guid>
    {
        void Remove(IEnumerable<FieldLookupItem> items);
    }
}
