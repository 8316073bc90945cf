/*
 * Fetches a whole issue by IssueKey as IssueDTO. Unlike GetAttachmentsRequest, it sets no fields
 * filter.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}", "GET")]
    public class GetIssueRequest : RequestBase, IReturn<IssueDTO>
    {
        public string IssueKey { get; set; }
    }
}
