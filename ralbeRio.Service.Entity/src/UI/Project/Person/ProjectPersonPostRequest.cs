/*
 * Request DTO for POST /ui/projects/{ProjectId}/persons, whose route summary describes adding a
 * person to a project's security group. IReturnVoid declares that no response body is returned.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Person
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/persons", "POST", Summary = "Add person to security group of project")]
    public class ProjectPersonPostRequest : IRequestPost, IRequestDto, ISecurityAdminDto, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id and SecurityGroupId have no ApiMember, so the API metadata lists only ProjectId. As
        /// plain ints, both are 0 when omitted.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "SecurityGroupId")]
        public int SecurityGroupId { get; set; }
    }
}
