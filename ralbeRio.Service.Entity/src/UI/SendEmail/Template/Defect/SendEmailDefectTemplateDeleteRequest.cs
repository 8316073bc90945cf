/*
 * DELETE request removing one email template for defects. The route puts the template {Id} after
 * "template", under the "bugs" segment.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Defect
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class SendEmailDefectTemplateDeleteRequest : SendEmailTemplateDeleteBase
    {
    }
}
