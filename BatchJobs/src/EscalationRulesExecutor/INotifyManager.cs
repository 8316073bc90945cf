/*
 * Contract for escalation notifications. SMTP settings are kept as settable properties, NotifyItem
 * emails about one entity under a rule, and NotifyError reports failed items keyed by integer IDs.
 */
using System.Collections.Generic;

using ZALNETIA.Common;
using ZALNETIA.Common.Domain;

namespace BatchJobs.EscalationRulesExecutor
{
	public interface INotifyManager
	{
		string SmtpServer { get; set; }

		string FromEmail { get; set; }

		string SendEmailToOnly { get; set; }

		bool SendEmails { get; set; }

		void NotifyItem(object entity, EscalationRule rule, string emailBody, IEnumerable<Metadata> projectFields, SendEmailParameters smtpParameters);

		void NotifyError(Dictionary<int, string> failedItems, EscalationRule rule, SendEmailParameters smtpParameters);
	}
}
