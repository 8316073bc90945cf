using System.Threading;

namespace ZALNETIA.Common.Security
{
	/// <summary> User information. </summary>
	public class UserInfo
	{
		/// <summary>
		/// Null when the current principal's identity is not a PersonIdentity.
		/// </summary>
		public static UserInfo Current => (Thread.CurrentPrincipal.Identity as PersonIdentity)?.UserInfo;

		/// <summary>
		/// Only userId, email, allowedProjects, isSecurityAdmin and deptId are required;
		/// authenticatedAs defaults to "user".
		/// </summary>
		public UserInfo(int userId,
			string email,
			ProjectShortInfo[] allowedProjects,
			bool isSecurityAdmin,
			int deptId,
			string username = null,
			string authenticatedAs = "user",
			string userTimeZoneCode = null,
			string firstname = null,
			string lastname = null,
			string middlename = null)
		{
			UserId = userId;
			Email = email;
			AllowedProjects = allowedProjects;
			IsSecurityAdmin = isSecurityAdmin;
			// Falls back to email, so UserName is set whenever email is.
			UserName = username ?? email;
			// Name parts are never null. For first "Ann", no middle name and last "Lee",
			// UserFullName is "Ann Lee". Trim drops the stray space when the first or last name is
			// empty.
			UserFirstName = firstname ?? string.Empty;
			UserLastName = lastname ?? string.Empty;
			UserMiddleName = middlename ?? string.Empty;
			AuthenticatedAs = authenticatedAs;
			UserTimeZoneCode = userTimeZoneCode;
			DeptId = deptId;
		}

		/// <summary> User name. </summary>
		public string UserName { get; private set; }

		/// <summary> User first name. </summary>
		public string UserFirstName { get; private set; }

		/// <summary> User last name. </summary>
		public string UserLastName { get; private set; }

		/// <summary> User middle name. </summary>
		public string UserMiddleName { get; private set; }

		/// <summary> Full user name. </summary>
		public string UserFullName => $"{UserFirstName}{(string.IsNullOrWhiteSpace(UserMiddleName) ? string.Empty : " " + UserMiddleName)} {UserLastName}".Trim();

		/// <summary> User id. </summary>
		public int UserId { get; private set; }

		/// <summary> Projects user has been allowed to access along with their security roles. </summary>
		public ProjectShortInfo[] AllowedProjects { get; private set; }

		/// <summary> User email. </summary>
		public string Email { get; private set; }

		/// <summary> Is the user a security admin. </summary>
		public bool IsSecurityAdmin { get; private set; }

		/// <summary> How was the user authenticated. </summary>
		public string AuthenticatedAs { get; set; }

		/// <summary> User time zone code. </summary>
		public string UserTimeZoneCode { get;  private set; }

		/// <summary> Dept id of authenticated user. </summary>
		public int DeptId { get; private set; }
	}
}
