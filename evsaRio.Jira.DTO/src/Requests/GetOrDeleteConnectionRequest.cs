namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One stored connect by its GUID (upper case); DELETE returns the removed one.
    /// </summary>
    [Route("/rest/connector/1.0/connection/{Id}", "GET,DELETE")]
    public class GetOrDeleteConnectionRequest : IReturn<ConnectionDTO>
    {
        public string Id { get; set; }
    }
}
