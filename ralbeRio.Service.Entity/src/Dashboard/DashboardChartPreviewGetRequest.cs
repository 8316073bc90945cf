/*
 * Describes the GET request for a preview chart's definition, keyed by project and ChartId and
 * returning DashboardChartResponse, the same response type as the page-item definition request.
 * Besides the path ids it accepts a LoadData switch and the optional filter, display, date and
 * scope values as query parameters. Only ProjectId and ChartId are required.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/preview/{ChartId}", "GET")]
    public class DashboardChartPreviewGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardChartResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(ChartId), IsRequired = true)]
        [ApiMember(Name = nameof(ChartId), ParameterType = "path", IsRequired = true)]
        public int ChartId { get; set; }

        /// <summary>
        /// Non-nullable bool, so an omitted LoadData reads as false; a caller must send true to
        /// change it.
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
        /// Nullable, so an absent ShowValues is null rather than false.
        /// </summary>
        [DataMember(Name = nameof(ShowValues), IsRequired = false)]
        [ApiMember(Name = nameof(ShowValues), ParameterType = "query", IsRequired = false)]
        public bool? ShowValues { get; set; }

        /// <summary>
        /// Both date bounds are strings and are handed on unparsed.
        /// </summary>
        [DataMember(Name = nameof(DateBegin), IsRequired = false)]
        [ApiMember(Name = nameof(DateBegin), ParameterType = "query", IsRequired = false)]
        public String DateBegin { get; set; }

        [DataMember(Name = nameof(DateEnd), IsRequired = false)]
        [ApiMember(Name = nameof(DateEnd), ParameterType = "query", IsRequired = false)]
        public String DateEnd { get; set; }

        /// <summary>
        /// The scope ids are nullable: null means the parameter was not sent, while 0 is kept as a
        /// value the caller gave.
        /// </summary>
        [DataMember(Name = nameof(FolderId), IsRequired = false)]
        [ApiMember(Name = nameof(FolderId), ParameterType = "query", IsRequired = false)]
        public int? FolderId { get; set; }

        [DataMember(Name = nameof(ReleaseId), IsRequired = false)]
        [ApiMember(Name = nameof(ReleaseId), ParameterType = "query", IsRequired = false)]
        public int? ReleaseId { get; set; }

        [DataMember(Name = nameof(ConfigId), IsRequired = false)]
        [ApiMember(Name = nameof(ConfigId), ParameterType = "query", IsRequired = false)]
        public int? ConfigId { get; set; }
    }
}
