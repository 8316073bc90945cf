/*
 * Runs one pass of the email batch job. It builds a single SMTP parameter set from the job
 * settings and passes it, with the same cancellation token, first to the alert sender and then to
 * the scheduled sender. Finally it cancels stale in-progress batches. The second sender and the
 * cleanup run even if the token was cancelled during the first sender.
 */
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;
using System.Threading;

namespace BatchJobs.SendEmailBatches
{
    public class EmailBatchesSender
    {
        private readonly IEmailBatchRepository _emailBatchRepository;
        private readonly IAlertSender _alertSender;
        private readonly IScheduledEmailSender _scheduledEmailSender;
        private readonly INLogger _logger;

        public EmailBatchesSender(
            IEmailBatchRepository emailBatchRepository,
            IAlertSender alertSender,
            IScheduledEmailSender scheduledEmailSender,
            INLogger logger
        )
        {
            _emailBatchRepository = emailBatchRepository;
            _alertSender = alertSender;
            _scheduledEmailSender = scheduledEmailSender;
            _logger = logger;
        }

        public void SendEmailBatches(CancellationToken cancellationToken, string appCode, string connectionString, string SMTPServer, string userName, string password, string emailSendFrom, string emailDevSendTo, bool sendEmailAsFromUser)
        {
            // The password is masked and the connection string is passed through
            // ClearConnectionString before logging.
            _logger.LogDebug(
                $"The SendEmailBatches job has started. AppCode: {appCode}, SMTPServer: {SMTPServer}, Username: {userName}, Password: ***, EmailSendFrom: {emailSendFrom}, EmailDevSendTo: {emailDevSendTo} and ConnectionString: {connectionString.ClearConnectionString()}.");

            // SmtpTimeout is not set here, so it keeps its default, and each sender copies the
            // value into every message.
            var smtpParameters = new SendEmailParameters
            {
                SmtpServer = SMTPServer,
                UserName = userName,
                Password = password,
                EmailSendFrom = emailSendFrom,
                EmailDevSendTo = emailDevSendTo
            };

            _alertSender.SendEmails(cancellationToken, smtpParameters, sendEmailAsFromUser);

            _scheduledEmailSender.SendEmails(cancellationToken, smtpParameters, sendEmailAsFromUser);

            CancelOldEmailBatches();
        }

        private void CancelOldEmailBatches()
        {
            // Matches any status starting with "Sending", such as "Sending now...", for batches
            // submitted 14 or more days before the current local time.
            var awaitingStatusEmailBatches = _emailBatchRepository.GetCollectionNoLock(x => x.StatusCode.StartsWith("Sending") && x.DateSubmitted <= DateTime.Now.AddDays(-14)).ToList();
            awaitingStatusEmailBatches.ForEach(x => { x.StatusCode = "Cancelled"; });
            // The whole list is saved in a single Update call, even when it is empty.
            _emailBatchRepository.Update(awaitingStatusEmailBatches);
        }
    }
}
