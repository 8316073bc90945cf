/*
 * Shared PATCH body for updating one send-email template in a project. Id and ProjectId come from
 * the route path and are required, while the other four members are optional body fields. The
 * reply type is SendEmailTemplateResponseSingle. The Test and TestSet request classes inherit it
 * and bind their own routes and entity codes.
 */
#region Using

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template
{
    /// <summary>
    /// PATCH Template
    /// </summary>
    [DataContract]
    public class SendEmailTemplatePatchBase : IRequestPatch<int>, IRequestById<int>, IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<SendEmailTemplateResponseSingle>
    {
        #region Implementation of IEntityIdSpecificDto

        /// <summary>
        /// The entity ID
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the template", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Every editable field is a reference or nullable type, so a member left out of the body
        /// stays null. IsPublic is bool? here, while the POST body uses plain bool, which comes out
        /// false when omitted.
        /// </summary>
        [DataMember(Name = "TemplateName")]
        [Description("Name of template")]
        public string TemplateName { get; set; }

        /// <summary>
        /// IsPublic
        /// </summary>
        [DataMember(Name = "IsPublic")]
        [Description("IsPublic")]
        public bool? IsPublic { get; set; }

        /// <summary>
        /// EmailSubject
        /// </summary>
        [DataMember(Name = "EmailSubject")]
        [Description("EmailSubject")]
        public string EmailSubject { get; set; }

        /// <summary>
        /// EmailBody
        /// </summary>
        [DataMember(Name = "EmailBody")]
        [Description("EmailBody")]
        public string EmailBody { get; set; }

    }
}
