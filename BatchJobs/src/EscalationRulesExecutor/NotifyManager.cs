/*
 * Builds and sends HTML notification emails for escalation rules. NotifyItem fills a rule's
 * subject and body by replacing {Caption} tokens with entity values read through reflection, adds
 * an entity link and the rule title, and passes the result to SendEmail. NotifyError lists the
 * failed item IDs and mails them to the user who last updated the rule. SendEmail resolves
 * recipients through GetEmailList and sends one message per address. Nothing is sent unless
 * SendEmails is true and SmtpServer is non-empty, and both must be set on the instance before any
 * call.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Business.Email;
using qacServiceManager.Logger.Inteface;
using System.Linq;

namespace BatchJobs.EscalationRulesExecutor
{
    public class NotifyManager : INotifyManager
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILinkGenerator _linkGenerator;
        private readonly IPropertyNameHelper _propertyNameHelper;
        private readonly DBManager _dbManager;
        private readonly INLogger _logger;
        private readonly ISendEmailProvider _sendEmailProvider;

        //properties set externally
        public string SmtpServer { get; set; }
        public string FromEmail { get; set; }
        /// <summary>
        /// When non-empty, every message goes to this address instead of the real recipient, and
        /// the real recipient is shown at the top of the body.
        /// </summary>
        public string SendEmailToOnly { get; set; }
        /// <summary>
        /// Together with a non-empty SmtpServer, this gates all sending; when either check fails,
        /// SendEmail returns without error.
        /// </summary>
        public bool SendEmails { get; set; }


        #region Public methods

        public NotifyManager(
            IGlobalSettingsProvider globalSettingsProvider,
            ILinkGenerator linkGenerator,
            IPropertyNameHelper propertyNameHelper,
            DBManager dbManager,
            INLogger logger,
            ISendEmailProvider sendEmailProvider)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _linkGenerator = linkGenerator;
            _propertyNameHelper = propertyNameHelper;
            _dbManager = dbManager;
            _logger = logger;
            _sendEmailProvider = sendEmailProvider;
        }

        /// <summary>
        /// Returns without sending when the rule lists no recipients or when the subject is empty
        /// after token replacement, for example when EmailSubject is null.
        /// </summary>
        public void NotifyItem(dynamic entity, EscalationRule rule, string emailBody, IEnumerable<Metadata> projectFields, SendEmailParameters smtpParameters)
        {
            if (string.IsNullOrEmpty(rule.NotifyEmails))
            {
                _logger.LogDebug($"[NotifyManager] Unable to send a notification, because no email addresses are specified in the rule with the ID {rule.Id}.");
                return;
            }

            // The subject is filled without HTML encoding, unlike the body at the next
            // replacement.
            string emailSubject = ReplaceTokens(rule.EmailSubject, entity, projectFields);
            if (string.IsNullOrEmpty(emailSubject))
            {
                _logger.LogDebug("[NotifyManager] The Subject field is empty. The notification will not be sent.");
                return;
            }
            // The link text is itself a token template, such as "Task {Task Id} - {Task}", so it
            // must be added before the body's ReplaceTokens call for those tokens to be filled.
            string link = "<a href=\"" + _linkGenerator.GetEntityLink(entity) + "\">" + GetLinkDescription(rule.EntityCode) + "</a>";
            emailBody = string.IsNullOrEmpty(emailBody) ? link : $"{emailBody}<br/>{link}";

            // Values are HTML-encoded here because the body is HTML. A token whose caption matches
            // no field is left as literal text.
            emailBody = ReplaceTokens(emailBody, entity, projectFields, true);
            // The title is appended after replacement, so braces in it are never read as tokens;
            // it is encoded on its own.
            emailBody = $"{emailBody}<br/>Escalation Rule #{rule.Id}: {WebUtility.HtmlEncode(rule.Title)}";

            _logger.LogDebug("[NotifyManager] Sending emails from {0} with the subject '{1}'.", rule.FromName, emailSubject);
            SendEmail(
                fromName: rule.FromName,
                emailsForNotifying: rule.NotifyEmails,
                emailBody: emailBody,
                emailSubject: emailSubject,
                smtpParameters: smtpParameters,
                entity: entity
                );

            _logger.LogDebug("The notification email has been sent.");
        }

        /// <summary>
        /// The recipient is the email of the rule's UpdateUserId. Because entity is null, bracketed
        /// [Field] recipients resolve to null and are dropped.
        /// </summary>
        public void NotifyError(Dictionary<int, string> failedItems, EscalationRule rule, SendEmailParameters smtpParameters)
        {
            string emailsForNotifying = _dbManager.GetUserEmail(rule.UpdateUserId);

            string emailBody = string.Empty;
            string entityName = GetUserFriendlyEntityName(rule.EntityCode);
            // Each failure becomes one line, so {5: "timeout", 9: "bad value"} gives two lines
            // joined by a single <br/>.
            foreach (var item in failedItems)
            {
                if (!string.IsNullOrEmpty(emailBody))
                {
                    emailBody += "<br/>";
                }
                emailBody += $"An error occurred when processing {entityName} #{item.Key} - {WebUtility.HtmlEncode(item.Value)}";
            }

            string emailSubject = $"Escalation rule #{rule.Id} ({rule.Title}) failed";

            SendEmail(
                fromName: rule.FromName,
                emailsForNotifying: emailsForNotifying,
                emailBody: emailBody,
                emailSubject: emailSubject,
                smtpParameters: smtpParameters,
                entity: null
                );
        }

        #endregion


        /// <summary>
        /// The actual server comes from smtpParameters. The SmtpServer property only decides
        /// whether anything is sent.
        /// </summary>
        private void SendEmail(string fromName, string emailsForNotifying, string emailBody, string emailSubject, SendEmailParameters smtpParameters, dynamic entity = null)
        {
            if (SendEmails
                && !string.IsNullOrEmpty(SmtpServer))
            {
                // An @ sign in the sender name is replaced by a space, so "ops@site" becomes "ops
                // site". A null or blank name falls back to "QAComplete".
                fromName = fromName?.Replace("@", " ").Trim();
                if (string.IsNullOrEmpty(fromName))
                {
                    fromName = "QAComplete";
                }
                var sendingEmailsList = GetEmailList(emailsForNotifying, entity);
                foreach (var email in sendingEmailsList)
                {
                    // Each recipient gets its own copy of the body with {[Email]} replaced.
                    // ReplaceTokens leaves that placeholder intact unless a project field is
                    // captioned "[Email]".
                    string body = emailBody.Replace("{[Email]}", WebUtility.HtmlEncode(email));
                    string emailAddress = email;

                    if (!string.IsNullOrEmpty(SendEmailToOnly))
                    {
                        body = $"Send To: {WebUtility.HtmlEncode(email)}<br/>{body}";
                        emailAddress = SendEmailToOnly;
                    }

                    _logger.LogDebug("[NotifyManager.SendEmail] Sending an email to {0}.", emailAddress);
                    // A fresh parameter object is built for each recipient, copying the shared
                    // SMTP settings and setting that recipient's body and address.
                    _sendEmailProvider.SendEmail(new SendEmailParameters()
                    {
                        SmtpServer = smtpParameters.SmtpServer,
                        UserName = smtpParameters.UserName,
                        Password = smtpParameters.Password,
                        EmailDevSendTo = smtpParameters.EmailDevSendTo,
                        EmailSendFrom = smtpParameters.EmailSendFrom,
                        SmtpTimeout = smtpParameters.SmtpTimeout,
                        Subject = emailSubject,
                        Body = body,
                        SendTo = emailAddress,
                        FromName = fromName
                    });
                }
            }
        }


        #region Helpers

        private string GetUserFriendlyEntityName(string entityCodeString)
        {
            var entityCode = entityCodeString.ToEntityCode();

            string description = string.Empty;
            // For apps whose AppCode starts with "agWIC", Recommendation entities are called
            // "Issue".
            if (entityCode == EntityCode.Recommendation
                && _globalSettingsProvider.AppCode.StartsWith("agWIC"))
            {
                description = "Issue";
            }
            else
            {
                description = entityCode.GetUserFriendlyEntityNameSingular();
            }

            return description;
        }

        private string GetLinkDescription(string entityCodeString)
        {
            string idField, descField;

            var entityCode = entityCodeString.ToEntityCode();
            if (entityCode == EntityCode.Contact)
            {
                idField = "Contact Id";
                descField = "Contact Person";
            }
            else if (entityCode == EntityCode.Task)
            {
                idField = "Task Id";
                descField = "Task";
            }
            else
            {
                idField = "Id";
                descField = "Title";
            }

            // The tripled braces produce literal braces, so a default entity yields "<Name> {Id} -
            // {Title}", which ReplaceTokens then fills.
            return $"{GetUserFriendlyEntityName(entityCodeString)} {{{idField}}} - {{{descField}}}";
        }

        private string ReplaceTokens(string text, dynamic entity, IEnumerable<Metadata> projectFields)
        {
            return ReplaceTokens(text, entity, projectFields, false);
        }

        /// <summary>
        /// Each match runs from a { to the last } before the next {. "{A} x {B}" yields {A} and
        /// {B}, but "{A} x} {B}" yields "{A} x}" as one token.
        /// </summary>
        private string ReplaceTokens(string text, dynamic entity, IEnumerable<Metadata> projectFields, bool htmlEncode)
        {
            MatchCollection matches = Regex.Matches(text ?? string.Empty, @"\{[^{]+\}");
            foreach (Match item in matches)
            {
                // Removes the surrounding braces, so the caption of "{Due Date}" is "Due Date".
                string fieldCaption = item.Value.Substring(1, item.Value.Length - 2);
                if (fieldCaption == "Todays Date")
                {
                    // Uses the local clock, for example "Wed 05-Feb-2020".
                    text = text.Replace(item.Value, DateTime.Now.ToString("ddd dd-MMM-yyyy"));
                }
                else if (!string.IsNullOrWhiteSpace(fieldCaption))
                {
                    string fieldName = GetFieldName(fieldCaption, projectFields);

                    // Captions that match no field leave the token unchanged in the text.
                    if (!string.IsNullOrEmpty(fieldName))
                    {
                        var fieldValue = GetFieldValue(fieldName, entity);

                        string formatted = FormatFieldValue(fieldValue);
                        // Replace fills every occurrence at once, so a repeated token is handled
                        // at its first match and later matches find nothing left to change.
                        text = text.Replace(item.Value, htmlEncode ? WebUtility.HtmlEncode(formatted) : formatted);
                    }
                }
            }

            return text;
        }

        private string FormatFieldValue(string value)
        {
            // Any value that parses as a date, other than a plain number such as "1.5" or "2.1.3",
            // is reformatted, e.g. "2/5/2020 3:00 PM" becomes "Wed
            // 05-Feb-2020" under a US culture; the time part is dropped.
            if (!Regex.IsMatch(value ?? string.Empty, @"^[-+]?[\d.,]+$")
                && DateTime.TryParse(value, out DateTime date))
            {
                // DateTime.MinValue is rendered as empty text.
                return date == DateTime.MinValue ? string.Empty : date.ToString("ddd dd-MMM-yyyy");
            }

            return value;
        }

        private string GetFieldName(string caption, IEnumerable<Metadata> projectFields)
        {
            // Captions are compared case-insensitively. "Folder Name" maps directly to FolderName
            // without consulting the project fields.
            string lowerCaption = caption.ToLower();

            if (lowerCaption == "folder name")
            {
                return "FolderName";
            }

            // The first field whose caption matches wins; null is returned when none does.
            return projectFields
                            .Where(x => x.Caption.ToLower() == lowerCaption)
                            .FirstOrDefault()?.Name;
        }

        #endregion


        /// <summary>
        /// Recipients may be separated by ';' or ','. Empty entries are skipped, and the result
        /// keeps first-seen order.
        /// </summary>
        private List<string> GetEmailList(string emailsForNotifying, dynamic entity)
        {
            var list = new List<string>();
            if (!string.IsNullOrWhiteSpace(emailsForNotifying))
            {
                var emails = emailsForNotifying
                                .Replace(";", ",")
                                .Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var item in emails)
                {
                    string email = item;


                    // An entry such as "[Assigned To]" is read from the entity. A value that is
                    // not an email address is looked up as a user to get that user's email.
                    if (email.StartsWith("[") && email.EndsWith("]") && email.Length > 2)
                    {
                        email = GetFieldValue(email.Substring(1, email.Length - 2), entity);

                        if (!string.IsNullOrEmpty(email)
                            && !email.IsEmail())
                        {
                            email = _dbManager.GetUserEmail(email);
                        }
                    }

                    // Duplicates are dropped by exact, case-sensitive string comparison.
                    if (!string.IsNullOrEmpty(email)
                        && !list.Contains(email))
                    {
                        list.Add(email);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns null for a null entity or a null property value; otherwise returns the value's
        /// ToString text.
        /// </summary>
        private string GetFieldValue(string fieldName, dynamic entity)
        {
            if (entity == null)
            {
                return null;
            }

            Type entityType = entity.GetType();
            // The field name is mapped to the domain property name before the reflection lookup.
            var propertyName = _propertyNameHelper.GetDomainPropertyName(entityType, fieldName);

            PropertyInfo pInfo = entityType.GetProperty(propertyName ?? string.Empty);
            if (pInfo == null)
            {
                // An unknown field throws rather than returning null, which stops the calling
                // notification for that entity.
                throw new Exception($"[NotifyManager] The object of the '{entityType.Name}' type does not contain the property '{fieldName}'.");
            }

            object value = pInfo.GetValue(entity);

            return value?.ToString();
        }

    }
}
