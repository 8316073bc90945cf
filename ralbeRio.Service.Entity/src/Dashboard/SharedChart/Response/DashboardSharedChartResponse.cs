/*
 * Summary of one shared chart: its token, creation time, active flag, creator name and caption,
 * plus usage figures in AccessCount and a nullable LastAccess.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart.Response
{
    public class DashboardSharedChartResponse : IResponseDto
    {
        public Guid Token { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime? LastAccess { get; set; }

        public int AccessCount { get; set; }

        public bool IsActive { get; set; }

        public string CreatedByName { get; set; }

        public string GalleryItemCaption { get; set; }
    }
}
