/*
 * Describes a POST that adds several links to one release in one call, the batch form of the
 * single-link POST on the same base path. ProjectId and Id locate the release from the route. Each
 * element of Items, taken from the body, describes one link to create.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/linkeditems/batch", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseLinkedItemPostArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Not marked IsRequired, unlike the route members, so a body without Items leaves it null.
        /// </summary>
        [DataMember(Name = "Items")]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
