using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for report records, keyed by int.
    /// </summary>
    public interface IReportsRepository : IDataRepository<Report, int>
    {
    }
}
