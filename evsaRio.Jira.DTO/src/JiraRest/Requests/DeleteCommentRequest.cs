/*
 * Deletes one comment of an issue. issueKey and commentId fill the route's placeholders, and no
 * reply is read.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}/comment/{commentId}", "DELETE")]
    public class DeleteCommentRequest : RequestBase, IReturnVoid
    {
        public string issueKey { get; set; }

        public string commentId { get; set; }
    }
}
