/*
 * Signs a user in from a single sign-on token that the recovery ticket manager validates into an
 * email address. Authenticate maps that email to a person, picks the department and authenticates
 * the person there. It then fills the session through the auth helper and consumes the token.
 * IsAuthorized accepts only sessions that are already signed in, and logout through this provider
 * is refused.
 */
using System;
using System.Collections.Generic;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Auth;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common.Web;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
namespace ralbeRio.Host.Security.Auth.Providers
{
    // The enclosing namespace ralbeRio.Host.Security.Auth would hide the ServiceStack request DTO of that name.
    using Auth = ServiceStack.ServiceInterface.Auth.Auth;

    public class SsoTokenAuthProvider : IAuthProvider
    {
        public string AuthRealm { get; set; }
        public string Provider { get; set; }
        public string CallbackUrl { get; set; }

        public SsoTokenAuthProvider()
        {
            Provider = "ssotoken";
        }

        public object Logout(IServiceBase service, Auth request)
        {
            throw new InvalidOperationException("Logout is not allowed via this provider");
        }

        public object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
        {
            var recoveryTicketManager = authService.TryResolve<IRecoveryTicketManager>();
            var personManager = authService.TryResolve<IPersonManager>();
            var membershipManager = authService.TryResolve<IMembershipManager>();
            var authHelper = authService.TryResolve<IAuthHelper>();

            var deptId = request.DeptId;

            string email;
            if (recoveryTicketManager != null && personManager != null && membershipManager != null &&
                recoveryTicketManager.ValidateToken(request.Token, out email))
            {
                var person = personManager.GetByEmail(email);

                // A request department of zero or less falls back to the person's primary
                // department; for example, DeptId 0 with PrimaryDeptId 7 authenticates against
                // department 7.
                if (deptId <= 0)
                {
                    deptId = person.PrimaryDeptId;
                }

                // This throws InvalidOperationException, not the Unauthorized error below.
                if (deptId <= 0) throw new InvalidOperationException("DeptId required");

                var currentUser = membershipManager.AuthenticateByUserIdAndDeptId(person.Id, deptId);

                if (currentUser != null)
                {
                    // No department is passed here, so the resolved department is kept separately
                    // as SsoDeptId.
                    session = authHelper.FillAuthSession(session, currentUser, null);
                    session.SsoDeptId = currentUser.DeptId;
                    OnAuthenticated(authService, session, null, null);

                    // The token is removed only after a successful sign-in, so a failed attempt
                    // leaves it in place.
                    recoveryTicketManager.Remove(request.Token);

                    return new AuthResponse() { UserName = session.UserAuthName, SessionId = session.Id };
                }
            }
            
            // Reached when a manager can't be resolved, the token fails validation or
            // authentication returns no user.
            throw HttpError.Unauthorized("Unable to log in using the Single Sign-On service. Please contact your system administrator.");
        }
        
        public bool IsAuthorized(string clientIpAddress, IAuthSession session, IOAuthTokens tokens, Auth request = null)
        {
            if (!string.IsNullOrWhiteSpace(session.UserAuthName) && session.IsAuthenticated)
                return true;

            return false;
        }

        private void OnAuthenticated(IServiceBase authService, IAuthSession session, IOAuthTokens tokens, Dictionary<string, string> authInfo)
        {
            var authHelper = authService.TryResolve<IAuthHelper>();
            authHelper.OnAuthenticated(authService, session, tokens, authInfo);
        }
    }
}
