/*
 * POST request to preview an email for one test set. It inherits all fields from the base and is
 * tagged EntityCode.TestSet.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/sendemail/preview", "POST", Summary = "Preview email body")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetSendEmailPreviewPostRequest : SendEmailPreviewPostRequestBase
    { }
}
