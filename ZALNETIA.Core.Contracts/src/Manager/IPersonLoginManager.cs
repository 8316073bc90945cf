/*
 * Defines the contract for login records: the current login, last logins per department, counts
 * and lists of signed-in users, and calls that record logins and logouts.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IPersonLoginManager : IManagerContract<PersonLogin, int>
    {
        PersonLogin CurrentPersonLogin { get; }
        List<PersonDeptLogin> GetPersonLastLoginByDepts(int userId);
        /// <summary>
        /// currentUserId defaults to 0 and currentIpAddress to null, so a caller can count a
        /// department's users by passing only deptId.
        /// </summary>
        int GetCountOfLoggedInUsers(int deptId, int currentUserId = 0, string currentIpAddress = null);
        void SpAddPersonLogin(int userId, int deptId, string ipAddress, int nbrUsersLoggedIn, string sessionId, int sessionTimeout, bool autoRestore);
        void SpLogoutPersonLogin(int userId, int deptId, string ipAddress, string loggedOutBy = null);
        void SpLogIn(int userId);
        List<PersonLogin> GetSignedInUsers(int deptId);
    }
}
