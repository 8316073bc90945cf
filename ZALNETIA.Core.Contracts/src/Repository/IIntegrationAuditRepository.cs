using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for integration audit records, keyed by Guid.
    /// </summary>
    public interface IIntegrationAuditRepository : IDataRepository<IntegrationAudit, Guid>
    {
    }
}
