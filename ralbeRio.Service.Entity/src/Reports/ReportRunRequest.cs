/*
 * ServiceStack binds this request DTO for POST /ui/projects/{ProjectId}/reports/{Id}/run, taking
 * both the project id and the report id from the path. IReturn declares ReportSaveResponse, which
 * carries a single Id, as the typed response.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}/run", "POST", Summary=@"Run report")]
    public class ReportRunRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ReportSaveResponse>, IRelatedTo<CrView>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name="Id", ParameterType="path", IsRequired=true)]
        public int Id { get; set; }
    }
}
