/*
 * Describes the GET request for drill-down data of a chart on a dashboard page item, answered with
 * DashboardDrillDownDataResponse. It takes the same path ids and filter, date and scope query
 * values as the chart data request, without ShowValues, and adds SelectedCategory. The ids come
 * from the path, and every other field is optional and null when not sent.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/{PageItemId}/drilldown", "GET")]
    public class DashboardDrillDownDataGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardDrillDownDataResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(PageItemId), IsRequired = true)]
        [ApiMember(Name = nameof(PageItemId), ParameterType = "path", IsRequired = true)]
        public int PageItemId { get; set; }

        /// <summary>
        /// FilterId and ParamValue are optional query values passed on unparsed; FilterId stays
        /// null when left out.
        /// </summary>
        [DataMember(Name = nameof(FilterId), IsRequired = false)]
        [ApiMember(Name = nameof(FilterId), ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = nameof(ParamValue), IsRequired = false)]
        [ApiMember(Name = nameof(ParamValue), ParameterType = "query", IsRequired = false)]
        public String ParamValue { get; set; }

        /// <summary>
        /// Date bounds travel as strings and are not checked here.
        /// </summary>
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

        [DataMember(Name = nameof(ConfigId), IsRequired = false)]
        [ApiMember(Name = nameof(ConfigId), ParameterType = "query", IsRequired = false)]
        public int? ConfigId { get; set; }

        /// <summary>
        /// SelectedCategory is free text with no format rule in this type; an absent value stays
        /// null.
        /// </summary>
        [DataMember(Name = nameof(SelectedCategory), IsRequired = false)]
        [ApiMember(Name = nameof(SelectedCategory), ParameterType = "query", IsRequired = false)]
        public String SelectedCategory { get; set; }
    }
}
