/*
 * Lists the comments on an issue. issueId fills the route, and the reply is read as
 * CommentsResponseDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueId}/comment", "GET")]
    public class GetCommentsRequest : RequestBase, IReturn<CommentsResponseDTO>

    {
        public string issueId { get; set;  }
    }
}
