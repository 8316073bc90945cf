/*
 * Describes the GET call that lists all release filters of one project as a
 * ResponseFilterCollection, with the project taken from the path.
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
    /// With no {Id} in the route, this type omits IEntityIdSpecificDto&lt;int&gt;.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/releases/filters", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFilterGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
