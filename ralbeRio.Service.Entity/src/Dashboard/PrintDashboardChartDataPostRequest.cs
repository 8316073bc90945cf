/*
 * Describes a POST that prints a chart on a dashboard page item, sending the chart's filter, date
 * and scope values together with Base64 text in the body. Only the path ids have ApiMember
 * entries, so the API metadata does not list the other fields as query parameters. IReturn<object>
 * leaves the response type untyped for clients.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/{PageItemId}/print", "POST")]
    public class PrintDashboardChartDataPostRequest : IRequestDto, IProjectSpecificDto, IReturn<object>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(PageItemId), IsRequired = true)]
        [ApiMember(Name = nameof(PageItemId), ParameterType = "path", IsRequired = true)]
        public int PageItemId { get; set; }

        /// <summary>
        /// These filter fields mirror the chart data request, but here they arrive in the POST body
        /// and stay null when omitted.
        /// </summary>
        [DataMember(Name = nameof(FilterId), IsRequired = false)]
        public int? FilterId { get; set; }

        [DataMember(Name = nameof(ParamValue), IsRequired = false)]
        public String ParamValue { get; set; }

        [DataMember(Name = nameof(DateBegin), IsRequired = false)]
        public String DateBegin { get; set; }

        [DataMember(Name = nameof(DateEnd), IsRequired = false)]
        public String DateEnd { get; set; }

        [DataMember(Name = nameof(FolderId), IsRequired = false)]
        public int? FolderId { get; set; }

        [DataMember(Name = nameof(ReleaseId), IsRequired = false)]
        public int? ReleaseId { get; set; }

        [DataMember(Name = nameof(ConfigId), IsRequired = false)]
        public int? ConfigId { get; set; }

        /// <summary>
        /// Base64 carries no IsRequired flag, so the contract treats it as optional.
        /// </summary>
        [DataMember(Name = nameof(Base64))]
        public String Base64 { get; set; }
    }
}
