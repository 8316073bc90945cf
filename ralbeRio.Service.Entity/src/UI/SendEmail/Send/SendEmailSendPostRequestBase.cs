/*
 * Shared shape for all per-entity send requests. It carries what the preview request carries plus
 * recipient lists and attachment ids. Because it implements IReturnVoid, typed clients expect no
 * response body. ProjectId and Id bind from the path, and the rest comes from the POST body.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Send
{
    public class SendEmailSendPostRequestBase : IRequestPost, IRequestDto, IProjectSpecificDto, IRequestById<int>, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the entity", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "EmailSubject")]
        [Description("EmailSubject")]
        public string EmailSubject { get; set; }

        [DataMember(Name = "EmailBody")]
        [Description("EmailBody")]
        public string EmailBody { get; set; }

        /// <summary>
        /// Not required and not initialised. If a client leaves out To, Cc or Bcc, the list is null
        /// rather than empty, so code reading these lists must handle null.
        /// </summary>
        [DataMember(Name = "To")]
        [Description("To")]
        public List<string> To { get; set; }

        [DataMember(Name = "Cc")]
        [Description("Cc")]
        public List<string> Cc { get; set; }

        [DataMember(Name = "Bcc")]
        [Description("Bcc")]
        public List<string> Bcc { get; set; }

        /// <summary>
        /// Ids of the attachments to include with the email. This list is also null when omitted
        /// from the body.
        /// </summary>
        [DataMember(Name = "AttachmentsIds")]
        [Description("AttachmentsIds")]
        public List<int> AttachmentsIds { get; set; }
    }
}
