/*
 * Asks for the calling user's permissions, optionally scoped by project or issue key or id. The
 * reply is left untyped as object.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/mypermissions", "GET")]
    public class GetMyPermissionsRequest : RequestBase, IReturn<object>
    {
        public string projectKey { get; set; }
        public string issueKey { get; set; }
        public string issueId { get; set; }
    }
}
