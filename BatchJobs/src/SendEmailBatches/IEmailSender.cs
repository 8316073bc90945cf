/*
 * Contract that sends emails with SMTP parameters, a cancellation token and a send-as-from-user
 * flag.
 */
using System.Threading;

using ZALNETIA.Common;

namespace BatchJobs.SendEmailBatches
{
	public interface IEmailSender
	{
		void SendEmails(CancellationToken cancellationToken, SendEmailParameters smtpParameters, bool sendEmailAsFromUser);
	}
}
