/*
 * Signs a user in for a ServiceStack auth provider. The user name must be a bare email address,
 * which the membership manager checks together with the password. On success, the per-request
 * context is filled from the user's data and attached to the current session, and the session is
 * marked authenticated. Rejected credentials and malformed names return false; any other failure
 * is logged according to its status code and rethrown.
 */
using System;
using System.Net.Mail;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using ZALNETIA.Common.Auth;


namespace ralbeRio.Host.Security.Auth
{
    static class AuthHelper
    {
        /// <summary>
        /// Authenticate user using username and password provided.
        /// Populate user data and request context.
        /// Register user session.
        /// </summary>
        /// <param name="authProvider">AuthProvider object</param>
        /// <param name="authService">Service used to authenticate</param>
        /// <param name="userName">user to login</param>
        /// <param name="password">Secret password</param>
        /// <param name="deptId">department id to login with (if not provided we use default for user)</param>
        /// <param name="logger">logger</param>
        internal static bool Authenticate(this AuthProvider authProvider, IServiceBase authService, string userName, string password, int? deptId, ILog logger)
        {
            string email = userName;
            try
            {
                if (new MailAddress(email).Address != email)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            var contextManager = authService.TryResolve<IMembershipManager>();
            ZALNETIA.Common.Security.UserInfo userInfo;
            try
            {
                userInfo = contextManager.AuthenticateWithEmailAndPassword(email, password);
            }
            catch (UserLoginException ex)
            {
                // A login exception counts as failed credentials: it is logged as a warning and
                // turned into false rather than rethrown.
                logger.Warn(
                    string.Format("Request {2} from {3}\nMessage: {0}\nAuth: {1}"
                        , ex.Message
                        , authProvider.Provider
                        , authService.RequestContext.AbsoluteUri
                        , authService.RequestContext.IpAddress)
                    , ex);
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions mapping to status 500 or above are logged as errors, and lower ones
                // only at debug level. Either way the exception is rethrown to the caller.
                if (ex.ToStatusCode() >= 500)
                {
                    logger.Error(
                        string.Format("Request {2} from {3}\nMessage: {0}\nStackTrace: {1}"
                            , ex.Message
                            , ex.StackTrace
                            , authService.RequestContext.AbsoluteUri
                            , authService.RequestContext.IpAddress)
                        , ex);
                }
                else
                {
                    logger.Debug(
                        string.Format("Request {2} from {3}\nMessage: {0}\nStackTrace: {1}"
                            , ex.Message
                            , ex.StackTrace
                            , authService.RequestContext.AbsoluteUri
                            , authService.RequestContext.IpAddress)
                        , ex);
                }

                throw;
            }
            // A null user info returned without an exception is also a failed login.
            if (userInfo == null)
            {
                return false;
            }

            var requestContext = authService.TryResolve<ILorbevelRequestContext>();
            requestContext.FillFromUserInfo(userInfo);
            // A given department overrides the user's default: deptId 7 replaces userInfo.DeptId
            // 3, while a null deptId keeps 3.
            requestContext.DeptId = deptId ?? userInfo.DeptId;
            var dateTimeFormattedHelper = authService.TryResolve<IDateTimeFormattedHelper>();
            requestContext.UserDateFormat = dateTimeFormattedHelper.GetDateFormat();
            requestContext.UserTimeZoneCodeOffset = dateTimeFormattedHelper.GetTzCodeOffset();

            // The session is fetched without forcing a reload. The explicit cast throws if the
            // session is not a QacAuthSession.
            var session = authService.GetSession(false);
            ((QacAuthSession)session).RequestContext = requestContext;
            session.IsAuthenticated = true;
            session.Email = email;
            return true;
        }
    }
}
