/*
 * Declares the six email template requests for test schedules. Each is an empty subclass of a
 * per-operation base, routed under /ui/projects/{ProjectId}/testschedules/sendemail/template and
 * tagged EntityCode.TestSchedule. ServiceStack picks the class from the verb and path, then binds
 * the {ProjectId} and {Id} segments to properties of those names. The routes follow the same
 * pattern as the other entity folders here.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.TestSchedule
{                
    #region SendEmail DELETE

    /// <summary>
    /// DELETE, GET and PATCH all take /template/{Id}, so the verb decides which class receives a
    /// call to that path.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class SendEmailTestScheduleTemplateDeleteRequest :  SendEmailTemplateDeleteBase
    {        
    }
    #endregion

    #region SendEmail GET ALL

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class SendEmailTestScheduleTemplateGetAllRequest : SendEmailTemplateGetAllBase
    {        
    }
    #endregion

    #region SendEmail GET BY ID

    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class SendEmailTestScheduleTemplateGetByIdRequest :  SendEmailTemplateGetByIdBase
    {           
    }
    #endregion

    #region SendEmail GET COMBOBOX

    /// <summary>
    /// A GET of the same length as the by-id route, told apart from it by the literal combobox
    /// segment.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class SendEmailTestScheduleTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {        
    }
    #endregion

    #region SendEmail PATCH

    /// <summary>
    /// Targets one template by {Id} for update; the matching creation route below has no {Id}.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/sendemail/template/{Id}", "PATCH", Summary = "Update template")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class SendEmailTestScheduleTemplatePatchRequest :  SendEmailTemplatePatchBase          
    {            
    }
    #endregion

    #region SendEmail POST

    /// <summary>
    /// IRequestPost and IReturn&lt;SendEmailTemplateResponseSingle&gt; appear only on this request
    /// in the file; IReturn names the response type for typed ServiceStack clients.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testschedules/sendemail/template", "POST", Summary = "Add new template")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class SendEmailTestScheduleTemplatePostRequest :  SendEmailTemplatePostBase, IRequestPost, IReturn<SendEmailTemplateResponseSingle>
    {                
    }
    #endregion
}
