/*
 * Describes the PATCH call that updates a release filter; the filter fields come from the base
 * type, and this class adds only the project from the path.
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
    /// The {Id} placeholder binds to an Id property that this class does not declare, so it relies
    /// on the base type for it.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/releases/filters/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFilterPatchRequest : BaseFilterPatchRequest, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
