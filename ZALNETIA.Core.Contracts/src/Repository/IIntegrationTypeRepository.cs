using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for integration type records, keyed by Guid.
    /// </summary>
    public interface IIntegrationTypeRepository : IDataRepository<IntegrationType, Guid>
    {
    }
}
