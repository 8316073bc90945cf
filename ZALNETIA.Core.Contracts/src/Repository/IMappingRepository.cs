using System;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for mapping records, keyed by Guid.
    /// </summary>
    public interface IMappingRepository : IDataRepository<Mapping, Guid>
    {
    }
}
