using ZALNETIA.Common.Domain.Views.Report;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for report test runs by release and test set records, keyed by int.
    /// </summary>
    public interface IReportTestRunsByReleaseAndTestSetsManager : IManagerContract<ReportTestRunsByReleaseAndTestSet, int>
    {
    }
}
