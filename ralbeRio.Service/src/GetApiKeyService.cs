/*
 * Returns the API key for the calling user in a requested department. The user id is taken from
 * the injected request context, not from the request, so the request supplies only the department.
 */
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service
{
    public class GetApiKeyService : SecureRequestServiceBase
    {
        private readonly IApiKeyManager _apiKeyManager;
        private readonly ILorbevelRequestContext _requestContext;
        public GetApiKeyService(ISecurityByRequestProvider securityByRequestProvider, IApiKeyManager apiKeyManager,
                                ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _apiKeyManager = apiKeyManager;
            _requestContext = requestContext;
        }

        public ApiKeyResponse Get(ApiKeyRequest request)
        {
            // The work runs inside the base class's ExecuteRequest callback, which receives the
            // request as r.
            return ExecuteRequest(request, r =>
            {
                int userId = _requestContext.UserId;
                int deptId = r.DeptId;
                // A zero or negative department id is rejected by throwing inside the callback,
                // before the key manager is called.
                if (deptId <= 0)
                {
                    throw new System.Exception("Invalid DeptId.");
                }
                return
                    new ApiKeyResponse
                    {
                        ApiKey = _apiKeyManager.GetApiKey(userId, deptId)
                    };
            });
        }
    }
}
