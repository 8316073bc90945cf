/*
 * Job contract that sends email batches over SMTP. The optional second connection string defaults
 * to empty, and sending as the from user defaults to true.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface ISendEmailBatches : IJob
	{
		void SendEmailBatches(CancellationToken cancellationToken, string appCode, string connectionString, string SMTPServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string conString = "", bool sendEmailAsFromUser = true);
	}
}
