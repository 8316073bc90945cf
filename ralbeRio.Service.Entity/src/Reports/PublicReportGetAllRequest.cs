/*
 * ServiceStack binds this request DTO for GET /ui/projects/{ProjectId}/reports/public. Its only
 * input is the project id from the path, and typed clients receive a ReportCollectionResponse.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/public", "GET", Summary=@"Get list of public reports")]
    public class PublicReportGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<ReportCollectionResponse>, IRelatedTo<CrView>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }
    }
}
