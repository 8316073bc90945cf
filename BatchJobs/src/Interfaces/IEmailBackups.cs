/*
 * Job contract that emails backups for one app code over SMTP, taking a developer recipient and a
 * separate backup address.
 */
using System.Threading;

using ZALNETIA.Common.Constants;

namespace BatchJobs.Interfaces
{
	public interface IEmailBackups : IJob
	{
		void EmailBackups(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string backupEmail);
	}
}
