/*
 * Describes a paged, filtered read of the links attached to one release, returning
 * ResponseLinkedItemCollection to typed clients. ProjectId and Id come from the path, and Offset,
 * Limit and Filter are optional query values.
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
    [Route("/ui/projects/{ProjectId}/releases/{Id}/linkeditems", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<ResponseLinkedItemCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so leaving either out of the query string yields null
        /// rather than 0, and a value of 0 can still be sent on purpose.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
