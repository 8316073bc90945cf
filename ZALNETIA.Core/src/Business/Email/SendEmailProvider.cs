/*
 * Builds and sends one HTML mail message through SmtpClient from a SendEmailParameters object.
 * When a developer redirect address is set, the mail goes only to that address, with a debug
 * banner naming the intended recipients and the server. Otherwise the semicolon-separated To, Cc
 * and Bcc lists are parsed, and entries that fail the IsEmail check are skipped. Attachments come
 * from a file path and from storage items, whose names are decoded first. Argument and
 * missing-directory errors propagate unchanged, other failures are wrapped under the
 * CannotSendEmail tag, and SendEmailWithoutException discards all of them.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.IO;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;

namespace ZALNETIA.Core.Business.Email
{
    /// <summary>
    /// Provider for sending emails.
    /// </summary>
    public class SendEmailProvider : ISendEmailProvider
    {
        private readonly IStorageHelper _storageHelper;
        private readonly IUnicodeConverter _unicodeConverter;

        public SendEmailProvider(IStorageHelper storageHelper, IUnicodeConverter unicodeConverter)
        {
            _storageHelper = storageHelper;
            _unicodeConverter = unicodeConverter;
        }

        /// <summary>
        /// Sends an email.
        /// </summary>
        /// <param name="parameters">The parameters for the email creation and sending.</param>
        /// <exception cref="ArgumentException">The BatchParameters.EmailSendFrom cannot be empty.
        /// -or- EmailSendTo, EmailSendToCc or EmailSendToBcc parameter contains wrong format of recipients 'email addresses.</exception>
        /// <exception cref="Exception">Thrown when an email cannot be sent.</exception>
        public void SendEmail(SendEmailParameters parameters)
        {
            // Checked before the try block, so this exception reaches the caller directly.
            if (string.IsNullOrWhiteSpace(parameters.EmailSendFrom))
            {
                throw new ArgumentException("The EmailFrom value is not specified.");
            }

            if (string.IsNullOrWhiteSpace(parameters.FromName))
            {
                // Writes into the caller's parameters object, so the default sender name stays set
                // after the call.
                parameters.FromName = "QAComplete";
            }
            try
            {
                using (var message = new MailMessage())
                {
                    message.IsBodyHtml = true;
                    message.Subject = parameters.Subject;
                    message.From = new MailAddress(parameters.EmailSendFrom, parameters.FromName);
                    // In redirect mode Cc and Bcc are ignored and the comma check below does not
                    // run.
                    if (!string.IsNullOrWhiteSpace(parameters.EmailDevSendTo))
                    {
                        message.To.Add(new MailAddress(parameters.EmailDevSendTo));
                        message.Body = string.Format(@"
                    <font color ='navy' size='2'>
                        <b>-- DEV DEBUG --<br/>Original Send To Email: {0}<br/><i>Sent from BatchJobs</i><br/>Server: {1} -- Debug END --<br/><br/></b>
                    </font>
                    {2}
                    ", parameters.SendTo, parameters.SmtpServer, parameters.Body);
                    }
                    else
                    {
                        // Comma-separated lists are rejected, not parsed, because only semicolons
                        // split addresses. SendTo must be non-null here, while Cc and Bcc may be
                        // null.
                        if (parameters.SendTo.Contains(",") || (parameters.SendToCc?.Contains(",") ?? false) || (parameters.SendToBcc?.Contains(",") ?? false))
                        {
                            throw new ArgumentException("Wrong format of recipients' email addresses. Multiple email addresses must be separated by semicolons (;).");
                        }
                        SetEmailAddresses(parameters.SendTo, message.To);
                        SetEmailAddresses(parameters.SendToCc, message.CC);
                        SetEmailAddresses(parameters.SendToBcc, message.Bcc);
                        message.Body = parameters.Body;
                    }

                    if (!string.IsNullOrWhiteSpace(parameters.AttachmentPath) && !string.IsNullOrWhiteSpace(parameters.AttachmentName))
                    {
                        // Both values are required, and the name is appended to the full form of
                        // the path with a backslash separator.
                        message.Attachments.Add(new Attachment(Path.GetFullPath(parameters.AttachmentPath) + "\\" + parameters.AttachmentName));
                    }

                    if (parameters.Attachments?.Any() ?? false)
                    {
                        foreach (var item in parameters.Attachments)
                        {
                            var fs = _storageHelper.GetFileFromStorage(item);
                            // Each storage stream is attached under its decoded file name, and
                            // disposing the message at the end of the using block also disposes
                            // its attachments.
                            message.Attachments.Add(new Attachment(fs, _unicodeConverter.Decode(item.FileName)));
                        }
                    }

                    using (var smtp = new SmtpClient(parameters.SmtpServer))
                    {
                        // Default credentials are used only when both the user name and the
                        // password are blank; if either is set, both go into a NetworkCredential.
                        if (string.IsNullOrWhiteSpace(parameters.UserName) && string.IsNullOrWhiteSpace(parameters.Password))
                        {
                            smtp.UseDefaultCredentials = true;
                        }
                        else
                        {
                            smtp.Credentials = new System.Net.NetworkCredential(parameters.UserName, parameters.Password);
                        }
                        if (parameters.SmtpTimeout > 0)
                        {
                            // SmtpTimeout is given in seconds and converted to milliseconds, so 30
                            // becomes 30000. Zero or a negative value leaves the client's default.
                            smtp.Timeout = parameters.SmtpTimeout * 1000;
                        }
                        smtp.Send(message);
                    }
                }
            }
            catch (ArgumentException)
            {
                // Validation errors are rethrown unchanged so callers can tell them apart from
                // delivery failures, which are wrapped below.
                throw;
            }
            catch (DirectoryNotFoundException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception("[CannotSendEmail]The email cannot be sent. Check whether the mail server is available.", ex);
            }
        }

        /// <summary>
        /// Splits on semicolons, trims each part and adds only parts that pass IsEmail, so the
        /// empty entry left by a trailing semicolon is skipped. Null or blank input adds nothing.
        /// </summary>
        private void SetEmailAddresses(string addresses, MailAddressCollection destination)
        {
            if (string.IsNullOrWhiteSpace(addresses))
            {
                return;
            }

            var manyAddresses = addresses.Split(';');
            foreach (var address in manyAddresses)
            {
                var theAddress = address.Trim();
                if (theAddress.IsEmail())
                {
                    destination.Add(new MailAddress(theAddress));
                }
            }
        }

        /// <summary>
        /// Sends an email and ignores any exception.
        /// </summary>
        /// <param name="parameters">The parameters for the email creation and sending.</param>
        public void SendEmailWithoutException(SendEmailParameters parameters)
        {
            // Every failure is swallowed, including the missing-sender ArgumentException, so
            // callers get no signal whether the mail was sent.
            try
            {
                SendEmail(parameters);
            }
            catch (Exception)
            {
            }
        }
    }
}
