/*
 * Describes the GET request for the fast edit history of one test set. ProjectId and Id come from
 * the path, and a ResponseFastEditAuditCollection is the declared reply. The request carries the
 * TestSet entity code.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Get the collection of fast audit trails for Test Set
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/fasteditaudits", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFastEditAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFastEditAuditCollection>
    {
        /// <summary>
        /// Required project ID, from the {ProjectId} segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The test set ID, from the {Id} segment under testsets.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
