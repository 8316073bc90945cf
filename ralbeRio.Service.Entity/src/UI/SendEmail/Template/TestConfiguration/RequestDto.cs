/*
 * Declares the six email template requests for test configurations under
 * /ui/projects/{ProjectId}/testconfigurations/sendemail/template. Each class is empty and inherits
 * its payload from a shared base per operation. It adds the ServiceStack route, the verb and the
 * EntityCode.TestConfiguration tag. On a request, ServiceStack matches the verb and path to one
 * class and copies the {ProjectId} and {Id} segments into properties of those names.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.TestConfiguration
{                
    #region SendEmail DELETE

    /// <summary>
    /// Delete uses the /template/{Id} path, which the get-by-id and patch requests also use; the
    /// HTTP verb keeps the three apart.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class SendEmailTestConfigurationTemplateDeleteRequest :  SendEmailTemplateDeleteBase
    {        
    }
    #endregion

    #region SendEmail GET ALL

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class SendEmailTestConfigurationTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {        
    }
    #endregion

    #region SendEmail GET BY ID

    /// <summary>
    /// A GET on a single template by {Id}; compare the combobox route below, which puts a literal
    /// segment at that position.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class SendEmailTestConfigurationTemplateGetByIdRequest :  SendEmailTemplateGetByIdBase
    {           
    }
    #endregion

    #region SendEmail GET COMBOBOX

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class SendEmailTestConfigurationTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {        
    }
    #endregion

    #region SendEmail PATCH

    /// <summary>
    /// Update of an existing template, identified by the {Id} path segment.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class SendEmailTestConfigurationTemplatePatchRequest :  SendEmailTemplatePatchBase 
    {            
    }
    #endregion

    #region SendEmail POST

    /// <summary>
    /// POST creates a template and so has no {Id}. IReturn&lt;SendEmailTemplateResponseSingle&gt;
    /// gives typed clients the response type, and IRequestPost sets this creating request apart
    /// from the others in the file.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class SendEmailTestConfigurationTemplatePostRequest : SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
