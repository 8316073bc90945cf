/*
 * Adds a comment with body text, and updateauthor alongside it, to the issue given by issueId. The
 * created comment is read back as CommentDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueId}/comment", "POST")]
    public class PostCommentRequest : RequestBase, IReturn<CommentDTO>
    {
        public string issueId { get; set;}
        public string body { get; set; }
        public string updateauthor { get; set; }
    }


}
