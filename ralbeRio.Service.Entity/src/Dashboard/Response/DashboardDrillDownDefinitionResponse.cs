/*
 * Column layout for drill-down results, returned by both the preview drill-down request and the
 * shared chart drill-down config request.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardDrillDownDefinitionResponse : IResponseDto
    {
        public List<DashboardDrillDownColumn> Columns { get; set; }
    }
}
