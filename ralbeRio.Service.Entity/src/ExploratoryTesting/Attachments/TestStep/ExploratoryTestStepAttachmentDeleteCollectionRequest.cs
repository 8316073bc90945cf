using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestStep
{
    /// <summary>
    /// Delete the collection of attachments for a given exploratory test step by posting a <seealso cref="ExploratoryTestStepAttachmentDeleteCollectionRequest"/>.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{TestId}/steps/{Id}/deleteattachments", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class ExploratoryTestStepAttachmentDeleteCollectionRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the ID of the project to which the exploratory test step belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test to which the test step belongs.
        /// </summary>
        [DataMember(Name = "TestId", IsRequired = true)]
        [ApiMember(Name = "TestId", ParameterType = "path",
            IsRequired = true)]
        public int TestId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the exploratory test step.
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
