namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One web link by id; DELETE returns the removed link.
    /// </summary>
    [Route("/rest/connector/1.0/link/{Id}", "GET,DELETE")]
    public class GetOrDeleteLinkRequest : IReturn<LinkDTO>
    {
        public int Id { get; set; }
    }
}
