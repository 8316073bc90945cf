/*
 * POST request to preview an email for one test configuration. It inherits every field from the
 * base and adds only the route and the EntityCode.TestConfiguration tag.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/sendemail/preview", "POST", Summary = "Preview email body")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationSendEmailPreviewPostRequest : SendEmailPreviewPostRequestBase
    { }
}
