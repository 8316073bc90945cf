/*
 * Declares, without logic, the members that authentication code calls on one shared helper. The
 * per-user checks take the user's id and department id, and the session members work on
 * ServiceStack's IAuthSession.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Security;
using ServiceStack.Logging;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Log-in, session and licence checks shared by the auth providers (ralbeRio.Host.Security) and the
    /// log-in services; implemented by ralbeRio.Service.Common.AuthHelper (ralbeRio.Service).
    /// </summary>
    public interface IAuthHelper
    {
        TimeSpan SessionExpiry { get; }

        /// <summary>
        /// Callers that leave out the last three arguments pass false, 0 and false.
        /// </summary>
        bool Authenticate(IServiceBase authService, ILog logger, string userName, string password,
            int deptId, bool logoutOtherMachine = false, int securityAdminLogoutUserId = 0,
            bool autoRestore = false);

        void CheckLoginFromOtherMachine(string clientIpAddress, int userId, int deptId);

        void LogoutUser(int userId, string userName, int deptId);

        void UpdateSessionIpAddress(IAuthSession session, string newIpAddress);

        /// <summary>
        /// deptId may be left out, which passes null; the filled session is also handed back as the
        /// return value.
        /// </summary>
        IAuthSession FillAuthSession(IAuthSession session, UserInfo userInfo, int? deptId = null);

        void OnAuthenticated(IServiceBase authService, IAuthSession session, IOAuthTokens tokens, Dictionary<string, string> authInfo);

        void OnLogout(IServiceBase authService, Auth request);

        /// <summary>
        /// Takes isSecurityAdmin as well as the client address and ids that the other per-user
        /// checks use.
        /// </summary>
        void CheckLicenseNbrUsers(string clientIpAddress, int userId, int deptId, bool isSecurityAdmin);

        void CheckEnterpriseLicenseExpiration();

        void CheckSaasLicenseExpiration(int deptId);

        void CheckTrialExpiration(int deptId);

        void SendAuthNotification(string eventType, IAuthSession session);

        bool CheckForMachine(string remoteIp, string userName, int deptId, int userId);
    }
}
