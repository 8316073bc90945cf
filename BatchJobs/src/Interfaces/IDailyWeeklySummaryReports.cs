/*
 * Job contract that builds and emails daily or weekly summary reports for one app code over SMTP.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IDailyWeeklySummaryReports : IJob
	{
		void RunSummaryReport(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo);
	}
}
