/*
 * One dashboard chart: display settings, a list of selectors, optional embedded data, and flags
 * that say whether drill-down and printing apply. It is the reply to the shared chart config
 * request and the element type of DashboardDefinitionResponse.Charts.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardChartResponse : IResponseDto
    {
        public string Type { get; set; }
        public int ChartId { get; set; }
        public string Title { get; set; }
        public string TooltipFormat { get; set; }
        public string Ytitle { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public List<DashboardSelector> Selectors { get; set; }

        public DashboardChartDataResponse Data { get; set; }

        public bool HasDrilldown { get; set; }
        public bool HasPrint { get; set; }

        /// <summary>
        /// Free-form name and value pairs for settings that have no dedicated property.
        /// </summary>
        public Dictionary<string, string> ExtendAttributes { get; set; }
    }
}
