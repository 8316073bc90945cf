using ZALNETIA.Common.Domain.Views.Report;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for report test runs by release and configuration records, keyed by int.
    /// </summary>
    public interface IReportTestRunsByReleaseAndConfigurationManager : IManagerContract<ReportTestRunsByReleaseAndConfiguration, int>
    {
    }
}
