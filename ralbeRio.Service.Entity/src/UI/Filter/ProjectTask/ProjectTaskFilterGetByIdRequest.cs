/*
 * Describes the GET call that returns one project task filter as a FilterResponse, addressed by
 * project and filter Id taken from the path.
 */
namespace ralbeRio.Service.Entity.UI.Filter.ProjectTask
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    /// <summary>
    /// The route shares its template with the DELETE and PATCH project task filter requests; only
    /// the HTTP verb selects this type.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/filters/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
