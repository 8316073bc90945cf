using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for project plan records, keyed by int.
    /// </summary>
    public interface IProjectPlanManager : IManagerContract<ProjectPlan, int>
    {
    }
}
