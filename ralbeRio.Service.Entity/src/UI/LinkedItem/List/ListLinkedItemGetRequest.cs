/*
 * Describes GET /ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/linkeditems, tagged with
 * EntityCode.List, which returns a ResponseLinkedItemCollection for one list. The three path IDs
 * locate the list, and the optional Offset, Limit and Filter query values page and narrow the
 * result.
 */
using System.Collections.Generic;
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
        Verbs = "GET",
        Summary = "Returns the list of links of the specified defect",
        Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Read privilege for the Lists that contains the link.")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IListManagerIdDto,
        IReturn<ResponseLinkedItemCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager", ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
        /// <summary>
        /// Identifies the list itself within the manager named by ListManagerId. This is the int
        /// entity id required by IEntityIdSpecificDto&lt;int&gt;.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list whose links you want to get", ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so an omitted offset stays null instead of reading as 0. For example, Offset
        /// 20 with Limit 10 asks for links 21 through 30.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return",
            ParameterType = "query")]
        public int? Offset { get; set; }
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
        public int? Limit { get; set; }
        /// <summary>
        /// Free-form query string passed through as text; its format is not parsed here.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
