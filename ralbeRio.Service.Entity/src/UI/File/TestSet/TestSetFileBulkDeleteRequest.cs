/*
 * Defines a request that removes several attachments from one test set. It uses POST on a
 * "bulkdelete" route rather than the DELETE verb, so the attachment IDs travel as an array in the
 * body. The project and the test set come from the path. IReturnVoid declares that the call
 * returns no response DTO.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.TestSet
{
    /// <summary>
    /// Only the URL segment and EntityCode.TestSet set this apart from the test-step bulk-delete
    /// request.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files/bulkdelete", "POST",
           Summary = "Removes collection of the attachments",
           Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
		
        /// <summary>
        /// Each element is one attachment ID to remove from the test set given by Id.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        /// <summary>
        /// Query flag that defaults to false when it is absent.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
