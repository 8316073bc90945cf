/*
 * POST request to send an email about one requirement. It is routed under "functionalspecs" but
 * tagged with EntityCode.Requirement.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Send
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/sendemail/send", "POST", Summary = "Send email")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementSendEmailSendPostRequest : SendEmailSendPostRequestBase
    { }
}
