/*
 * Deletes one attachment by its numeric Id. Version comes from RequestBase, Id fills the route,
 * and no reply body is read.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/attachment/{Id}", "DELETE")]
    public class DeleteAttachmentRequest : RequestBase, IReturnVoid
    {
        public int Id {get;set;}
    }
}
