namespace evsaRio.Jira.DTO.Requests
{
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// New attachment: the file goes as a multipart part, Body as the form field "body".
    /// </summary>
    [Route("/rest/connector/1.0/issue/{IssueKey}/attachments", "POST")]
    public class PostAttachmentRequest : IReturn<AttachmentDTO>
    {
        public string IssueKey { get; set; }
        public Dictionary<string, object> Body { get; set; }
    }
}
