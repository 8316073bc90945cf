/*
 * Sends scheduled email batches that are not alerts, one batch at a time. Each pass first resets
 * batches stuck in a "Sending ..." status for over an hour, then picks the due "Awaiting Send"
 * batches. For each "Template" batch it runs the batch's stored recipient query and fills sender,
 * contact and form-field tokens into the subject and body for every row. It then sends one message
 * per unique address and writes a log row per address, so a later run of the same batch skips
 * addresses already handled. At the end it mails a summary to the batch's sender address, saves
 * the final status and recipient list, and deletes the batch's log rows.
 */
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using qacServiceManager.Logger.Inteface;
using System.Threading;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using System;
using ZALNETIA.Common.Domain.Security;
using BatchJobs.Common.Interfaces;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace BatchJobs.SendEmailBatches
{
    public class ScheduledEmailSender : IScheduledEmailSender, IEmailSender
    {
        private readonly IEmailBatchRepository _emailBatchRepository;
        /// <summary>
        /// Per-address log rows keyed by batch id. They carry progress across runs: a row with a
        /// real DateSent is a success, and a MinValue date is a failure or an interrupted send.
        /// </summary>
        private readonly IEmailBatchLogRepository _emailBatchLogRepository;
        private readonly IPersonRepository _personRepository;
        /// <summary>
        /// Runs the raw recipient query stored on each batch and hands back its rows one at a time
        /// through a callback.
        /// </summary>
        private readonly ICustomSQLRepository _customSQLRepository;
        /// <summary>
        /// Quick form rows supply the entity code that decides where notes go and the key column
        /// looked up in each recipient row.
        /// </summary>
        private readonly IQuickFormRepository _quickFormRepository;
        /// <summary>
        /// Form field metadata whose captions become {Caption} tokens, each filled from the
        /// recipient column named by the metadata Name.
        /// </summary>
        private readonly IMetadataRepository _metadataRepository;
        private readonly IContactRepository _contactRepository;
        private readonly INotesRepository _notesRepository;
        private readonly INotesManager _notesManager;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IHtmlToPlainTextConverter _htmlToPlainTextConverter;
        private readonly IServerDateTimeHelper _serverDateTimeHelper;
        private readonly INLogger _logger;
        private readonly IContextProvider _contextProvider;
        private readonly ISendEmailProvider _sendEmailProvider;

        public ScheduledEmailSender(IEmailBatchRepository emailBatchRepository, IEmailBatchLogRepository emailBatchLogRepository, IPersonRepository personRepository,
            ICustomSQLRepository customSQLRepository, IQuickFormRepository quickFormRepository, IMetadataRepository metadataRepository, IContactRepository contactRepository,
            INotesRepository notesRepository,
            INotesManager notesManager, IFieldsParamsFactory fieldsParamsFactory, IHtmlToPlainTextConverter htmlToPlainTextConverter, IServerDateTimeHelper serverDateTimeHelper,
            INLogger logger, IContextProvider contextProvider, ISendEmailProvider sendEmailProvider)
        {
            _emailBatchRepository = emailBatchRepository;
            _emailBatchLogRepository = emailBatchLogRepository;
            _personRepository = personRepository;
            _customSQLRepository = customSQLRepository;
            _quickFormRepository = quickFormRepository;
            _metadataRepository = metadataRepository;
            _contactRepository = contactRepository;
            _notesRepository = notesRepository;
            _notesManager = notesManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            _htmlToPlainTextConverter = htmlToPlainTextConverter;
            _serverDateTimeHelper = serverDateTimeHelper;
            _logger = logger;
            _contextProvider = contextProvider;
            _sendEmailProvider = sendEmailProvider;
        }

        /// <summary>
        /// Cancellation is checked only before the first batch and after each batch, so a batch
        /// already started always runs to its end. The smtpParameters object supplies server,
        /// credentials, timeout and from address for every outgoing message; only subject, body,
        /// recipient and display name change per message.
        /// </summary>
        public void SendEmails(CancellationToken cancellationToken, SendEmailParameters smtpParameters, bool sendEmailAsFromUser)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                return;
            }

            // Runs before selection, so batches reset to "Awaiting Send" here are picked up and
            // resumed in this same pass.
            RecoverTimeoutedBatches();

            // Retrieve the lsit of EmailBatch objects that are scheduled for sending.
            var filteredSortedList = GetScheduledEmailBatches();
            _logger.LogDebug("{0} email batches (not alerts) were found.", filteredSortedList.Count());

            foreach (var emailBatch in filteredSortedList)
            {
                // Create the list that will contain the list of email addresses to which an email package has been sent (by this application)
                List<string> reallySendedEmailList = new List<string>();

                // Create the list that will contain the list of email addresses to which an email package has been sent (by this application or by another entity)
                List<string> correctEmailsList = new List<string>();

                // The field to contain all error messages
                string errorMessages = null;
                // Stays 0 unless a Template batch reaches its recipient query, which keeps the
                // partial-send check after the try block from touching other batches.
                int total = 0;

                try
                {
                    _logger.LogDebug("Processing the batch with the ID {0}...", emailBatch.Id);

                    // Get all entries in the EmailBatchLog table that are bound to the current batch
                    var fieldParams = _fieldsParamsFactory.CreateFieldsParams<EmailBatchLog>(x => x.EmailSentTo, x => x.DateSent);
                    // Only EmailSentTo and DateSent are fetched, and Distinct folds identical
                    // pairs. Rows left by an interrupted earlier run seed the processed list, so
                    // those addresses are not mailed again.
                    var log = _emailBatchLogRepository.GetCollectionNoLock(x => x.EmailBatchId == emailBatch.Id, null, null, fieldParams).Distinct();
                    _logger.LogDebug("The EmailBatchLog table contains {0} entries.", log.Count());

                    foreach (var item in log)
                    {
                        var email = item.EmailSentTo;

                        // Add the email address
                        reallySendedEmailList.Add(email);

                        // A log row is written with SqlDate.MinValue before each send attempt and
                        // only gets a real date on success. A MinValue row found here therefore
                        // counts as an error and is not retried.
                        if (item.DateSent != SqlDate.MinValue)
                        {
                            // Since the DateSent field is not SqlDate.MinValue, this email has been successfully sent.
                            correctEmailsList.Add(email);
                        }
                        else
                        {
                            // Since the item.DateSent of the current item is SqlDate.MinValue, an error occurred and QAC.NET does not know when to re-send email to this recipient.
                            string error = string.Format("{0}: An error occurred when sending the message.", email);
                            // Each error ends with a carriage return plus an HTML line break. A
                            // non-empty errorMessages later changes the final status to Partial
                            // Send and changes the summary wording.
                            errorMessages += error + "\r<br>";

                            _logger.LogDebug("Unable to send an email to {0}.", email);
                        }
                    }

                    // Only a fresh batch with no log rows shows "Sending now..."; a resumed batch
                    // gets a "Sending X of Y" status once the recipient count is known.
                    if (reallySendedEmailList.Count == 0)
                    {
                        // Begin setting up the email properties
                        SetStatusToEmailBatch(emailBatch, "Sending now...");
                    }

                    // Only the "Template" type is sent. Any other type is logged and skipped
                    // without a final status update.
                    switch (emailBatch.EmailType)
                    {
                        default:
                            _logger.LogDebug("Skipping the batch with the ID {0} because the email type is not 'Template'.", emailBatch.Id);
                            break;

                        case "Template":
                            string sendToFilterSQL = emailBatch.SendToFilterSQL;

                            if (!string.IsNullOrEmpty(sendToFilterSQL))
                            {

                                // The user who last updated the batch acts as sender: their user
                                // name, work phone and first name fill the sender tokens, and
                                // notes are credited to them.
                                var sender = _personRepository.Get(emailBatch.UpdateUserId);
                                // Keeps only form-wide rows (user and project id 0) and drops
                                // those whose caption starts with "Custom".
                                var recipientTableGrids = _metadataRepository
                                    .GetCollectionNoLock(x => x.EntityCode == emailBatch.FormName && x.UserId == 0 && x.ProjectId == 0 && !x.Caption.StartsWith("Custom"))
                                    .ToList();

                                var quickForm = _quickFormRepository.GetCollectionNoLock(x => x.FormName == emailBatch.FormName).FirstOrDefault();

                                var entityCode = quickForm.EntityCode;
                                // All rows are loaded into memory before any message goes out.
                                List<Dictionary<string, string>> recipientsInfo = GetRecipientsInfo(sendToFilterSQL);

                                // Counts every query row, including blank, invalid or repeated
                                // addresses, so it can be larger than the number of unique
                                // addresses processed.
                                total = recipientsInfo.Count;

                                // Continue setting up the email properties
                                if (reallySendedEmailList.Count != 0)
                                {
                                    // Example: 40 log rows and 1250 query rows show "Sending 40 of
                                    // 1,250...". The ###,##0 format adds group separators and
                                    // still prints 0 for zero.
                                    SetStatusToEmailBatch(emailBatch, string.Format("Sending {0} of {1}...", reallySendedEmailList.Count.ToString("###,##0"), total.ToString("###,##0")));
                                }

                                foreach (var recipientInfo in recipientsInfo)
                                {
                                    // Each recipient has its own try, so one bad row, such as one
                                    // without an Email column, is logged and the loop moves on.
                                    try
                                    {
                                        // Trimming makes an address with surrounding spaces match
                                        // the processed list and the log entries.
                                        var email = recipientInfo["Email"]?.Trim();

                                        EmailBatchLog newLog = null;

                                        // List.Contains uses case-sensitive string equality, so
                                        // the same address in a different case counts as a new
                                        // recipient.
                                        if (!reallySendedEmailList.Contains(email))
                                        {
                                            // Added before the send attempt, so an invalid or
                                            // failing address still counts as processed and is not
                                            // tried again in this pass.
                                            reallySendedEmailList.Add(email);

                                            // The log row is written before sending with a
                                            // MinValue date. If the process stops mid-send, the
                                            // next run sees a failed address and skips it instead
                                            // of sending twice.
                                            if (!string.IsNullOrEmpty(email))
                                            {
                                                // Log the processed email address
                                                newLog = _emailBatchLogRepository.Add(new EmailBatchLog()
                                                {
                                                    EmailBatchId = emailBatch.Id,
                                                    EmailSentTo = email,
                                                    DateSent = SqlDate.MinValue
                                                });
                                            }

                                            // Becomes true only after SendEmail returns without
                                            // throwing.
                                            bool isLogged = false;

                                            // An address that fails IsEmail still gets a log row
                                            // when it is non-empty, but no message, note or
                                            // success entry.
                                            if (email.IsEmail())
                                            {
                                                // Subject and body are filled separately from the
                                                // same row, and each call may send its own error
                                                // report to the support mailbox.
                                                var subject = ReplaceDynamicTokens(emailBatch.EmailSubject, sender, recipientInfo, recipientTableGrids, smtpParameters);
                                                var body = ReplaceDynamicTokens(emailBatch.EmailBody, sender, recipientInfo, recipientTableGrids, smtpParameters);

                                                // A note is added only when the row holds the quick
                                                // form's key column with an integer value. It is
                                                // written before the send, so it stays even if
                                                // sending then fails.
                                                if (recipientInfo.TryGetValue(quickForm.PKName, out var pkId)
                                                    && int.TryParse(pkId, out var id))
                                                {
                                                    _logger.LogDebug("Adding a note. FormName: {0}, EntityCode: {1}, PKName: {2}, UpdateUserId: {3}, UserName: {4}, Email: {5}, Subject: {6}.",
                                                        emailBatch.FormName, entityCode, pkId, sender.Id, sender.UserName, email, subject);
                                                    AddNote(id, entityCode, sender, email, subject);
                                                }

                                                try
                                                {
                                                    // The note above keeps the subject as produced by
                                                    // token replacement; only the sent subject is
                                                    // converted to plain text. Environment.NewLine is
                                                    // replaced first, so on Windows a CR LF pair becomes
                                                    // one space instead of two.
                                                    var finalSubject = _htmlToPlainTextConverter.HtmlToPlainText(subject).Replace(Environment.NewLine, " ").Replace("\n", " ").Replace("\r", " ");

                                                    _logger.LogDebug("Sending an email message with the subject '{1}' to {0}.", email, finalSubject);

                                                    // Only subject, body and recipient differ from the
                                                    // job-wide SMTP settings; the display name is fixed.
                                                    _sendEmailProvider.SendEmail(new SendEmailParameters()
                                                    {
                                                        SmtpServer = smtpParameters.SmtpServer,
                                                        UserName = smtpParameters.UserName,
                                                        Password = smtpParameters.Password,
                                                        EmailDevSendTo = smtpParameters.EmailDevSendTo,
                                                        EmailSendFrom = smtpParameters.EmailSendFrom,
                                                        SmtpTimeout = smtpParameters.SmtpTimeout,
                                                        Subject = finalSubject, // If the email subject contains new line characters (\r\n), remove them
                                                        Body = body,
                                                        SendTo = email,
                                                        FromName = "QAComplete"
                                                    });

                                                    isLogged = true;
                                                    correctEmailsList.Add(email);
                                                }
                                                catch (Exception exc)
                                                {
                                                    // The exception message is recorded against the
                                                    // address and later makes the batch end as Partial
                                                    // Send.
                                                    errorMessages += $"{email}: {exc.Message}\r<br>";

                                                    _logger.LogDebug("Unable to send an email to {0}.", email);
                                                    _logger.LogError(exc);
                                                }
                                            }
                                            else
                                            {
                                                _logger.LogDebug("{0} has not been processed because it's not a valid email address.", email);
                                            }

                                            if (newLog != null)
                                            {
                                                // A success gets the server time, and a failure
                                                // keeps MinValue, which is exactly what the log scan
                                                // at the start of a batch treats as an error.
                                                newLog.DateSent = isLogged ? _serverDateTimeHelper.GetDate() : SqlDate.MinValue;
                                                _emailBatchLogRepository.Update(newLog);
                                            }

                                            // When sending is activated (does not concern alerts), the status is refreshed according to the progression
                                            SetStatusToEmailBatch(emailBatch, string.Format("Sending {0} of {1}...", reallySendedEmailList.Count.ToString("###,##0"), total.ToString("###,##0")));
                                        }
                                        else
                                        {
                                            // Repeated addresses within the query and addresses
                                            // handled by an earlier run end up here, with no new
                                            // log row and no message.
                                            _logger.LogDebug("The processed email list (the 'processedEmailList' variable) contains {0}. Skipping this email address.", email);
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        _logger.LogError(exc);
                                    }
                                }

                                // Sent before the batch record is updated, so the "of" count in
                                // the summary body is the NbrRecipients value stored before this
                                // run.
                                SendNotificationEmail(emailBatch, correctEmailsList, errorMessages, smtpParameters);

                                // Update the EmailBatch data - the success case
                                try
                                {
                                    DateTime currentDate = _serverDateTimeHelper.GetDate();
                                    // Only successful addresses are stored, including ones from
                                    // earlier runs, joined by semicolons.
                                    emailBatch.EmailSentTo = string.Join(";", correctEmailsList);
                                    emailBatch.NbrRecipients = correctEmailsList.Count;
                                    // Any error text, including failures carried over from an
                                    // earlier run's log, gives Partial Send.
                                    emailBatch.StatusCode = !string.IsNullOrEmpty(errorMessages) ? "Partial Send" : "Sent";
                                    emailBatch.DateSent = currentDate;
                                    emailBatch.DateUpdated = currentDate;
                                    _emailBatchRepository.Update(emailBatch);
                                }
                                catch (Exception exc)
                                {
                                    _logger.LogError(exc);
                                }

                                // Clean up the log table - delete email lists
                                try
                                {
                                    // Once the batch is final its log rows have served their
                                    // purpose. If deletion fails, the error is only logged and the
                                    // rows stay.
                                    var itemsToDelete = _emailBatchLogRepository.GetCollectionNoLock(x => x.EmailBatchId == emailBatch.Id).Select(x => x.Id);
                                    _emailBatchLogRepository.Remove(itemsToDelete);
                                }
                                catch (Exception exc)
                                {
                                    _logger.LogError(exc);
                                }
                            }
                            else
                            {
                                // A Template batch without a recipient query is marked
                                // "Cancelled", and a fixed support mailbox is notified.
                                _logger.LogDebug("Skipping the batch with the ID {0} because SendToFilterSQL is null or empty.", emailBatch.Id);

                                try
                                {
                                    SetStatusToEmailBatch(emailBatch, "Cancelled");
                                }
                                catch (Exception exc)
                                {
                                    _logger.LogError(exc);
                                    _logger.LogDebug(" An exception occurred while setting the Cancelled value in the Status field of the EmailBatch object with the ID {0}.", emailBatch.Id);
                                }

                                _logger.LogDebug("Sending a notification to {0}.", "support@helpdesk.example");

                                // This send sits outside any inner try, so an SMTP failure here
                                // drops to the batch-level catch below.
                                _sendEmailProvider.SendEmail(new SendEmailParameters()
                                {
                                    SmtpServer = smtpParameters.SmtpServer,
                                    UserName = smtpParameters.UserName,
                                    Password = smtpParameters.Password,
                                    EmailDevSendTo = smtpParameters.EmailDevSendTo,
                                    EmailSendFrom = smtpParameters.EmailSendFrom,
                                    SmtpTimeout = smtpParameters.SmtpTimeout,
                                    Subject = "No email type is specified.",
                                    Body = $"The email type [{emailBatch.EmailType}] was found but could not be processed. Please change the email type.",
                                    SendTo = "support@helpdesk.example",
                                    FromName = "QAComplete"
                                });
                            }

                            break;
                    }
                }
                catch (Exception exc)
                {
                    // The loop continues with the next batch, and the partial-send check below
                    // still runs with whatever counts were reached.
                    _logger.LogDebug("An error occurred while processing the batch with the ID {0}.", emailBatch.Id);
                    _logger.LogError(exc);
                }

                // If the total number of recipients is not equal to the number of sent emails
                if (total > 0 && total != reallySendedEmailList.Count)
                {
                    emailBatch.EmailSentTo = string.Join(";", correctEmailsList);
                    emailBatch.NbrRecipients = correctEmailsList.Count;
                    emailBatch.StatusCode = String.Format("Partial Send (Sent {0} of {1} emails)", reallySendedEmailList.Count.ToString("###,##0"), total.ToString("###,##0"));
                    emailBatch.DateSent = _serverDateTimeHelper.GetDate();
                    _emailBatchRepository.Update(emailBatch);
                }

                // Batches not yet reached keep "Awaiting Send" and are picked up by a later run.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    return;
                }
            }
        }

        /// <summary>
        /// Batches still showing a "Sending ..." status with a DateUpdated at least an hour old are
        /// set back to "Awaiting Send". Selection can then pick them up, and their log rows let
        /// them resume without resending. Alerts are excluded.
        /// </summary>
        private void RecoverTimeoutedBatches()
        {
            var batches = _emailBatchRepository.GetCollectionNoLock(x => x.StatusCode.StartsWith("Sending ") && x.EmailType != "Alert"
                && x.DateUpdated <= DateTime.Now.AddHours(-1.0));

            foreach (var x in batches)
            {
                x.StatusCode = "Awaiting Send";
                x.DateUpdated = _serverDateTimeHelper.GetDate();
            }
            // All matched batches are saved in one Update call, which gets an empty sequence when
            // nothing matched.
            _emailBatchRepository.Update(batches);
        }

        // Retrieve the list of EmailBatch objects that are scheduled for sending
        private IEnumerable<EmailBatch> GetScheduledEmailBatches()
        {
            // Server time decides whether a scheduled date has arrived. A null ScheduledSendDate
            // means the batch is due at once.
            var currentServerDate = _serverDateTimeHelper.GetDate();
            
            // Ordering by department, form and subject fixes the processing order and keeps
            // batches of the same form together.
            var scheduledEmails = _emailBatchRepository
                .GetCollectionNoLock(x => x.EmailType != "Alert"
                    && x.StatusCode == "Awaiting Send"
                    && (x.ScheduledSendDate == null || x.ScheduledSendDate <= currentServerDate))
                .OrderBy(x => x.DeptId)
                .ThenBy(x => x.FormName)
                .ThenBy(x => x.EmailSubject);

            return scheduledEmails;
        }

        /// <summary>
        /// Every status change also stamps DateSent with server time, so DateSent follows progress
        /// until the final update sets it. DateUpdated is not changed here.
        /// </summary>
        private void SetStatusToEmailBatch(EmailBatch emailBatch, string status)
        {
            emailBatch.StatusCode = status;
            emailBatch.DateSent = _serverDateTimeHelper.GetDate();
            _emailBatchRepository.Update(emailBatch);
        }

        private List<Dictionary<string, string>> GetRecipientsInfo(string sendToFilterSQL)
        {
            // The NOLOCK hint is added only where the exact text "From View_X Where" appears. The
            // match is case-sensitive and needs single spaces, so other spellings run without the
            // hint.
            sendToFilterSQL = sendToFilterSQL.Replace("From View_Contacts Where", "From View_Contacts (NOLOCK) Where");
            sendToFilterSQL = sendToFilterSQL.Replace("From View_PersonDepts Where", "From View_PersonDepts (NOLOCK) Where");
            sendToFilterSQL = sendToFilterSQL.Replace("From View_PersonsCurrProj Where", "From View_PersonsCurrProj (NOLOCK) Where");

            _logger.LogDebug(" Executing the SQL query specified in the SendToFilterSQL field: {0}", Environment.NewLine + sendToFilterSQL);

            List<Dictionary<string, string>> recipientsInfo = new List<Dictionary<string, string>>();

            // The callback turns each non-empty row into a string dictionary keyed by column name,
            // keeping nulls as null. The column type map is ignored.
            _customSQLRepository.RunSqlAndDoActionForRows(
                sendToFilterSQL,
                (Dictionary<string, object> row, Dictionary<string, Type> columns) =>
                {
                    if (row != null && row.Any())
                    {
                        Dictionary<string, string> recipientInfo = new Dictionary<string, string>(); // This collection contains a list of dynamic tokens and corresponding values

                        foreach (var r in row)
                        {
                            // Keys come from the row dictionary, so they are already unique and
                            // Add cannot meet a duplicate.
                            recipientInfo.Add(r.Key, r.Value?.ToString());
                        }

                        recipientsInfo.Add(recipientInfo);
                    }
                },
                null);

            return recipientsInfo;
        }

        /// <summary>
        /// Send notification to FromAddress of a batch about the result of sending emails
        /// </summary>
        private void SendNotificationEmail(EmailBatch batch, List<string> reallySendedEmailList, string errorMessages, SendEmailParameters smtpParameters)
        {
            try
            {
                // The list holds only successfully sent addresses, including those sent by earlier
                // runs.
                int totalSendedEmails = reallySendedEmailList.Count;
                string emailSubject = batch.EmailSubject;
                string emailSendFrom = batch.EmailSendFrom;

                // Example: 120 sent with errors reads "sent to 120 recipients (not all the
                // recipients)". Both dates use a two-digit year and a 12-hour clock with AM/PM.
                string notificationEmailBody = String.Format("The message with the subject {0} has been sent to {1} recipients ({2} all the recipients). Details:\r\n" +
                    "Sent from: {3}\r\n" +
                    "Subject: {4}\r\n" +
                    "Submitted on: {5}\r\n" +
                    "Sent on: {6}\r\n" +
                    "Recipients: {7} of {8}\r\n" +
                    "Sent to: {9}\r\n" +
                    "Email body: {10}\r\n",
                    emailSubject,
                    totalSendedEmails,
                    (!string.IsNullOrEmpty(errorMessages) ? "not" : ""),
                    emailSendFrom,
                    emailSubject,
                    batch.DateSubmitted.ToString("MM/dd/yy hh:mm tt"),
                    _serverDateTimeHelper.GetDate().ToString("MM/dd/yy hh:mm tt"),
                    totalSendedEmails,
                    batch.NbrRecipients,
                    string.Join(";", reallySendedEmailList),
                    batch.EmailBody);

                // Error lines keep their HTML line breaks and are added after the plain-text
                // details.
                if (!string.IsNullOrEmpty(errorMessages))
                {
                    _logger.LogDebug("Errors: {0}", errorMessages);
                    notificationEmailBody += "Errors: " + errorMessages;
                    _logger.LogDebug("Notification email: {0}.", notificationEmailBody);
                }

                // The subject wording is the same whether or not errors occurred; only the body
                // carries the error list.
                string finalSubject = _htmlToPlainTextConverter.HtmlToPlainText(string.Format("The email messages with the subject {0} have been sent successfully to {1} recipients.", emailSubject, totalSendedEmails));

                _logger.LogDebug("Sending an email message with the subject '{1}' to {0}.", emailSendFrom, finalSubject);

                // Goes to the batch's EmailSendFrom. A failure is only logged, so the batch status
                // update that follows still runs.
                _sendEmailProvider.SendEmail(new SendEmailParameters()
                {
                    SmtpServer = smtpParameters.SmtpServer,
                    UserName = smtpParameters.UserName,
                    Password = smtpParameters.Password,
                    EmailDevSendTo = smtpParameters.EmailDevSendTo,
                    EmailSendFrom = smtpParameters.EmailSendFrom,
                    SmtpTimeout = smtpParameters.SmtpTimeout,
                    Subject = finalSubject,
                    Body = notificationEmailBody,
                    SendTo = emailSendFrom,
                    FromName = "QAComplete"
                });
            }
            catch (Exception exc)
            {
                _logger.LogError(exc);
            }
        }

        private string ReplaceDynamicTokens(string template, Person sender, Dictionary<string, string> recipientInfo, List<Metadata> recipientTableGrids, SendEmailParameters smtpParameters)
        {
            // Collects validation problems. Any problem triggers an error email to the support
            // mailbox and returns the template unchanged, and the send continues. Otherwise sender
            // tokens, contact tokens and then metadata caption tokens are replaced, in that order.
            string errorDescription = null;

            // Reading Length on a null subject or body throws, and the per-recipient catch in
            // SendEmails handles it.
            if (template.Length == 0)
            {
                errorDescription = "Exiting because the template size is 0 bytes.";
                _logger.LogDebug("[ReplaceDynamicTokens] Exiting because the template size is 0 bytes.");
            }

            // Missing metadata only limits replacement to the standard tokens and is not reported
            // as an error.
            if (recipientTableGrids == null || recipientTableGrids.Count == 0)
            {
                _logger.LogDebug("[ReplaceDynamicTokens] The 'recipientTableGrids' list doesn't contain any items; only the standard tokens are replaced.");
            }

            // Rows from GetRecipientsInfo are never empty, because empty rows are skipped there.
            if (recipientInfo == null || recipientInfo.Count == 0)
            {
                // A newline separates the two messages when both checks fail.
                if (errorDescription != null) { errorDescription += Environment.NewLine; }
                errorDescription += "Exiting because the 'recipientInfo' dictionary doesn't contain any items.";
                _logger.LogDebug("[ReplaceDynamicTokens] Exiting because the 'recipientInfo' dictionary doesn't contain any items.");
            }

            if (!string.IsNullOrEmpty(errorDescription))
            {
                _logger.LogDebug("Sending an email about the errors that occurred in BatchJob. Message: {0}", errorDescription);

                // One report per call, so an empty subject and an empty body give two support
                // emails for each recipient in the batch.
                _sendEmailProvider.SendEmail(new SendEmailParameters()
                {
                    SmtpServer = smtpParameters.SmtpServer,
                    UserName = smtpParameters.UserName,
                    Password = smtpParameters.Password,
                    EmailDevSendTo = smtpParameters.EmailDevSendTo,
                    EmailSendFrom = smtpParameters.EmailSendFrom,
                    SmtpTimeout = smtpParameters.SmtpTimeout,
                    Subject = "An error occurred in the SendEmailBatches job",
                    Body = "The following error occurred in the SendEmailBatches job, however, the job is still running. " + Environment.NewLine + Environment.NewLine + errorDescription,
                    SendTo = "support@helpdesk.example",
                    FromName = smtpParameters.EmailSendFrom
                });

                return template;
            }

            // string.Replace is case-sensitive, and a null sender value deletes the token. {Your
            // First Name} is matched without regard to case; the regex reads its braces literally
            // because they do not form a valid quantifier.
            template = template.Replace("{Your Name}", sender.UserName);
            template = template.Replace("{Your Phone}", GetFormattedPhone(sender.WorkPhone));
            // Uses local machine time, formatted as abbreviated weekday, then month/day/four-digit
            // year.
            template = template.Replace("{Todays Date}", DateTime.Now.ToString("ddd, MM/dd/yyyy"));
            template = Regex.Replace(template, "{Your First Name}", sender.FirstName ?? string.Empty, RegexOptions.IgnoreCase);

            // ReplaceTokensByValue cuts ContactPerson to its first space-separated word, so a
            // two-word name fills the token with only the first word.
            template = ReplaceTokensByValue(template, recipientInfo, "ContactPerson", "{Contact First Name}"); // Replace with the first name

            // Covers spelling variants, including URL-encoded braces (%7B, %7D) and space (%20),
            // so tokens inside links are replaced too.
            template = ReplaceTokensByValue(template, recipientInfo, "ContactId", "{ContactId}", "{Contact Id}", "{Contact%20Id}", "%7BContactId%7D", "%7BContact%20Id%7D");

            if (recipientTableGrids != null)
            {
                foreach (var metadata in recipientTableGrids)
                {
                    // Example: caption "Last Name" with Name "LastName" replaces {Last Name} with
                    // the row's LastName value. The second token turns an encoded %20 in the
                    // caption into a space, so both spellings are matched.
                    var token = '{' + metadata.Caption + '}';
                    template = ReplaceTokensByValue(template, recipientInfo, metadata.Name, token, token.Replace("%20", " "));
                }
            }

            return template;
        }

        // The string template can be replaced with string.empty if you need to remove the token instead of replacing with a value
        private string ReplaceTokensByValue(string template, Dictionary<string, string> recipientInfo, string key, params string[] tokensToReplace)
        {
            // A key missing from the row leaves its tokens untouched. A key with a null value
            // deletes them, because string.Replace with null removes each match.
            if (recipientInfo.TryGetValue(key, out var value))
            {
                if (key == "ContactPerson" && !string.IsNullOrWhiteSpace(value))
                {
                    value = value.Split(new char[] { ' ' })[0].Trim(); // Replace with the first name
                }
                // Any column whose name contains "Phone" is reformatted, whatever token it fills.
                if (key.Contains("Phone"))
                {
                    value = GetFormattedPhone(value);
                }

                foreach (var token in tokensToReplace)
                {
                    template = template.Replace(token, value);
                }
            }

            return template;
        }

        /// <summary>
        /// Strips everything but digits, and only exactly ten digits are reformatted. Example:
        /// "555.123.4567" becomes "(555) 123-4567", while "+1 555 123 4567" has eleven digits and
        /// is returned unchanged, as are null or blank values.
        /// </summary>
        private static string GetFormattedPhone(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone))
            {
                return phone;
            }
            var digits = Regex.Replace(phone, "[^0-9]", "");
            if (digits.Length != 10)
            {
                return phone;
            }
            return $"({digits.Substring(0, 3)}) {digits.Substring(3, 3)}-{digits.Substring(digits.Length - 4)}";
        }

        private void AddNote(int fkId, string entityCode, Person sender, string email, string subject)
        {
            string description = null;
            try
            {
                description = $"{sender.UserName} sent an email to {email}. {Environment.NewLine}SUBJECT: {subject}";
                // Caps the note at 7000 characters; shorter text is kept whole.
                description = description.Substring(0, Math.Min(7000, description.Length));

                // Entity codes other than Persons and Contacts add no note. Any exception is
                // logged here, so a failed note never blocks the send that follows.
                if (entityCode == "Persons")
                {
                    AddNoteToPerson(fkId, description, sender.Id);
                }
                else if (entityCode == "Contacts")
                {
                    AddNoteToContact(fkId, description, sender.Id);
                }
            }
            catch (Exception exc)
            {
                _logger.LogDebug("An error occurred while adding a note to {0} with the ID {1}. Note description: {2}.", entityCode, fkId, description);
                _logger.LogError(exc);
            }
        }

        // Non-secure method.
        private void AddNoteToPerson(int personId, string description, int senderUserId)
        {
            // After adding the note, the person's DateUpdated and UpdateUserId are stamped with
            // the sender and server time. A missing person throws, and AddNote logs it.
            _notesRepository.AddNote(personId, "Persons", "Notes", description, senderUserId, 0);

            var person = _personRepository.Get(personId);
            person.DateUpdated = _serverDateTimeHelper.GetDate();
            person.UpdateUserId = senderUserId;
            _personRepository.Update(person);
        }

        // Secure methods.
        private void AddNoteToContact(int contactId, string description, int senderUserId)
        {
            // The contact is loaded first to get its ProjectId. The context calls then set the
            // sender, that project, the contacts-read and contacts-update roles, and the target
            // contact before NotesManager.Add is called.
            var contact = _contactRepository.Get(contactId);
            _contextProvider.FillContext(senderUserId, contact.ProjectId);
            _contextProvider.AddRequiredRoles(new List<string>() { "contacts-read", "contacts-update" });
            _contextProvider.SetEntityInfo(EntityCode.Contacts, contactId);
            _notesManager.Add(new Note()
            {
                FKId = contactId,
                EntityCode = EntityCode.Contacts.ToString(),
                Description = description
            });
        }
    }
}
