/*
 * Shapes the response of GET /ui/projects/{ProjectId}/reports/listing/config.
 * ReportListingConfigResponse holds three sections, for reports, saved reports and shared reports,
 * and each section is built from the same parts: a list of actions, a list of column definitions
 * and a list of toolbars, with each toolbar owning its own items. Every part is a plain data
 * contract whose wire names come from its DataMember attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.Reports.Config
{
    [DataContract]
    [Api]
    public class ReportListingConfigColumn
    {
        [DataMember(Name = "Name")]
        [Description("A name of column")]
        public string Name { get; set; }

        /// <summary>
        /// Type is a free string, and nothing in this type limits which values it can take.
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("A type of column")]
        public string Type { get; set; }

        [DataMember(Name = "Caption")]
        [Description("A caption of column")]
        public string Caption { get; set; }

        /// <summary>
        /// An int, so an unset width serializes as 0.
        /// </summary>
        [DataMember(Name = "Width")]
        [Description("A width of column")]
        public int Width { get; set; }

        [DataMember(Name = "Sortable")]
        [Description("Specifies whether the field is sortable")]
        public bool Sortable { get; set; }
    }

    [DataContract]
    [Api]
    public class ReportListingConfigToolbar
    {
        [DataMember(Name = "Type")]
        [Description("A type of Toolbar")]
        public string Type { get; set; }

        [DataMember(Name = "Items")]
        [Description("An array of Toolbar's items")]
        public List<ReportListingConfigToolbarItem> Items { get; set; }
    }

    [DataContract]
    [Api]
    public class ReportListingConfigToolbarItem
    {
        [DataMember(Name = "Type")]
        [Description("A type of Toolbar's item")]
        public string Type { get; set; }

        /// <summary>
        /// Position is a string rather than a number, so its format is decided by whatever fills it
        /// in.
        /// </summary>
        [DataMember(Name = "Position")]
        [Description("A position of Toolbar's item")]
        public string Position { get; set; }
    }

    [DataContract]
    [Api]
    public class ReportListingConfigAction
    {
        [DataMember(Name = "Type")]
        [Description("A type of action")]
        public string Type { get; set; }
    }

    [DataContract]
    [Api(Description = "Report service")]
    [Route("/ui/projects/{ProjectId}/reports/listing/config", "GET", Summary = "Returns configurations for report list")]

    public class ReportConfigGetRequest : IRequestDto, IReturn<ReportListingConfigResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from the {ProjectId} path segment, so a call to
        /// /ui/projects/4/reports/listing/config sets ProjectId = 4.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api]
    public class ReportListingConfigResponse : IResponseDto
    {
        /// <summary>
        /// All three sections share the ReportListingConfigSection shape, so a client can read them
        /// with the same code; any of them is null if it is never set.
        /// </summary>
        [DataMember(Name = "Reports")]
        public ReportListingConfigSection Reports { get; set; }

        [DataMember(Name = "SavedReports")]
        public ReportListingConfigSection SavedReports { get; set; }

        [DataMember(Name = "SharedReports")]
        public ReportListingConfigSection SharedReports { get; set; }
    }

    [DataContract]
    [Api]
    public class ReportListingConfigSection
    {
        [DataMember(Name = "Actions")]
        [Description("An array of actions")]
        public List<ReportListingConfigAction> Actions { get; set; }

        [DataMember(Name = "Columns")]
        [Description("An array of columns")]
        public List<ReportListingConfigColumn> Columns { get; set; }

        /// <summary>
        /// The wire name is ToolBars with a capital B, set by the DataMember Name, so clients must
        /// match that exact spelling.
        /// </summary>
        [DataMember(Name = "ToolBars")]
        [Description("An array of Toolbars")]
        public List<ReportListingConfigToolbar> ToolBars { get; set; }
    }
}
