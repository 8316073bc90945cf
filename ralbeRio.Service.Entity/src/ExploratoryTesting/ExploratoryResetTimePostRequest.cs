/*
 * Request DTO for a POST to an exploratory test's reset route. ServiceStack binds the {ProjectId}
 * and {Id} path segments to the two properties, and IReturnVoid marks that the call sends back no
 * response body.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ExploratoryTesting
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/reset", "POST")]
    public class ExploratoryResetTimePostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
