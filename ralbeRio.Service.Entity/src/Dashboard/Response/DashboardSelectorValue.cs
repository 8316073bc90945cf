/*
 * One option of a DashboardSelector, with Selected marking the options that are chosen.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    public class DashboardSelectorValue : IResponseDto
    {
        public string Value { get; set; }
        public string Caption { get; set; }
        public bool Selected { get; set; }
    }
}
