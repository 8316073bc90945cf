/*
 * POST request to preview an email for one defect. The route uses the "bugs" segment, and all
 * fields come from SendEmailPreviewPostRequestBase.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/sendemail/preview", "POST", Summary = "Preview email body")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectSendEmailPreviewPostRequest : SendEmailPreviewPostRequestBase
    { }
}
