/*
 * Describes the DELETE call that removes a project task filter within a project. Both path
 * segments bind by name to the integer properties, and IReturnVoid means no response body.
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
    /// Each property name must match its placeholder in the route template for the path value to
    /// bind.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/filters/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Identifies the filter; ProjectId is the enclosing path segment.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
