namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// New issue; only Body is sent as the JSON body (the client's DtoConverter unwraps it).
    /// </summary>
    [Route("/rest/connector/1.0/issues/{ProjectKey}", "POST")]
    public class PostIssueRequest : IReturn<IssueDTO>
    {
        public string ProjectKey { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
