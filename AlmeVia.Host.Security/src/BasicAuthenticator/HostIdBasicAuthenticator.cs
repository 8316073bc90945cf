/*
 * Authenticates HTTP Basic requests whose user name is an integer host id, checking it and the
 * password with the membership manager resolved from the request. TryAuthenticate reads the header
 * and rejects requests whose context already holds a user id other than 0 or -1. On success it
 * copies the user into that context and adds date and time settings. Failures and exceptions are
 * logged and return false, and RequestAuthentication sends the challenge.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.ServiceHost;
using AlmeVia.Host.Security.BasicAuthenticator.Interfaces;

namespace AlmeVia.Host.Security.BasicAuthenticator
{
    public class HostIdBasicAuthenticator : IRequestAuthenticator
    {
        public bool IsAuthenticated(IHttpRequest request, string realm)
        {
            // Delegates to TryAuthenticate, so a check also fills the request context when it
            // succeeds.
            return TryAuthenticate(request, realm);
        }

        public bool TryAuthenticate(IHttpRequest request, string realm)
        {
            var context = GetContext(request);

            var auth = request.GetBasicAuthUserAndPassword();
            // A request without Basic credentials returns false before any membership lookup.
            if (auth == null) return false;

            var username = auth.Value.Key;
            int resullt;
            // The user name must parse as an int: "42" continues with resullt 42, while "abc", or
            // a context already holding user id 7, returns false.
            if ((context.UserId != 0 && context.UserId != -1) ||
                !int.TryParse(username, out resullt)) return false;

            var password = auth.Value.Value;

            var membershipManager = request.TryResolve<IMembershipManager>();

            UserInfo userInfo;

            try
            {
                userInfo = membershipManager.AuthenticateByHostDetails(resullt, password);
            }
            catch (UserLoginException ex)
            {
                // Login failures are logged at Warn with the user name, URL and client address,
                // without the stack trace.
                request.TryResolve<ServiceStack.Logging.ILog>()
                    .Warn(
                        string.Format(
                            "Request {2} from {3}\nMessage: {0}\nAuth: {1}", ex.Message,
                            username, request.RawUrl,
                            request.UserHostAddress), ex);
                return false;
            }
            catch (Exception ex)
            {
                var log = request.TryResolve<ServiceStack.Logging.ILog>();

                // Other exceptions are logged at Error when they map to status 500 or above,
                // otherwise at Debug.
                if (ex.ToStatusCode() >= 500)
                    log.Error(
                        string.Format("Request {2} from {3}\nMessage: {0}\nStackTrace: {1}", ex.Message, ex.StackTrace,
                            request.RawUrl, request.UserHostAddress),
                        ex);
                else
                    log.Debug(
                        string.Format("Request {2} from {3}\nMessage: {0}\nStackTrace: {1}", ex.Message, ex.StackTrace,
                            request.RawUrl, request.UserHostAddress),
                        ex);

                return false;
            }
            if (userInfo == null) return false;

            context.FillFromUserInfo(userInfo);
            var dateFormatted =
                request
                    .TryResolve<IDateTimeFormattedHelper>();
            // These values are set only after FillFromUserInfo has put the user's fields into the
            // context.
            context.UserDateFormat = dateFormatted.GetDateFormat();
            context.UserTimeZoneCodeOffset = dateFormatted.GetTzCodeOffset(null);
            context.ServerTimeOffset = dateFormatted.GetDatabaseServerTzOffset();
            return true;
        }

        public void RequestAuthentication(IHttpRequest request, IHttpResponse response,
            string realm)
        {
            response.ReturnAuthRequired(realm);
        }

        private ILorbevelRequestContext GetContext(IHttpRequest request)
        {
            return request.TryResolve<ILorbevelRequestContext>();
        }
    }
}
