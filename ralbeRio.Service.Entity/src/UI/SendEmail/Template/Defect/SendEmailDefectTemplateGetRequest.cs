/*
 * Two GET requests for defect email templates: one fetches a single template by the {Id} path
 * segment, and the other lists all templates in the project. Both use the "bugs" segment and
 * EntityCode.Defect.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Defect
{

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class SendEmailDefectTemplateGetByIdRequest : SendEmailTemplateGetByIdBase
    {
    }

    /// <summary>
    /// This route ends at "template" with no {Id}, which separates get-all from the by-id request
    /// above.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class SendEmailDefectTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {
    }
}
