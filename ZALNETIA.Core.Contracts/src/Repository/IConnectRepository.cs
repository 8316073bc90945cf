/*
 * Connect repository keyed by Guid that updates last sync time and incoming or outgoing sync id
 * and type for one connect; every argument is nullable.
 */
using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IConnectRepository : IDataRepository<Connect, Guid>
    {
        void UpdateLastSyncTime(Guid? connectId);

        void UpdateIncomingSyncData(Guid? connectId, Guid? incomingSyncId, int? incomingSyncType);

        void UpdateOutgoingSyncData(Guid? connectId, Guid? outgoingSyncId, int? outgoingSyncType);
    }
}
