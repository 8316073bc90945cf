/*
 * Sends alert email batches that are waiting to go out. Batches of type "Alert" with status
 * "Awaiting Send" are grouped by upper-cased filter SQL and subject, and for each group only the
 * newest batch (highest Id) is loaded and processed. Processing sets the batch to "Sending
 * now...", gets recipients from EmailSentTo or by running SendToFilterSQL, and sends one message
 * per valid address. It then writes back the final status, the addresses sent, the count and the
 * date. A stored procedure is called with the same id, subject, filter and count. Cancellation is
 * checked only between groups, so a batch that has started always finishes.
 */
using BatchJobs.Common.Interfaces;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace BatchJobs.SendEmailBatches
{
    public class AlertSender : IAlertSender, IEmailSender
    {
        private readonly IEmailBatchRepository _emailBatchRepository;
        private readonly IPersonRepository _personRepository;
        private readonly ICustomSQLRepository _customSQLRepository;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IHtmlToPlainTextConverter _htmlToPlainTextConverter;
        private readonly IServerDateTimeHelper _serverDateTimeHelper;
        private readonly INLogger _logger;
        private readonly ISendEmailProvider _sendEmailProvider;

        public AlertSender(
            IEmailBatchRepository emailBatchRepository,
            IPersonRepository personRepository,
            ICustomSQLRepository customSQLRepository,
            IFieldsParamsFactory fieldsParamsFactory,
            IHtmlToPlainTextConverter htmlToPlainTextConverter,
            IServerDateTimeHelper serverDateTimeHelper,
            INLogger logger,
            ISendEmailProvider sendEmailProvider)
        {
            _emailBatchRepository = emailBatchRepository;
            _personRepository = personRepository;
            _customSQLRepository = customSQLRepository;
            _fieldsParamsFactory = fieldsParamsFactory;
            _htmlToPlainTextConverter = htmlToPlainTextConverter;
            _serverDateTimeHelper = serverDateTimeHelper;
            _logger = logger;
            _sendEmailProvider = sendEmailProvider;
        }

        public void SendEmails(CancellationToken cancellationToken, SendEmailParameters smtpParameters, bool sendEmailAsFromUser)
        {
            // Kept as an expression tree so the repository can query with it; it is reused for the
            // group query and, combined through And, for the per-group lookup.
            Expression<Func<EmailBatch, bool>> alertsAwaitingSendExpression = x => x.EmailType == "Alert" && x.StatusCode == "Awaiting Send";

            var baseParams = GetEmailBatchesBaseParams(alertsAwaitingSendExpression);
            _logger.LogDebug("{0} email batches (alerts) were found.", baseParams.Count);

            foreach (var baseParam in baseParams)
            {
                // Null when no batch matches the pair at lookup time; that group is then skipped
                // without error.
                var emailBatch = GetEmailBatch(alertsAwaitingSendExpression, baseParam.Item1, baseParam.Item2);
                if (emailBatch != null)
                {
                    ProcessEmailBatch(emailBatch, smtpParameters, sendEmailAsFromUser);
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    return;
                }
            }
        }

        /// <summary>
        /// Any exception outside the per-recipient loop is logged and swallowed, so the run moves
        /// on to the next group. The batch keeps whatever status it had reached, e.g. "Sending
        /// now..." if the failure came after the first Update.
        /// </summary>
        private void ProcessEmailBatch(EmailBatch emailBatch, SendEmailParameters smtpParameters, bool sendEmailAsFromUser)
        {
            try
            {
                _logger.LogDebug("Processing the batch with the ID {0}...", emailBatch.Id);
                string sendToFilterSQL = emailBatch.SendToFilterSQL;
                // The check comes before the status change, so such a batch stays "Awaiting Send"
                // and is found again on the next run.
                if (string.IsNullOrEmpty(sendToFilterSQL))
                {
                    _logger.LogDebug("Skipping the batch with the ID {0} because SendToFilterSQL is null or empty.", emailBatch.Id);
                    return;
                }

                // The status is persisted before any mail goes out; UpdateAlertsAfterSending later
                // looks for this status or "Awaiting Send".
                emailBatch.StatusCode = "Sending now...";
                _emailBatchRepository.Update(emailBatch);

                var emailSentTo = emailBatch.EmailSentTo;
                _logger.LogDebug("Emails of this batch: '{0}'.", emailSentTo);
                List<string> emailList = GetEmailList(emailSentTo, sendToFilterSQL);
                _logger.LogDebug("Emails to process in this batch: {0}.", emailList.Count);

                // Holds only addresses whose send call returned without throwing; its count
                // compared with emailList.Count decides the final status.
                var reallySendedEmails = new List<string>();

                foreach (var email in emailList)
                {
                    try
                    {
                        _logger.LogDebug("Processing {0}...", email);
                        // Invalid entries still count in emailList.Count, so one bad address among
                        // valid ones yields "Partial Send".
                        if (email.IsEmail())
                        {
                            var subject = emailBatch.EmailSubject;
                            // Only the body is personalised; the subject is the same for every
                            // recipient.
                            var body = emailBatch.EmailBody.Replace("[EMAILADDRESS]", email);
                            // The subject is converted from HTML and every line break is replaced
                            // by a space, so it is sent as a single line.
                            var subjectToPlainText = _htmlToPlainTextConverter
                                .HtmlToPlainText(subject)
                                .Replace(Environment.NewLine, " ")
                                .Replace("\n", " ")
                                .Replace("\r", " ");

                            _logger.LogDebug("Sending an email message with the subject '{1}' to {0}.", email, subjectToPlainText.Replace("{", "{{").Replace("}", "}}"));
                            // The sender address depends on sendEmailAsFromUser, but the display
                            // name always comes from the batch's EmailSendFrom.
                            _sendEmailProvider.SendEmail(new SendEmailParameters
                            {
                                SmtpServer = smtpParameters.SmtpServer,
                                UserName = smtpParameters.UserName,
                                Password = smtpParameters.Password,
                                EmailDevSendTo = smtpParameters.EmailDevSendTo,
                                EmailSendFrom = sendEmailAsFromUser
                                    ? emailBatch.EmailSendFrom
                                    : smtpParameters.EmailSendFrom,
                                SmtpTimeout = smtpParameters.SmtpTimeout,
                                Subject = subjectToPlainText,
                                Body = body,
                                SendTo = email,
                                FromName = GetSenderName(emailBatch.EmailSendFrom)
                            });
                            reallySendedEmails.Add(email);
                        }
                        else
                        {
                            _logger.LogDebug("{0} has not been processed because it's not a valid email address.", email);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogDebug("Unable to send an email to {0}.", email);
                        _logger.LogError(ex);
                    }
                }

                // Runs even when nothing was sent, which results in "Failed".
                UpdateAlertsAfterSending(emailBatch.Id, emailBatch.EmailSubject, sendToFilterSQL, emailList.Count, reallySendedEmails);
            }
            catch (Exception ex)
            {
                _logger.LogDebug("An error occurred while processing the batch with the ID {0}.", emailBatch.Id);
                _logger.LogError(ex);
            }
        }

        /// <summary>
        /// Only two fields are fetched. Upper-casing before Distinct makes grouping
        /// case-insensitive: ("select ...", "Alert A") and ("SELECT ...", "ALERT A") become one
        /// tuple, since tuples compare by value. Null fields stay null through ?.
        /// </summary>
        private List<Tuple<string, string>> GetEmailBatchesBaseParams(Expression<Func<EmailBatch, bool>> alertsAwaitingSendExpression)
        {
            var fieldParams = _fieldsParamsFactory.CreateFieldsParams<EmailBatch>(
                x => x.SendToFilterSQL,
                x => x.EmailSubject
            );

            return _emailBatchRepository
                .GetCollectionNoLock(alertsAwaitingSendExpression, null, null, fieldParams)
                .Select(x => Tuple.Create(
                    x.SendToFilterSQL?.ToUpper(),
                    x.EmailSubject?.ToUpper()))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Loads full records for one group and keeps only the highest Id. Older duplicates in the
        /// group are not sent here.
        /// </summary>
        private EmailBatch GetEmailBatch(
            Expression<Func<EmailBatch, bool>> alertsAwaitingSendExpression,
            string sendToFilterSQLUpperCase,
            string emailSubjectUpperCase)
        {
            return _emailBatchRepository
                .GetCollectionNoLock(alertsAwaitingSendExpression
                    .And(x => x.SendToFilterSQL.ToUpper() == sendToFilterSQLUpperCase
                        && x.EmailSubject.ToUpper() == emailSubjectUpperCase))
                .OrderByDescending(x => x.Id)
                .FirstOrDefault();
        }

        /// <summary>
        /// Looks up the person by the batch's sender address. It falls back to a fixed name when no
        /// person is found; otherwise the result has the form "Last, First Mi".
        /// </summary>
        private string GetSenderName(string email)
        {
            var person = _personRepository.GetByEmail(email);
            if (person == null) return "QAComplete";
            return $"{person.LastName}, {person.FirstName} {person.Mi}";
        }

        /// <summary>
        /// Recipients come either from the explicit semicolon-separated list or, when that is
        /// blank, from the rows returned by the filter query.
        /// </summary>
        private List<string> GetEmailList(string emailSentTo, string sendToFilterSQL)
        {
            var emailList = new List<string>();
            if (string.IsNullOrWhiteSpace(emailSentTo))
            {
                // The replacement is case-sensitive and exact, so only queries containing
                // precisely "From View_Persons Where" get the NOLOCK hint.
                sendToFilterSQL = sendToFilterSQL.Replace("From View_Persons Where", "From View_Persons (NOLOCK) Where");
                _logger.LogDebug("The EmailSentTo field is empty. The value of the SendToFilterSQL field will be used.");
                _logger.LogDebug(" Executing the SQL query specified in the SendToFilterSQL field: {0}", Environment.NewLine + sendToFilterSQL);

                // Reads the "Email" column of each row. Empty rows and blank values are skipped,
                // and duplicate addresses are kept.
                _customSQLRepository.RunSqlAndDoActionForRows(sendToFilterSQL, (row, columns) =>
                {
                    if (row == null || !row.Any())
                    {
                        return;
                    }

                    var email = row["Email"] == null
                        ? null
                        : row["Email"].ToString();

                    if (!string.IsNullOrWhiteSpace(email))
                    {
                        emailList.Add(email);
                    }
                }, null);
            }
            else
            {
                var emails = emailSentTo.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var email in emails)
                {
                    emailList.Add(email.Trim());
                }
            }

            return emailList;
        }

        /// <summary>
        /// All sent gives "Sent", none gives "Failed", otherwise "Partial Send". For example, 3 of
        /// 5 gives "Partial Send". Because equality is tested first, 0 of 0 gives "Sent".
        /// </summary>
        private void UpdateAlertsAfterSending(
            int sentBatchId,
            string subject,
            string sendToFilterSQL,
            int totalEmailCount,
            List<string> reallySendedEmails)
        {
            var reallySendedEmailCount = reallySendedEmails.Count;

            string endEmailStatus;
            if (reallySendedEmailCount == totalEmailCount)
            {
                endEmailStatus = "Sent";
            }
            else if (reallySendedEmailCount == 0)
            {
                endEmailStatus = "Failed";
            }
            else
            {
                endEmailStatus = "Partial Send";
            }

            // Re-reads the batch by id and requires an in-progress status and an exact-case match
            // on subject and filter. If nothing matches, no update happens, but the stored
            // procedure below still runs.
            var sentBatch = _emailBatchRepository.GetCollectionNoLock(x =>
                    x.Id == sentBatchId
                    && (x.StatusCode == "Sending now..." || x.StatusCode == "Awaiting Send")
                    && x.EmailSubject == subject
                    && x.SendToFilterSQL == sendToFilterSQL
                )
                .FirstOrDefault();
            if (sentBatch != null)
            {
                // EmailSentTo is overwritten with only the addresses actually sent, joined with ";
                // ".
                sentBatch.EmailSentTo = string.Join("; ", reallySendedEmails);
                sentBatch.NbrRecipients = reallySendedEmailCount;
                sentBatch.StatusCode = endEmailStatus;
                sentBatch.DateSent = _serverDateTimeHelper.GetDate();
                _emailBatchRepository.Update(sentBatch);
            }

            _emailBatchRepository.SpProcessDuplicatedEmailBatches(sentBatchId, subject, sendToFilterSQL, reallySendedEmailCount);
        }
    }
}
