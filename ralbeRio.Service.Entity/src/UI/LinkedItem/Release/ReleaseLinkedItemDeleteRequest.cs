/*
 * Carries the route values for deleting one link from a release with an HTTP DELETE, all taken
 * from the path: ProjectId and Id locate the release and LinkId picks the link. It matches the
 * project-task delete request member for member and differs only in the route segment and the
 * EntityCode.Release tag. IReturnVoid means no response body.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/linkeditems/{LinkId}", "DELETE")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
