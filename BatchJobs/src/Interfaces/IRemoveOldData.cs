/*
 * Job contract that removes old data by age in days; the day count has no default.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IRemoveOldData : IJob
	{
		void Start(CancellationToken cancellationToken, string appCode, string connectionString, int olderThanInDays);
	}
}
