/*
 * Sends an email through a COM utility component once sender, recipient, subject and body are all
 * non-empty. CC is passed through without any check.
 */
using Microsoft.VisualBasic;
using zenriVia.Application.My.Resources;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;

namespace zenriVia.Application.ManagementObjects
{
    public class EmailManager
    {
        public EmailManager()
        {
        }

        public static void SendEmail(AuthenticationData AuthenticationData, string From, string To, string CC, string Subject, string EmailBody)
        {
            // A null or empty value in any required argument throws zenriViaException with the
            // InvalidEmail message, before the component is created.
            if (string.IsNullOrEmpty(From) || string.IsNullOrEmpty(To) || string.IsNullOrEmpty(Subject) || string.IsNullOrEmpty(EmailBody))
            {
                throw new zenriViaException(MessageStrings.InvalidEmail);
            }

            dynamic objCommon = Interaction.CreateObject("psCommonUtils.Common");
            // The arguments are positional. The two empty strings fill the slots between the body
            // and CC.
            objCommon.SendEmail(
                From,
                To,
                Subject,
                EmailBody,
                string.Empty,
                string.Empty,
                CC
            );
        }
    }
}
