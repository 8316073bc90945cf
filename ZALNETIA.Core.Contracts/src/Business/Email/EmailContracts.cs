/*
 * Declares the e-mail contracts: a manager for plain, copied and account-related messages, a
 * generator that renders a named Razor view with a model, a helper that expands entity tags in
 * text for one entity, and a provider that sends a prepared SendEmailParameters object.
 */
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Business.Email
{
    public interface IEmailManager
    {
        void SendEmail(string subject, string body, string to, string fromName = "", string attachmentPath = "",
            string attachmentName = "");

        /// <summary>
        /// Unlike the first overload, this one takes cc and bcc addresses and attaches stored files
        /// by their ids instead of by a file path and name.
        /// </summary>
        void SendEmail(string subject, string body, string to, string cc, string bcc, int[] attachmentsIds = null,
            string fromName = "");

        void SendEmailWithoutException(string subject, string body, string to, string fromName = "");

        void SendRestorePasswordEmail(Person person, string recoveryToken);

        void SendRestorePasswordErrorEmail(Person person, string errorMessage);

        void SendSsoNewUserEmail(Person newUser, List<Person> securityAdmins);
    }

    public interface IRazorPageGenerator
    {
        string GenerateRazorPageForEntity(string viewPageName, object model);
    }

    public interface ISendEmailHelper
    {
        string ConvertTextWithEntityTags(int entityId, EntityCode entityCode, string text, bool processSpecialTags = false);
    }

    public interface ISendEmailProvider
    {
        void SendEmail(SendEmailParameters parameters);
        void SendEmailWithoutException(SendEmailParameters parameters);
    }
}
