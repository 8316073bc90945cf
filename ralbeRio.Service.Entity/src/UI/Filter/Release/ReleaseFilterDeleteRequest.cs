/*
 * Describes the DELETE call that removes a release filter within a project. Both integer path
 * segments bind by name, and IReturnVoid means no response body.
 */
namespace ralbeRio.Service.Entity.UI.Filter.Release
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
    [Route("/ui/projects/{ProjectId}/releases/filters/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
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
