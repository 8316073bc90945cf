/*
 * Declares the release-scoped email template requests: delete, get-all, get-by-id, combobox, patch
 * and post. Each class is an empty subclass of a shared template base, adding a route under
 * /ui/projects/{ProjectId}/releases and the EntityCode.Release tag. ServiceStack matches the verb
 * and path to one class, then fills {ProjectId} and {Id} from the URL. The structure mirrors the
 * other entity folders, so a route change here usually means matching changes there.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Release
{             
    #region SendEmail DELETE

    /// <summary>
    /// The delete, get-by-id and patch routes share this template, so the HTTP verb decides which
    /// class ServiceStack binds.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class SendEmailReleaseTemplateDeleteRequest :  SendEmailTemplateDeleteBase
    {           
    }
    #endregion

    #region SendEmail GET ALL

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class SendEmailReleaseTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {        
    }
    #endregion

    #region SendEmail GET BY ID

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class SendEmailReleaseTemplateGetByIdRequest :  SendEmailTemplateGetByIdBase
    {           
    }
    #endregion

    #region SendEmail GET COMBOBOX

    /// <summary>
    /// The combobox GET has the same segment count as the by-id GET, with the literal combobox in
    /// place of {Id}.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class SendEmailReleaseTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase      
    {        
    }
    #endregion

    #region SendEmail PATCH

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class SendEmailReleaseTemplatePatchRequest :  SendEmailTemplatePatchBase           
    {            
    }
    #endregion

    #region SendEmail POST

    /// <summary>
    /// POST has no {Id} because it creates a template.
    /// IReturn&lt;SendEmailTemplateResponseSingle&gt; lets typed clients know the response type,
    /// and IRequestPost is added only to this request in the file.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class SendEmailReleaseTemplatePostRequest :  SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
