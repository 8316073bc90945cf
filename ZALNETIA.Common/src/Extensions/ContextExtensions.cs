/*
 * Extensions on the request context. One copies the user fields of a UserInfo onto it, and the
 * other picks which id groups custom fields for the context's current entity code.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Common.Extensions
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
			// UserFullName is a computed property on UserInfo, so this copies the trimmed join of
			// first, middle and last name.
			context.UserFullName = userInfo.UserFullName;
			context.UserTimeZoneCode = userInfo.UserTimeZoneCode;
		}

		public static int GetCustomFieldGroupId(this ILorbevelRequestContext context)
		{
			// Test hosts, projects and persons group custom fields by department, so they return
			// DeptId. Every other entity code, Unknown included, returns ProjId.
			switch (context.EntityCode)
			{
				case EntityCode.TestHosts:
				case EntityCode.Projects:
				case EntityCode.Persons:
					return context.DeptId;
				default:
					return context.ProjId;
			}
		}
	}
}
