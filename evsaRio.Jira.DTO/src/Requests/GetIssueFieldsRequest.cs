namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Fields of an issue type in a project (IssueType is the type id).
    /// </summary>
    [Route("/rest/connector/1.0/project/{ProjectKey}/issuetype/{IssueType}/fields", "GET")]
    public class GetIssueFieldsRequest : IReturn<List<IssueFieldDTO>>
    {
        public string ProjectKey { get; set; }
        public string IssueType { get; set; }
    }
}
