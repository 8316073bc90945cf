/*
 * Describes the GET call that fetches one saved filter of a list manager in a project. The route's
 * three path segments bind by name to the integer properties, and IReturn<FilterResponse> fixes
 * the response type typed clients deserialize into.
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
    /// This route shares its path template with the DELETE and PATCH requests for list filters;
    /// only the HTTP verb selects this type.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/filters/{Id}", "GET", Summary = "Returns a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Selects the single filter; without the {Id} segment the request falls through to the
        /// collection route instead.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
