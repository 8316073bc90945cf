/*
 * POST request to send an email about one project task. It adds no fields and differs only by
 * route segment and EntityCode.ProjectTask.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Send
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/sendemail/send", "POST", Summary = "Send email")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskSendEmailSendPostRequest : SendEmailSendPostRequestBase
    { }
}
