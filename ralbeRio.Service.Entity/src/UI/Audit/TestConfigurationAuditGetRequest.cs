/*
 * Request DTO under the UI route prefix for a GET of the audit entries of one test configuration.
 * It is addressed by project and configuration ID in the path and answered with a
 * ResponseAuditCollection.
 */
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
    /// <summary>
    /// EntityCodeSpecificRequest fixes the entity as TestConfiguration, so the Id below is read as
    /// a test configuration ID.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "Audit service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}/audits", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseAuditCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Fills IEntityIdSpecificDto&lt;int&gt; and, with ProjectId, identifies one test
        /// configuration.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
