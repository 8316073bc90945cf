/*
 * Deletes an issue by IssueKey, with DeleteSubtasks kept as a string rather than a bool; no reply
 * is read.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}", "DELETE")]
    public class DeleteIssueRequest : RequestBase, IReturnVoid
    {
        public string IssueKey {get;set;}
        public string DeleteSubtasks {get;set;}

    }
}
