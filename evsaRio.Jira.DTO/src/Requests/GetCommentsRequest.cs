/*
 * Asks for the comments on the issue named by IssueKey in the route, returning a list of
 * CommentDTO.
 */
namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Comments of an issue.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{IssueKey}/comments", "GET")]
    public class GetCommentsRequest : IReturn<List<CommentDTO>>
    {
        public string IssueKey { get; set; }
    }
}
