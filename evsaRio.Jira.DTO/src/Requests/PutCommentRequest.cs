namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Changed comment; only Body is sent as the JSON body.
    /// </summary>
    [Route("/rest/connector/1.0/comment/{Id}", "PUT")]
    public class PutCommentRequest : IReturn<CommentDTO>
    {
        public int Id { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
