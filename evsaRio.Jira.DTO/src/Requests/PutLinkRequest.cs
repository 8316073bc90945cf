namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Changed web link; only Body is sent as the JSON body.
    /// </summary>
    [Route("/rest/connector/1.0/link/{Id}", "PUT")]
    public class PutLinkRequest : IReturn<LinkDTO>
    {
        public int Id { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
