/*
 * Reads an issue limited to its attachments. The constructor presets fields to "attachment", so
 * each new request asks only for that field of the IssueDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;
    [Route("/rest/api/{Version}/issue/{issueKey}/", "GET")]
    public class GetAttachmentsRequest : RequestBase, IReturn<IssueDTO>
    {
        public GetAttachmentsRequest()
        {
            fields = "attachment";
        }

        public string issueKey { get;set;}

        public string fields { get; set; }
    }
}
