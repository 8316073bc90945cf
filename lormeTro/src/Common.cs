using System;
using lormeTro;
using ZALNETIA.Common;
using ZALNETIA.Core.Business.Email;

namespace psCommonUtils
{
	/// <summary>The product's common utilities: e-mail through the mail server of the registry (SMTPMailServer* values of the
	/// application's key, else of Server Information), sent as the product's other programs send it.</summary>
	public class Common
	{
		public string AppCode { get; set; }

		/// <summary>Sends an HTML message from the address to the recipients (each list separated by semicolons).</summary>
		public void SendEmail(string From, string To, string Subject, string Body, string FromName = "", string BCC = "", string CC = "")
		{
			int timeout;
			int.TryParse(Db.Setting(AppCode ?? "", "SMTPMailServerTimeOut"), out timeout);
			new SendEmailProvider(null, null).SendEmail(new SendEmailParameters
			{
				SmtpServer = Db.Setting(AppCode ?? "", "SMTPMailServerAddress"), SmtpTimeout = timeout,
				UserName = Db.Setting(AppCode ?? "", "SMTPMailServerUserName"), Password = Db.Setting(AppCode ?? "", "SMTPMailServerPassword"),
				EmailSendFrom = From, FromName = FromName, SendTo = To, SendToCc = CC, SendToBcc = BCC, Subject = Subject, Body = Body
			});
		}
	}
}
