namespace evsaRio.Jira.DTO.Requests
{
    using evsaRio.Jira.DTO.JiraServer;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// One attachment by id; DELETE returns the removed attachment.
    /// </summary>
    [Route("/rest/connector/1.0/attachment/{Id}", "GET,DELETE")]
    public class GetOrDeleteAttachmentRequest : IReturn<AttachmentDTO>
    {
        public int Id { get; set; }
    }
}
