using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test
{
    /// <summary>
    /// Add an attachment for a given exploratory test by posting <seealso cref="ExploratoryTestAttachmentPostRequest"/>.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/attachments", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestAttachmentPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IReturn<AttachmentResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the ID of the project to which the exploratory test belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test belongs", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a temporary file uploaded earlier using the POST /ui/projects/{ProjectId}/attachments/upload REST API.
        /// </summary>
        [DataMember(Name = "TemporaryFileName", IsRequired = true)]
        public string TemporaryFileName { get; set; }

        /// <summary>
        /// Gets or sets the file name of the new attachment.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = true)]
        public string FileName { get; set; }
    }
}
