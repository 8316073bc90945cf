/*
 * Describes the DELETE request for one test host, addressed by project ID and host ID in the
 * route. Unlike the other requests here, it declares no IReturn response type.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestHost
{
    [DataContract]
    [Api]
    [Route(
        "/ui/projects/{ProjectId}/testhosts/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostDeleteRequest : IRequestDelete<int>, IRelatedTo<ZALNETIA.Common.Domain.TestHost>, ISequentialDto, IProjectSpecificDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// IsSequentialRequest is the only optional input and is read from the query string. It is
        /// false when absent and is the one member added beyond the IDs, alongside the
        /// ISequentialDto marker.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
