namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// All connects stored in the plugin.
    /// </summary>
    [Route("/rest/connector/1.0/connections", "GET")]
    public class GetConnectionsRequest : IReturn<List<ConnectionDTO>>
    {
    }
}
