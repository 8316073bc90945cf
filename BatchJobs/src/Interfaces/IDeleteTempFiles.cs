/*
 * Job contract that deletes temporary files older than a number of hours, one by default.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IDeleteTempFiles : IJob
	{
		void DeleteTempFiles(CancellationToken cancellationToken, string appCode, string connectionString, int oldestThanInHours = 1);
	}
}
