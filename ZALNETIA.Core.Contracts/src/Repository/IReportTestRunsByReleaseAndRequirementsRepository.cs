using ZALNETIA.Common.Domain.Views.Report;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for report test runs by release and requirement records, keyed by int.
    /// </summary>
    public interface IReportTestRunsByReleaseAndRequirementsRepository : IDataRepository<ReportTestRunsByReleaseAndRequirement, int>
    {
    }
}
