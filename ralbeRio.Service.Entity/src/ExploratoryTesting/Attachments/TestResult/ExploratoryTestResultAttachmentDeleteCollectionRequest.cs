using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult
{
    /// <summary>
    /// Delete collection of attachments for a given exploratory test result by posting a <seealso cref="ExploratoryTestResultAttachmentDeleteCollectionRequest"/>.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{TestId}/results/{Id}/deleteattachments", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultAttachmentDeleteCollectionRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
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
        /// Gets or sets the ID of the exploratory test result.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the names of the attachments, which should be deleted.
        /// </summary>
        [DataMember(Name = "FileNames", IsRequired = true)]
        public string[] FileNames { get; set; }
    }
}
