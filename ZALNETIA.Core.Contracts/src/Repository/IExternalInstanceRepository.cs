using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for external instance records, keyed by Guid.
    /// </summary>
    public interface IExternalInstanceRepository : IDataRepository<ExternalInstance, Guid>
    {
    }
}
