/*
 * Describes the GET call that returns the whole set of filters for one list manager in a project.
 * Both path segments bind by name to the integer properties, and the result comes back as a
 * ResponseFilterCollection.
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
    /// The route has no {Id} segment, so this type has no Id member and does not implement
    /// IEntityIdSpecificDto&lt;int&gt;, unlike the single-filter requests.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/filters", "GET", Summary = "Returns filter for lists", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListFilterGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ResponseFilterCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }
    }
}
