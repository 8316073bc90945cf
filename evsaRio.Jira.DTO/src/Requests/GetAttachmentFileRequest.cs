/*
 * Asks for one attachment's content; IssueKey and Id fill the route placeholders, and the reply is
 * read as a raw Stream.
 */
namespace evsaRio.Jira.DTO.Requests
{
    using System.IO;
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// Content of an attachment.
    /// </summary>
    [Route("/rest/connector/1.0/issue/{IssueKey}/attachment/{Id}/file", "GET")]
    public class GetAttachmentFileRequest : IReturn<Stream>
    {
        public string IssueKey { get; set; }
        public int Id { get; set; }
    }
}
