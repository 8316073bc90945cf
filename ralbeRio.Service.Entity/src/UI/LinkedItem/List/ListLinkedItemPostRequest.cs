/*
 * Describes POST /ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems, tagged with
 * EntityCode.List. It creates one link from the list named in the path to the item given by
 * LinkedEntityCode and LinkedEntityId, and answers with a LinkedItemResponse.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route(
        "/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems",
        Verbs = "POST",
        Summary = "Creates a new link",
        Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Update privilege for the lists to which the link will be added")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListLinkedItemPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IListManagerIdDto,
        IReturn<LinkedItemResponse>, ISequentialDto
    {
        /// <summary>
        /// Textual entity code of the item on the other side of the link. Paired with
        /// LinkedEntityId, it identifies that item.
        /// </summary>
        [DataMember(Name = "LinkedEntityCode")]
        [Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }
        /// <summary>
        /// Not nullable, so a body that omits it binds 0 rather than null.
        /// </summary>
        [DataMember(Name = "LinkedEntityId")]
        [Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedEntityId { get; set; }
        /// <summary>
        /// Kind of link as free text; no allowed values are checked here.
        /// </summary>
        [DataMember(Name = "LinkType")]
        public string LinkType { get; set; }
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager", ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
        /// <summary>
        /// Identifies the source list. The same route with GET returns this list's links through
        /// ListLinkedItemGetRequest.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose links you want to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// Query flag that satisfies ISequentialDto and is false unless set. The batch request
        /// ListLinkedItemPostArrayRequest carries the same flag.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
