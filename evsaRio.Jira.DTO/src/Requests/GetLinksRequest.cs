/*
 * Asks for an issue's web links, keyed by IssueKey in the GET route, and reads the reply as a list
 * of LinkDTO.
 */
namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Web links of an issue.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{IssueKey}/links", "GET")]
    public class GetLinksRequest : IReturn<List<LinkDTO>>
    {
        public string IssueKey { get; set; }
    }
}
