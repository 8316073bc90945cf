/*
 * Lets a request whose session is not authenticated in memory be re-authorized from a stored login
 * record keyed by the session id. IsAuthorized is the only working member; Authenticate and Logout
 * throw NotSupportedException. When an unexpired, active login exists and its user and department
 * still authenticate, IAuthHelper fills the session and the session is flagged as restored.
 */
using System;
using ralbeRio.Service.Contracts;
using ServiceStack.Common;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common.Security;
using ServiceStack.WebHost.Endpoints;

namespace ralbeRio.Host.Security.Auth.Providers
{
    // The enclosing namespace ralbeRio.Host.Security.Auth would hide the ServiceStack request DTO of that name.
    using Auth = ServiceStack.ServiceInterface.Auth.Auth;

    public class RestoreActiveSessionFromDbProvider : IAuthProvider
    {
        public string AuthRealm { get; set; }
        public string Provider { get; set; }
        public string CallbackUrl { get; set; }

        public RestoreActiveSessionFromDbProvider()
        {
            Provider = "RestoreActiveSessionFromDbProvider";
        }

        public object Logout(IServiceBase service, Auth request)
        {
            throw new NotSupportedException("Logout is not allowed via this provider");
        }

       

        public object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
        {
            throw new NotSupportedException("Authentication is not allowed via this provider");
        }

        public bool IsAuthorized(
            string clientIpAddress,
            IAuthSession session,
            IOAuthTokens tokens,
            Auth request = null)
        {
            if (string.IsNullOrWhiteSpace(session?.Id))
            {
                return false;
            }

            // A session that already has a user auth name and is authenticated is accepted without
            // any database lookup.
            if (StringExtensions.IsNullOrEmpty(session.UserAuthName) == false && session.IsAuthenticated)
            {
                return true;
            }

            //Do we have an user and dept id in the session? Return false if not.
            var personLoginMgr = EndpointHost.AppHost.TryResolve<IPersonLoginManager>();
            var authHelper = EndpointHost.AppHost.TryResolve<IAuthHelper>();
            // Only a login with no logout date, not locked out and carrying this session id
            // counts, and the first match is used. A missing manager yields null and so returns
            // false.
            var personLogin = personLoginMgr?.GetCollection(x => x.DateLogout == null && x.IsLockedOut == false && x.SessionId == session.Id)?.FirstOrDefault();
            if (personLogin == null || personLogin.UserId == null || personLogin.DeptId == null)
            {
                return false;
            }

            //has the session expired?
            var sessionExpireDate = personLogin.DateLogin + authHelper.SessionExpiry;
            if (sessionExpireDate < DateTime.Now)
            {
                return false;
            }
            var securityManager = EndpointHost.AppHost.TryResolve<IMembershipManager>();
            var userInfo = securityManager?.AuthenticateByUserIdAndDeptId(personLogin.UserId.Value, personLogin.DeptId.Value);
            if (userInfo == null) return false;

            var requestContext = EndpointHost.AppHost.TryResolve<ILorbevelRequestContext>();
            if (requestContext == null) return false;

            // The session returned by FillAuthSession is the one that gets flagged as restored.
            session = authHelper.FillAuthSession(session, userInfo, personLogin.DeptId);
            session.SessionRestored = true;

            return true;
        }
    }
}
