/*
 * POST request to preview an email for one list item. Unlike the other preview requests, its route
 * nests {ListManagerId} between the project and the item {Id}.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/sendemail/preview", "POST", Summary = "Preview email body")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListSendEmailPreviewPostRequest : SendEmailPreviewPostRequestBase, IListManagerIdDto
    {
        /// <summary>
        /// Filled from the {ListManagerId} path segment. Implementing IListManagerIdDto exposes it
        /// through that interface alongside the base class's ProjectId and Id.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
