/*
 * Job contract that fixes stored time zone offsets for one app code's database.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface ITimeZoneOffsets : IJob
	{
		void FixOffsets(CancellationToken cancellationToken, string appCode, string connectionString);
	}
}
