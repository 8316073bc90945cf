/*
 * Job contract that runs the daily overdue items report for one app code and sends it through the
 * given SMTP settings.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IDailyOverdueItemsReport : IJob
	{
		void RunDailyOverdueItemsReport(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo);
	}
}
