/*
 * GET request for the drill-down rows of a chart preview within a project, answered with a
 * DashboardDrillDownDataResponse. ProjectId and ChartId come from the URL path, and every other
 * member is an optional query parameter that narrows the data. Its members mirror
 * DashboardDrillDownPreviewGetRequest, which fetches the column layout, and it adds
 * SelectedCategory for picking one chart category.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Dashboard.Response;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/charts/preview/{ChartId}/drilldowndata", "GET")]
    public class DashboardDrillDownPreviewDataGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardDrillDownDataResponse>
    {
        /// <summary>
        /// ServiceStack binds the {ProjectId} and {ChartId} placeholders in the route to properties
        /// of the same name, so the names have to match the route template.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ChartId", IsRequired = true)]
        [ApiMember(Name = "ChartId", ParameterType = "path", IsRequired = true)]
        public int ChartId { get; set; }

        /// <summary>
        /// Nullable, so an omitted query parameter stays null rather than becoming zero; FolderId,
        /// ReleaseId and ConfigId follow the same rule.
        /// </summary>
        [DataMember(Name = "FilterId", IsRequired = false)]
        [ApiMember(Name = "FilterId", ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = "ParamValue", IsRequired = false)]
        [ApiMember(Name = "ParamValue", ParameterType = "query", IsRequired = false)]
        public string ParamValue { get; set; }

        /// <summary>
        /// Date bounds travel as raw strings, and no format is enforced here, so parsing is left to
        /// whoever handles the request.
        /// </summary>
        [DataMember(Name = "DateBegin", IsRequired = false)]
        [ApiMember(Name = "DateBegin", ParameterType = "query", IsRequired = false)]
        public string DateBegin { get; set; }

        [DataMember(Name = "DateEnd", IsRequired = false)]
        [ApiMember(Name = "DateEnd", ParameterType = "query", IsRequired = false)]
        public string DateEnd { get; set; }

        [DataMember(Name = "FolderId", IsRequired = false)]
        [ApiMember(Name = "FolderId", ParameterType = "query", IsRequired = false)]
        public int? FolderId { get; set; }

        [DataMember(Name = "ReleaseId", IsRequired = false)]
        [ApiMember(Name = "ReleaseId", ParameterType = "query", IsRequired = false)]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ConfigId", IsRequired = false)]
        [ApiMember(Name = "ConfigId", ParameterType = "query", IsRequired = false)]
        public int? ConfigId { get; set; }

        [DataMember(Name = "SelectedCategory", IsRequired = false)]
        [ApiMember(Name = "SelectedCategory", ParameterType = "query", IsRequired = false)]
        public string SelectedCategory { get; set; }
    }
}
