/*
 * GET request listing defect email templates as combobox items. The literal "combobox" segment
 * sits where the GET-by-id route has {Id}.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Defect
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class SendEmailDefectTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {
    }
}
