/*
 * Carries the GET call for one Live Test session, active or finished: both values come from the
 * route path, and IReturn ties the call to a CBTLiveTestResponse so typed clients know the result
 * type.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CBTLiveTest
{
    /// <summary>
    /// Uses the same route template as the DELETE request, so only the HTTP verb decides which of
    /// the two applies.
    /// </summary>
    [ApiAttribute(Description = "CBTLiveTest service")]
    [Route("/ui/projects/{ProjectId}/cbtlivetests/{Id}", "GET", Summary = "Get information about Live Test", Notes = "Returns information about an active or finished Live Test session")]
    [DataContract]
    public class CBTLiveTestGetRequest : IRequestById<int>, IReturn<CBTLiveTestResponse>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the Live Test to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
