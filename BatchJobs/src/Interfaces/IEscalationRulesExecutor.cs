/*
 * Job contract that runs escalation rules. The SMTP options, including the send-emails flag and
 * the timeout, arrive as strings and need parsing before use.
 */
using System.Threading;

namespace BatchJobs.Interfaces
{
	public interface IEscalationRulesExecutor : IJob
	{
		void RunEscalationRulesExecutor(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string smtpSendFrom, string smtpSendToOnly, string smtpSendEmails, string smtpUsername, string smtpPassword, string smtpTimeout, string appServerName = "");
	}
}
