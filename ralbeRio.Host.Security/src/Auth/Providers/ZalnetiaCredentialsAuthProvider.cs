/*
 * A credentials (user name and password) provider that validates the Auth request, resets a
 * session belonging to another login, and hands password checking, post-login work and logout to
 * IAuthHelper. Authenticate runs TryAuthenticate, records the user name on the session and calls
 * OnAuthenticated, which replaces the base behaviour with IAuthHelper.OnAuthenticated.
 * IsAuthorized adds side effects on top of the base check: a security admin can log out another
 * user, and the session's stored IP address is refreshed.
 */
using System;
using System.Collections.Generic;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Auth;
using ServiceStack.Common.Web;
using ServiceStack.FluentValidation;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints;

namespace ralbeRio.Host.Security.Auth.Providers
{
    // The enclosing namespace ralbeRio.Host.Security.Auth would hide the ServiceStack request DTO of that name.
    using Auth = ServiceStack.ServiceInterface.Auth.Auth;

    public class ZalnetiaCredentialsAuthProvider : CredentialsAuthProvider
    {
        public ZalnetiaCredentialsAuthProvider()
        {
            Provider = "credentials";
        }

        public override object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
        {
            // Throws a validation exception for a request that fails CredentialsAuthValidator,
            // before any session is touched.
            new CredentialsAuthValidator().ValidateAndThrow(request);

            // LoginMatchesSession is inherited from CredentialsAuthProvider; a session for a
            // different user name is dropped and a new one is fetched.
            if (!LoginMatchesSession(session, request.UserName))
            {
                authService.RemoveSession();
                session = authService.GetSession(false);
            }

            if (TryAuthenticate(authService, request))
            {
                //UserAuthenticated for other Auth repos
                if (session.UserAuthName == null)
                {
                    session.UserAuthName = request.UserName;
                }

                OnAuthenticated(authService, session, null, null);
                // The request's Continue value is echoed back as the referrer URL.
                return new AuthResponse
                {
                    UserName = request.UserName,
                    SessionId = session.Id,
                    ReferrerUrl = request.Continue,
                };
            }

            // The [InvalidCredentials] prefix is part of the message text returned with the 401.
            throw HttpError.Unauthorized("[InvalidCredentials]An invalid password or email address was specified.");
        }

        /// <summary>
        /// If Authorized check for additional conditions.
        /// 1) Did the user request a logout of another user and is he a security admin.
        /// 2) If his session's ip address doesn't match the current request's ip address we update it.
        /// </summary>
        public override bool IsAuthorized(
            string clientIpAddress,
            IAuthSession session,
            IOAuthTokens tokens,
            Auth request = null)
        {
            var isAuthenticated = base.IsAuthorized(clientIpAddress, session, tokens, request);
            if (isAuthenticated)
            {
                var zalnetiaSession = session as ZalnetiaAuthSession;
                if (zalnetiaSession != null)
                {
                    // A null SecurityAdminLogoutUserId compares false here. The logout step
                    // therefore needs a positive id, a stored request context and a security-admin
                    // user.
                    if (request?.SecurityAdminLogoutUserId > 0)
                    {
                        var requestContext = zalnetiaSession.RequestContext;
                        if (requestContext != null)
                        {
                            if (requestContext.IsSecurityAdmin)
                            {
                                var authHelper = EndpointHost.AppHost.TryResolve<IAuthHelper>();
                                authHelper.LogoutUser(request.SecurityAdminLogoutUserId, requestContext.UserName, requestContext.DeptId);
                            }
                        }
                    }

                    // The addresses are compared case-insensitively. A null stored address differs
                    // from any non-null client address and triggers an update.
                    if (!string.Equals(clientIpAddress, zalnetiaSession.IpAddress, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var authHelper = EndpointHost.AppHost.TryResolve<IAuthHelper>();
                        authHelper.UpdateSessionIpAddress(session, clientIpAddress);
                    }
                }
            }

            // The side effects above never change the result, which is exactly what the base check
            // returned.
            return isAuthenticated;
        }

        private bool TryAuthenticate(IServiceBase authService, Auth request)
        {
            var authHelper = authService.TryResolve<IAuthHelper>();

            // Forwards every login field to IAuthHelper, sending a null RememberMe as false.
            return (authHelper.Authenticate(
                authService,
                Log,
                request.UserName,
                request.Password,
                request.DeptId,
                request.LogoutAnotherMachine,
                request.SecurityAdminLogoutUserId,
                request.RememberMe ?? false));
        }

        public override void OnAuthenticated(
            IServiceBase authService,
            IAuthSession session,
            IOAuthTokens tokens,
            Dictionary<string, string> authInfo)
        {
            var authHelper = authService.TryResolve<IAuthHelper>();
            // The base implementation is not called; all post-login handling is left to
            // IAuthHelper.
            authHelper.OnAuthenticated(authService, session, tokens, authInfo);
        }

        public override object Logout(
            IServiceBase authService,
            Auth request)
        {
            var authHelper = authService.TryResolve<IAuthHelper>();
            // IAuthHelper's logout handling runs first, then the base Logout runs and its result
            // is returned.
            authHelper.OnLogout(authService, request);

            return base.Logout(authService, request);
        }
    }
}
