/*
 * PATCH request updating one defect email template, addressed by the {Id} path segment. Its
 * content fields come from SendEmailTemplatePatchBase.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Defect
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class SendEmailDefectTemplatePatchRequest : SendEmailTemplatePatchBase
    {
    }
}
