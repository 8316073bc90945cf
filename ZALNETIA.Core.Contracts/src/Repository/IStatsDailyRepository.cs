/*
 * Adds daily stats creation and an age-based removal with a row count that returns an int.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IStatsDailyRepository : IDataRepository<StatsDaily, int>
    {
        void CreateDailyStats();

        int RemoveOldStatsDaily(int OlderThanInDays, int RowsToDelete);
    }
}
