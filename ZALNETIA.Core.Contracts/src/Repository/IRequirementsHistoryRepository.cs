using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for requirements history records, keyed by Guid.
    /// </summary>
    public interface IRequirementsHistoryRepository : IDataRepository<RequirementsHistory, Guid>
    {
    }
}
