/*
 * Describes a batch POST that links several items to one list in a single call, tagged with
 * EntityCode.List. The three path IDs locate the list, Items carries the link bodies, and
 * IReturnVoid means no reply body is declared.
 */
using System.Runtime.Serialization;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route(
        "/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems/batch", "POST")]
    [EntityCodeSpecificRequest(EntityCode.List)]

    public class ListLinkedItemPostArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IListManagerIdDto, IReturnVoid,
        ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager", ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose links you want to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// Query flag that satisfies ISequentialDto. It is false when omitted, since bool defaults
        /// to false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
        /// <summary>
        /// Not marked required, so a body without Items leaves the array null. An empty array also
        /// fits the contract.
        /// </summary>
        [DataMember(Name = "Items")]

        public LinkedItemPostBody[] Items { get; set; }
    }
}
