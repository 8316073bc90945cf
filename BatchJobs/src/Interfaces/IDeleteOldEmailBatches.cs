/*
 * Job contract that deletes email batches older than a number of months, six by default.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IDeleteOldEmailBatches : IJob
	{
		void DeleteOldEmailBatches(CancellationToken cancellationToken, string appCode, string connectionString, int oldestThanInMonths = 6);
	}
}
