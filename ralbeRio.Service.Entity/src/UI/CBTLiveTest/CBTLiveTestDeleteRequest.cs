/*
 * Carries the DELETE call that stops a Live Test session: ServiceStack fills both values from the
 * route path, and the interfaces mark it as a delete by integer id within one project.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CBTLiveTest
{
    /// <summary>
    /// Uses the same route template as the GET request for a Live Test, and ServiceStack tells the
    /// two apart by verb alone.
    /// </summary>
    [ApiAttribute(Description = "CBTLiveTest service")]
    [Route("/ui/projects/{ProjectId}/cbtlivetests/{Id}", "DELETE", Summary = "Stop Live Test", Notes = "Stop an active Live Test session.")]
    [DataContract]
    public class CBTLiveTestDeleteRequest : IRequestDelete<int>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the Live Test to stop", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
