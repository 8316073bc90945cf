/*
 * Copies the identity fields of an authenticated user onto the request context, overwriting these
 * eight properties. Department and date or time settings are left for the caller to set.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;

namespace evsaRio.WebHooks
{
    public static class ContextExtensions
    {
        public static void FillFromUserInfo(this ILorbevelRequestContext context, UserInfo userInfo)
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
