/*
 * Describes the GET request for the fast edit history of one project task. It binds ProjectId and
 * Id from the route and expects a ResponseFastEditAuditCollection back. Unlike the defect and list
 * variants, its ApiMember entries have no descriptions, so generated docs show only the names.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Get the collection of fast audit trails for project tasks
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/fasteditaudits", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskEditAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFastEditAuditCollection>
    {
        /// <summary>
        /// Required project ID, taken from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The project task ID, taken from the {Id} path segment.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
