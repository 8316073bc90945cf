/*
 * Repository contract for UserMapping entities keyed by Guid, with a RemoveAll operation taking an
 * instance id.
 */
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IUserMappingRepository : IDataRepository<UserMapping, Guid>
    {
        void RemoveAll(Guid instanceId);
    }
}
