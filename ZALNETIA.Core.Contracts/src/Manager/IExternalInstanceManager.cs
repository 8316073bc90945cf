using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for external instance records, keyed by Guid.
    /// </summary>
    public interface IExternalInstanceManager : IManagerContract<ExternalInstance, Guid>
    {
    }
}
