using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for exploratory test step records, keyed by int.
    /// </summary>
    public interface IExploratoryTestStepRepository : IDataRepository<ExploratoryTestStep, int>
    {
    }
}
