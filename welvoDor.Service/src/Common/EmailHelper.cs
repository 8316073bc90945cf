/*
 * Sends one HTML email over SMTP, reading every setting afresh from the "Server Information"
 * section of the injected configuration provider. SendEmail drives the whole path: it stops early
 * on a blank recipient or disabled sending, picks the sender, can redirect all mail to one
 * configured address with a debug banner, turns the body into HTML, splits the recipients and
 * sends with the configured server, credentials and timeout. The private helpers each read one
 * setting or transform one string, and they share no state beyond the provider. ReplaceComma and
 * GetMailAddresses work as a pair, so that quoted display names containing commas survive the
 * split on commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using welvoDor.Service.Contracts;
using ZALNETIA.Core.Contracts.Business;

namespace welvoDor.Service.Common
{
    public class EmailHelper : IEmailHelper
    {
        /// <summary>
        /// Each helper below queries this again; nothing is cached, so a changed setting applies to
        /// the next email.
        /// </summary>
        private readonly IConfigProvider _registryConfigurationProvider;

        private const string EMAIL_INFO = "info@mailer.example";
        private const string REGISTRY_SECTION = "Server Information";
        private const string SMTP_SEND_EMAILS = "SMTPMailServerSendEmails";
        private const string SMTP_SEND_EMAIL_FROM_DEFAULT = "SMTPMailServerSendEmailFromDefault";
        private const string SMTP_SEND_EMAIL_FROM_DEFAULT_ALWAYS = "SMTPMailServerSendEmailFromDefaultAlways(Y/N)";
        private const string SMTP_SEND_EMAIL_TO_ONLY = "SMTPMailServerSendEmailToOnly";
        private const string SMTP_MAIL_SERVER_ADDRESS = "SMTPMailServerAddress";
        private const string SMTP_MAIL_SERVER_USER_NAME = "SMTPMailServerUserName";
        private const string SMTP_MAIL_SERVER_PASSWORD = "SMTPMailServerPassword";
        private const string SMTP_MAIL_SERVER_TIMEOUT = "SMTPMailServerTimeOut";
        private const string IP_ADDRESS = "IPAddress";

        /// <summary>
        /// ReplaceComma puts this placeholder in place of commas inside double quotes, and
        /// GetMailAddresses turns it back into a comma after splitting.
        /// </summary>
        private const string COMMA = "{COMMA}";
        /// <summary>
        /// SmtpClient.Timeout is in milliseconds, so this fallback is 100 seconds.
        /// </summary>
        private const int SMTP_TIMEOUT = 100000;

        public EmailHelper(IConfigProvider registryConfigurationProvider)
        {
            _registryConfigurationProvider = registryConfigurationProvider;
        }
        
        public void SendEmail(string from, string to, string cc, string subject, string emailBody)
        {
            // With no recipient the method returns quietly instead of throwing.
            if (string.IsNullOrWhiteSpace(to))
            {
                return;
            }

            if (!CanSendMessage())
            {
                return;
            }

            // The sender is replaced when it is blank, when it equals the recipient, or when the
            // always-use-default switch is on.
            if (UseDefaultEmailFrom(from, to))
            {
                from = GetDefaultEmailFrom();
            }

            string devSendTo;
            string devMailBody;
            // When a redirect address is configured, every message goes only to that address and
            // cc is dropped; the original recipients appear only in the debug banner.
            if (IsSendEmailToOnly(to, cc, out devSendTo, out devMailBody))
            {
                to = devSendTo;
                cc = "";
            }

            // This runs before the banner is added, so the banner ends up in front of the <html>
            // element rather than inside it.
            emailBody = MakeHtmlEmail(emailBody);

            string subjectPrefix = "";
            // Despite its name, subjectPrefix becomes the display name of the From address, and
            // Subject is left as passed; only mail from the default address gets the fixed name.
            if (from == GetDefaultEmailFrom())
            {
                subjectPrefix = "QAComplete";
            }

            // devMailBody is empty unless mail is redirected, so normally this only adds a leading
            // space.
            emailBody = String.Format("{0} {1}", devMailBody, emailBody);

            // remove multi-line from html 
            emailBody = Regex.Replace(emailBody, @"\r\n\s+", " ");

            using (MailMessage mailMessage = new MailMessage())
            {
                mailMessage.IsBodyHtml = true;
                mailMessage.Subject = subject;
                mailMessage.From = new MailAddress(from, subjectPrefix);
                mailMessage.Body = emailBody;

                // Both the to and cc entries go into the To collection; no Cc header is set.
                IList<MailAddress> mailAddresses = GetMailAddresses(to, cc);
                foreach (MailAddress mailAddress in mailAddresses)
                {
                    mailMessage.To.Add(mailAddress);
                }
                
                string smtpServer = GetSmtpServer();
                string userName = GetUserName();
                string password = GetPassword();
                int smtpTimeout = GetTimeout();
                using (SmtpClient smtpClient = new SmtpClient(smtpServer))
                {
                    // Only when both values are blank does the client use the process's default
                    // credentials; one blank value still produces a NetworkCredential.
                    if (string.IsNullOrWhiteSpace(userName) && string.IsNullOrWhiteSpace(password))
                    {
                        smtpClient.UseDefaultCredentials = true;
                    }
                    else
                    {
                        smtpClient.Credentials = new NetworkCredential(userName, password);
                    }
                    
                    smtpClient.Timeout = smtpTimeout;
                    // Send is synchronous, so SMTP and address errors reach the caller, while both
                    // using blocks still dispose the client and the message.
                    smtpClient.Send(mailMessage);
                }
            }
        }

        private string GetDefaultEmailFrom()
        {
            string defaultEmailFrom;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_SEND_EMAIL_FROM_DEFAULT, out defaultEmailFrom);
            // A value without "@" counts as unset, so the built-in sender is used.
            if (string.IsNullOrWhiteSpace(defaultEmailFrom) || !defaultEmailFrom.Contains("@"))
            {
                return EMAIL_INFO;
            }
            return defaultEmailFrom;
        }

        private bool CanSendMessage()
        {
            string value;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_SEND_EMAILS, out value);
            // Only the exact value "N" disables sending; "n" or a missing value leaves it enabled.
            if (value == "N")
            {
                return false;
            }
            return true;
        }

        private bool UseDefaultEmailFrom(string from, string to)
        {
            // The comparison trims both sides and is case-sensitive; to cannot be null here
            // because SendEmail checked it first.
            if (string.IsNullOrWhiteSpace(from) || from.Trim() == to.Trim())
            {
                return true;
            }

            string sendEmailFromDefaultAlways;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_SEND_EMAIL_FROM_DEFAULT_ALWAYS ,out sendEmailFromDefaultAlways);
            if (sendEmailFromDefaultAlways == "Y")
            {
                return true;
            }

            return false;
        }

        private string MakeHtmlEmail(string emailBody)
        {
            // A null or blank body comes back unchanged, and the later String.Format renders null
            // as empty text.
            if (string.IsNullOrWhiteSpace(emailBody))
            {
                return emailBody;
            }

            // The body is treated as plain text when none of these tags appear; the checks are
            // case-sensitive, so upper-case tags count as plain text.
            if (!emailBody.Contains("<title>") && !emailBody.Contains("<style>")
                && !emailBody.Contains("<head>") && !emailBody.Contains("<body>") && !emailBody.Contains("<html>"))
            {
                // CRLF is replaced first so that one Windows line break becomes one <br> rather
                // than two; for example, "a\r\nb" becomes "a<br>b".
                emailBody = emailBody.Replace("\r\n", "<br>");
                emailBody = emailBody.Replace("\r", "<br>");
                emailBody = emailBody.Replace("\n", "<br>");
            }

            if (!emailBody.Contains("<html>"))
            {
                // Any body without a lower-case <html> tag is wrapped, even one that already has
                // <head> or <body>.
                emailBody = String.Format("<html>{0}</html>", emailBody);
            }
            return emailBody;
        }

        private bool IsSendEmailToOnly(string to, string cc, out string devSendTo, out string devEmailBody)
        {
            devEmailBody = "";
            // A blank or missing redirect setting means no redirect, and devEmailBody stays empty.
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_SEND_EMAIL_TO_ONLY, out devSendTo);
            if (string.IsNullOrWhiteSpace(devSendTo))
            {
                return false;
            }

            string ipAddress;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, IP_ADDRESS, out ipAddress);

            // The banner records the server IP from configuration and the original to and cc; its
            // line breaks and indentation are later collapsed by the regex in SendEmail.
            devEmailBody = String.Format(
                @"<font color='navy' size='2'>
                                            <b>-- DEV DEBUG --<br/>
                                            <i>Sent from FRAMEWORK</i><br/>
                                            Sent From (Server):
                                            <font color='green'>{0}</font><br/>
                                            SendTo: {1}<br>
                                            CC: {2}<br>
                                            --Debug END--<br/><br/></b>
                                       </font>
                ", ipAddress, to, cc);
            return true;
        }

        private List<MailAddress> GetMailAddresses(string to, string cc)
        {
            List<MailAddress> mailAddresses = new List<MailAddress>();
            to = ReplaceComma(to);
            // After ReplaceComma only unquoted commas remain, so each part is one address; an
            // empty part, for example from a trailing comma, makes the MailAddress constructor
            // throw.
            string[] toMailAddresses = to.Split(',');
            foreach (string mailAddress1 in toMailAddresses)
            {
                // This restores the protected commas, for example turning "Doe{COMMA} Jane" back
                // into "Doe, Jane".
                string mailAddress = mailAddress1.Replace(COMMA, ",");
                mailAddresses.Add(new MailAddress(mailAddress));
            }

            if (!string.IsNullOrWhiteSpace(cc))
            {
                cc = ReplaceComma(cc);
                string[] ccMailAddresses = cc.Split(',');
                foreach (string mailAddress1 in ccMailAddresses)
                {
                    string mailAddress = mailAddress1.Replace(COMMA, ",");
                    mailAddresses.Add(new MailAddress(mailAddress));
                }
            }

            return mailAddresses;
        }

        /// <summary>
        /// swap comma in name in email with {COMMA}
        /// </summary>
        private string ReplaceComma(string to)
        {
            // -1 means no opening quote has been seen, and commas are collected only while it is
            // set.
            int quotePosition = -1;
            List<int> commaPosition = new List<int>();
            var stringBuilder = new StringBuilder(to);
            // Example: for "\"Doe, Jane\" <a@b>, c@d", the comma at index 4 is recorded after the
            // quote at 0 and swapped when the quote at 10 is reached; the closing quote, now
            // further right, is met again with nothing recorded and resets the state, so the comma
            // after <a@b> stays and later separates the two addresses.
            for (int i = 0; i < stringBuilder.Length; ++i)
            {
                if (quotePosition != -1 && stringBuilder[i] == ',')
                {
                    commaPosition.Add(i);
                }

                if (stringBuilder[i] == '\"')
                {
                    if (quotePosition == -1)
                    {
                        quotePosition = i;
                    }
                    else
                    {
                        if (commaPosition.Any())
                        {
                            // Positions are replaced from the highest down because each swap
                            // lengthens the text by six characters, which would shift any recorded
                            // position after it.
                            foreach (var comma in commaPosition.OrderByDescending(p => p))
                            {
                                stringBuilder.Remove(comma, 1);
                                stringBuilder.Insert(comma, COMMA);
                            }
                            commaPosition.Clear();
                        }
                        else
                        {
                            quotePosition = -1;
                        }
                    }
                }
            }

            return stringBuilder.ToString();
        }

        private string GetSmtpServer()
        {
            string value;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_MAIL_SERVER_ADDRESS, out value);
            if (string.IsNullOrWhiteSpace(value))
            {
                // A blank setting falls back to an SMTP server on the local machine.
                value = "localhost";
            }
            return value;
        }

        private string GetUserName()
        {
            string value;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_MAIL_SERVER_USER_NAME, out value);
            return value;
        }

        private string GetPassword()
        {
            string value;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_MAIL_SERVER_PASSWORD, out value);
            return value;
        }

        private int GetTimeout()
        {
            string value;
            _registryConfigurationProvider.TryGetValue(REGISTRY_SECTION, SMTP_MAIL_SERVER_TIMEOUT, out value);
            if (string.IsNullOrWhiteSpace(value))
            {
                return SMTP_TIMEOUT;
            }
            int timeout = 0;
            // A parsed integer is returned unchecked, so zero or negative values reach
            // SmtpClient.Timeout as given; text that does not parse falls back to the default.
            if (int.TryParse(value, out timeout))
            {
                return timeout;
            }
            return SMTP_TIMEOUT;
        }
    }
}
