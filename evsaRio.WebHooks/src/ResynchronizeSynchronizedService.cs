/*
 * Serves two manual resynchronization requests for an existing connect. The first maps the
 * request's StateSource to a sync direction and resynchronizes the whole connect. The second finds
 * the integration link for one internal entity id and passes it to SyncId. Both parse ConnectId
 * with Guid.Parse and load the connect through IConnectManager, throwing ArgumentException when it
 * does not exist, and both run synchronously behind the base class's authentication check.
 */
using System;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.WebHooks.DTO;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using System.Linq;
using evsaRio.Contracts;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models.Constants;

namespace evsaRio.WebHooks
{
    public class ResynchronizeSynchronizedService : SecureRequestServiceBase
    {
        private readonly IConnectManager _connectManager;
        private readonly IResynchronizer _resynchronizer;
        private ILogger _logger;
        private readonly IIntegrationLinkManager _integrationLinkManager;

        public ResynchronizeSynchronizedService(
            ISecurityByRequestProvider securityByRequestProvider, 
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IConnectManager connectManager, 
            IResynchronizer resynchronizer, 
            IConnectLogManager logManager,
            IIntegrationLinkManager integrationLinkManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _connectManager = connectManager;
            _resynchronizer = resynchronizer;
            _logger = logManager.GetLogger("SynchronizeUnsynchronizedService");
            _integrationLinkManager = integrationLinkManager;
        }

        public void Post(ResynchronizeSynchronizedRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DirectionEnum direction;
                // Matching ignores case: "Jira" lowers to "jira" and becomes JiraToQAC, and
                // "QAComplete" becomes QACToJira. Any other value throws, and a null StateSource
                // fails at ToLower.
                switch (request.StateSource.ToLower())
                {
                    case "qacomplete":
                        direction = DirectionEnum.QACToJira;
                        break;
                    case "jira":
                        direction = DirectionEnum.JiraToQAC;
                        break;
                    default:
                        throw new ArgumentException("State Source is unknown.");
                }

                // Guid.Parse throws FormatException on a malformed id, before any lookup.
                Guid connectId = Guid.Parse(request.ConnectId);
                // The loaded connect object, not just its id, is what Resynchronize receives.
                var connect = _connectManager.Get(connectId);
                if (connect == null)
                {
                    throw new ArgumentException(string.Format("Connect with id {0} not found", request.ConnectId),
                        "ConnectId");
                }

                // runs synchronously to avoid conflicts with following synchronizations in integration tests.
                _resynchronizer.Resynchronize(connect, direction);

            });
        }

        public void Post(ResyncronizeQACIdRequest request)
        {
            ExecuteRequest(request, r =>
            {
                Guid connectId = Guid.Parse(request.ConnectId);
                var connect = _connectManager.Get(connectId);
                if (connect == null)
                {
                    throw new ArgumentException(string.Format("Connect with id {0} not found", request.ConnectId),
                        "ConnectId");
                }

                var connId = connect.Id;
                var internalId = request.EntityId;
                // Looks for the link on this connect whose InternalId equals the request's
                // EntityId; if several match, the first one returned is used.
                var link =
                    _integrationLinkManager.GetCollection(il => il.ConnectId == connId && il.InternalId == internalId).FirstOrDefault();
                if (link == null)
                {
                    throw new ArgumentException(string.Format("Integration link with id {0} not found",
                        request.EntityId));
                }

                // Hands the connect and the found link to SyncId, and this completes before the
                // request returns.
                _resynchronizer.SyncId(connect, link);
            });
        }
    }
}
