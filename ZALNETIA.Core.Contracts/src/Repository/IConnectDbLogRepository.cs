using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for connect db log records, keyed by Guid.
    /// </summary>
    public interface IConnectDbLogRepository : IDataRepository<ConnectDbLog, Guid>
    {
    }
}
