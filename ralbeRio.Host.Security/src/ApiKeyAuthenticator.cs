/*
 * Authenticates an HTTP request by API key and, on success, fills the per-request
 * ILorbevelRequestContext with the key owner's user data, department and date/time settings. Only
 * TryAuthenticate does any work; the other two IRequestAuthenticator members throw
 * NotSupportedException. A missing, malformed, unknown or expired key raises
 * AuthenticationException, while a key whose user cannot be authenticated returns false.
 */
using System;
using Funq;
using ralbeRio.Host.Security.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Logging;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Host.Security
{
    public class ApiKeyAuthenticator : IRequestAuthenticator
    {
        private readonly ILog _logger;

        public ApiKeyAuthenticator(ILogFactory logFactory)
        {
            _logger = logFactory.GetLogger();
        }

        public bool IsAuthenticated(IHttpRequest request, string realm)
        {
            throw new NotSupportedException();
        }

        private ILorbevelRequestContext GetContext(IHttpRequest request)
        {
            return request.TryResolve<ILorbevelRequestContext>();
        }

        public bool TryAuthenticate(IHttpRequest request, string realm, object requestDto = null)
        {
            // The x-api-key header wins, and the request DTO's APIKey is consulted only when the
            // header is absent.
            var apiKeyString = request.Headers["x-api-key"];
            _logger.Debug($"API key from request header present: {apiKeyString != null}");

            if (apiKeyString == null)
            {
                apiKeyString = (requestDto as IAPIKeyDto)?.APIKey;
            }

            if (apiKeyString == null)
            {
                throw new AuthenticationException("The API key is missing.");
            }

            Guid apiKeyGuid;
            // Any text that Guid.TryParse rejects raises an exception here rather than returning
            // false.
            if (!Guid.TryParse(apiKeyString, out apiKeyGuid))
            {
                throw new AuthenticationException($"Invalid API key format. API key: '{apiKeyString}'.");
            }

            var apiKeyManager = request.TryResolve<IApiKeyManager>();

            var apiKey = apiKeyManager.GetByGuid(apiKeyGuid);
            if (apiKey == null)
            {
                throw new AuthenticationException("Invalid API key.");
            }

            // A key whose expiration instant equals the current UTC time already counts as
            // expired, because the test is <=.
            if (apiKey.ExpirationDate.ToUniversalTime() <= DateTimeOffset.UtcNow)
            {
                throw new AuthenticationException("The API key has expired.");
            }

            var membershipManager = request.TryResolve<IMembershipManager>();

            var user = membershipManager.AuthenticateByUserIdAndDeptId(apiKey.UserId, apiKey.DeptId);
            if (user == null)
            {
                _logger.Error("Unable to authenticate by apikey, userInfo null");
                // Unlike the key checks above, a failed user lookup returns false instead of
                // throwing.
                return false;
            }

            var context = GetContext(request);
            context.FillFromUserInfo(user);

            // Set after FillFromUserInfo so that the key's department overrides any department
            // that call may have written.
            context.DeptId = apiKey.DeptId;

            // The date format and time zone offsets come from the resolved helper, not from the
            // key or the user record.
            var dateTimeHelper = request.TryResolve<IDateTimeFormattedHelper>();
            context.UserDateFormat = dateTimeHelper.GetDateFormat();
            context.UserTimeZoneCodeOffset = dateTimeHelper.GetTzCodeOffset();
            context.ServerTimeOffset = dateTimeHelper.GetDatabaseServerTzOffset();

            return true;
        }

        public void RequestAuthentication(IHttpRequest request, IHttpResponse response, string realm)
        {
            throw new NotSupportedException();
        }
    }
}
