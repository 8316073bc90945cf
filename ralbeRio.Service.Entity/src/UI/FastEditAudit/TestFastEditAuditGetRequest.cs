/*
 * Describes the GET request for the fast edit history of one test. It takes ProjectId and Id from
 * the path and returns a ResponseFastEditAuditCollection. The request is tagged with the Test
 * entity code.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Get the collection of fast audit trails for Test
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/fasteditaudits", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFastEditAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFastEditAuditCollection>
    {
        /// <summary>
        /// Required project ID, read from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The test ID, read from the {Id} segment under tests.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
