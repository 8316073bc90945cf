#region Using

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.TestSet
{
    /// <summary>
    /// GetAll Template
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testsets/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class SendEmailTestSetTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {
    }
}
