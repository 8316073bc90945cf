using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for integration link records, keyed by Guid.
    /// </summary>
    public interface IIntegrationLinkRepository : IDataRepository<IntegrationLink, Guid>
    {
    }
}
