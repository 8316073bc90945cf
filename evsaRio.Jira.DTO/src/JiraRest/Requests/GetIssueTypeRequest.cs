/*
 * Fetches one issue type by id as IssueTypeBaseDTO, which has no field metadata. Field metadata
 * comes only through GetMetadataRequest.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issuetype/{issueTypeId}", "GET")]
    public class GetIssueTypeRequest : RequestBase, IReturn<IssueTypeBaseDTO>
    {
        public string issueTypeId { get; set;  }
    }
}
