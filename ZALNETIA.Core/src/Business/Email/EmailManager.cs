/*
 * Builds outgoing emails from SMTP settings and hands them to the send-email provider. The
 * settings are read through the config provider under the global settings' AppCode. Every public
 * method first calls GetSmtpParameters to get a fresh parameter object with server, timeout,
 * credentials and default sender. It then fills in subject, body, recipients and sender name and
 * makes one send call. The password-reset and SSO notices build their HTML bodies here and return
 * without sending when their recipient or input checks fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;

namespace ZALNETIA.Core.Business.Email
{
    public class EmailManager : IEmailManager
    {
        private readonly IConfigProvider _configProvider;
        private readonly ISendEmailProvider _sendEmailProvider;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ZALNETIA.Core.Contracts.Manager.IAttachmentManager _attachmentManager;

        public EmailManager(IConfigProvider configProvider, ISendEmailProvider sendEmailProvider, IGlobalSettingsProvider globalSettingsProvider, ZALNETIA.Core.Contracts.Manager.IAttachmentManager attachmentManager)
        {
            _configProvider = configProvider;
            _sendEmailProvider = sendEmailProvider;
            _globalSettingsProvider = globalSettingsProvider;
            _attachmentManager = attachmentManager;
        }

        /// <summary>
        /// Reads the settings again on every call, so a config change takes effect on the next
        /// email. A timeout that is missing or not an integer becomes 60. The other values are
        /// passed through without checks.
        /// </summary>
        private SendEmailParameters GetSmtpParameters()
        {
            Int32 timeout;
            if (!Int32.TryParse(_configProvider.GetValue(_globalSettingsProvider.AppCode, "SMTPMailServerTimeOut"), out timeout))
                timeout = 60;

            return new SendEmailParameters
            {
                SmtpServer = _configProvider.GetValue(_globalSettingsProvider.AppCode, "SMTPMailServerAddress"),
                SmtpTimeout = timeout,
                UserName = _configProvider.GetValue(_globalSettingsProvider.AppCode, "SMTPMailServerUserName"),
                Password = _configProvider.GetValue(_globalSettingsProvider.AppCode, "SMTPMailServerPassword"),
                EmailSendFrom = _configProvider.GetValue(_globalSettingsProvider.AppCode, "SMTPMailServerSendEmailFromDefault")
            };
        }

        /// <summary>
        /// Single-attachment form: path and name are copied as given, with empty strings as the
        /// default when no file is attached.
        /// </summary>
        public void SendEmail(string subject, string body, string to, string fromName = "", string attachmentPath = "", string attachmentName = "")
        {
            var parameters = GetSmtpParameters();
            parameters.Subject = subject;
            parameters.Body = body;
            parameters.SendTo = to;
            parameters.FromName = fromName;
            parameters.AttachmentPath = attachmentPath;
            parameters.AttachmentName = attachmentName;
            _sendEmailProvider.SendEmail(parameters);
        }

		/// <summary>
		/// cc and bcc are copied as given. Attachments are looked up by Id only when attachmentsIds
		/// has at least one entry, so null or empty leaves Attachments at its default. An Id with
		/// no matching record is simply missing from the list.
		/// </summary>
		public void SendEmail(string subject, string body, string to, string cc, string bcc, int[] attachmentsIds = null, string fromName = "")
		{
			var parameters = GetSmtpParameters();
			parameters.Subject = subject;
			parameters.Body = body;
			parameters.SendTo = to;
			parameters.SendToCc = cc;
			parameters.SendToBcc = bcc;
			parameters.FromName = fromName;
			if (attachmentsIds?.Any() == true)
			{
				var attachments = _attachmentManager.GetCollection(x => attachmentsIds.Contains(x.Id)).ToList();
				parameters.Attachments = attachments;
			}
			_sendEmailProvider.SendEmail(parameters);
		}

		/// <summary>
		/// Same fields as the simple overload but with no attachments, and routed to the provider's
		/// SendEmailWithoutException instead of SendEmail.
		/// </summary>
		public void SendEmailWithoutException(string subject, string body, string to, string fromName = "")
        {
            var parameters = GetSmtpParameters();
            parameters.Subject = subject;
            parameters.Body = body;
            parameters.SendTo = to;
            parameters.FromName = fromName;
            _sendEmailProvider.SendEmailWithoutException(parameters);
        }

        /// <summary>
        /// Sends nothing when the person's email fails IsEmail or the token is blank; the caller
        /// gets no signal in either case.
        /// </summary>
        public void SendRestorePasswordEmail(Person person, string recoveryToken)
        {
            if (!person.Email.IsEmail() || String.IsNullOrWhiteSpace(recoveryToken))
                return;

            var parameters = GetSmtpParameters();

            // Example: FirstName "Ann", LastName "Lee", Mi "K" gives "Ann Lee, K"; a blank Mi
            // gives "Ann Lee".
            var personName = $"{person.FirstName} {person.LastName}{(String.IsNullOrWhiteSpace(person.Mi) ? String.Empty : $", {person.Mi}")}";

            // Only a ForceSSL value of "Y", in any case, selects https; any other value, including
            // a missing one, keeps http.
            var forceSll = String.Equals(_configProvider.GetValue(_globalSettingsProvider.AppCode, "ForceSSL"), "Y", StringComparison.CurrentCultureIgnoreCase);
            var ipAddress = _configProvider.GetValue(_globalSettingsProvider.AppCode, "IPAddress");
            // This check runs after the early returns, so a missing IPAddress only throws for
            // requests that would otherwise be sent.
            if (String.IsNullOrWhiteSpace(ipAddress))
                throw new Exception($"_configProvider[AppCode: {_globalSettingsProvider.AppCode}]: bad IPAddress");

            var uriToken = $"http{(forceSll ? "s" : String.Empty)}://{ipAddress}/common/login.html?Form=ChangePassword&Token={recoveryToken}";

            parameters.Subject = "QAComplete - Password Reset";
            var body = $@"
To {personName}.
<br><br>
We recently received a request to reset your password.
<br><br>
Use the link below and follow the prompts to reset your password.
<br>
<a href='{uriToken}'>
{uriToken}
</a>
<br><br>
This link is specific to you and is valid for 3 days. Please use the link immediately.
<br><br>
If you have any concerns, please contact your security administrator or the support team.
<br><br>
Thank you.";
            parameters.Body = body;
            parameters.SendTo = person.Email;
            parameters.FromName = "QAComplete";

            _sendEmailProvider.SendEmail(parameters);
        }

        public void SendRestorePasswordErrorEmail(Person person, string errorMessage)
        {
            // Same silent return as the reset email, here when errorMessage is blank.
            if (!person.Email.IsEmail() || String.IsNullOrWhiteSpace(errorMessage))
                return;

            var parameters = GetSmtpParameters();

            var personName = $"{person.FirstName} {person.LastName}{(String.IsNullOrWhiteSpace(person.Mi) ? String.Empty : $", {person.Mi}")}";

            parameters.Subject = "QAComplete - Password Reset";
            // errorMessage is placed into the HTML body as given, on the Reason line.
            var body = $@"
To {personName}.
<br><br>
We have recently received a request to reset your password.
<br><br>
Unfortunately, we are unable to fulfill your request.
<br>
<b>Reason:</b> {errorMessage}
<br><br>
If you have any concerns, please contact your security administrator or the Support team.
<br><br>
Thank you.";
            parameters.Body = body;
            parameters.SendTo = person.Email;
            parameters.FromName = "QAComplete";

            _sendEmailProvider.SendEmail(parameters);
        }

        public void SendSsoNewUserEmail(Person newUser, List<Person> securityAdmins)
        {
            // Keeps only admins whose Email passes IsEmail; a null admin list leaves recipientList
            // null.
            var recipientList = securityAdmins?.Where(x => x.Email.IsEmail()).Select(x => x.Email).ToList();
            // Returns when the list is null (null ?? true) or holds no valid address, so no email
            // is sent with an empty To.
            if (!recipientList?.Any() ?? true )
                return;
                    
            var parameters = GetSmtpParameters();

            var newUserName = $"{newUser.FirstName} {newUser.LastName}{(String.IsNullOrWhiteSpace(newUser.Mi) ? String.Empty : $", {newUser.Mi}")}";

            parameters.Subject = "QAComplete - New User Added via SSO";
            // newUser.Email is shown as given; only the recipients are filtered by IsEmail.
            var body = $@" 
User '{newUserName}' has been added as a QAComplete user.
<br><br>
User details:
<br>
Email Address: {newUser.Email}";
            parameters.Body = body;
            // Example: two valid addresses A and B give the To value "A;B".
            parameters.SendTo = String.Join(";", recipientList);
            parameters.FromName = "QAComplete";

            _sendEmailProvider.SendEmail(parameters);
        }
    }
}
