/*
 * Describes the GET request for the definition of a chart's drill-down view, answered with
 * DashboardDrillDownDefinitionResponse. It shares the drill-down data request's path ids and
 * optional filter, date and scope query values, but has no SelectedCategory or ShowValues.
 * ProjectId and PageItemId are the only required fields.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/{PageItemId}/drilldown/definition", "GET")]
    public class DashboardDrillDownDefinitionGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardDrillDownDefinitionResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(PageItemId), IsRequired = true)]
        [ApiMember(Name = nameof(PageItemId), ParameterType = "path", IsRequired = true)]
        public int PageItemId { get; set; }

        /// <summary>
        /// Nullable ids and string parameters stay null when their query parameter is missing.
        /// </summary>
        [DataMember(Name = nameof(FilterId), IsRequired = false)]
        [ApiMember(Name = nameof(FilterId), ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = nameof(ParamValue), IsRequired = false)]
        [ApiMember(Name = nameof(ParamValue), ParameterType = "query", IsRequired = false)]
        public String ParamValue { get; set; }

        /// <summary>
        /// DateBegin and DateEnd are carried as strings, without parsing or ordering checks.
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

        /// <summary>
        /// ReleaseId, like FolderId and ConfigId, is optional; 0 is a value the caller actually
        /// sent, not the absent case.
        /// </summary>
        [DataMember(Name = nameof(ReleaseId), IsRequired = false)]
        [ApiMember(Name = nameof(ReleaseId), ParameterType = "query", IsRequired = false)]
        public int? ReleaseId { get; set; }

        [DataMember(Name = nameof(ConfigId), IsRequired = false)]
        [ApiMember(Name = nameof(ConfigId), ParameterType = "query", IsRequired = false)]
        public int? ConfigId { get; set; }
    }
}
