/*
 * Reads the statuses of the project named by projectKey, returned as a sequence of
 * IssueTypeWithStatusesDTO items.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using System.Collections.Generic;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/project/{projectKey}/statuses", "GET")]
    public class GetProjectStatusesRequest : RequestBase, IReturn<IEnumerable<IssueTypeWithStatusesDTO>>
    {
        public string projectKey { get; set; }
    }
}
