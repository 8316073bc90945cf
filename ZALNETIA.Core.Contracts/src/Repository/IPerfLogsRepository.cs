using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for perf logs records, keyed by int.
    /// </summary>
    public interface IPerfLogsRepository : IDataRepository<PerfLogs, int>
    {
    }
}
