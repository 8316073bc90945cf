/*
 * Creates an issue. fields is an untyped object, so its shape is whatever the caller builds and
 * serializes.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue", "POST")]
    public class PostIssueRequest : RequestBase, IReturn<NewIssueResponseDTO>
    {
        public object fields { get; set; }
    }

}
