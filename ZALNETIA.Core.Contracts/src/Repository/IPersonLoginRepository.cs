/*
 * Adds per-user login calls: the last login per department, recording a login with session id,
 * timeout and auto-restore flag, logging out or invalidating a login with a loggedOutBy string,
 * and listing expired logins with limit defaulting to 100.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPersonLoginRepository : IDataRepository<PersonLogin, int>
    {
        List<PersonDeptLogin> GetPersonLastLoginByDepts(int userId);

        void SpAddPersonLogin(int userId, int deptId, string ipAddress, int nbrUsersLoggedIn, string sessionId, int sessionTimeout, bool autoRestore);

        void SpLogoutPersonLogin(int userId, int deptId, string ipAddress, string loggedOutBy);

        void SpLogIn(int userId);

        List<ExpiredPersonLogin> GetExpiredPersonLogins(int limit = 100);

        void InvalidatePersonLogin(int personLoginId, string loggedOutBy);
    }
}
