/*
 * Declares the test-host email template requests: delete, get-all, get-by-id, combobox, patch and
 * post. They all live under /ui/projects/{ProjectId}/testhosts/sendemail/template and carry the
 * EntityCode.TestHost tag. Each class has an empty body over a shared base, so its attributes
 * alone decide how ServiceStack routes and describes it. ServiceStack fills {ProjectId} and {Id}
 * from the URL.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.TestHost
{
    #region SendEmail DELETE

    /// <summary>
    /// This path is shared with the get-by-id and patch requests; the DELETE verb selects this
    /// class.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class SendEmailTestHostTemplateDeleteRequest :  SendEmailTemplateDeleteBase     
    {        
    }
    #endregion

    #region SendEmail GET ALL

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class SendEmailTestHostTemplateGetAllRequest : SendEmailTemplateGetAllBase      
    {        
    }
    #endregion

    #region SendEmail GET BY ID

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class SendEmailTestHostTemplateGetByIdRequest :  SendEmailTemplateGetByIdBase
    {           
    }
    #endregion

    #region SendEmail GET COMBOBOX

    /// <summary>
    /// The combobox route has the same segment count as the by-id GET, with the literal combobox
    /// where that route has {Id}.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class SendEmailTestHostTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {        
    }
    #endregion

    #region SendEmail PATCH

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class SendEmailTestHostTemplatePatchRequest :  SendEmailTemplatePatchBase       
    {            
    }
    #endregion

    #region SendEmail POST

    /// <summary>
    /// The POST route has no {Id} since it creates the template. It adds IRequestPost and
    /// IReturn&lt;SendEmailTemplateResponseSingle&gt;, the latter telling typed clients which
    /// response to expect.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class SendEmailTestHostTemplatePostRequest : SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
