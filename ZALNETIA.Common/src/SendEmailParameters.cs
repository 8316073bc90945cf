/*
 * Carries what one email send needs: subject, body, To, Cc and Bcc strings, sender name and
 * address, SMTP server, timeout and credentials, and attachments as a single path and name or as a
 * FileAttachment list. It has no logic or defaults, so SmtpTimeout is 0 and Attachments is null
 * unless set.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;


namespace ZALNETIA.Common
{
    /// <summary>
    /// Parameters needed to send email 
    /// </summary>
    public class SendEmailParameters
    {
		public string Subject { get; set; }


		public string Body { get; set; }

        public string SendTo { get; set; }

        public string SendToCc { get; set; }

        public string SendToBcc { get; set; }

        public string FromName { get; set; }

        public string AttachmentPath { get; set; }

        public string AttachmentName { get; set; }

        public string EmailSendFrom { get; set; }

        public string EmailDevSendTo { get; set; }

        public string SmtpServer { get; set; }

        public int SmtpTimeout { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

		/// <summary>
		/// Gets or sets the attachments.
		/// </summary>
		/// <value>
		/// The attachments.
		/// </value>
		public List<FileAttachment> Attachments { get; set; }
	}
}
