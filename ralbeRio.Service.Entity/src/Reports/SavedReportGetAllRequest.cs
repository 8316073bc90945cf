/*
 * ServiceStack binds this request DTO for GET /ui/projects/{ProjectId}/reports/saved, which
 * returns saved reports as a ReportCollectionResponse. It has the same shape as the public and
 * template listings and differs from them only in its route.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/saved", "GET", Summary=@"Get list of saved reports")]
    public class SavedReportGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ReportCollectionResponse>, IRelatedTo<CrView>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }
    }
}
