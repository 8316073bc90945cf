/*
 * Shared POST body for adding a send-email template to a project, with ProjectId taken from the
 * path and the template fields from the body. It names no reply type itself; the Test subclass
 * adds IRequestPost and declares SendEmailTemplateResponseSingle as the reply.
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
    /// Add new template
    /// </summary>
    [DataContract]
    public class SendEmailTemplatePostBase : IRequestDto, IProjectSpecificDto
    {
        #region Implementation of IProjectSpecificDto

        /// <summary>
        /// ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion

        /// <summary>
        /// IsPublic is a plain bool, so an omitted value deserializes as false, whereas the string
        /// fields stay null when absent.
        /// </summary>
        [DataMember(Name = "TemplateName")]
        [Description("Name of template")]
        public string TemplateName { get; set; }

        /// <summary>
        /// IsPublic
        /// </summary>
        [DataMember(Name = "IsPublic")]
        [Description("IsPublic")]
        public bool IsPublic { get; set; }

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
