using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for defect records, keyed by int.
    /// </summary>
    public interface IDeletedDefectsRepository : IDataRepository<Defect, int>
    {
    }
}
