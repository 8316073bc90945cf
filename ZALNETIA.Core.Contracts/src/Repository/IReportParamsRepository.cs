using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for report params records, keyed by int.
    /// </summary>
    public interface IReportParamsRepository : IDataRepository<ReportParams, int>
    {
    }
}
