#region Using

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Test
{
    /// <summary>
    /// PATCH Template
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/tests/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class SendEmailTestTemplatePatchRequest : SendEmailTemplatePatchBase
    {
    }
}
