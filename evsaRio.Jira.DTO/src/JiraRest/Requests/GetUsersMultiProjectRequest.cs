/*
 * Searches users on the user search route with paging. Every property is optional: the nullable
 * StartAt and MaxResults let the caller leave paging unset, unlike the plain ints in
 * GetIssuesRequest.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
	using System.Collections.Generic;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

	[Route("/rest/api/{Version}/user/search", "GET")]
	public class GetUsersMultiProjectRequest : RequestBase, IReturn<IEnumerable<UserDTO>>
	{
		[ApiMember(ParameterType = "query")]
		public long? StartAt { get; set; }

		[ApiMember(ParameterType = "query")]
		public int? MaxResults { get; set; }

		[ApiMember(ParameterType = "query")]
		public string Username { get; set; }
		
		[ApiMember(ParameterType = "query")]
		public string query { get; set; }
	}
}
