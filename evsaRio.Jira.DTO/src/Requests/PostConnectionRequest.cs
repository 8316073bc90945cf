namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// New stored connect; only Body is sent as the JSON body.
    /// </summary>
    [Route("/rest/connector/1.0/connections", "POST")]
    public class PostConnectionRequest : IReturn<ConnectionDTO>
    {
        public Dictionary<string, object> Body { get; set; }
    }
}
