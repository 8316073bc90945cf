/*
 * Answers two login-info requests by resolving the app code, fetching login info for the given
 * email and password, and then running the trial and license check for the returned department
 * before replying. When the request has no app code, the global setting supplies it. A profiler
 * times each call; it is started before the lookup and finished in a finally block, so timing is
 * recorded even when the helper or the license check throws. The two handlers differ only in the
 * entity code passed to the helper and in the response type.
 */
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.LoginInfo;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;

namespace welvoDor.Service.Services
{
    /// <summary>
    /// Derives straight from the ServiceStack Service rather than SecureRequestServiceBase, so
    /// these handlers do not go through ExecuteRequest the way the lookup and metadata handlers do.
    /// </summary>
    public class LoginInfoService : ServiceStack.ServiceInterface.Service
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILoginInfoHelper _loginInfoHelper;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IBasicAuthenticator _basicAuthenticator;

        public LoginInfoService(IGlobalSettingsProvider globalSettingsProvider,
            ILoginInfoHelper loginInfoHelper,
            IPerfLogsManager perfLogsManager,
            IBasicAuthenticator basicAuthenticator)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _loginInfoHelper = loginInfoHelper;
            _perfLogsManager = perfLogsManager;
            _basicAuthenticator = basicAuthenticator;
        }

        public GetLoginInfoResponse Any(GetLoginInfo request)
        {
            var appCode = request.AppCode;
            var email = request.Email;
            var password = request.Password;

            // A null, empty or whitespace-only app code falls back to the configured one.
            if (string.IsNullOrWhiteSpace(appCode))
            {
                appCode = _globalSettingsProvider.AppCode;
            }

            // The profiler's authentication data carries only the app code, because no user has
            // been resolved before the lookup inside the try.
            var authenticationData = new AuthenticationData {AppCode = appCode};
            var profiler = new Profiler.Profiler("UserLogininfoService.GetLoginInfo", authenticationData, _perfLogsManager);
            profiler.Start();

            try
            {
                // An empty entity code is passed here; the by-entity handler below passes the
                // request's entity code instead.
                var loginInfo = _loginInfoHelper.GetLoginInfo(appCode, email, password, "");
                // The license check needs the department from the login info, so it can only run
                // after the lookup has returned.
                _basicAuthenticator.CheckTrialAndLicense(appCode, loginInfo.DeptId);

                return new GetLoginInfoResponse {Result = loginInfo};
            }
            finally
            {
                profiler.Finish();
            }
        }

        public GetLoginInfoByEntityResponse Any(GetLoginInfoByEntity request)
        {
            var appCode = request.AppCode;
            var email = request.Email;
            var password = request.Password;
            var entityCode = request.EntityCode;

            if (string.IsNullOrWhiteSpace(appCode))
            {
                appCode = _globalSettingsProvider.AppCode;
            }

            var authenticationData = new AuthenticationData {AppCode = appCode};
            var profiler = new Profiler.Profiler("UserLogininfoService.GetLoginInfoByEntity", authenticationData, _perfLogsManager);
            profiler.Start();

            try
            {
                var loginInfo = _loginInfoHelper.GetLoginInfo(appCode, email, password, entityCode);
                _basicAuthenticator.CheckTrialAndLicense(appCode, loginInfo.DeptId);
                return new GetLoginInfoByEntityResponse {Result = loginInfo};
            }
            finally
            {
                profiler.Finish();
            }
        }
    }
}
