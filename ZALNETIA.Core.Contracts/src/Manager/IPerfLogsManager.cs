using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for perf logs records, keyed by int.
    /// </summary>
    public interface IPerfLogsManager : IManagerContract<PerfLogs, int>
    {
    }
}
