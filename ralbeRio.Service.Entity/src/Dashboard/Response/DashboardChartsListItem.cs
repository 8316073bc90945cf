/*
 * Entry in a chart list that pairs an integer Id with display text, a group label and a type.
 * DashboardChartsListResponse holds a list of these.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardChartsListItem : IResponseDto
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
        public int Id { get; set; }
        public string Type { get; set; }
    }
}
