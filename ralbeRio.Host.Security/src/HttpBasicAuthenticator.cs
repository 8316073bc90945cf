/*
 * Authenticates a request from its HTTP Basic header, accepting only user names that are plain
 * email addresses. On success it fills the request context with the user's data and date/time
 * settings. IsAuthenticated simply runs TryAuthenticate, and RequestAuthentication answers with an
 * auth-required response for the realm.
 */
using System;
using System.Linq;
using System.Net.Mail;
using ralbeRio.Host.Security.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Common.Web;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Auth;

namespace ralbeRio.Host.Security
{
    public class HttpBasicAuthenticator : IRequestAuthenticator
    {
        public bool IsAuthenticated(IHttpRequest request, string realm)
        {
            return TryAuthenticate(request, realm);
        }

        private ILorbevelRequestContext GetContext(IHttpRequest request) => request.TryResolve<ILorbevelRequestContext>();

        public bool TryAuthenticate(IHttpRequest request, string realm, object requestDto = null)
        {
            var context = GetContext(request);

            //Start with Http Basic Auth
            var authInfo = request.GetBasicAuthUserAndPassword();
            // Also returns false when the context already holds a user id other than 0 or -1 (for
            // example 42), so an identity already set for the request is not replaced.
            if (authInfo == null || context.UserId != 0 && context.UserId != -1) return false;

            var userName = authInfo.Value.Key;

            // https://stackoverflow.com/questions/32291173/how-to-determine-if-string-is-valid-email-address
            try
            {
                var email = new MailAddress(userName);
                // MailAddress also parses a display name followed by an angle-bracketed address,
                // and its Address then differs from the input, so only a bare address passes. A
                // parse failure is caught below and also returns false.
                if (email.Address != userName)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            var password = authInfo.Value.Value;
            var security = request.TryResolve<IMembershipManager>();
            UserInfo userinfo = null;
            try
            {
                userinfo = security.AuthenticateWithEmailAndPassword(userName, password);
            }
            catch (UserLoginException e)
            {
                // Login failures are logged as warnings and become false rather than an exception.
                request.TryResolve<ILog>().Warn(string.Format("Request {2} from {3}\nMessage: {0}\nAuth: {1}", e.Message, userName, request.RawUrl, request.UserHostAddress), e);
                return false;
            }
            catch (Exception e)
            {
                var log = request.TryResolve<ILog>();

                // Other failures are logged at Error level when they map to a 5xx status and at
                // Debug level otherwise, then rethrown to the caller.
                if (e.ToStatusCode() >= 500)
                {
                    log.Error(string.Format("Request {2} from {3}\nMessage: {0}\nStackTrace: {1}", e.Message, e.StackTrace, request.RawUrl, request.UserHostAddress), e);
                }
                else
                {
                    log.Debug(string.Format("Request {2} from {3}\nMessage: {0}\nStackTrace: {1}", e.Message, e.StackTrace, request.RawUrl, request.UserHostAddress), e);
                }

                throw;
            }

            if (userinfo == null)
            {
                return false;
            }

            context.FillFromUserInfo(userinfo);

            // Unlike the API key path, no department is set beyond what FillFromUserInfo provides.
            var dateTimeHelper = request.TryResolve<IDateTimeFormattedHelper>();
            context.UserDateFormat = dateTimeHelper.GetDateFormat();
            context.UserTimeZoneCodeOffset = dateTimeHelper.GetTzCodeOffset();
            context.ServerTimeOffset = dateTimeHelper.GetDatabaseServerTzOffset();

            return true;
        }

        public void RequestAuthentication(IHttpRequest request, IHttpResponse response, string realm)
        {
            response.ReturnAuthRequired(realm);
        }
    }
}
