/*
 * Describes the DELETE call for a project-level filter, addressed only by its integer Id, with no
 * response body.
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
    /// The route has no {ProjectId}, so this type does not implement IProjectSpecificDto.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/filters/{Id}", "DELETE", Summary = "Deletes a filter by Id")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFilterDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
