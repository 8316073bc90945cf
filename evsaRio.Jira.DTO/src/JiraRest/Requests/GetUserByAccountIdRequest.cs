/*
 * Searches on the user search route by passing AccountId, and reads the reply as a sequence of
 * UserDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System.Collections.Generic;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/user/search", "GET")]
    public class GetUserByAccountIdRequest : RequestBase, IReturn<IEnumerable<UserDTO>>
    {
        [ApiMember(ParameterType = "path")]
        public string AccountId { get; set; }
    }
}
