using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for project task records, keyed by int.
    /// </summary>
    public interface ITaskRepository : IDataRepository<ProjectTask, int>
    {
    }
}
