/*
 * Job contract that runs scheduled reports for one app code, emailing through the given SMTP
 * server and sender.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IReportScheduler : IJob
	{
		void RunReports(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo);
	}
}
