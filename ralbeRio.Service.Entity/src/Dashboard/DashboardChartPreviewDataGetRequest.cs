/*
 * Describes the GET request for preview chart data, addressed by project and ChartId rather than
 * by a dashboard page item. It is answered with DashboardChartDataResponse, like the regular chart
 * data request. ProjectId and ChartId come from the path, and the filter, value-display, date and
 * scope fields are optional query parameters. Nullable ints and bools stay null when a parameter
 * is absent.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/preview/{ChartId}/data", "GET")]
    public class DashboardChartPreviewDataGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardChartDataResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ChartId is required and non-nullable; it is bound from the path segment after preview.
        /// </summary>
        [DataMember(Name = nameof(ChartId), IsRequired = true)]
        [ApiMember(Name = nameof(ChartId), ParameterType = "path", IsRequired = true)]
        public int ChartId { get; set; }

        [DataMember(Name = nameof(FilterId), IsRequired = false)]
        [ApiMember(Name = nameof(FilterId), ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = nameof(ParamValue), IsRequired = false)]
        [ApiMember(Name = nameof(ParamValue), ParameterType = "query", IsRequired = false)]
        public String ParamValue { get; set; }

        [DataMember(Name = nameof(ShowValues), IsRequired = false)]
        [ApiMember(Name = nameof(ShowValues), ParameterType = "query", IsRequired = false)]
        public bool? ShowValues { get; set; }

        /// <summary>
        /// DateBegin and DateEnd are passed through as text; this type does not parse or order
        /// them.
        /// </summary>
        [DataMember(Name = nameof(DateBegin), IsRequired = false)]
        [ApiMember(Name = nameof(DateBegin), ParameterType = "query", IsRequired = false)]
        public String DateBegin { get; set; }

        [DataMember(Name = nameof(DateEnd), IsRequired = false)]
        [ApiMember(Name = nameof(DateEnd), ParameterType = "query", IsRequired = false)]
        public String DateEnd { get; set; }

        /// <summary>
        /// FolderId, ReleaseId and ConfigId are each optional and null when left out of the query.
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
