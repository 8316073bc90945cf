using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for integration audit records, keyed by Guid.
    /// </summary>
    public interface IIntegrationAuditManager : IManagerContract<IntegrationAudit, Guid>
    {
    }
}
