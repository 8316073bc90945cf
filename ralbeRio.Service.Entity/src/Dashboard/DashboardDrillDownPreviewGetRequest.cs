/*
 * GET request for the drill-down column layout of a chart preview within a project, answered with
 * a DashboardDrillDownDefinitionResponse. Path segments supply ProjectId and ChartId, and the
 * other members are optional query filters. The members match the data request on the sibling
 * drilldowndata route except for SelectedCategory, so a client can send the same filters to both
 * routes.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/preview/{ChartId}/drilldown", "GET")]
    public class DashboardDrillDownPreviewGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardDrillDownDefinitionResponse>
    {
        /// <summary>
        /// ServiceStack binds the {ProjectId} and {ChartId} route placeholders to these properties
        /// by name, so renaming either property would leave its placeholder without a match.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ChartId", IsRequired = true)]
        [ApiMember(Name = "ChartId", ParameterType = "path", IsRequired = true)]
        public int ChartId { get; set; }

        /// <summary>
        /// Nullable, so an omitted filter is null rather than zero.
        /// </summary>
        [DataMember(Name = "FilterId", IsRequired = false)]
        [ApiMember(Name = "FilterId", ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = "ParamValue", IsRequired = false)]
        [ApiMember(Name = "ParamValue", ParameterType = "query", IsRequired = false)]
        public string ParamValue { get; set; }

        /// <summary>
        /// Date bounds are plain strings, and this class does no format check on them.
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
    }
}
