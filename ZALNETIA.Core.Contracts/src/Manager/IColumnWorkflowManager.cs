using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for column workflow records, keyed by int.
    /// </summary>
    public interface IColumnWorkflowManager : IManagerContract<ColumnWorkflow, int>
    {
    }
}
