/*
 * Lists the users assignable in a project, paged by StartAt and MaxResults. Because these are
 * nullable, an unset value can be told apart from 0.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
	using System.Collections.Generic;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

	[Route("/rest/api/{Version}/user/assignable/search", "GET")]
	public class GetUsersRequest : RequestBase, IReturn<IEnumerable<UserDTO>>
	{
		[ApiMember(ParameterType = "query")]
		public string Project { get; set; }

		[ApiMember(ParameterType = "query")]
		public int? StartAt { get; set; }

		[ApiMember(ParameterType = "query")]
		public int? MaxResults { get; set; }
	}
}
