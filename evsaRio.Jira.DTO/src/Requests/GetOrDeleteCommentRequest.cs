namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One comment by id; DELETE returns the removed comment.
    /// </summary>
    [Route("/rest/connector/1.0/comment/{Id}", "GET,DELETE")]
    public class GetOrDeleteCommentRequest : IReturn<CommentDTO>
    {
        public int Id { get; set; }
    }
}
