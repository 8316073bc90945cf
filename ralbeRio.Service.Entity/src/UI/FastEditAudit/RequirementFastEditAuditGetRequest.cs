/*
 * Describes the GET request for the fast edit history of one requirement. The route uses the
 * functionalspecs segment, but the entity code attached is Requirement. Both IDs come from the
 * path, and the reply is a ResponseFastEditAuditCollection.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Get the collection of fast audit trails for Requirement
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/fasteditaudits", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFastEditAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFastEditAuditCollection>
    {
        /// <summary>
        /// Required project ID, bound from {ProjectId}.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The requirement ID, bound from the {Id} segment under functionalspecs.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
