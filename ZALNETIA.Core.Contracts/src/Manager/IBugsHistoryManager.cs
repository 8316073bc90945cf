using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for the defect history records; also serves as the generic history contract for Defect.
    /// </summary>
    public interface IBugsHistoryManager : IManagerContract<BugsHistory, Guid>, IHistoryManager<BugsHistory, Defect>
    {
    }
}
