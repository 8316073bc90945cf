/*
 * Describes the GET request that fetches the data for one chart placed on a dashboard, addressed
 * by project and page item. ServiceStack binds ProjectId and PageItemId from the route path and
 * the other properties from the query string. IReturn ties the request to
 * DashboardChartDataResponse for typed clients. Every optional filter is nullable or a reference
 * type, so an absent query parameter stays null rather than becoming zero or false.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/{PageItemId}/data", "GET")]
    public class DashboardChartDataGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardChartDataResponse>
    {
        /// <summary>
        /// Wire names come from nameof, so renaming a property also renames its query or JSON key
        /// and breaks callers that still send the old name.
        /// </summary>
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(PageItemId), IsRequired = true)]
        [ApiMember(Name = nameof(PageItemId), ParameterType = "path", IsRequired = true)]
        public int PageItemId { get; set; }

        [DataMember(Name = nameof(FilterId), IsRequired = false)]
        [ApiMember(Name = nameof(FilterId), ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = nameof(ParamValue), IsRequired = false)]
        [ApiMember(Name = nameof(ParamValue), ParameterType = "query", IsRequired = false)]
        public String ParamValue { get; set; }

        /// <summary>
        /// Nullable so a request can leave ShowValues unset, which is distinct from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = nameof(ShowValues), IsRequired = false)]
        [ApiMember(Name = nameof(ShowValues), ParameterType = "query", IsRequired = false)]
        public bool? ShowValues { get; set; }

        /// <summary>
        /// Date bounds are kept as raw strings; no parsing or range check happens in this type.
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
    }
}
