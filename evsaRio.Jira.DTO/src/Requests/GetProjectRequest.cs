/*
 * Fetches a single project by the key placed in its route; the reply is one ProjectDTO, not a
 * list.
 */
namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One project by key.
    /// </summary>
    [Route("/rest/connector/1.0/project/{ProjectKey}", "GET")]
    public class GetProjectRequest : IReturn<ProjectDTO>
    {
        public string ProjectKey { get; set; }
    }
}
