/*
 * Writes one issue property at the route that GetIssueQACInfoPropertyRequest reads. issueIdOrKey
 * and propertyKey are declared as path parameters, and value carries the content to store.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;


    [Route("/rest/api/{Version}/issue/{issueIdOrKey}/properties/{propertyKey}", "PUT")]
    public class PutIssueQACInfoPropertyRequest : RequestBase, IReturnVoid
	{
        [ApiMember(Name="issueIdOrKey", ParameterType="path")]
        public string issueIdOrKey { get;set;}

        [ApiMember(Name = "propertyKey", ParameterType = "path")]
        public string propertyKey { get; set; }

        public string value {get;set;}

    }
}
