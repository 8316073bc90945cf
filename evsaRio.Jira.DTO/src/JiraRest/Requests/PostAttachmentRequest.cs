/*
 * Posts to an issue's attachments route with issueKey, filename and author, and reads the reply as
 * a sequence of AttachmentDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System.Collections.Generic;

    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/issue/{issueKey}/attachments", "POST")]
    public class PostAttachmentRequest : RequestBase, IReturn<IEnumerable<AttachmentDTO>>
    {
        public string issueKey { get; set; }
        public string filename { get; set; }
        public string author { get; set; }
    }
}
