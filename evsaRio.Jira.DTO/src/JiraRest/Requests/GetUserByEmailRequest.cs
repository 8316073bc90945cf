/*
 * ServiceStack request that sends a GET to the user search route with Username, expecting back a
 * sequence of UserDTO.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    // https://developer.atlassian.com/cloud/jira/platform/rest/v3/#api-rest-api-3-user-get

    [Route("/rest/api/latest/user/search", "GET")]
    public class GetUserByEmailRequest : IReturn<IEnumerable<UserDTO>>
    {
        public string Username { get; set; }
    }
}
