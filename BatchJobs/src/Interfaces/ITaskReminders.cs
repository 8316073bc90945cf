/*
 * Job contract that emails task reminders over SMTP for one app code; the app server name is
 * optional and defaults to empty.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface ITaskReminders : IJob
	{
		void TaskReminders(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string appServerName = "");
	}
}
