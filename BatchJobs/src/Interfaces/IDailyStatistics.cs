/*
 * Job contract that creates daily statistics for one app code's database.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IDailyStatistics : IJob
	{
		void CreateDailyStatistics(CancellationToken cancellationToken, string appCode, string connectionString);
	}
}
