/*
 * Describes the DELETE call that removes one saved filter belonging to a list manager inside a
 * project. ServiceStack fills the three integer properties from the matching placeholders in the
 * route path, and IReturnVoid tells typed clients to expect no response body.
 */
namespace ralbeRio.Service.Entity.UI.Filter.List
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    /// <summary>
    /// Each property name must match its placeholder in the route template, or that path segment no
    /// longer binds to it.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/filters/{Id}", "DELETE", Summary = "Deletes a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Identifies the filter itself; the other two values are the enclosing path segments.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
