using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for project task records, keyed by int.
    /// </summary>
    public interface ITaskManager : IManagerContract<ProjectTask, int>
    {
    }
}
