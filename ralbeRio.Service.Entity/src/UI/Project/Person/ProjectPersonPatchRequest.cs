/*
 * PATCH on the same route as the person delete request: ProjectId and Id are bound from the path,
 * and SecurityGroupId is the only value read from the request body. The interfaces match the
 * delete request's, with IRequestPatch in place of IRequestDelete.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain.Security;

namespace ralbeRio.Service.Entity.UI.Project.Person
{
    [DataContract]
    [Route("/ui/projects/{ProjectId}/persons/{Id}", "PATCH", Summary = "Update person security group in project")]
    [Api("... related to projects")]
    public class ProjectPersonPatchRequest : IRequestPatch<int>, IProjectSpecificDto, ISecurityAdminDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// Not marked IsRequired and not nullable, so a body that omits it deserializes to 0 and is
        /// not rejected.
        /// </summary>
        [DataMember(Name = "SecurityGroupId")]
        public int SecurityGroupId { get; set; }
    }
}
