/*
 * Sends HTML emails asynchronously over SMTP using static settings that every caller shares and
 * that must be assigned before the first send. SendEmail builds the message, picks the recipient
 * and credentials, counts it as queued and hands it to SendAsync; SmtpClient_OnCompleted later
 * logs the outcome and disposes the message. SendEmailWithoutException wraps SendEmail for callers
 * that must not see a failure.
 */
using qacServiceManager.Logger;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SoltaVo.Manager
{
    public class EmailManager
    {
        private static string m_SMTPServer;
        private static string m_UserName;
        private static string m_Password;
        private static string m_EmailSendFrom;
        private static int m_countSentEmails;
        private static string m_emailDevSendTo;

        public static int CountSentEmail
        {
            get => m_countSentEmails;
            set => m_countSentEmails = value;
        }

        public static string SMTPServer
        {
            get => m_SMTPServer;
            set => m_SMTPServer = value;
        }

        public static string UserName
        {
            get => m_UserName;
            set => m_UserName = value;
        }

        public static string Password
        {
            get => m_Password;
            set => m_Password = value;
        }

        public static string EmailSendFrom
        {
            get => m_EmailSendFrom;
            set => m_EmailSendFrom = value;
        }

        public static string EmailDevSendTo
        {
            get => m_emailDevSendTo;
            set => m_emailDevSendTo = value;
        }

        public static void SendEmail(string Subject, string Body, string To)
        {
            try
            {
                var MS = new MailMessage();
                {
                    MS.IsBodyHtml = true;
                    MS.Subject = Subject;
                    MS.From = new MailAddress(EmailSendFrom, "QAComplete");
                    // Operators.CompareString treats null as an empty string, so a set developer
                    // address redirects every email to it, with a banner naming the intended
                    // recipient and the SMTP server.
                    if (Operators.CompareString(EmailDevSendTo, "", false) != 0)
                    {
                        MS.To.Add(new MailAddress(EmailDevSendTo));
                        MS.Body = "<font color ='navy' size='2'><b>-- DEV DEBUG --<br/>Original Send To Email: " + To + "<br/><i>Sent from SoltaVo</i><br/>Server: " + SMTPServer + "-- Debug END --<br/><br/></b></font>" + Body;
                    }
                    else
                    {
                        MS.To.Add(new MailAddress(To));
                        MS.Body = Body;
                    }

                    // The message travels as the async user state so the completion handler can
                    // read its subject and dispose it.
                    object userState = MS;
                    var Client = new SmtpClient(SMTPServer);
                    // Strings.Trim and Strings.Len treat null as empty; default credentials apply
                    // only when both user name and password are blank.
                    if (Strings.Len(Strings.Trim(UserName)) == 0 & Strings.Len(Strings.Trim(Password)) == 0)
                    {
                        Client.UseDefaultCredentials = true;
                    }
                    else
                    {
                        Client.Credentials = new NetworkCredential(UserName, Password);
                    }

                    // Timeout is in milliseconds: 100000 is 100 seconds.
                    Client.Timeout = 100000;
                    Client.SendCompleted += SmtpClient_OnCompleted;
                    // The counter rises before SendAsync, which returns at once; the send itself
                    // finishes later in the completion handler.
                    SoltaVo.m_emailsQueued++;
                    Client.SendAsync(MS, RuntimeHelpers.GetObjectValue(userState));
                }
            }
            catch (Exception ex)
            {
                // A failure while building or starting the send is rethrown as a plain Exception
                // carrying only the prefixed message text; errors of the send itself reach
                // SmtpClient_OnCompleted instead.
                throw new Exception("Unable to send the email: " + ex.Message);
            }
        }

        public static void SendEmailWithoutException(string Subject, string Body, string To)
        {
            try
            {
                SendEmail(Subject, Body, To);
            }
            catch (Exception ex)
            {
                // Failures go to the application log instead of the caller.
                My.MyProject.Application.Log.WriteException(ex, TraceEventType.Error,
                    string.Format("Unable to send an email with the subject {0} to {1}.", Subject, To));
            }
        }

        public static void SmtpClient_OnCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Get the MailMessage
            var mail = (MailMessage)e.UserState;
            var strsubject = mail.Subject;
            // A cancelled send logs a warning; the subject is placed between line breaks in the
            // text.
            if (e.Cancelled)
            {
                SoltaVo.Logger.WriteWarning("SoltaVo - " + string.Format("Sending an email has been canceled. Subject: {0}Emails queued: {1}.", "\r\n" + strsubject.ToString() + "\r\n", SoltaVo.m_emailsQueued.ToString()));
            }

            // The queued counter goes down only on the success branch; after an error it keeps its
            // value.
            if (e.Error is not null)
            {
                My.MyProject.Application.Log.WriteEntry("SoltaVo - " + string.Format("The {0} error occurred when sending an email with the subject {1}Emails queued: {2}.", e.Error.Message, "\r\n" + strsubject.ToString() + "\r\n", SoltaVo.m_emailsQueued.ToString()), TraceEventType.Error);
            }
            else
            {
                SoltaVo.Logger.WriteMessage(string.Format("The email with the subject {0} has been sent successfuly.", strsubject));
                SoltaVo.m_emailsQueued--;
            }

            mail.Dispose();
        }
    }
}
