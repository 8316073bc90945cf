/*
 * Describes the PATCH call that updates a list filter. The filter fields come from
 * BaseFilterPatchRequest, and this class adds only the two scoping values taken from the path.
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
    /// The route's {Id} placeholder binds to a property named Id, which this class does not
    /// declare, so it relies on the base type to supply it.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/filters/{Id}", "PATCH", Summary = "Updates the filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListFilterPatchRequest : BaseFilterPatchRequest, IListManagerIdDto, IProjectSpecificDto
    {
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
