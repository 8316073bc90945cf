/*
 * Copies identity, project access, admin flag, contact and time zone fields from a UserInfo onto a
 * request context. Both authenticators call it after a successful login, before they set date
 * formats.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;

namespace AlmeVia.Host.Security
{
    public static class ContextExtensions
    {
        public static void FillFromUserInfo(this ILorbevelRequestContext context,UserInfo userInfo)
        {
            context.UserId = userInfo.UserId;
            context.AllowedProjects = userInfo.AllowedProjects;
            context.AuthenticatedAs = userInfo.AuthenticatedAs;
            context.IsSecurityAdmin = userInfo.IsSecurityAdmin;

            context.UserEmail = userInfo.Email;
            context.UserName = userInfo.UserName;
            context.UserFullName = userInfo.UserFullName;
            context.UserTimeZoneCode = userInfo.UserTimeZoneCode;
        }
    }
}
