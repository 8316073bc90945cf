namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One user by e-mail (query string).
    /// </summary>
    [Route("/rest/connector/1.0/user", "GET")]
    public class GetUserRequest : IReturn<UserDTO>
    {
        public string Email { get; set; }
    }
}
