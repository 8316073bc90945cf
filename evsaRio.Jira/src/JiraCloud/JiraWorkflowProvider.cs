using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using evsaRio.Contracts.JiraWorkflow;
using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Jira.DTO.JiraRest.Requests;
using evsaRio.Jira.JiraCloud.JiraRestClient;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Jira.JiraCloud
{
    /// <summary>
    /// Reads the workflow that a tracker project uses for one issue type through the tracker's
    /// project-configuration endpoints, with the integration's login and password (Basic auth),
    /// and turns every transition into one WorkflowNode (start status → end status).
    /// </summary>
    public class JiraWorkflowProvider : IJiraWorkflowProvider
    {
        private readonly ILogger _logger;

        public JiraWorkflowProvider(ILogManager logManager)
        {
            _logger = logManager.GetLogger("Jira Workflow Provider");
        }

        /// <summary>
        /// The nodes come back without Id and ConnectId; the caller assigns them when it saves the
        /// workflow for a connection. The workflow answer names transitions but carries no
        /// transition id, so ArcId holds the transition name.
        /// </summary>
        public IEnumerable<WorkflowNode> GetWorkflowNodes(string projectKey, string issueTypeId, string jiraBaseUrl, string username, string password)
        {
            var client = new JsonOverridedRestClient(jiraBaseUrl) { QACLogger = _logger };
            var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes((username ?? string.Empty) + ":" + (password ?? string.Empty)));
            client.LocalHttpWebRequestFilter = request => request.Headers.Add("Authorization", "Basic " + credentials);

            var issueTypeWorkflow = client.Get(new GetProjectIssueTypeWorkflowRequest { ProjectKey = projectKey, IssueTypeId = issueTypeId });
            if (issueTypeWorkflow == null || string.IsNullOrEmpty(issueTypeWorkflow.name))
            {
                _logger.Warn("No workflow found for project '{0}' and issue type '{1}'.", projectKey, issueTypeId);
                return new WorkflowNode[] { };
            }

            var workflow = client.Get(new GetProjectWorkflowRequest { workflowName = issueTypeWorkflow.name, projectKey = projectKey });
            if (workflow?.sources == null)
            {
                _logger.Warn("The workflow '{0}' of project '{1}' has no statuses.", issueTypeWorkflow.name, projectKey);
                return new WorkflowNode[] { };
            }

            var nodes = (from source in workflow.sources
                         where source?.fromStatus != null && source.targets != null
                         from target in source.targets
                         where target?.toStatus != null
                         select new WorkflowNode
                         {
                             StartNodeId = source.fromStatus.id,
                             StartNodeName = source.fromStatus.name,
                             StartStatusId = source.fromStatus.id,
                             ArcId = target.transitionName,
                             ArcName = target.transitionName,
                             EndNodeId = target.toStatus.id,
                             EndNodeName = target.toStatus.name,
                             EndStatusId = target.toStatus.id
                         }).ToArray();

            _logger.Trace("Workflow '{0}' of project '{1}', issue type '{2}': {3} transitions read.", issueTypeWorkflow.name, projectKey, issueTypeId, nodes.Length);
            return nodes;
        }
    }
}
