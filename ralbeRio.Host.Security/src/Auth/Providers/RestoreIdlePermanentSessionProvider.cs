/*
 * Restores a session whose user was logged out for idling, without new credentials, when
 * authorization is checked for it. IsAuthorized finds the newest login record for the session id
 * and requires that it ended by idle timeout from the same client address with restore allowed. It
 * then re-runs password and licence checks, refills the session, writes a new login record and
 * sends a login notification.
 */
using System;
using System.Linq;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints;
namespace ralbeRio.Host.Security.Auth.Providers
{
    // The enclosing namespace ralbeRio.Host.Security.Auth would hide the ServiceStack request DTO of that name.
    using Auth = ServiceStack.ServiceInterface.Auth.Auth;

    public class RestoreIdlePermanentSessionProvider : IAuthProvider
    {
        public string AuthRealm { get; set; }
        public string Provider { get; set; }
        public string CallbackUrl { get; set; }
      
        public RestoreIdlePermanentSessionProvider()
        {
            Provider = "RestoreIdlePermanentSessionProvider";
        }

        public object Logout(IServiceBase service, Auth request)
        {
            throw new NotSupportedException("Logout is not allowed via this provider");
        }

        public object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
        {
            throw new NotSupportedException("Authentication is not allowed via this provider");
        }

        public bool IsAuthorized(string clientIpAddress, IAuthSession session, IOAuthTokens tokens, Auth request = null)
        {
            // Without an id the session can't be matched to any login record.
            if (string.IsNullOrWhiteSpace(session?.Id))
                return false;

            if (!session.UserAuthName.IsNullOrEmpty() && session.IsAuthenticated)
                return true;

            var authHelper = EndpointHost.AppHost.TryResolve<IAuthHelper>();

            var personLoginManager = EndpointHost.AppHost.TryResolve<IPersonLoginManager>();
            // Sorting by DateLogin descending with a limit of one picks only the most recent
            // record for this session id.
            var personLogin = personLoginManager?.GetCollection(x => x.SessionId == session.Id, new PagingParams { Limit = 1},
              new[]
                    {
                        new SortingParams<PersonLogin>
                        {
                            Key = x => x.DateLogin,
                            Ascending = false
                        }
                    })?.FirstOrDefault();

            // Both ids are needed to reauthenticate, so a missing record, user or department ends
            // the restore.
            if (personLogin?.UserId == null || personLogin.DeptId == null)
            {
                return false;
            }

            if (!personLogin.DateLogout.HasValue || !personLogin.AutoRestore || !string.Equals(personLogin.LoggedOutBy, "SessionIdleTimeout", StringComparison.CurrentCultureIgnoreCase) || !string.Equals(personLogin.Machine,clientIpAddress,StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            var membershipManager = EndpointHost.AppHost.TryResolve<IMembershipManager>();

            var userId = personLogin.UserId.Value;
            var deptId = personLogin.DeptId.Value;

            // Users whose password has expired or must be changed are not restored.
            if (membershipManager.PasswordExpired(userId, deptId) || membershipManager.PasswordChangeRequired(userId))
            {
                return false;
            }

            var currentUser = membershipManager?.AuthenticateByUserIdAndDeptId(personLogin.UserId.Value, personLogin.DeptId.Value);

            if (currentUser == null)
                return false;

            // Each check reports failure by throwing, and any exception becomes a refusal before
            // the session or login table is changed.
            try
            {
                authHelper.CheckEnterpriseLicenseExpiration();
                authHelper.CheckSaasLicenseExpiration(currentUser.DeptId);
                authHelper.CheckTrialExpiration(currentUser.DeptId);
                authHelper.CheckLoginFromOtherMachine(clientIpAddress, currentUser.UserId, currentUser.DeptId);
                authHelper.CheckLicenseNbrUsers(clientIpAddress, currentUser.UserId, currentUser.DeptId, currentUser.IsSecurityAdmin);
            }
            catch (Exception)
            {
                return false;
            }
           
            // The cast requires FillAuthSession to return a ZalnetiaAuthSession; SessionRestored
            // is also stored with the new login row.
            session = authHelper.FillAuthSession(session, currentUser, currentUser.DeptId);
            ((ZalnetiaAuthSession)session).AutoRestore = true;
            session.SessionRestored = true;

            var preferenceMgr = EndpointHost.AppHost.TryResolve<IPreferenceManager>();
            // The user count is taken before the new row is added, and both it and the timeout
            // preference are saved with that row.
            var countOfLoggedInUsers = personLoginManager.GetCountOfLoggedInUsers(currentUser.DeptId, currentUser.UserId, clientIpAddress);
            var cAuthSessionTimeout = preferenceMgr.GetAuthSessionTimeout(currentUser.DeptId);
           
            //Add to PersonLogin table.
            personLoginManager.SpAddPersonLogin(currentUser.UserId, currentUser.DeptId, clientIpAddress, countOfLoggedInUsers, session.Id, cAuthSessionTimeout, session.SessionRestored);
            personLoginManager.SpLogIn(currentUser.UserId);
            authHelper.SendAuthNotification("LogIn", session);
            return true;
        }
    }
}
