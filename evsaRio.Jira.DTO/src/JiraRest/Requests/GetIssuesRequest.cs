/*
 * Runs a JQL search by GET with paging. StartAt and MaxResults are plain ints, so they are 0 when
 * unset.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

	[Route("/rest/api/{Version}/search", "GET")]
    public class GetIssuesRequest : RequestBase, IReturn<JqlSearchResponseDTO>
	{
		public string Jql { get; set; }

		public int StartAt { get; set; }

		public int MaxResults { get; set; }
	}
}
