using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for bugs history records, keyed by Guid.
    /// </summary>
    public interface IBugsHistoryRepository : IDataRepository<BugsHistory, Guid>
    {
    }
}
