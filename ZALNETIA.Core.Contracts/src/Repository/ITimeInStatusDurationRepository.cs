/*
 * Repository contract for TimeInStatusDuration entities keyed by Guid, with two updates scoped by
 * project and entity type.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITimeInStatusDurationRepository : IDataRepository<TimeInStatusDuration, Guid>
    {
        void UpdateTimeInStatusByEntityId(int projectId, int entityType, int entityId);        
        /// <summary>
        /// Same scope as the single-entity update, but takes a list of entity ids.
        /// </summary>
        void UpdateTimeInStatusByIds(int projectId, int entityType, List<int> ids);
    }
}
