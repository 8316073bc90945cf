using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.TestResult
{
    /// <summary>
    /// Gets the attachments of the exploratory test result by a <seealso cref="ExploratoryTestResultAttachmentGetRequest"/>.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{TestId}/results/{Id}/attachments", "GET",
        Summary = "Returns information on an attachments",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the attachment.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResult)]
    public class ExploratoryTestResultAttachmentGetRequest : IRequestDto, IReturn<ResponseAttachmentCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// Gets or sets the ID of the project to which the test belongs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", ParameterType = "path", IsRequired = true)]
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
        [ApiMember(Name = "Id", Description = "The ID of the item whose attachments you want to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }
    }
}
