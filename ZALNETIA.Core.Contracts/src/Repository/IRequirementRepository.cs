using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for requirement records, keyed by int.
    /// </summary>
    public interface IRequirementRepository : IDataRepository<Requirement, int>
    {
    }
}
