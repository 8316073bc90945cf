/*
 * Asks for an issue's attachments with a GET whose route takes IssueKey; the reply is read as a
 * list of AttachmentDTO.
 */
namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Attachments of an issue.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{IssueKey}/attachments", "GET")]
    public class GetAttachmentsRequest : IReturn<List<AttachmentDTO>>
    {
        public string IssueKey { get; set; }
    }
}
