/*
 * POST request to send an email about one list item. Its route places {ListManagerId} between the
 * project and the item {Id}, matching the list preview route.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Send
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/sendemail/send", "POST", Summary = "Send email")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListSendEmailSendPostRequest : SendEmailSendPostRequestBase, IListManagerIdDto
    {
        /// <summary>
        /// Bound from the {ListManagerId} path segment and exposed through IListManagerIdDto next
        /// to the inherited ProjectId and Id.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
