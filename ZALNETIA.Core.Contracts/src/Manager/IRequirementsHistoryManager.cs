using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for the requirement history records; also serves as the generic history contract for Requirement.
    /// </summary>
    public interface IRequirementsHistoryManager : IManagerContract<RequirementsHistory, Guid>, IHistoryManager<RequirementsHistory, Requirement>
    {
    }
}
