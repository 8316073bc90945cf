namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// All users.
    /// </summary>
    [Route("/rest/connector/1.0/users", "GET")]
    public class GetUsersRequest : IReturn<List<UserDTO>>
    {
    }
}
