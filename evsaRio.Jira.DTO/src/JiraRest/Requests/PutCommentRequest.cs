/*
 * Replaces a comment's body, addressing the comment by issueKey and commentId in the route; no
 * reply body is read.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}/comment/{commentId}", "PUT")]
    public class PutCommentRequest : RequestBase, IReturnVoid
    {
        public string issueKey {get;set;}
        public string commentId {get;set;}
        public string body {get;set;}

    }
}
