using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for shared report records, keyed by int.
    /// </summary>
    public interface ISharedReportRepository : IDataRepository<SharedReport, int>
    {
    }
}
