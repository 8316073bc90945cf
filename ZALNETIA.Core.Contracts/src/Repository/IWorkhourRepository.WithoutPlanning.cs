using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for workhour records, keyed by int.
    /// </summary>
    public interface IWorkhourRepository : IDataRepository<Workhour, int>
    {
    }
}
