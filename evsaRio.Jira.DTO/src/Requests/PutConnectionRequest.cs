namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Changed stored connect; only Body is sent as the JSON body.
    /// </summary>
    [Route("/rest/connector/1.0/connection/{GUID}", "PUT")]
    public class PutConnectionRequest : IReturn<ConnectionDTO>
    {
        public string GUID { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
