using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestHost
{
    /// <summary>
    /// Deletes the collection of the attachment IDs
    /// </summary>
    /// <remarks>
    /// The attachment Ids list must not be empty.
    /// The project with the specified ID must exist.
    /// The entity with the specified ID must exist.
    /// The authenticating user must have the Add privilege for the TestHosts.
    /// </remarks> 
    [Api("File service")]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments"            
        , Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the TestHosts."        
            )]
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
    {
        /// <summary>
        /// The ID of the project to which the entity belongs
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            IsRequired = true,
            Description = "The ID of the project to which the entity belongs",
            ParameterType = "path")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// TestHost Identifier
        /// </summary>
        [ApiMember(
            Name = "Id",
            IsRequired = true,
            ParameterType = "path")]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Collection of attachment IDs
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        /// <summary>
        /// Determines whether the API performs any querying in parallel. Setting to true will ensure all queries are performed sequentially.
        /// </summary>
        [ApiMember(
            Name = "IsSequentialRequest",
            ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }
}
