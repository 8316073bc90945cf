/*
 * Request DTO for deleting one attachment of an exploratory test through HTTP DELETE. All three
 * identifiers come from path segments, so a call to .../projects/3/exploratorytests/5/files/12
 * binds ProjectId 3, Id 5 and FileId 12. IReturnVoid declares no response body, and the
 * ISequentialDto flag comes from the query string.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTest
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/files/{FileId}", "DELETE", Summary = "Deletes an attachment",
        Notes = "The project with the specified ID must exist. " +
                "The exploratory test with the specified ID must exist. " +
                "The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    public class ExploratoryTestFileDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the exploratory test belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the exploratory test to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// FileId selects the attachment within the exploratory test named by Id. It must be
        /// present in the path, because the route has a placeholder for it just as it does for Id.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        [DataMember(Name = "IsSequentialRequest", IsRequired = false)]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }       
    }
}
