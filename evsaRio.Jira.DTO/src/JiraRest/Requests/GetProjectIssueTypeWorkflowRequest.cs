/*
 * Reads the workflow for an issue type in a project from a route fixed at version 1. It does not
 * derive from RequestBase, so it has no Version.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/projectconfig/1/issuetype/{ProjectKey}/{IssueTypeId}/workflow", "GET")]

    public class GetProjectIssueTypeWorkflowRequest : IReturn<ProjectIssueTypeWorkflowDTO>
    {
        public string ProjectKey { get;set;}

        public string IssueTypeId { get; set; }
    }
}
