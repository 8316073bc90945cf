/*
 * Carries the dashboard flags returned by the dashboard config GET: three permission-style
 * switches and the current ShowInactive choice. Each flag is serialized under its own property
 * name. Because each is a plain bool, a flag the server never sets goes out as false.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.Dashboard
{
    public class DashboardConfigResponse : IResponseDto
    {
        [DataMember(Name = "UpdateOtherUsersDashboards")]
        [Description("Has access to update other users dashboards")]
        public bool UpdateOtherUsersDashboards { get; set; }

        [DataMember(Name = "AllowToShareCharts")]
        [Description("Is user allowed to share charts with other users")]
        public bool AllowToShareCharts { get; set; }

        [DataMember(Name = "ShowReleasesSelector")]
        [Description("Has access to Releases")]
        public bool ShowReleasesSelector { get; set; }

        /// <summary>
        /// Counterpart of the ShowInactive value that DashboardShowInactivePostRequest sends.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [Description("Show inactive items")]
        public bool ShowInactive { get; set; }
    }
}
