/*
 * Reply that wraps a list of DashboardChartsListItem entries under Charts.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardChartsListResponse : IResponseDto
    {
        public List<DashboardChartsListItem> Charts { get; set; }
    }
}
