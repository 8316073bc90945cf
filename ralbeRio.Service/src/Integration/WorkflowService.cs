/*
 * Refreshes the stored workflow nodes of every connect that ties one integration instance to an
 * external project and issue type, reading the nodes from Jira. Post finds the matching connects.
 * It returns quietly when there are none or when the integration type is not jiracloud. Otherwise
 * it requires a login and password, fetches the nodes once and passes that same sequence to
 * SaveWorkflow for each connect. SaveWorkflow deletes the connect's existing nodes, then gives the
 * fetched nodes new ids and the connect's id before adding them.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Common;
using evsaRio.Contracts.JiraWorkflow;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.Instances.ById.Workflow;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ralbeRio.Service.Integration
{
    public class WorkflowService : SecureRequestServiceBase
    {
        #region Dependencies

        private readonly IConnectManager _connectManager;
        private readonly IWorkflowNodeManager _workflowNodeManager;
        private readonly IJiraWorkflowProvider _jiraWorkflowProvider;
        private ILogger _logger;

        #endregion

        #region Constructors

        public WorkflowService(IConnectManager connectManager, IWorkflowNodeManager workflowNodeManager, IJiraWorkflowProvider jiraWorkflowProvider,
            ISecurityByRequestProvider securityByRequestProvider, ILogManager logManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _connectManager = connectManager;
            _workflowNodeManager = workflowNodeManager;
            _jiraWorkflowProvider = jiraWorkflowProvider;
            // The logger name fixes the source label on the trace line written by Post.
            _logger = logManager.GetLogger("WorkflowService");
        }

        #endregion

        #region Service Methods

        public void Post(InstancesByIdWorkflowPostRequest request)
        {
            ExecuteRequest(
                request,
                r =>
                {
                    Guid instanceId = request.Id;
                    string projKey = request.ExternalProjectId;
                    string issueTypeKey = request.ExternalIssueTypeId;

                    // A connect must match all three of instance id, external project key and
                    // issue type key. Several connects can match, and each receives the same
                    // fetched workflow.
                    var connects = _connectManager.GetCollection(conn => conn.IntegrationId == instanceId && conn.ExternalProject == projKey && conn.ExternalIssueType == issueTypeKey).ToList();

                    _logger.Trace("Found {0} connects for instance with id {1}, external project key {2} and issue type {3}", connects.Count, instanceId, projKey, issueTypeKey);

                    // With no connect there is no integration to inspect, so the request ends
                    // without error and before any credential check.
                    if (!connects.Any())
                    {
                        return;
                    }

                    // The integration is read from the first connect only. Every connect was
                    // filtered on the same IntegrationId.
                    var integration = connects.First().Integration;

                    // The type is lowercased before comparing, so "JiraCloud" also passes. Any
                    // other type ends the request silently.
                    if (integration.IntegrationType.ToLower() != "jiracloud")
                    {
                        return;
                    }

                    string login = request.Login;

                    // Credentials are only required once a Jira Cloud connect exists, so requests
                    // that would do nothing never fail on them. Whitespace-only values are
                    // rejected as well as empty ones.
                    if (string.IsNullOrWhiteSpace(login))
                    {
                        throw new ArgumentException("The Login field must have a value.");
                    }

                    string password = request.Password;

                    if (string.IsNullOrWhiteSpace(password))
                    {
                        throw new ArgumentException("The Password field must have a value.");
                    }

                    // One remote fetch uses the integration's URL with the request credentials,
                    // and its result is reused for every connect.
                    IEnumerable<WorkflowNode> workflowNodes = _jiraWorkflowProvider.GetWorkflowNodes(projKey, issueTypeKey, integration.URL, login, password);

                    connects.ExecAll(conn => SaveWorkflow(conn, workflowNodes));
                });
        }

        private void SaveWorkflow(Connect conn, IEnumerable<WorkflowNode> workflowNodes)
        {
            Guid connId = conn.Id;
            // The fetched sequence is collected into a list whose elements are edited in place
            // below.
            var newWorkflowNodes = workflowNodes.ToList();
            var oldWorkflowNodes = _workflowNodeManager.GetCollection(wn => wn.ConnectId == connId).ToList();
            // Remove is skipped when the connect has no stored nodes, so it never gets an empty id
            // set.
            if (oldWorkflowNodes.Any())
            {
                _workflowNodeManager.Remove(oldWorkflowNodes.Select(wn => wn.Id));
            }

            // Id and ConnectId are written onto the objects in newWorkflowNodes after the old
            // nodes are removed, so the rows added next belong to this connect.
            newWorkflowNodes.ExecAll(wn => { wn.Id = Guid.NewGuid(); });
            newWorkflowNodes.ExecAll(wn => { wn.ConnectId = connId; });
            _workflowNodeManager.Add(newWorkflowNodes);
        }

        #endregion
    }
}
