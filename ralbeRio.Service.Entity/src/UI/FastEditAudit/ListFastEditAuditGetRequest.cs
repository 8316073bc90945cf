/*
 * Describes the GET request for the fast edit history of one list, carrying three path values: the
 * project, the list manager and the list itself. The route nests {Id} under {ListManagerId}, so
 * the URL matches only when both are supplied. The reply type is ResponseFastEditAuditCollection,
 * and the request is tagged with the List entity code.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Get the collection of Fast Edit Audit records for List
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/fasteditaudits", "GET", Summary = "Returns edit history",
        Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListFastEditAuditGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<ResponseFastEditAuditCollection>
    {
        /// <summary>
        /// The project the list belongs to, bound from the first route parameter.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The list manager grouping, placed between the lists segment and {Id} in the route.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// The list itself, the last path value before the fasteditaudits suffix.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
