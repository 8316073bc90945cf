/*
 * A ServiceStack auth provider named "apikey" that ties a Zalnetia session to one API key.
 * Authenticate discards a session holding a different key and validates the key through
 * TryAuthenticate. TryAuthenticate loads the key, checks its expiry and user, fills the request
 * context and marks the session authenticated. Authenticate then stores the key on the session and
 * saves it for one day. IsAuthorized later requires a Zalnetia session to carry a non-empty key
 * that matches any key in the request.
 */
using System;
using System.Collections.Generic;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Common.Web;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;

namespace ralbeRio.Host.Security.Auth.Providers
{
    // The enclosing namespace ralbeRio.Host.Security.Auth would hide the ServiceStack request DTO of that name.
    using Auth = ServiceStack.ServiceInterface.Auth.Auth;

    public class ApiKeyAuthProvider : IAuthProvider
    {
        private static string Name = "apikey";
        /// <summary>
        /// Evaluates to "/auth/apikey" and becomes AuthRealm in the constructor.
        /// </summary>
        private static readonly string Realm = $"/auth/{Name}";

        public string AuthRealm { get; set; }
        public string Provider { get; set; }
        public string CallbackUrl { get; set; }

        /// <summary>
        /// Passed to SaveSession in OnAuthenticated, so sessions saved by this provider last one
        /// day.
        /// </summary>
        private TimeSpan? SessionExpiry { get; set; }

        public ApiKeyAuthProvider()
        {
            Provider = Name;
            AuthRealm = Realm;
            SessionExpiry = TimeSpan.FromDays(1);
        }

        /// <summary>
        /// Returns false for an empty key or for any session that is not a ZalnetiaAuthSession, so
        /// a fresh session with no stored key never matches.
        /// </summary>
        private static bool ApiKeyMatchesSession(IAuthSession session, Guid apiKey)
        {
            if (apiKey == Guid.Empty)
            {
                return false;
            }

            var zalnetiaSession = session as ZalnetiaAuthSession;

            if (!(session is ZalnetiaAuthSession))
            {
                return false;
            }

            return zalnetiaSession.ApiKey == apiKey;
        }

        public object Logout(IServiceBase authService, Auth request)
        {
            var session = authService.GetSession();

            // Takes the first non-null of the request's Continue value, the session's referrer,
            // the Referer header, then CallbackUrl.
            var referrerUrl = request?.Continue
                           ?? session.ReferrerUrl
                           ?? authService.RequestContext.GetHeader("Referer")
                           ?? CallbackUrl;

            session.OnLogout(authService);

            authService.RemoveSession();

            if (authService.RequestContext.ResponseContentType == MimeTypes.Html && !string.IsNullOrEmpty(referrerUrl))
            {
                // Only HTML requests with a known referrer are redirected, with the hash parameter
                // s set to -1. All others get an empty AuthResponse.
                return authService.Redirect(referrerUrl.AddHashParam("s", "-1"));
            }

            return new AuthResponse();
        }

       

        public object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
        {
            // A session bound to another key, or to none, is removed and replaced by a new one
            // before the key is checked.
            if (!ApiKeyMatchesSession(session, request.ApiKey))
            {
                authService.RemoveSession();
                session = authService.GetSession(false);
            }

            if (TryAuthenticate(authService, request.ApiKey))
            {
                var zalnetiaSession = session as ZalnetiaAuthSession;
                // Only a Zalnetia session that has no key yet takes the request's key; a session
                // that already matched keeps its own.
                if (zalnetiaSession?.ApiKey == Guid.Empty)
                {
                    zalnetiaSession.ApiKey = request.ApiKey;
                }

                // Saves the session with the one-day expiry before the session's own
                // OnAuthenticated hook runs.
                OnAuthenticated(authService, session, null, null);

                return new AuthResponse { SessionId = session.Id };
            }

            throw HttpError.Unauthorized("Invalid API key");
        }

        public bool IsAuthorized(
            string clientIpAddress,
            IAuthSession session,
            IOAuthTokens tokens,
            Auth request = null)
        {
            // When a request is present, a non-Zalnetia session fails here because
            // ApiKeyMatchesSession rejects it. When the request is null, such a session is
            // authorized.
            if (request != null && !ApiKeyMatchesSession(session, request.ApiKey))
            {
                return false;
            }

            var zalnetiaSession = session as ZalnetiaAuthSession;
            if (zalnetiaSession?.ApiKey == Guid.Empty)
            {
                return false;
            }

            // Non-Zalnetia sessions are authorized. Zalnetia sessions are authorized only with a
            // non-empty key.
            return zalnetiaSession == null || Guid.Empty != zalnetiaSession.ApiKey;
        }

        public virtual bool TryAuthenticate(IServiceBase authService, Guid requestApiKey)
        {
            //Login so setup the session with their userInfo and deptId.
            var apiManager = authService.TryResolve<IApiKeyManager>();
            // Returns false rather than throwing for unknown or expired keys, which leaves the 401
            // to Authenticate.
            var apiKey = apiManager.GetByGuid(requestApiKey);
            if (apiKey == null)
            {
                return false;
            }

            if (apiKey.ExpirationDate.ToUniversalTime() <= DateTimeOffset.UtcNow)
            {
                return false;
            }

            var membershipManager = authService.TryResolve<IMembershipManager>();

            var user = membershipManager.AuthenticateByUserIdAndDeptId(apiKey.UserId, apiKey.DeptId);
            if (user == null)
            {
                return false;
            }

            var context = authService.TryResolve<ILorbevelRequestContext>();
            context.FillFromUserInfo(user);

            context.DeptId = apiKey.DeptId;

            var dateTimeHelper = authService.TryResolve<IDateTimeFormattedHelper>();
            context.UserDateFormat = dateTimeHelper.GetDateFormat();
            context.UserTimeZoneCodeOffset = dateTimeHelper.GetTzCodeOffset();
            context.ServerTimeOffset = dateTimeHelper.GetDatabaseServerTzOffset();

            var session = authService.GetSession();
            ((ZalnetiaAuthSession)session).RequestContext = context;
            session.IsAuthenticated = true;

            return true;
        }

        public virtual void OnAuthenticated(
           IServiceBase authService,
           IAuthSession session,
           IOAuthTokens tokens,
           Dictionary<string, string> authInfo)
        {
            authService.SaveSession(session, SessionExpiry);
            session.OnAuthenticated(authService, session, tokens, authInfo);
        }
    }
}
