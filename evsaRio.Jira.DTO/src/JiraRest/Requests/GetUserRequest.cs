/*
 * Searches users by Username or by free-text query, both sent as query-string parameters.
 * GetUsersMultiProjectRequest uses the same route and adds paging.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System.Collections.Generic;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/user/search", "GET")]
    public class GetUserRequest : RequestBase, IReturn<IEnumerable<UserDTO>>
    {
        [ApiMember(ParameterType = "query")]
        public string Username { get; set; }

        [ApiMember(ParameterType = "query")]
        public string query { get; set; }

    }
}
