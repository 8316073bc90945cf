/*
 * DELETE request on /ui/projects/{ProjectId}/persons/{Id} with no body, since both ids come from
 * the path. Its interfaces mark it as a delete keyed by int, project-scoped, security-admin,
 * related to the security Person type and carrying an entity id.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain.Security;

namespace ralbeRio.Service.Entity.UI.Project.Person
{
    [DataContract]
    [Route("/ui/projects/{ProjectId}/persons/{Id}", "DELETE", Summary = "Remove person from security group in project")]
    [Api("... related to projects")]
    public class ProjectPersonDeleteRequest: IRequestDelete<int>, ISecurityAdminDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// Bound from the {Id} path segment and typed int, not int?, so it has no null state.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
