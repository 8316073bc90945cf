/*
 * Authenticates a web hook request by an API key header. It checks that the key is present, is a
 * GUID, exists and has not expired, then authenticates the key's user and department. Finally it
 * fills the per-request context with user, department, date format and time offset data. Every key
 * failure throws AuthenticationException; only a failed user lookup returns false.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ILogger = ZALNETIA.Common.Contracts.ILogger;
using ILogManager = ZALNETIA.Common.Contracts.ILogManager;

namespace evsaRio.WebHooks
{
    public class ApiKeyAuthenticator
    {
        private const string Header = "x-api-key";

        private readonly ILogger _logger;
        public ApiKeyAuthenticator(ILogManager logManager)
        {
            _logger = logManager.GetLogger("ApiKeyAuth");
        }

        private ILorbevelRequestContext GetContext(IHttpRequest request)
        {
            return request.TryResolve<ILorbevelRequestContext>();
        }

        public bool TryAuthenticate(IHttpRequest request, string realm, object requestDto = null)
        {
            // An absent header yields null here and is reported as a missing key.
            var apiKeyGuid = request.Headers[Header];
            if (apiKeyGuid == null)
                throw new AuthenticationException("The API key is missing.");
            if (!Guid.TryParse(apiKeyGuid, out Guid key))
                throw new AuthenticationException($"Invalid API key format. API key: '{apiKeyGuid}'.");

            var apikeyManager = request.TryResolve<IApiKeyManager>();
            var apiKey = apikeyManager.GetByGuid(key);

            if (apiKey == null)
                throw new AuthenticationException("Invalid API key.");

            // Expiry is compared in UTC, and a key expiring exactly now counts as expired.
            if (apiKey.ExpirationDate.ToUniversalTime() <= DateTimeOffset.UtcNow)
                throw new AuthenticationException("The API key has expired.");


            var membershipManager = request.TryResolve<IMembershipManager>();
            var userInfo = membershipManager.AuthenticateByUserIdAndDeptId(apiKey.UserId, apiKey.DeptId);
            if (userInfo == null)
            {
                _logger.Error("Unable to authenticate by apikey, userInfo null");
                return false;
            }

            // The request context is resolved from the request and updated in place.
            var context = GetContext(request);
            context.FillFromUserInfo(userInfo);
            // DeptId comes from the key and is set after FillFromUserInfo, which does not set it.
            context.DeptId = apiKey.DeptId;

            var dtf = request.TryResolve<ZALNETIA.Core.Contracts.Manager.Helpers.IDateTimeFormattedHelper>();
            context.UserDateFormat = dtf.GetDateFormat();
            context.UserTimeZoneCodeOffset = dtf.GetTzCodeOffset(null);
            context.ServerTimeOffset = dtf.GetDatabaseServerTzOffset();
            return true;
        }
    }
}
