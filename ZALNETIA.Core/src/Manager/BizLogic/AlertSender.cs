/*
 * Turns an alert into one queued email batch record. The recipients are folded into a
 * semicolon-separated address list and a comma-separated user id list, and the subject is capped
 * in length. An EmailBatch stamped with the request context's user, department and form name is
 * then handed to the batch repository. Nothing is written when the subject or body is blank, when
 * there are no recipients, or when the generated recipient query is 8000 characters or longer.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class AlertSender : IAlertSender
    {
        private const string NoFilterAlert = "(No Filter)";
        private const string EmailTypeAlert = "Alert";
        private const string InitialStatusAlert = "Awaiting Send";
        private const string DefaultFromAlert = "info@mail.example";
        private const int MaxSubjectLength = 455;

        private readonly IEmailBatchRepository _emailBatchRepository;
        private readonly IConfigProvider _configProvider;
        private readonly ILorbevelRequestContext _context;

        public AlertSender(ILorbevelRequestContext context, IEmailBatchRepository emailBatchRepository,
            IConfigProvider configProvider)
        {
            _context = context;
            _emailBatchRepository = emailBatchRepository;
            _configProvider = configProvider;
        }

        /// <summary>
        /// Recipients are enumerated once, and separators go only between entries. Example:
        /// recipients (a@x, 5) and (b@x, 7) give to = "a@x;b@x", userIds = "5,7" and recipientCount
        /// = 2, so the filter query ends in "UserId in (5,7)". The sender address comes from the
        /// context user's email.
        /// </summary>
        public void SendAlert(IEnumerable<AlertRecipient> recipients, string subject, string body)
        {
            //can't proceed empty mail
            if (string.IsNullOrWhiteSpace(subject) || string.IsNullOrWhiteSpace(body))
            {
                return;
            }

            var from = _context.UserEmail;
            var to = string.Empty;
            var userIds = string.Empty;
            var recipientCount = 0;

            foreach (var recipient in recipients)
            {
                to = to + (to.Length == 0 ? string.Empty : ";") + recipient.Email;
                userIds = userIds + (userIds.Length == 0 ? string.Empty : ",") + recipient.UserId;
                recipientCount++;
            }

            // Subjects longer than 455 characters are cut to their first 455 characters, and
            // shorter ones pass through unchanged.
            if (subject.Length > MaxSubjectLength)
            {
                subject = subject.Substring(0, MaxSubjectLength);
            }

            if (recipientCount != 0)
            {
                // One timestamp is shared by the submit, schedule, create and update dates, so the
                // batch is due to send as soon as it is stored.
                var currentDate = DateTime.Now;

                // Saving EmailBatch entity        
                var formName = _context.EntityCode.ToString();
                // List entities are told apart by list type, which gives a form name such as
                // "Lists-<ListTypeCode>". Without a list type the method throws before anything is
                // saved.
                if (_context.EntityCode == EntityCode.Lists)
                {
                    if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                    {
                        throw new ArgumentException("ListTypeCode is missing in the request context.");
                    }
                    formName = $"{EntityCode.Lists}-{_context.ListTypeCode}";
                }
                var emailBatch = new EmailBatch
                {
                    StatusCode = InitialStatusAlert,
                    DateSubmitted = currentDate,
                    DateSent = null,
                    FormName = formName,
                    SendToFilter = NoFilterAlert,
                    EmailSubject = subject,
                    EmailBody = body,
                    EmailType = EmailTypeAlert,
                    ScheduledSendDate = currentDate,
                    DateCreated = currentDate,
                    DeptId = _context.DeptId,
                    DateUpdated = currentDate,
                    UpdateUserId = _context.UserId,
                    SendToFilterSQL = $"SELECT Email From View_Persons Where UserId in ({userIds})",
                    EmailSendFrom = from,
                    EmailSentTo = to,
                    NbrRecipients = recipientCount
                };

                //add emailBatch if length < 8000
                if (emailBatch.SendToFilterSQL.Length < 8000)
                {
                    // A batch whose query is 8000 characters or longer is skipped without an
                    // error, so no email is queued for it.
                    _emailBatchRepository.Add(emailBatch);
                }
            }
        }
    }
}
