/*
 * Describes a POST that creates one link on a release. ProjectId and Id locate the release from
 * the path, while LinkedEntityCode, LinkedEntityId and LinkType come from the body and identify
 * the linked item and the kind of link.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/linkeditems", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseLinkedItemPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>, ISequentialDto
    {
        [DataMember(Name = "LinkedEntityCode")]
        [Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// A plain int, so a body that omits it gives 0 rather than null.
        /// </summary>
        [DataMember(Name = "LinkedEntityId")]
        [Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }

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
        /// A free-form string with no attribute here limiting its values; it is null when not sent.
        /// </summary>
        [DataMember(Name = "LinkType")]
        public string LinkType { get; set; }
    }
}
