/*
 * Runs a JQL search by POST with paging, mirroring GetIssuesRequest. startAt and maxResults are 0
 * when unset.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/search", "POST")]
    public class PostIssueSearchRequest : RequestBase, IReturn<JqlSearchResponseDTO>
    {
        public string jql {get;set;}
        public int startAt {get;set;}
        public int maxResults {get;set;}
    }
}
