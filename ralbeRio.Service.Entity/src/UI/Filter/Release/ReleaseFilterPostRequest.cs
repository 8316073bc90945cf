/*
 * Describes the POST call that creates a release filter in a project; the body comes from the base
 * type, and the project comes from the path.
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
    /// There is no {Id} in the route because the filter is being created.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/releases/filters", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFilterPostRequest : BaseFilterPostRequest, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
