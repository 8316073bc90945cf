/*
 * Describes the GET request for a dashboard chart's definition, addressed by project and page
 * item, with typed clients told to expect DashboardChartResponse. It carries the same kind of
 * optional filter, date and scope parameters as the chart data request, plus a LoadData switch.
 * Path segments fill ProjectId and PageItemId, and everything else arrives as query parameters
 * described in the API metadata.
 */
using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Dashboard.Response;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/charts/{PageItemId}", "GET")]
    public class DashboardChartDefinitionGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardChartResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(PageItemId), IsRequired = true)]
        [ApiMember(Name = nameof(PageItemId), ParameterType = "path", IsRequired = true)]
        public int PageItemId { get; set; }

        /// <summary>
        /// Plain bool, not nullable: when the query omits LoadData it stays false, so a caller has
        /// to send true explicitly to change it.
        /// </summary>
        [DataMember(Name = nameof(LoadData), IsRequired = false)]
        [ApiMember(Name = nameof(LoadData), ParameterType = "query", IsRequired = false)]
        public bool LoadData { get; set; }

        [DataMember(Name = nameof(FilterId), IsRequired = false)]
        [ApiMember(Name = nameof(FilterId), ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = nameof(ParamValue), IsRequired = false)]
        [ApiMember(Name = nameof(ParamValue), ParameterType = "query", IsRequired = false)]
        public String ParamValue { get; set; }

        /// <summary>
        /// Nullable, so omitting it leaves null, which the reader can tell apart from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = nameof(ShowValues), IsRequired = false)]
        [ApiMember(Name = nameof(ShowValues), ParameterType = "query", IsRequired = false)]
        public bool? ShowValues { get; set; }

        [DataMember(Name = nameof(DateBegin), IsRequired = false)]
        [ApiMember(Name = nameof(DateBegin), ParameterType = "query", IsRequired = false)]
        public String DateBegin { get; set; }

        [DataMember(Name = nameof(DateEnd), IsRequired = false)]
        [ApiMember(Name = nameof(DateEnd), ParameterType = "query", IsRequired = false)]
        public String DateEnd { get; set; }

        [DataMember(Name = nameof(FolderId), IsRequired = false)]
        [ApiMember(Name = nameof(FolderId), ParameterType = "query", IsRequired = false)]
        public int? FolderId { get; set; }

        [DataMember(Name = nameof(ReleaseId), IsRequired = false)]
        [ApiMember(Name = nameof(ReleaseId), ParameterType = "query", IsRequired = false)]
        public int? ReleaseId { get; set; }

        [DataMember(Name = nameof(ConfgiId), IsRequired = false)]
        [ApiMember(Name = nameof(ConfgiId), ParameterType = "query", IsRequired = false)]
        public int? ConfgiId { get; set; }
    }
}
