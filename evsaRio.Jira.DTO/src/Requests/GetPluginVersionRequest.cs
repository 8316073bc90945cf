namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Name, version and build of the plugin.
    /// </summary>
    [Route("/rest/connector/1.0/version", "GET")]
    public class GetPluginVersionRequest : IReturn<PluginVersionDTO>
    {
    }
}
