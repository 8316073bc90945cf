/*
 * Fetches one attachment's metadata by its numeric Id and reads the reply as AttachmentDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using evsaRio.JIRA.DTO.Responses;

    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/attachment/{Id}", "GET")]
    public class GetAttachmentRequest : RequestBase, IReturn<AttachmentDTO>
    {
        public int Id { get; set; }
    }
}
