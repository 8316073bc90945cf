/*
 * Updates the issue named by key with an untyped fields object, with the route's {key} placeholder
 * filled from the key property.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{key}", "PUT")]
    public class PutIssueRequest : RequestBase, IReturnVoid
    {
        public object fields { get; set; }
        public string key { get; set; }

    }
}
