using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep
{
    /// <summary>
    /// Returns information on an attachment by a <seealso cref="ExploratoryTestStepAttachmentGetByNameRequest"/>.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{TestId}/steps/{Id}/attachments/{FileName*}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class ExploratoryTestStepAttachmentGetByNameRequest : IRequestDto,IReturn<AttachmentResponse>,IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// Gets or sets the ID of the project, to which the exploratory test step belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test to which the exploratory test step belongs.
        /// </summary>
        [DataMember(Name = "TestId", IsRequired = true)]
        [ApiMember(Name = "TestId", ParameterType = "path", IsRequired = true)]
        public int TestId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test step
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the filename of the attachment to return.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = true)]
        [ApiMember(Name = "FileName", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets whether to return the thumbnail for an image file.
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }
    }
}
