using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Release
{
    /// <summary>
    /// Defines a request to bulk post attachments to a release with the specified ID and belongs to the project with the specified ID.
    /// Authenticated users with Add privilege for Releases OR authenticated users with "Customer Support" role can request this resource.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/files/bulkadd", "POST",
        Summary = "Adds collection of the attachments",
        Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the Releases.")]
    [Api(Description = "File service")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFileBulkAddRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFilesCollection>, ISequentialDto
    {
        /// <summary>
        /// ID of the project to which the release belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// ID of the release to  attach
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// The files to upload
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }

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
