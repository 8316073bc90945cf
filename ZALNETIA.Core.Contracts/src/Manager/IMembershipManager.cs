using System.Collections.Generic;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Handles sign-in, roles and password rules.
    /// </summary>
    public interface IMembershipManager
    {
        /// <summary>
        /// Gets User info based on given username and password. 
        /// </summary>
        /// <param name="email">Email</param>
        /// <param name="password">Password</param>
        /// <param name="deptId"></param>
        /// <param name="skipExpirationCheck"></param>
        /// <param name="skipCache"></param>
        /// <returns>User info</returns>
        UserInfo AuthenticateWithEmailAndPassword(string email, string password, int? deptId = null, bool skipExpirationCheck = false, bool skipCache = false);

        /// <summary>
        /// Gets User info based on given id and password. 
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="password">Password</param>
        /// <returns>User info</returns>
        UserInfo AuthenticateWithUserIdAndPassword(int userId, string password);


        /// <summary>
        /// Signs in through host details and a password instead of an email.
        /// </summary>
        UserInfo AuthenticateByHostDetails(int hostId, string password);

        /// <summary>
        /// Signs in by user and organization only, with no password check.
        /// </summary>
        UserInfo AuthenticateByUserIdAndDeptId(int userId, int deptId);


        /// <summary>
        /// Gets a list of user roles based on UserPrf permissions
        /// </summary>
        /// <param name="userId">UserId.</param> 
        /// <param name="projectId">ProjectIdD.</param> 
        /// <returns>A list of role name strings.</returns>
        string[] GetRoles(int userId, int projectId);

        /// <summary>
        /// Gets a list of user roles based on UserPrf permissions, or TESTHOST if user is SA, Audit or Structure member.
        /// </summary>
        /// <param name="userId">UserId.</param> 
        /// <param name="projectId">ProjectId.</param> 
        /// <returns>A list of role name strings.</returns>
        string[] GetRolesWithTestHost(int userId, int projectId);

        /// <summary>
        /// Sets last activity for user 
        /// </summary>
        /// <param name="userId">Userid</param>
        /// <param name="deptId">Organization Id</param>
        /// <param name="sessionId">Session Id</param>
        void UpdateLastUserActivity(int userId, int deptId, string sessionId);

        /// <summary>
        /// Gets User info for given User id
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>User info</returns>
        UserInfo GetUserInfo(int userId, bool skipCache = false);


        /// <summary>
        /// Gets User info for given email
        /// </summary>
        /// <param name="email">Email</param>
        /// <returns>User info</returns>
        UserInfo GetUserInfoByEmail(string email);

        /// <summary>
        /// Gets a list of allowed projects for user
        /// </summary>
        /// <param name="userId">User's id</param>
        /// <param name="deptId">Organization Id</param>
        /// <returns>ProjectInfo models</returns>
        IEnumerable<ProjectShortInfo> GetAllowedProjects(int userId, int? deptId = null);

        /// <summary>
        /// Sets new password
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="newPassword">new password (not encoded)</param>
        void SetNewPassword(int userId, string newPassword);

        /// <summary>
        /// True when the user must change the password before going on.
        /// </summary>
        bool PasswordChangeRequired(int userId);

        /// <summary>
        /// Get the number of days since the user's last password change
        /// </summary>
        /// <param name="userId">System id of user</param>
        /// <returns>Count of days since last change.  If the user has no verifiable password history, then return zero.</returns>
        int DaysSinceLastPasswordChange(int userId);

        /// <summary>
        /// If the organization specifies a maximum password age, determine the time since the last password change for this user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="deptId"></param>
        /// <returns>True if the maximum password age is exceeded for the provided organization, or no org was provided</returns>
        bool PasswordExpired(int userId, int deptId);

        /// <summary>
        /// Reduce the number of passwords retained as per organization configuration setting
        /// </summary>
        /// <param name="userId">system ID of the user</param>
        /// <param name="numberOfPasswords">number of passwords retained</param>
        void TrimPasswordHistory(int userId, int numberOfPasswords);

        /// <summary>
        /// Determine if the provided password has ever been used before
        /// </summary>
        /// <param name="userId">system ID of the user</param>
        /// <param name="password">password attempted to be used again to update the account</param>
        /// <returns>TRUE if the password is found in the username history</returns>
        bool IsPasswordInHistory(int userId, string password);
    }
}
