/*
 * Returns the API key for the authenticated user in a given department, once the base class has
 * checked that a user id is present and set up roles.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO;

namespace evsaRio.WebHooks
{
    public class GetApiKeyService : SecureRequestServiceBase
    {
        private readonly IApiKeyManager _apiKeyManager;
        private readonly ILorbevelRequestContext _requestContext;

        public GetApiKeyService(ISecurityByRequestProvider securityByRequestProvider,
            IApiKeyManager apiKeyManager,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _apiKeyManager = apiKeyManager;
            _requestContext = requestContext;
        }

        public ApiKeyResponse Get(ApiKeyRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var userId = _requestContext.UserId;
                var deptId = r.DeptId;
                // Zero and negative DeptId values are rejected with a plain Exception before the
                // manager is called, so DeptId 0 never reaches GetApiKey.
                if (deptId <= 0)
                {
                    throw new Exception("Invalid DeptId.");
                }

                // The user id comes from the request context, not from the request body.
                var apiKey = _apiKeyManager.GetApiKey(userId, deptId);

                var response = new ApiKeyResponse();
                response.ApiKey = apiKey;
                return response;
            });
        }
    }
}
