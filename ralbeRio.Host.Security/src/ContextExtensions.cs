/*
 * Copies a UserInfo's identity, project access, admin flag and time zone onto a request context,
 * so code reading the context later sees that user.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;

namespace ralbeRio.Host.Security
{
    public static class ContextExtensions
    {
        /// <summary>
        /// Overwrites all seven context fields without checks, so earlier values are replaced even
        /// by nulls or defaults from userInfo.
        /// </summary>
        public static void FillFromUserInfo(this ILorbevelRequestContext context,UserInfo userInfo)
        {
            context.UserId = userInfo.UserId;
            context.AllowedProjects = userInfo.AllowedProjects;
            context.AuthenticatedAs = userInfo.AuthenticatedAs;
            context.IsSecurityAdmin = userInfo.IsSecurityAdmin;
            context.UserEmail = userInfo.Email;
            context.UserName = userInfo.UserName;
            context.UserTimeZoneCode = userInfo.UserTimeZoneCode;
        }
    }
}
