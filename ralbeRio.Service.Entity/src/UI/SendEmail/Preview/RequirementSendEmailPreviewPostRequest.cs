/*
 * POST request to preview an email for one requirement. The route segment is "functionalspecs",
 * while the tag is EntityCode.Requirement.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/sendemail/preview", "POST", Summary = "Preview email body")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementSendEmailPreviewPostRequest : SendEmailPreviewPostRequestBase
    { }
}
