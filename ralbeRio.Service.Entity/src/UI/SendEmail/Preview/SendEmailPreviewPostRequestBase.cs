/*
 * Shared shape for all per-entity preview requests. ProjectId and Id come from the path, while the
 * subject and body come from the POST body. IReturn<SendEmailPreviewResponse> types the reply for
 * ServiceStack clients.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    public class SendEmailPreviewPostRequestBase : IRequestPost, IRequestDto, IProjectSpecificDto, IRequestById<int>, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<SendEmailPreviewResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Identifies the single record the email is about; together with the entity code on the
        /// derived class it picks the record type.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the entity", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Not marked required. If the client omits it, the property stays null, and so does
        /// EmailBody.
        /// </summary>
        [DataMember(Name = "EmailSubject")]
        [Description("EmailSubject")]
        public string EmailSubject { get; set; }

        [DataMember(Name = "EmailBody")]
        [Description("EmailBody")]
        public string EmailBody { get; set; }
    }
}
