/*
 * Data for a chart: a list of category labels plus a Data member typed as object. Because Data is
 * an object, the shape of the series is decided by whoever fills it.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardChartDataResponse : IResponseDto
    {
        public List<string> Categories { get; set; }

        public object Data { get; set; }

        public string SubTitle { get; set; }

        public string Colors { get; set; }
    }
}
