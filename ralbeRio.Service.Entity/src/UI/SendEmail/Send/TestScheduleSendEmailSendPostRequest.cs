/*
 * POST request to send an email about one test schedule. It inherits all fields from the base and
 * is tagged EntityCode.TestSchedule.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Send
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}/sendemail/send", "POST", Summary = "Send email")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleSendEmailSendPostRequest : SendEmailSendPostRequestBase
    { }
}
