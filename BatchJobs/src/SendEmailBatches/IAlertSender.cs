namespace BatchJobs.SendEmailBatches
{
	/// <summary>
	/// Sends the alert e-mail batches that are waiting to be sent.
	/// </summary>
	public interface IAlertSender : IEmailSender
	{
	}
}
