/*
 * Returns workflow nodes for a Jira project key and issue type, given a base URL and credentials
 * on each call.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.JiraWorkflow
{
    public interface IJiraWorkflowProvider
    {
        IEnumerable<WorkflowNode> GetWorkflowNodes(string projectKey, string issueTypeId, string jiraBaseUrl, string username, string password);
    }
}
