using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for column workflow records, keyed by int.
    /// </summary>
    public interface IColumnWorkflowRepository : IDataRepository<ColumnWorkflow, int>
    {
    }
}
