/*
 * Finds the most recent synchronization time across the department's active integrations. For each
 * active integration it takes the latest LastSyncTime among that integration's active connections,
 * then keeps the latest of those. The response holds that time and a relative "time ago" text.
 * With no integrations, or no connection that has a time, LastSyncTime is null.
 */
using System;
using System.Linq;
using ralbeRio.Service.Entity.Integration.LastSync;
using ralbeRio.Service.Contracts;
using ServiceStack.ServiceInterface;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Caching;

namespace ralbeRio.Service.Integration
{
    public class LastSyncService : SecureRequestServiceBase
    {
        private readonly IIntegrationManager _integrationManager;
        private readonly IConnectManager _connectManager;
        private readonly ILorbevelRequestContext _requestContext;

        public LastSyncService(ISecurityByRequestProvider securityByRequestProvider, IIntegrationManager integrationManager,
            IConnectManager connectManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _integrationManager = integrationManager;
            _connectManager = connectManager;
        }

        public LastSyncResponse Get(LastSyncRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var deptId = _requestContext.DeptId;
                var response = new LastSyncResponse()
                {
                    LastSyncTime = null
                };

                // The department comes from the request context, so only the caller's department
                // is searched.
                var integrations = _integrationManager.GetCollection(i => i.DeptId == deptId && i.IsActive).ToArray();
                if (!integrations.Any())
                {
                    // This early response sets LastSyncTime to null and leaves LastSyncTimeAgo
                    // unassigned.
                    return response;
                }

                DateTimeOffset? lastSync = null;
                foreach (var integration in integrations)
                {
                    var instanceId = integration.Id;
                    // Max over a nullable selector skips null times and returns null for an empty
                    // sequence. An integration with no active connections, or none that have
                    // synced, therefore yields null instead of throwing.
                    var time = _connectManager.GetCollection(c=>c.IntegrationId == instanceId && c.IsActive)
                        .ToArray().Max(c => c.LastSyncTime);

                    if (time.HasValue)
                    {
                        // A new time replaces the current one only when it is strictly later. If
                        // lastSync is 10:00, then 09:00 or 10:00 is skipped and 11:00 replaces it.
                        if (lastSync.HasValue && !(lastSync.Value < time.Value))
                            continue;
                        lastSync = time;
                    }
                }

                return new LastSyncResponse()
                {
                    LastSyncTime = lastSync,
                    LastSyncTimeAgo = lastSync.HasValue ? lastSync.Value.TimeAgo() : null
                };
            });
        }
    }
}
