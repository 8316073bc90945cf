namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Statuses an issue type can take in a project.
    /// </summary>
    [Route("/rest/connector/1.0/project/{ProjectKey}/issuetype/{IssueTypeId}/statuses", "GET")]
    public class GetStatusesRequest : IReturn<List<StatusDTO>>
    {
        public string ProjectKey { get; set; }
        public string IssueTypeId { get; set; }
    }
}
