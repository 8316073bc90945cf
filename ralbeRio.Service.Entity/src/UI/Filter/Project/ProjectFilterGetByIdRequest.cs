/*
 * Describes the GET call that returns one project-level filter by Id as a FilterResponse, with no
 * project in the path.
 */
namespace ralbeRio.Service.Entity.UI.Filter.Project
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    /// <summary>
    /// The route shares its template with the DELETE and PATCH project filter requests; the verb
    /// picks this type.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/filters/{Id}", "GET", Summary = "Returns a filter by Id")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFilterGetByIdRequest : IRequestDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
