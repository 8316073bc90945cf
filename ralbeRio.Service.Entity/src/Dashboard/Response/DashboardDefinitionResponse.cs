/*
 * Reply that holds a dashboard's charts as a list of DashboardChartResponse objects.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardDefinitionResponse : IResponseDto
    {
        public List<DashboardChartResponse> Charts { get; set; }
    }
}
