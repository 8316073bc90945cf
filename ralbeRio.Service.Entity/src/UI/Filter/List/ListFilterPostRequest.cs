/*
 * Describes the POST call that creates a new filter under a list manager in a project. The filter
 * body comes from BaseFilterPostRequest, and the two path segments fill the scoping properties.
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
    /// The route carries no {Id}, because the filter does not exist yet when this request is sent.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/filters", "POST", Summary = "Creates a new filter", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListFilterPostRequest : BaseFilterPostRequest, IListManagerIdDto, IProjectSpecificDto
    {
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
