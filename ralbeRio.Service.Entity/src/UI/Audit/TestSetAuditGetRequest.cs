/*
 * Request DTO under the UI route prefix for a GET of the audit entries of one test set, answered
 * with a ResponseAuditCollection. It has the same shape as the test configuration audit request.
 */
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
    /// <summary>
    /// Differs from the test configuration audit request only in the testsets path segment and in
    /// tagging the request with EntityCode.TestSet.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = "Audit service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/audits", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseAuditCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Fills IEntityIdSpecificDto&lt;int&gt; and, with ProjectId, identifies one test set.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
