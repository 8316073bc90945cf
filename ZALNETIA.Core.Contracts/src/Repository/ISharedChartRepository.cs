using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for shared chart records, keyed by int.
    /// </summary>
    public interface ISharedChartRepository : IDataRepository<SharedChart, int>
    {
    }
}
