/*
 * Declares the six template request DTOs for project tasks under
 * /ui/projects/{ProjectId}/projecttasks/sendemail/template. Each class has an empty body and takes
 * its fields from a shared base request. The class adds its route, verb and EntityCode.ProjectTask
 * tag, and ServiceStack binds {ProjectId} and {Id} from the path to properties of those names. The
 * verb is what tells apart routes that share a template, such as the delete, get-by-id and patch
 * requests.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.ProjectTask
{              
    #region SendEmail DELETE

    /// <summary>
    /// The {Id} segment selects the template to delete; the same path with GET or PATCH reaches the
    /// classes further down.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class SendEmailProjectTaskTemplateDeleteRequest :  SendEmailTemplateDeleteBase
    {        
    }
    #endregion

    #region SendEmail GET ALL

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class SendEmailProjectTaskTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {       
    }
    #endregion

    #region SendEmail GET BY ID

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class SendEmailProjectTaskTemplateGetByIdRequest :  SendEmailTemplateGetByIdBase
    {            
    }
    #endregion

    #region SendEmail GET COMBOBOX

    /// <summary>
    /// Here the literal combobox segment stands where the by-id route has {Id}, so the two GET
    /// paths differ only by that segment.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class SendEmailProjectTaskTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {        
    }
    #endregion

    #region SendEmail PATCH

    /// <summary>
    /// PATCH targets an existing template by {Id}, while POST below has no {Id} because it creates
    /// a new one.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class SendEmailProjectTaskTemplatePatchRequest :  SendEmailTemplatePatchBase       
    {            
    }
    #endregion

    #region SendEmail POST

    /// <summary>
    /// IReturn&lt;SendEmailTemplateResponseSingle&gt; tells typed ServiceStack clients which
    /// response type to deserialize. IRequestPost marks this class as the creating request; no
    /// other request in this file carries either interface.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class SendEmailProjectTaskTemplatePostRequest : SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
