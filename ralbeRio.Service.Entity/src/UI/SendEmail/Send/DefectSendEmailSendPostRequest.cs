/*
 * POST request to send an email about one defect. The route segment is "bugs", and every field
 * comes from SendEmailSendPostRequestBase.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Send
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/sendemail/send", "POST", Summary = "Send email")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectSendEmailSendPostRequest : SendEmailSendPostRequestBase
    { }
}
