using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Database connection logs with Guid ids.
    /// </summary>
    public interface IConnectDbLogManager : IManagerContract<ConnectDbLog, Guid>
    {
        /// <summary>
        /// Unlinks the database logs from integration link.
        /// </summary>
        void UnlinkDbLogsFromIntegrationLink(Guid localIntegrationLinkId);
    }
}
