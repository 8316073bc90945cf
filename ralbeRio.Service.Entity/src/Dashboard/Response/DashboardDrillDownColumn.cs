/*
 * Column description for a drill-down grid. Width is nullable so that a column can leave its width
 * unset.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardDrillDownColumn : IResponseDto
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Type { get; set; }
        public int? Width { get; set; }
    }
}
