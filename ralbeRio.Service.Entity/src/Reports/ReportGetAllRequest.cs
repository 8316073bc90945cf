/*
 * ServiceStack binds this request DTO for GET /ui/projects/{ProjectId}/reports/templates, which
 * returns templates as a ReportCollectionResponse. It has the same shape as the public and saved
 * listing requests and differs from them only in its route.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/templates", "GET", Summary=@"Get list of report templates")]
    public class ReportGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ReportCollectionResponse>, IRelatedTo<CrView>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }
    }
}
