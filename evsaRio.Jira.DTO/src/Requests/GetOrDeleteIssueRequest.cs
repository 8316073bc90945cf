namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One issue by key; DELETE returns the removed issue.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{Key}", "GET,DELETE")]
    public class GetOrDeleteIssueRequest : IReturn<IssueDTO>
    {
        public string Key { get; set; }
    }
}
