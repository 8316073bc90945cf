/*
 * Job contract that processes test schedules for one app code, with an optional debug flag.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IProcessTestSchedules : IJob
	{
		void ProcessTestSchedules(CancellationToken cancellationToken, string appCode, string connectionString, bool isDebug = false);
	}
}
