/*
 * Sends HTML email through an SMTP server set at construction. SendEmail uses the configured
 * sender, and when a development address is set it sends everything there with the intended
 * recipients shown in a banner. Otherwise it splits semicolon-separated recipients and keeps only
 * those that pass IsEmail. It can attach one file and sends with default or explicit credentials.
 * Failures inside sending are rethrown as a plain Exception carrying the original text, and
 * SendEmailWithoutException discards them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace BatchJobs.Manager
{
    public class EmailManager
    {
        public EmailManager(string smtpServer, string userName, string password, string emailDevSendTo, string emailSendFrom)
        {
            this.SMTPServer = smtpServer;
            this.UserName = userName;
            this.Password = password;
            this.EmailDevSendTo = emailDevSendTo;
            this.EmailSendFrom = emailSendFrom;
            // SmtpClient.Timeout is in milliseconds, so the default is 100 seconds.
            this.SMTPTimeout = 100000;
        }

        /// <summary>
        /// Runs the first constructor, then replaces its default timeout.
        /// </summary>
        public EmailManager(string smtpServer, string userName, string password, string emailDevSendTo, string emailSendFrom, int smtpTimeout):
            this(smtpServer, userName, password, emailDevSendTo, emailSendFrom)
        {
            SMTPTimeout = smtpTimeout;
        }

        public string SMTPServer { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string EmailSendFrom { get; set; }
        public string EmailDevSendTo { get; set; }
        public int SMTPTimeout { get; set; }

        public void SendEmail(string subject, string body, string to, string fromName = "", string attachmentPath = "", string attachmentName = "")
        {
            // Checked before the try block, so this exception reaches the caller unwrapped.
            if (string.IsNullOrWhiteSpace(this.EmailSendFrom))
            {
                throw new Exception("The EmailFrom value is not specified.");
            }

            if (string.IsNullOrWhiteSpace(fromName))
            {
                fromName = "QAComplete";
            }

            try
            {
                using (var message = new MailMessage())
                {
                    message.IsBodyHtml = true;
                    message.Subject = subject;
                    message.From = new MailAddress(this.EmailSendFrom, fromName);
                    // In this branch the to value is neither split nor validated and appears only
                    // as text in the body, so a comma-separated list does not throw.
                    if (!string.IsNullOrWhiteSpace(this.EmailDevSendTo))
                    {
                        message.To.Add(new MailAddress(this.EmailDevSendTo));
                        message.Body = $@"
                    <font color ='navy' size='2'>
                        <b>-- DEV DEBUG --<br/>Original Send To Email: {to}<br/><i>Sent from BatchJobs</i><br/>Server: {this.SMTPServer} -- Debug END --<br/><br/></b>
                    </font>
                    {body}
                    ";
                    }
                    else
                    {
                        if (to.Contains(","))
                        {
                            throw new Exception("Wrong format of recipients' email addresses. Multiple email addresses must be separated by semicolons (;).");
                        }

                        foreach (var rawTo in to.Split(';'))
                        {
                            var singleTo = rawTo.Trim();
                            if (IsEmail(singleTo))
                            {
                                message.To.Add(new MailAddress(singleTo));
                            }
                        }

                        message.Body = body;
                    }

                    if (!string.IsNullOrWhiteSpace(attachmentPath) && !string.IsNullOrWhiteSpace(attachmentName))
                    {
                        // Path and name are joined with a backslash, so "C:\out" and "r.pdf" give
                        // "C:\out\r.pdf".
                        message.Attachments.Add(new Attachment(Path.GetFullPath(attachmentPath) + "\\" + attachmentName));
                    }

                    using (var smtpClient = new SmtpClient(this.SMTPServer))
                    {
                        // Default credentials are used only when both user name and password are
                        // blank. If only one is set, a NetworkCredential with the other value
                        // blank is sent.
                        if (string.IsNullOrWhiteSpace(this.UserName) && string.IsNullOrWhiteSpace(this.Password))
                        {
                            smtpClient.UseDefaultCredentials = true;
                        }
                        else
                        {
                            smtpClient.Credentials = new NetworkCredential(this.UserName, this.Password);
                        }

                        smtpClient.Timeout = SMTPTimeout;

                        smtpClient.Send(message);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message holds ex.ToString(), including the stack trace, and the original
                // exception is not attached as the inner exception.
                throw new Exception("The email cannot be sent: " + ex.ToString());
            }
        }

        /// <summary>
        /// Never attaches a file and returns without signalling whether the mail was sent.
        /// </summary>
        public void SendEmailWithoutException(string subject, string body, string to, string fromName = "")
        {
            try
            {
                this.SendEmail(subject, body, to, fromName);
            }
            catch (Exception)
            {
            }
        }

        public static bool IsEmail(string value)
        {
            if (value == null)
            {
                return false;
            }

            // The value is lowercased first. The pattern needs one to five dot-terminated domain
            // labels and a final part of 2 to 10 letters, so "a@b" fails.
            return Regex.IsMatch(value.ToLower(), @"^(?:[\w]+(?:['\-_\+]+[\w]+)*)(?:\.[\w]+(?:['\-_]+[\w]+)*)*@(?:[^-\W_](?:(?!_)[\w\-])*\.){1,5}(?:[A-Za-z]){2,10}$");
        }
    }
}
