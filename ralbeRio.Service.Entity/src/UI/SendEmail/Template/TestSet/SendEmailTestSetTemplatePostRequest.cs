/*
 * Declares one request, the POST that creates an email template for test sets under
 * /ui/projects/{ProjectId}/testsets.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.TestSet
{
    #region SendEmail POST

    /// <summary>
    /// The body is empty, so the fields come from SendEmailTemplatePostBase.
    /// IReturn&lt;SendEmailTemplateResponseSingle&gt; gives typed clients the response type, and
    /// EntityCode.TestSet tags the entity kind.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testsets/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class SendEmailTestSetTemplatePostRequest :  SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
