/*
 * Describes the GET request for the fast edit history of one defect. The route binds ProjectId and
 * Id from the path, and IReturn ties the call to a ResponseFastEditAuditCollection reply. The
 * EntityCodeSpecificRequest attribute tags the request with the Defect entity code.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Get the collection of Fast Edit Audit records for one Defect
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}/fasteditaudits", "GET", Summary = "Returns edit history",
        Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFastEditAuditGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseFastEditAuditCollection>
    {
        /// <summary>
        /// Marked required both for the data contract and in the API docs. If it is never bound, it
        /// stays at the int default of 0.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The defect whose audit records are requested, read from the {Id} path segment.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
