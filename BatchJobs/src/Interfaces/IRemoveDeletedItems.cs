/*
 * Job contract that removes items deleted at least a number of months ago, one by default.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IRemoveDeletedItems : IJob
	{
		void Start(CancellationToken cancellationToken, string appCode, string connectionString, int olderThanInMonths = 1);
	}
}
