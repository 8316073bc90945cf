namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// All projects.
    /// </summary>
    [Route("/rest/connector/1.0/projects", "GET")]
    public class GetProjectsRequest : IReturn<List<ProjectDTO>>
    {
    }
}
