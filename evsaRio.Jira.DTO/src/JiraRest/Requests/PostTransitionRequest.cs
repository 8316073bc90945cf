/*
 * Applies a transition to an issue. transition is a string, fields maps string keys to untyped
 * values, and the reply is an untyped object.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System.Collections.Generic;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}/transitions", "POST")]
    public class PostTransitionRequest : RequestBase, IReturn<object>
    {
        public string issueKey { get;set;}
        public string transition { get;set;}
        public Dictionary<string, object> fields { get; set; }
    }
}
