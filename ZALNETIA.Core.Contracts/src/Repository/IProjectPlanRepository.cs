using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for project plan records, keyed by int.
    /// </summary>
    public interface IProjectPlanRepository : IDataRepository<ProjectPlan, int>
    {
    }
}
