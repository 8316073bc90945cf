/*
 * Binds DELETE requests that remove one attachment from a test set, the test set counterpart of
 * the test schedule delete request. EntityCodeSpecificRequest tags it with the TestSet entity
 * code, while the path supplies the project, test set and attachment IDs. There is no body, and
 * IReturnVoid means no response object, so a caller learns the outcome from the HTTP status.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestSet
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files/{FileId}", "DELETE",
       Summary = @"Deletes an attachment",
       Notes = @"The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Update privilege for the TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFileDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Comes from the query string rather than the path, so omitting it leaves the default
        /// false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
