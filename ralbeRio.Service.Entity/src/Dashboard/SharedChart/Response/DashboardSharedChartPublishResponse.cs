/*
 * Reply holding a Guid token, the same kind of key that the shared chart requests take.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart.Response
{
    public class DashboardSharedChartPublishResponse : IResponseDto
    {
        public Guid Token { get; set; }
    }
}
