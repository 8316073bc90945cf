/*
 * EntityLastUpdate records use Guid keys; the extra query takes a DateTimeOffset and returns
 * SpEntityLastUpdate rows.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IEntityLastUpdateRepository : IDataRepository<EntityLastUpdate, Guid>
    {
        IEnumerable<SpEntityLastUpdate> SpGetEntityLastUpdates(DateTimeOffset date);
    }
}
