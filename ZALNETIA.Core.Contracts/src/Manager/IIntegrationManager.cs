using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for integration records, keyed by Guid.
    /// </summary>
    public interface IIntegrationManager : IManagerContract<Integration, Guid>
    {
    }
}
