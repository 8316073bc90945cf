using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Requirement
{
    /// <summary>
    /// Defines a request to bulk delete attachments to a requirement with the specified ID and belongs to the project with the specified ID.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/files/bulkdelete", "POST",
        Summary = "Removes collection of the attachments",
        Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the FunctionalSpecs.")]
    [Api(Description = "File service")]
    [EntityCodeSpecificRequest(EntityCode.FunctionalSpecs)]
    public class RequirementFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
    {
        /// <summary>
        /// ID of the project to which the requirement belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// ID of the requirement whose attachment to access
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// IDs of the files to remove
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        /// <summary>
        /// Determines whether to execute the request sequentially or not.
        /// Default value: false.
        /// If true, the request handler will wait until all lockable resources are unlocked before executing the request and will lock all lockable resources right before the execution.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
