using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for integration type records, keyed by Guid.
    /// </summary>
    public interface IIntegrationTypeManager : IManagerContract<IntegrationType, Guid>
    {
    }
}
