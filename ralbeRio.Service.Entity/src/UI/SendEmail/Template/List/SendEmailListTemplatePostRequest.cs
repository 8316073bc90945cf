/*
 * POST request adding a list email template. It declares IListManagerIdDto where the defect POST
 * declares IProjectSpecificDto, and it returns a SendEmailTemplateResponseSingle.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.List
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class SendEmailListTemplatePostRequest : SendEmailTemplatePostBase, IRequestPost, IRequestDto, IListManagerIdDto, IReturn<SendEmailTemplateResponseSingle>
    {
        /// <summary>
        /// Filled from the {ListManagerId} route segment. It is the only field this class adds to
        /// SendEmailTemplatePostBase.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
