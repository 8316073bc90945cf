namespace BatchJobs.SendEmailBatches
{
	/// <summary>
	/// Sends the e-mail batches made from templates (scheduled e-mails).
	/// </summary>
	public interface IScheduledEmailSender : IEmailSender
	{
	}
}
