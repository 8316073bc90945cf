using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for workflow records, keyed by int.
    /// </summary>
    public interface IWorkflowRepository : IDataRepository<Workflow, int>
    {
    }
}
