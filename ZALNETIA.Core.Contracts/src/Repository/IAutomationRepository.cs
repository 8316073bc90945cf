using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for automation records, keyed by int.
    /// </summary>
    public interface IAutomationRepository : IDataRepository<Automation, int>
    {
    }
}
