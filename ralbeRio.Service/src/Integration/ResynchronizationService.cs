/*
 * Starts a synchronization on the Jira connector for a single integration connection. Post finds
 * the active connection that matches the request's integration, internal project, external
 * project, internal entity and external issue type. It requires exactly one match, then hands that
 * connection's Id and the request's Type to RunSynchronization. RunSynchronization sends a request
 * through the connector's JSON client, authenticated with an API key for the current user and
 * department. Type "1" synchronizes items not yet synchronized. Types "2" and "3" resynchronize
 * synchronized items, taking state from QAComplete or from Jira. Any other Type sends nothing.
 */
using evsaRio.WebHooks.DTO;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.Resynchronization;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceHost;
using System.Linq;
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ServiceStack.ServiceClient.Web;


namespace ralbeRio.Service.Integration
{
    public class ResynchronizationService : SecureRequestServiceBase
    {
        private readonly IConnectManager _connectManager;
        private readonly IIntegrationManager _integrationManager;
        private readonly IJiraConnectorClient _jiraConnectorClient;
        private readonly ILogger _logger;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IApiKeyManager _apiKeyManager;

        public ResynchronizationService(ISecurityByRequestProvider securityByRequestProvider, IConnectManager connectManager,
            IIntegrationManager integrationManager, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, ILogManager logManager, 
            IApiKeyManager apiKeyManager,
            IQacServiceCache qacServiceCache, ICachingContext cachingContext, IJiraConnectorClient jiraConnectorClient)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _connectManager = connectManager;
            _integrationManager = integrationManager;
            _jiraConnectorClient = jiraConnectorClient;
            // The logger is named after the runtime type, so a subclass would log under its own
            // name.
            _logger = logManager.GetLogger(GetType().Name);
            _requestContext = requestContext;
            _apiKeyManager = apiKeyManager;
        }

        public void Post(ResynchronizationPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var integrationId = request.Id;
                // The returned integration is discarded; only the call itself takes place.
                _integrationManager.Get(integrationId);
                var externalProject = request.ExternalProjectId;
                var internalProjectId = request.InternalProjectId;
                var internalEntity = request.InternalEntityId;
                // The connection stores its issue type as a string, so the external entity id is
                // converted before the comparison below.
                var externalEntityStr = request.ExternalEntityId.ToString();
                var connects = _connectManager.GetCollectionBasic(c =>
                                                               c.IntegrationId == integrationId && c.IsActive &&
                                                               c.ProjectId == internalProjectId &&
                                                               c.ExternalProject == externalProject &&
                                                               c.InternalEntityCode == internalEntity &&
                                                               c.ExternalIssueType == externalEntityStr).ToArray();

                // No match ends the request with a generic exception before any call is made to
                // the connector.
                if (connects.Length  == 0)
                    throw new Exception("No matching integration connections were found");

                // More than one match also fails, and the message lists every matching Id joined
                // by ", ", for example "'id1, id2'".
                if (connects.Length > 1)
                    throw new Exception($"Too many matching integration connections were found: '{string.Join(", ", connects.Select(c => c.Id.ToString()))}'");

                if (connects.Length == 1)
                {
                    RunSynchronization(connects.First().Id, request.Type);
                }
                else
                {
                    _logger.Info("Strange connections number: {0}", connects.Length);
                }
            });
        }

        /// <summary>
        /// Makes a single call to the connector for the given connection. The syncType string picks
        /// which request type is sent and, for resynchronization, which side supplies the item
        /// state.
        /// </summary>
        private void RunSynchronization(Guid connectId, string syncType)
        {
            var client = _jiraConnectorClient.GetJsonClient();
            // The key is removed before it is added so that the header carries only this user's
            // key, even if the client already held one.
            client.Headers.Remove("x-api-key");
            // The key is looked up for the user and department in the request context, not for
            // anyone named in the request.
            client.Headers.Add("x-api-key", _apiKeyManager.GetApiKey(_requestContext.UserId, this._requestContext.DeptId));
            // The comparison is an exact string match, so "1" is accepted but " 1" or "01" falls
            // through to default.
            switch (syncType)
            {
                case "1":
                    {
                        client.Post(new SynchronizeUnsynchronizedRequest
                        {
                            ConnectId = connectId.ToString()
                        });
                        break;
                    }
                case "2":
                    {
                        // Type "2" resynchronizes with QAComplete as the state source; type "3"
                        // below differs only in using Jira.
                        client.Post(new ResynchronizeSynchronizedRequest
                        {
                            ConnectId = connectId.ToString(),
                            StateSource = "QAComplete"
                        }
                        );
                        break;
                    }
                case "3":
                    {
                        client.Post(new ResynchronizeSynchronizedRequest
                        {
                            ConnectId = connectId.ToString(),
                            StateSource = "Jira"
                        }
                        );
                        break;
                    }
                // An unknown type ends here without a call and without an error, so the request
                // still completes normally.
                default:
                    break;
            }
        }
    }
}
