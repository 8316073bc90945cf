/*
 * ServiceStack binds this request DTO for DELETE /ui/projects/{ProjectId}/reports/{Id}, taking
 * both values from the path. IReturnVoid tells typed clients to expect no response body, and
 * IEntityIdSpecificDto<int> exposes Id as the entity id.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}", "DELETE", Summary=@"Delete report")]
    public class ReportDeleteRequest : IRequestDelete<int>, IProjectSpecificDto, IReturnVoid, IRelatedTo<CrView>, IEntityIdSpecificDto<int>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name="Id", ParameterType="path", IsRequired=true)]
        public int Id { get; set; }
    }
}
