/*
 * Authenticates HTTP Basic requests whose user name is an e-mail address, checking it and the
 * password with the membership manager resolved from the request. TryAuthenticate rejects a
 * missing header, or a context already holding a user id other than 0 or -1, and then validates
 * the address form. On success it copies the user into the context and sets date and time
 * settings. Failures and exceptions are logged and return false, and RequestAuthentication sends
 * the Basic challenge for the realm.
 */
using System;
using System.Net.Mail;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.ServiceHost;
using AlmeVia.Host.Security.BasicAuthenticator.Interfaces;

namespace AlmeVia.Host.Security.BasicAuthenticator
{
    public class HttpBasicAuthenticator : IRequestAuthenticator
    {
        public bool IsAuthenticated(IHttpRequest request, string realm)
        {
            // Same as TryAuthenticate, including filling the context on success.
            return TryAuthenticate(request, realm);
        }

        public bool TryAuthenticate(IHttpRequest request, string realm)
        {
            var context = GetContext(request);

            var auth = request.GetBasicAuthUserAndPassword();
            // A context user id of 0 or -1 is the only state that allows a new login; any other id
            // returns false.
            if (auth == null || (context.UserId != 0 && context.UserId != -1)) return false;

            var username = auth.Value.Key;
            try
            {
                // MailAddress throws on a malformed string, and the catch below turns that into
                // false.
                var mail = new MailAddress(username);
                // Parsing alone is not enough: a display-name form such as Name <address> parses,
                // but Address keeps only the bracketed part, which differs from the user name.
                if (mail.Address != username)
                    return false;
            }
            catch
            {
                return false;
            }

            var password = auth.Value.Value;

            var membershipManager = request.TryResolve<IMembershipManager>();

            UserInfo userInfo;

            try
            {
                userInfo = membershipManager.AuthenticateWithEmailAndPassword(username, password, null, false, false);
            }
            catch (UserLoginException ex)
            {
                // Login failures are logged at Warn with user name, URL and client address,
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

                // Exceptions mapping to status 500 or above are logged at Error, the rest at
                // Debug.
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
            // A null user from the manager also counts as a failed login.
            if (userInfo == null) return false;

            context.FillFromUserInfo(userInfo);
            var dateFormatted =
                request
                    .TryResolve<IDateTimeFormattedHelper>();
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
