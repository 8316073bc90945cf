/*
 * POST request adding a defect email template. Besides its base class, it declares
 * IProjectSpecificDto and IReturn<SendEmailTemplateResponseSingle>, so typed clients receive the
 * created template as a single-item response.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Defect
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class SendEmailDefectTemplatePostRequest : SendEmailTemplatePostBase, IRequestPost, IRequestDto, IProjectSpecificDto, IReturn<SendEmailTemplateResponseSingle>
    {
    }
}
