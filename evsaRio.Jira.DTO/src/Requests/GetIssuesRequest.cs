namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Issues of a project; Filter is a query condition the plugin applies (sent in the query string).
    /// </summary>
    [Route("/rest/connector/1.0/issues/{ProjectKey}", "GET")]
    public class GetIssuesRequest : IReturn<List<IssueDTO>>
    {
        public string ProjectKey { get; set; }
        public string Filter { get; set; }
    }
}
