/*
 * Declares the email template requests for requirements: delete, get-all, get-by-id, combobox,
 * patch and post. Each route uses the path segment functionalspecs, while the entity tag is
 * EntityCode.Requirement, so searches by either name find only half of the pairing. Each class is
 * an empty subclass of a shared template base. Its attributes set the verb, the route and the
 * entity tag, and ServiceStack binds {ProjectId} and {Id} from the URL.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.Requirement
{               
    #region SendEmail DELETE

    /// <summary>
    /// Deleting, reading and patching one template all use this /template/{Id} path and differ only
    /// in the verb.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class SendEmailRequirementTemplateDeleteRequest :  SendEmailTemplateDeleteBase
    {        
    }
    #endregion

    #region SendEmail GET ALL

    /// <summary>
    /// Without {Id}, the route addresses every template of the requirement entity kind in the
    /// project.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class SendEmailRequirementTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {        
    }
    #endregion

    #region SendEmail GET BY ID

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class SendEmailRequirementTemplateGetByIdRequest :  SendEmailTemplateGetByIdBase
    {           
    }
    #endregion

    #region SendEmail GET COMBOBOX

    /// <summary>
    /// The literal combobox sits in the place of {Id}, giving a second GET path of the same length
    /// as the by-id request.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class SendEmailRequirementTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {        
    }
    #endregion

    #region SendEmail PATCH

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class SendEmailRequirementTemplatePatchRequest :  SendEmailTemplatePatchBase       
    {            
    }
    #endregion

    #region SendEmail POST

    /// <summary>
    /// The creating request has no {Id}. It is the one class in this file that implements
    /// IRequestPost and IReturn&lt;SendEmailTemplateResponseSingle&gt;, the latter declaring the
    /// response type for typed ServiceStack clients.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class SendEmailRequirementTemplatePostRequest :  SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
