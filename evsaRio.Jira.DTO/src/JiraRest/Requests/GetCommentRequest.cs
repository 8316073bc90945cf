/*
 * Fetches a single comment of an issue as CommentDTO. Both issueKey and commentId are needed to
 * fill the route.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}/comment/{commentId}", "GET")]
    public class GetCommentRequest : RequestBase, IReturn<CommentDTO>
    {
        public string issueKey { get; set;  }
        public string commentId { get; set;  }
    }
}
