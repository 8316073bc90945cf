/*
 * Answers a GET for the log entries of one connect. It builds a LINQ expression from the request,
 * with the connect id always applied and up to three more conditions added only when their request
 * fields are filled in. The expression goes to the log manager, and the matches are mapped into a
 * collection response. All of this runs inside the base class's ExecuteRequest.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.Logs;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// Service for accessing connect db log entries.
    /// </summary>
    public class ConnectDbLogService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IConnectDbLogManager _connectDbLogManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectDbLogService"/> class.
        /// </summary>
        /// <param name="securityByRequestProvider">Security by request provider.</param>
        /// <param name="mapper">Mapper.</param>
        /// <param name="connectDbLogManager">ConnectDbLogManager</param>
        public ConnectDbLogService(
            ISecurityByRequestProvider securityByRequestProvider,
            IDtoMapper mapper,
            IConnectDbLogManager connectDbLogManager,
            ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _connectDbLogManager = connectDbLogManager;
        }

        /// <summary>
        /// Handle GET method for request type: <see cref="InstancesByIdLogsGetRequest"/>
        /// </summary>
        /// <param name="request">The request to be performed.</param>
        /// <returns>Response for request <see cref="InstancesByIdLogsGetRequest"/>.</returns>
        public CollectionResponseBase<InstancesByIdLogsResponse> Get(InstancesByIdLogsGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                // The filter lambdas below capture these locals, not the request object.
                var connectId = r.ConnectId;
                var linkedItemId = r.Id;
                var intProjId = r.InternalProjectId;
                var extProjId = r.ExternalProjectId;

                // The connect id condition is always present. Each block below can only narrow the
                // result further with And.
                Expression<Func<ConnectDbLog, bool>> filter = e => e.ConnectId == connectId;

                // Zero or a negative internal project id adds no project condition. For example,
                // InternalProjectId 5 with an empty ExternalProjectId and Id equal to Guid.Empty
                // filters on ConnectId and InternalProjectId only.
                if (intProjId > 0)
                {
                    filter = filter.And(x => x.InternalProjectId == intProjId);
                }

                // A null, empty or whitespace external project id is treated as not given.
                if (!string.IsNullOrWhiteSpace(extProjId))
                {
                    filter = filter.And(x => x.ExternalId == extProjId);
                }
                // Guid.Empty means no linked item was asked for, so every linked item under the
                // connect matches.
                if (linkedItemId != Guid.Empty)
                {
                    filter = filter.And(x => x.LinkedItemId == linkedItemId);
                }
                // The query is materialized once, so the list passed to the mapper and the count
                // given with it come from the same result.
                var result = _connectDbLogManager.GetCollection(filter).ToList();
                // The count passed is the full number of matching rows.
                return _mapper.MapToResponse<InstancesByIdLogsResponse, ConnectDbLog>(result, null, result.Count);
            });
        }
    }
}
