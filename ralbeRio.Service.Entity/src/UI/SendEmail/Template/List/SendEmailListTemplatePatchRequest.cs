/*
 * PATCH request updating one list email template. Unlike the defect route, its path nests
 * {ListManagerId} between {ProjectId} and the template {Id}.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.List
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class SendEmailListTemplatePatchRequest : SendEmailTemplatePatchBase, IListManagerIdDto
    {
        /// <summary>
        /// Bound from the {ListManagerId} path segment and exposed through IListManagerIdDto. It
        /// selects which list manager's template the {Id} refers to.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
