namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// New comment; only Body is sent as the JSON body.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{IssueKey}/comments", "POST")]
    public class PostCommentRequest : IReturn<CommentDTO>
    {
        public string IssueKey { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
