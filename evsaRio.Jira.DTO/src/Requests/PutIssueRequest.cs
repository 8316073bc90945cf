namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Changed fields of an issue; only Body is sent as the JSON body.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{Key}", "PUT")]
    public class PutIssueRequest : IReturn<IssueDTO>
    {
        public string Key { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
