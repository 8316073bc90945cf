using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult
{
    /// <summary>
    /// Delete an attachment of an exploratory test result by a <seealso cref="ExploratoryTestResultAttachmentDeleteRequest"/>.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{TestId}/results/{Id}/attachments/{FileName*}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultAttachmentDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the ID of the project to which the exploratory test result belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test result belongs", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test to which the exploratory test result belongs.
        /// </summary>
        [DataMember(Name = "TestId", IsRequired = true)]
        [ApiMember(Name = "TestId", ParameterType = "path",
            IsRequired = true)]
        public int TestId { get; set; }

        /// <summary>
        /// Gets or sets the filename of the attachment, which must be deleted.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = true)]
        [ApiMember(Name = "FileName", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test result.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
