using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for integration records, keyed by Guid.
    /// </summary>
    public interface IIntegrationRepository : IDataRepository<Integration, Guid>
    {
    }
}
